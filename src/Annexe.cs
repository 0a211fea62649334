using UnityEngine;

// --------------------------------------------------------------
// Annexe d'une fenetre : le volet qui sort de la fenetre (cartes de com, visuel)
// objectMove porte ce qui y est affiche, anim l'ouvre et le ferme
// UK : the side panel of a window
// --------------------------------------------------------------

public class Annexe : MonoBehaviour
{
    public Animator anim;
    public GameObject objectMove;

    // la fenetre et le contenu dont l'annexe depend
    public ActionsF actionOrigine;
    public Transform transformOrigine;

    public void setOrigins(ActionsF af, Transform origine)
    {
        actionOrigine = af;
        transformOrigine = origine;
    }
}
