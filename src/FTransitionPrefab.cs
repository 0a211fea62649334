/*
 * Reference holder for the transition layer. It groups the animators, images, texts, lists and
 * helper components for the base animation, the virtualisation case texts, the scan gauges, the
 * frontier charge display, the transfer cases, the camera lists and the Lyoko map render. Start is
 * empty, so the layer runs no setup of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FTransitionPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public Animator baseAnim;
    public Animator casetextevirt;
    public Animator casetextebas;
    public Animator adnMix;
    public Animator blob;
    public Animator chargePurple;
    public Animator icperso;
    public Animator pouls;
    public Image poulsApparence;
    public Animator carrevert;
    public Animator cbvert;
    public Animator icvert;
    public Animator barrecharggauche;
    public Animator aiguilles;
    public GameObject anomalie;
    public VirtFond virtFond;
    public ScannChoiceLG choiceLG;
    public GameObject frontiere;
    public Image frontiereCharge;
    public Text frontiereChargeTXT;
    public Animator frontiereChargesV;
    public Animator frontiereBlocTXT0;
    public Animator frontiereBlocTXT1;
    public Animator frontiereBlocTXT2;
    public Animator frontiereBlocTXT3;
    public CarreauxSept frontiereCarreauxSept;
    public TableauTransJauges tableauxJauges;
    public TableauxBleus tableauxBleus;
    public GameObject surlum;
    public GameObject attacheCarteScan;
    public List<Animator>scanJaugesListe;
    public List<TransfCase>transfcases;
    public List<GameObject>camListe;
    public List<GameObject>camSectorListe;
    public List<GameObject>camSectorInsideListe;
    public RawImage rawLyokoMap;

    /// <summary>
    /// These fields are public but hidden in the Inspector, and nothing in this class assigns them.
    /// </summary>
    [HideInInspector]
    public GameObject camera_LyokoMap;
    [HideInInspector]
    public GameObject separatedSectorElements;
    public List<MeshFilter> sectorMeshFilterListe;
    [HideInInspector]
    public MeshFilter sectorMeshFilter;

    public Countdown CRB;

    public void Start()
    {
    }
}
