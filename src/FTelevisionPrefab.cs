using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The constructor and Start are both empty, so it adds no behaviour.
/// </summary>
public class FTelevisionPrefab : FContentPrefab
{

    //This class is attached on the prefab base of the televisionLayer scene in order to initialize it
    public FTelevisionPrefab()
    {
    }

    public void Start()
    {
    }
}
