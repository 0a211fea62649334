/*
 * Com-layer card prefab that records each started instance in a static list. Its addCG builds the
 * animated card: it instantiates a fresh CarteGraph from the shared prefab, gives the annexe its
 * origins from the ActionsF and this transform, and parents the card under the annexe's moving
 * object at its local origin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FComCartePrefab : FContentPrefab
{
    //This class is attached on the prefab base of the com layer in order to initialize it
    public static List<FComCartePrefab> liste = new List<FComCartePrefab>();
    public CarteGraph carteanim;
    public Annexe annexe;
    public MenuCom menuPrincipal;
    public MenuCom menuSecondaire;
    public MenuCom menuSecondaireD;
    public GameObject jaugeAttaqueSpeciale;
    public GameObject symbole;
    public Sprite symbAlerte;
    public Sprite symbAudio;
    public GameObject symbAudioObj;
    public GameObject comGaugesObj;
    public Text infoAttaques;
    public Text avantages;
    public RectTransform bloc;
    public Text blocTXT;
    public Text devirtMortelle;
    public Text nomactions;
    public Color32 devMortelleColorON;
    public Color32 devMortelleColorOFF;
    public Animator comGauges;
    public ActionsF af;

    public void Start()
    {
        FComCartePrefab.liste.Add(this);
    }

    public CarteGraph addCG()
    {
        // Each call creates a new card and overwrites carteanim, so the field only tracks the
        // latest one.
        this.carteanim = GameObject.Instantiate(GameScene.CGPrefab,new Vector3(0,0,0), Quaternion.identity);
        this.annexe.setOrigins(this.af, this.transform);
        this.carteanim.transform.SetParent(this.annexe.objectMove.transform);
        // SetParent keeps world position by default, so the local position is reset afterwards to
        // centre the card on objectMove.
        this.carteanim.transform.localPosition = new Vector2(0,0);
        return this.carteanim;
    }

}
