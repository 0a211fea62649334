using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only holds the scanner object list that is set in the inspector.
/// </summary>
public class FScannersPrefab  : FContentPrefab
{
    //This class is attached on the prefab base of the scanners layer in order to initialize it
    public List<ScannerObject>scannersListe;
}
