using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two private GameObject references and no methods; behaviour comes from FContentPrefab.
/// </summary>
public class FCarthageInterfacePrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it

    private GameObject barreRose;
    private GameObject barreMasque;
}
