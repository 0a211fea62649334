using UnityEngine;

/// <summary>
/// Rendu dans une texture, activé ou non par RenderModeToggle.
/// </summary>
public class RenderBufferControl : MonoBehaviour
{
}
