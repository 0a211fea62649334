/*
 * Binds the clock window to its FHorlogePrefab component in initialisation. onOpenFinished and
 * onCloseStarted are overridden with empty bodies and do not call the base, so any base behavior
 * for those two hooks does not run for this window.
 */
using UnityEngine;

// --------------------------------------------------------------	
// Horloge Window	
// Gerer la fenêtre d'Horloge	
// UK : Manage the Clock window	
// --------------------------------------------------------------		

public class ActionsHorloge : ActionsF
{

    public FHorlogePrefab graph;

    public ActionsHorloge(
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
        graph = fenetreGameObject.GetComponent<FHorlogePrefab>();
    }


    public override void onOpenFinished()
    {
    }

    public override void onCloseStarted()
    {
    }

    public void BTN(uint numBouton)
    {
    }

}
