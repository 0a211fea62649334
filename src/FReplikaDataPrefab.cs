using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds no fields or methods to FContentPrefab.
/// </summary>
public class FReplikaDataPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
}
