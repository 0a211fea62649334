using UnityEngine;

/// <summary>
/// Jérémie en 3D du journal vidéo ; head anime son visage.
/// </summary>
public class Jeremie3D : MonoBehaviour
{
    public Animator head;
}
