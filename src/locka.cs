using UnityEngine;

/// <summary>
/// Empty component: no fields or behaviour beyond those of MonoBehaviour itself.
/// </summary>
public class locka : MonoBehaviour {
}
