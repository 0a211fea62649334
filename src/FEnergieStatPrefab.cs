using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Four BlocEnergie references for the inspector; Start does nothing.
/// </summary>
public class FEnergieStatPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public BlocEnergie blocEnergie0;
    public BlocEnergie blocEnergie1;
    public BlocEnergie blocEnergie2;
    public BlocEnergie blocEnergieUse;

    public void Start()
    {
    }
}
