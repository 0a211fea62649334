using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An empty subclass of FContentPrefab.
/// </summary>
public class FTransporteurPrefab : FContentPrefab
{
    //This class is attached on prefab in order to initialize it
}
