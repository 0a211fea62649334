using UnityEngine;

/// <summary>
/// Caméra qui filme la carte de Lyoko pour la fenêtre de transition.
/// </summary>
public class H_camera : MonoBehaviour
{
}
