using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No members; all behaviour is inherited.
/// </summary>
public class FWebaPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the weba layer in order to initialize it
}
