using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only a reference to the Scipio text object; no logic.
/// </summary>
public class FConnexionCoeurVirtuelPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the connexion coeur virtuel layer
    public GameObject texteScipio;
}
