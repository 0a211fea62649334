/*
 * UHD visual layer whose addCG instantiates a new CarteGraph from the shared prefab, sets the
 * annexe's origins from the ActionsF and this transform, and centres the card under the annexe's
 * moving object.
 */
using UnityEngine;
using UnityEngine.UI;

public class FVisuelUHDPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    [HideInInspector]
    public GameObject camPivot;
    [HideInInspector]
    public Camera camVisuel;
    public RectTransform rawImageContainer;
    public Image maskComplet;
    public Animator scanLineJitterAnm;
    public Annexe annexe;
    public CarteGraph carteanim;
    public GameObject unstableBox;
    public Text unstableBoxTXT;
    public Text unstableBoxTXT2;
    public Text unstableBoxTXT3;
    public ActionsF af;

    public void Start()
    {
    }

    public CarteGraph addCG()
    {
        // Each call replaces carteanim with the newly created card.
        this.carteanim = GameObject.Instantiate(GameScene.CGPrefab,new Vector3(0,0,0), Quaternion.identity);
        this.annexe.setOrigins(this.af, this.transform);
        this.carteanim.transform.SetParent(this.annexe.objectMove.transform);
        this.carteanim.transform.localPosition = new Vector2(0,0);
        return this.carteanim;
    }
}
