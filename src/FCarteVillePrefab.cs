using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No members of its own; all behaviour comes from FContentPrefab.
/// </summary>
public class FCarteVillePrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
}
