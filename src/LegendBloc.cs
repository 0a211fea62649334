/*
 * One legend line: initialiser stores its color and name, names the GameObject
 * legendBloc_color_name and shows the name.
 */
using UnityEngine;
using UnityEngine.UI;

// une ligne de la fenetre de legende
public class LegendBloc : MonoBehaviour
{
    public Text nomTXT;
    public string couleur;
    public string nom;

    public void initialiser(string couleurMC, string nomMC)
    {
        couleur = couleurMC;
        nom = nomMC;
        name = "legendBloc_" + couleur + "_" + nom;
        nomTXT.text = nom;
    }
}
