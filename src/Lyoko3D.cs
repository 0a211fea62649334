using UnityEngine;

/// <summary>
/// Racine de la maquette 3D de Lyoko dans la scène de jeu.
/// </summary>
public class Lyoko3D : MonoBehaviour
{
}
