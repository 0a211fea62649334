using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds one private field and no methods to FContentPrefab.
/// </summary>
public class FScannerIndivPrefab  : FContentPrefab
{
    //This class is attached on the prefab base of the scanner individual layer in order to initialize it
    private GameObject sbcharge;
}
