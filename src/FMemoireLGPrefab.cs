using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only references: portrait, countdown, memory charge and three glyphs.
/// </summary>
public class FMemoireLGPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public GameObject bigPortrait;
    public GameObject rebours;
    public GameObject chargeMemoire;
    public GameObject glyphe1;
    public GameObject glyphe2;
    public GameObject glyphe3;
}
