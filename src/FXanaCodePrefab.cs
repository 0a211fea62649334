using UnityEngine;
using UnityEngine.UI;

public class FXanaCodePrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it

    private ActionsXanaCode axc;
    public Animator anm;
    public void setAction(ActionsXanaCode action)
    {
        this.axc = action;
    }
    /// <summary>
    /// setAction must run first, or axc is null when this is reached.
    /// </summary>
    public void callEndAnim()
    {
        this.axc.fermer();
    } //is called by the animation
    
}
