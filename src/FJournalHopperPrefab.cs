using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No members; FContentPrefab supplies everything.
/// </summary>
public class FJournalHopperPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the journal layer in order to initialize it
}
