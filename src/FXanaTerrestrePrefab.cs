using UnityEngine;
using UnityEngine.UI;

public class FXanaTerrestrePrefab : FContentPrefab
{
    //This class is attached on the prefab base of the xanaTerrestre layer in order to initialize it
    public Animator anim;
    public Image sbcharge;
    public GameObject sbbarre;
    public Text TXT;
    /// <summary>
    /// Only forwards to ActionsF.xanaTerrestre.fermer; no closing logic lives here.
    /// </summary>
    public void callClosure()
    {
        ActionsF.xanaTerrestre.fermer();
    } //is called by the animation

}
