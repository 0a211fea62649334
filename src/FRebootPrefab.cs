using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one Animator; it only forwards the end of the reboot to ActionsF.reboot.fermer.
/// </summary>
public class FRebootPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the reboot layer in order to initialize it
    public Animator MainAnm;

    public void callAnmEndReboot()
    {
        ActionsF.reboot.fermer();
    } //is called by the animation
    
}
