using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only exposes gauge, antenna, info text and button references.
/// </summary>
public class FTelephonePrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public GameObject jaugeArrive;
    public GameObject antenne;
    public Text texteInfo;
    public GameObject boutonViens;
}
