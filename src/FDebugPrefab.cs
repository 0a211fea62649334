using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only exposes a Text; its Start does nothing.
/// </summary>
public class FDebugPrefab : FContentPrefab
{
    //This class is attached on the debug layer in order to initialize it
    public Text texte;

    public void Start()
    {
    }

}
