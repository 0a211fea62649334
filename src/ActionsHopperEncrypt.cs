/*
 * Holds the Hopper encrypt window. initialisation fetches its FHopperEncryptPrefab into graph, and
 * onCloseFinished clears animEncryptEnded so the window reopens with that flag false.
 */
using UnityEngine;

// --------------------------------------------------------------	
// Hopper Encrypt Window	
// Gerer la fenêtre d'Hopper Encrypting	
// UK : Manage the Hopper Encrypt window	
// --------------------------------------------------------------		

public class ActionsHopperEncrypt : ActionsF
{

    public FHopperEncryptPrefab graph;
    /// <summary>
    /// onCloseFinished resets this to false, so its value does not carry over between openings.
    /// </summary>
    public bool animEncryptEnded;

    public ActionsHopperEncrypt(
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
        graph = fenetreGameObject.GetComponent<FHopperEncryptPrefab>();
    }

    public override void onOpenFinished()
    {
    }

    public override void onCloseFinished()
    {
        animEncryptEnded = false;
    }

    public void waitToClose()
    {
    }

}
