using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only GameObject references: six name slots nom0 to nom5 and the operation objects.
/// </summary>
public class FGestionADNPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public GameObject surlum;
    public GameObject nonDispoTXT;
    public GameObject nom0;
    public GameObject nom1;
    public GameObject nom2;
    public GameObject nom3;
    public GameObject nom4;
    public GameObject nom5;
    public GameObject analyseChainon;
    public GameObject melange;
    public GameObject echange;
    public GameObject matercode;
    public GameObject fusion;
    public GameObject confusion;

}
