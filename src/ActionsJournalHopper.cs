/*
 * Controls the Hopper journal window. Closing it also closes the journal decryption window
 * whenever that window's etat isn't 0. isReadyForReading returns decryptEnded.
 */
using System.Collections.Generic;
using UnityEngine;

// --------------------------------------------------------------	
// Journal Window	
// Gerer la fenêtre de Journal	
// UK : Manage the Journal window	
// --------------------------------------------------------------		

public class ActionsJournalHopper : ActionsF
{

    public FJournalHopperPrefab graph;

    public int indexBarre;

    public List<GameObject> barresListe = new List<GameObject>();

    /// <summary>
    /// The sole input of isReadyForReading; nothing in this class assigns it.
    /// </summary>
    public bool decryptEnded;


    public ActionsJournalHopper(
                                 string REFfcp = "",
                                 float crdX = 0.0f,
                                 float crdY = 0.0f,
                                 string Nfenetre = "unnamed",
                                 bool LYOKOCONNECTneed = false,
                                 int sizeX = 0,
                                 int sizeY = 0
                                 ) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {

    }


    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FJournalHopperPrefab>();
    }

    public override void onOpenFinished()
    {
    }

    public override void onCloseStarted()
    {
        // Keeps the decryption window from staying open after this one closes.
        if (ActionsF.journalDecrypt.etat != 0) //si l'application est lancé ferme la
        {
            ActionsF.journalDecrypt.fermer();
        }
    }

    public override void onCloseFinished()
    {
    }

    public void checkBlocage()
    {
    }


    public bool isReadyForReading()
    {
        if (decryptEnded)
        {
            return true;
        }

        return false;
    }
}
