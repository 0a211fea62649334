/*
 * UI hooks of the journal layer. The confirm button calls the journal's callSuite(true). Answering
 * yes on the quit panel forgets the current tutorial and closes the journal, while answering no
 * only hides the panel. addCG reparents the existing carteanim under the annexe's moving object.
 */
using UnityEngine;
using UnityEngine.UI;

public  class FJournalJeremiePrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public GameObject carteanim;
    public Annexe annexe;
    public GameObject panelClick;
    [HideInInspector]
    public Jeremie3D jeremie3D;

    public GameObject panelQuit;
    public Text panelQuitAskTXT;
    public Text panelQuitYesTXT;
    public Text panelQuitNoTXT;
    public GameObject confirmButton;
    public GameObject bandeau;
    public Text texte;

    public void clicConfirmButton()
    {
        ActionsF.journalJeremie.callSuite(true);
    }

    public GameObject addCG()
    {
        // No card is instantiated here: the same GameObject is moved, centred on objectMove and
        // returned.
        this.carteanim.transform.SetParent(this.annexe.objectMove.transform);
        this.carteanim.transform.localPosition = new Vector2(0,0);
        return this.carteanim;
    }

    public void quitYes()
    {
        ActionsF.journalJeremie.forgetCurrentTuto();
        ActionsF.journalJeremie.fermer();
    }
    public void quitNo()
    {
        this.panelQuit.gameObject.SetActive(false);
    }
}
