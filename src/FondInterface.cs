using UnityEngine;

/// <summary>
/// Fond de l'interface en jeu : l'image de fond (sur cet objet) et les barres qui s'ouvrent au démarrage.
/// </summary>
public class FondInterface : MonoBehaviour
{
    public GameObject barres;
}
