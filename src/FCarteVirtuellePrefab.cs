using UnityEngine;
using UnityEngine.UI;

public class FCarteVirtuellePrefab : FContentPrefab
{
    //This class is attached on the prefab base of the virt card in order to initialize it
    public GameObject rawCollider;
    public RawLocator rawLocator;
    public RawImage rawImageVmap;
    public RawImage rawImageLocator;
    /// <summary>
    /// Forwards the raw collider's call to ActionsF.carteVirtuelle.pushFront; keeps no state
    /// itself.
    /// </summary>
    public void PushFrontFromRawCollider()
    {
        ActionsF.carteVirtuelle.pushFront();
    }
}
