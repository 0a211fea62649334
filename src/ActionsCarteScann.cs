/*
 * Drives the scan card windows that show a selected LyokoGuerrier. The first four cards
 * initialised join listeScan, the first of them becoming the transition card. Every later card
 * joins listeDevirt and starts a devirtualisation each time it finishes opening. Methods that
 * change the selected warrior push it into both sub-cards, CarteChoixBase and CarteDechargement,
 * and play states on the anim and sbCharge animators. onOpenFinished picks the scanned or
 * unscanned presentation from scannedWhenOpen, and onCloseFinished resets it all.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 
/// 
/// LA carte que l'ON VOIT
/// le principe est de proposer les LGs&vehicules ds la liste de migration
/// vehicseul&ai<->vehicseul&ai
/// vehicseul&ai<->overv
/// 
/// NB : el transfert meme_type<->meme_type se fait via une migration instantannée, un chgt de prefab ou un bête déguisement
/// 
/// 
/// </summary>
public class ActionsCarteScann : ActionsF {

    public FCarteScannPrefab graph;
    public int numero;
    static public List<ActionsCarteScann> listeDevirt = new List<ActionsCarteScann>();
    static public List<ActionsCarteScann> listeScan = new List<ActionsCarteScann>();
    public bool inChargeSuite;

    public LyokoGuerrier LGselect;

    public bool typeDevirtSansTransition;
    public bool scannedWhenOpen;
    public bool isTransitionCard;

    public bool scanEnded;

    public ActionsCarteScann(string REFfcp="", float crdX=0,  float crdY=0,string Nfenetre="unnamed",bool LYOKOCONNECTneed=false, int sizeX=0, int sizeY=0):base(REFfcp,crdX,crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY){}
	
	override public void initialisation(FContentPrefab fenetreGameObject ){

        // Example: the fifth card initialised finds four scan cards, so it goes to listeDevirt
        // with numero 0; the sixth gets numero 1.
        if (listeScan.Count < 4){
            numero = listeScan.Count;
            listeScan.Add(this);
            if (numero == 0)
            {
                isTransitionCard = true;
            }
        }
        else
        {
            numero = listeDevirt.Count;
            typeDevirtSansTransition = true;
            listeDevirt.Add(this);
        }
		
		
		graph = fenetreGameObject.GetComponent<FCarteScannPrefab>();

        // Both sub-cards start without a warrior until one is selected.
        graph.CarteChoixBase.setLGref(null);
        graph.CarteDechargement.setLGref(null);
        graph.refActionsCarteScan = this;
	}

    public static void razListe()
    {
        listeDevirt.Clear();
        listeScan.Clear();
    }

    public void setTheParent()
    {
        if (isTransitionCard)
        {
            fGameObject.transform.SetParent(ActionsF.transition.fGameObject.transform);
        }
    }

    public override void onOpenCall()
    {
        base.onOpenCall();
        // The animator stays off between open call and open start, where it is set to the end of
        // the reverse clip and re-enabled.
        graph.anim.enabled = false;
    }

    public override void onOpenStarted()
    {
        // Passing true keeps the bar's world position while it moves under the bottom bar; its
        // scale and local y are then forced.
        graph.sbbarre.transform.SetParent(GetBarreBasse().transform, true);
        if (isTailleReduite())
        {

            graph.sbbarre.transform.localScale = new Vector3(1, Fenetre.sbBarre_Heightreduced, 1);
        }
        else
        {
            graph.sbbarre.transform.localScale = new Vector3(1, 1, 1);
        }
        graph.sbbarre.transform.localPosition = new Vector3(graph.sbbarre.transform.localPosition.x, -8, 1);

        scanEnded = false; 

        graph.anim.Play("carteGraphVirt_appearReverse", -1, 1F);
        graph.anim.enabled = true;
    }

    public override void onOpenFinished()
    {
        inChargeSuite = false;
        // A card opened for an already scanned warrior plays appearDevirt from the start with
        // sbCharge_virt at its end; otherwise the plain appear clip plays from the start with
        // sbCharge_devirt at its end.
        if (scannedWhenOpen)
        {
            scanEnded = true;
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);

            graph.anim.Play("carteGraphVirt_appearDevirt", -1, 0f);
            graph.sbCharge.Play("sbCharge_virt", -1, 1f);
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);
        }
        else
        {
            scanEnded = false;

            // !!!! PASSAGE DIRECT EN MODE  TRANSITION
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);


            graph.anim.Play("carteGraphVirt_appear", -1, 0f);

            graph.sbCharge.Play("sbCharge_devirt", -1, 1f);

            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);

        }

        if (typeDevirtSansTransition)
        {
            // LGselect must be set before a devirt card finishes opening, since its nom is read
            // here.
            devirt(LGselect.nom);
            
        }
        if(isTransitionCard && transition.shouldCardBeReduced())
        {
            //fin transition d'une carteScann, on vérifie si il resterait pas d'autres carteScan derriere
            minimiser(false);
        }
    }

    public override void onCloseFinished()
    {
        inChargeSuite = false;
        // Clearing scannedWhenOpen and LGselect makes the next open use the unscanned presentation
        // unless a caller sets them again.
        scannedWhenOpen = false;
        LGselect = null;
        
        

        graph.CarteChoixBase.raz();
        graph.CarteDechargement.raz();
        graph.CarteChoixBase.setLGref(null);
        graph.CarteDechargement.setLGref(null);
        graph.anim.Play("carteGraphVirt_appearReverse" , -1, 1F);
        graph.anim.enabled = false;
    }

    public void scanner(){
        // Without a selected warrior the call does nothing. Otherwise the gauges get fixed values,
        // the appear state jumps to its end, then the virt states play from the start.
        if (LGselect != null)
        {
            scanEnded = false;
            majCaracs(100, 8, false);
            graph.anim.Play("carteGraphVirt_appear", -1, 1);
            graph.sbCharge.Play("sbCharge_devirt", -1, 1);

            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);

            graph.anim.Play("carteGraphVirt_virt", -1, 0);
            graph.sbCharge.Play("sbCharge_virt", -1, 0);
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);
            

        }
    }

    public void updateTimerFromLG()
    {
        // There are three sources: a warrior at the front shows zeros, a virtualised one shows its
        // guide's live PV, AP and ModeDefense, and any other shows its last saved PV and AP with
        // defence off. LGselect must not be null.
        if(LGselect.isFront())
            majCaracs(0,0,false);
        else if(LGselect.isVirt())
            majCaracs(LGselect.getGuide().PV,LGselect.getGuide().AP,LGselect.getGuide().ModeDefense);
        else
            majCaracs(LGselect.lastSavedPV, LGselect.lastSavedAP, false);
    }

    public void affToScann()
    {
        scanEnded = false;
        graph.CarteChoixBase.setLGref(LGselect);
        graph.CarteDechargement.setLGref(LGselect);

        graph.anim.Play("carteGraphVirt_appear", -1, 0);
        graph.sbCharge.Play("sbCharge_devirt", -1, 1);
    }

    public void affAlreadyScanned()
    {
        scanEnded = true;
        graph.CarteChoixBase.setLGref(LGselect);
        graph.CarteDechargement.setLGref(LGselect);

        graph.anim.Play("carteGraphVirt_appearDevirt", -1, 0);
    }
    public void affDirectScann(LyokoGuerrier LG)
    {
        scanEnded = true;
        majPerso(LG);

        graph.anim.Play("carteGraphVirt_appearDevirt", -1, 0);
    }

    public void charger(LyokoGuerrier LG){
        majPerso(LG);
        graph.sbCharge.Play("sbCharge_virt", -1, 1);
        majPerso(LG);
    }

    void majPerso(LyokoGuerrier LG){
        LGselect = LG;
        graph.CarteChoixBase.setLGref(LGselect);
        graph.CarteDechargement.setLGref(LGselect);
    }

    public void majCaracs(int PV,int AP, bool DEF)
    {
        graph.CarteChoixBase.maj(PV , AP, DEF );
        graph.CarteDechargement.maj(PV , AP, DEF );

    }
	

	
	

    public override void raz()
    {
        // Only the transition card drops the sub-cards' warrior references; other cards keep
        // theirs. Every card has its sub-cards reset.
        LGselect = null;
        if(isTransitionCard)
        {
            graph.CarteChoixBase.setLGref(null);
            graph.CarteDechargement.setLGref(null);
        }
        graph.CarteChoixBase.raz();
        graph.CarteDechargement.raz();
    }

    public void isEnd()
    {
    }

    public void devirt(string nom){
        majPerso(LyokoGuerrier.getByName(nom));

        graph.CarteChoixBase.setLGref(LGselect);
        graph.CarteDechargement.setLGref(LGselect);
        graph.anim.Play("carteGraphVirt_devirt", -1,0 );
        graph.sbCharge.Play("sbCharge_devirt", -1, 0);
    }

    public static void shutdownLG_forDevirt(LyokoGuide lGuide)
    {
        Debug.Log("CARTESCANN - shutdownLG_forDevirt");
        // Order: the name is removed from VarG.virtliste, the guide's com card is closed if it has
        // one, then the guide is shut down.
        VarG.virtliste.Remove(lGuide.nom);
        if (lGuide.hasComCarte())
        {
            ActionsComCarte.getByID(lGuide.numero_Ca).fermer();
        }
        lGuide.shutdown();
    }

    public static void openDevirtFor(LyokoGuerrier LG)
    {
        foreach (ActionsCarteScann acs in ActionsCarteScann.listeDevirt)
        {
            // Takes the first devirt card with etat 0; the message below is shown even when no
            // card was free.
            if (acs.etat == 0)
            {
                acs.execution();
                // Marks the card as scanned so onOpenFinished picks the devirt presentation; raz,
                // charger and affDirectScann then load the warrior and play the already-scanned
                // look.
                acs.scannedWhenOpen = true;
                acs.raz();
                acs.charger(LG);
                acs.affDirectScann(LG);
                break;
            }
        }
        MSG.aff2("devirt rapide : " + LG.nom);
    }
}
