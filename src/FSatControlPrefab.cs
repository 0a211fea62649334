using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only exposes the satellite selection frame object.
/// </summary>
public class FSatControlPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it

    public GameObject satCadreSelection;
}
