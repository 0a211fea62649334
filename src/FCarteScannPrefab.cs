/*
 * Animation-event handlers on the scan card prefab. On Start each instance joins a shared static
 * list, marks its unload card and turns off the base card's animator. The sound events play
 * interface clips through the shared sound bank, and onScanEnded flags the linked
 * ActionsCarteScann. Both devirtualisation events act only when that action's
 * typeDevirtSansTransition is set: first the card animation is reversed and the selected entry is
 * cleared from the global lists, its scanner and the transition view; then the action closes when
 * the card disappears.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FCarteScannPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the scan card in order to initialize it
    public static List<FCarteScannPrefab> liste = new List<FCarteScannPrefab>();
    public CarteGraph CarteChoixBase;
    public CarteGraph CarteDechargement;
    public Animator anim;
    public GameObject sbbarre;
    public Animator sbCharge;
    public ActionsCarteScann refActionsCarteScan;
    public void Start()
    {
        FCarteScannPrefab.liste.Add(this);
        this.CarteDechargement.isCarteDechargement = true;
        this.CarteChoixBase.anim.enabled = false;
    }
    public static void razListe()
    {
        FCarteScannPrefab.liste.Clear();
    }
    public void sonScanConfirm()
    {
        BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot( BanqueSonore.Instance.sonCarteScanConfirm );
    }
    public void sonScanVirt()
    {
        BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot( BanqueSonore.Instance.sonCarteScanVirt );
    }
    public void sonScanDevirt()
    {
        BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot( BanqueSonore.Instance.sonCarteScanDevirt );
    }
    public void onScanEnded()
    {
        this.refActionsCarteScan.scanEnded = true;
    }
    public void onEndDevirt()
    {
        Debug.Log("onEndDevirt");
        if(this.refActionsCarteScan.typeDevirtSansTransition)
        {
            // Layer -1 with normalized time 0 restarts the reversed appear clip from its first
            // frame.
            this.anim.Play("carteGraphVirt_appearReverse",-1,0);
            if(this.refActionsCarteScan.LGselect != null)
            {
                // Both global lists are keyed by the selected entry's nom, so the same name is
                // removed from each before its scanner is emptied.
                VarG.devirtliste.Remove(this.refActionsCarteScan.LGselect.nom);
                VarG.frontiereliste.Remove(this.refActionsCarteScan.LGselect.nom);
                Scanner.getScannerByName(this.refActionsCarteScan.LGselect.nom).vider();
                ActionsF.transition.majCam();
                ActionsF.transition.updateCasesNoms();
                // The displayed case is refreshed through casevirt only when the transition view
                // has this same entry chosen.
                if(ActionsF.transition.nomLG_choisi == this.refActionsCarteScan.LGselect.nom)
                {
                    ActionsF.transition.casevirt( ActionsF.transition.caseAffichee, false );
                }
                this.refActionsCarteScan.LGselect.frontiereProfil.raz();
            }
        }
    }
    public void onEndDisappear()
    {
        Debug.Log("onEndDisappear");
        // Without that flag this event only logs and the action stays open.
        if(this.refActionsCarteScan.typeDevirtSansTransition)
        {
            this.refActionsCarteScan.fermer();
        }
    }
}
