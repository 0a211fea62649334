using UnityEngine;

// --------------------------------------------------------------
// Pose sur un objet anime du contenu d'une fenetre : la fenetre a laquelle il appartient
// UK : links an animated object of a window's content to its window
// --------------------------------------------------------------

public class CurrentActionLink : MonoBehaviour
{
    public ActionsF action;
}
