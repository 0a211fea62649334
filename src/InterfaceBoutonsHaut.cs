using UnityEngine;

/// <summary>
/// Rangée des boutons du haut de l'écran (menu, plein écran, recherche, son, capture, terminal, raccourcis F).
/// </summary>
public class InterfaceBoutonsHaut : MonoBehaviour
{
    public void initialisation()
    {
        MajNames();
    }

    public void MajNames()
    {
        foreach (UpperButton bouton in GetComponentsInChildren<UpperButton>(true))
        {
            bouton.MajName();
        }
    }
}
