using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty subclass of FContentPrefab with no members of its own.
/// </summary>
public class FClonageLGPrefab : FContentPrefab
{
    //This class is attached on the prefab of clonagelg
}
