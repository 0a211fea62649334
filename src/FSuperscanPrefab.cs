/*
 * Superscan layer exposing the tower-info texts, state images and 3D tower view, with a locate
 * button that calls ActionsF.superscan.localiserTour.
 */
using UnityEngine;
using UnityEngine.UI;

public class FSuperscanPrefab : FContentPrefab
{
    //This class is attached on the prefab of Superscan layer
    public XanaSigle xanasigle;
    public Animator anim;
    /// <summary>
    /// animVoid starts true and recherche_en_cours starts false; neither is read in this class.
    /// </summary>
    public bool animVoid = true;
    public Text territoire_monde;
    public Text numeroMONDE;
    public Text coordonnees;
    public Text infoTourTXT;
    public Text tauxHP;
    public Image etatTour;
    public Image etatTourCadre;
    public RawImage rawImage;
    [HideInInspector]
    public TourSuperscan Tour3D;
    public bool recherche_en_cours = false;

    public void callLocateButton()
    {
        ActionsF.superscan.localiserTour();
    }
}
