using UnityEngine;

/// <summary>
/// Tableaux bleus de la fenêtre de transition, animés par leur Animator.
/// </summary>
public class TableauxBleus : MonoBehaviour
{
}
