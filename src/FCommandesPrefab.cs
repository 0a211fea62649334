/*
 * Button handlers of the commands layer that pass enter, energy and DNA taps on to the shared
 * ActionsF.commandes, next to references to the layer's text, input, gauge and arrow objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class FCommandesPrefab : FContentPrefab
{
    //This class is attached on the prefab of the commandes layer
    public Text aff;
    public Text explication;
    public InputField commandes;
    public GameObject inputMobile;
    public GameObject energie;
    public GameObject adn;
    public Image barre1;
    public Image barre2;
    public Text dernierecmd;
    public GameObject fleche;
    public void touchInputEnter()
    {
        ActionsF.commandes.callEnter();
    }
    public void touchInputEnergie()
    {
        ActionsF.commandes.openEnergie();
    }
    public void touchInputAdn()
    {
        ActionsF.commandes.openAdn();
    }
}
