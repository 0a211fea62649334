using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty subclass with no members of its own.
/// </summary>
public class FLcdPrefab : FContentPrefab
{
    //This class is attached on the lcd layer in order to initialize it
}
