/*
 * Binds the Hopper systems-state window to its prefab. The constructor passes its arguments to
 * ActionsF, and initialisation stores the FHopperStatePrefab component of the window object in
 * graph.
 */
using UnityEngine;

// --------------------------------------------------------------	
// Hopper Etat des Systèmes Window	
// Gerer la fenêtre d'Hopper Etat des Systèmes 	
// UK : Manage the Hopper Systems State window	
// --------------------------------------------------------------		

public class ActionsHopperState : ActionsF
{

    /// <summary>
    /// Null until initialisation runs, so any code reading graph needs that call first.
    /// </summary>
    public FHopperStatePrefab graph;

    public ActionsHopperState(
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
        graph = fenetreGameObject.GetComponent<FHopperStatePrefab>();
    }

}
