using UnityEngine;
using UnityEngine.UI;

public class FClimScPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the climsc layer in order to initialize it
    public Animator lumiere;
    public Animator mainAnim;
    /// <summary>
    /// Relays to ActionsF.climSc.animEnd; the shared action handles the end, not this prefab.
    /// </summary>
    public void animEnd()
    {
        ActionsF.climSc.animEnd();
    }
}
