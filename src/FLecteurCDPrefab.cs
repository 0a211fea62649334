using UnityEngine;
using UnityEngine.UI;

    /// <summary>
    /// Only references for the CD player view: animators, text, two backgrounds and objects.
    /// </summary>
    public class FLecteurCDPrefab : FContentPrefab
    {
        //This class is attached on the prefab base of the lecteur cd layer in order to initialize it
        public Animator cdTournant;
        public Animator cdBarre;
        public Text cdText;

    public Sprite fond1;
    public Sprite fond2;
    public GameObject cdBlocBleu;
    public GameObject cdOnde;
    public GameObject cdFondAppli;

    }
