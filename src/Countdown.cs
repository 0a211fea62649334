using UnityEngine;

/// <summary>
/// Compte à rebours affiché dans la fenêtre de transition.
/// </summary>
public class Countdown : MonoBehaviour
{
}
