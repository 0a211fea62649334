using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only inspector references: texts, animators, a green bar and a Toile.
/// </summary>
public class FEnergieTransfertPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public Text TXTsector;
    public Text TXTcible;
    public Animator case1;
    public Animator case2;
    public Animator fondTour;
    public Animator mainAnm;
    public Image barreVerte;

    public Toile toile;
}
