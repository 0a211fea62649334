/*
 * Declares the Energiser window as an ActionsF that adds no members of its own. Its constructor
 * forwards the reference, position, name, connection flag and size to the base class.
 */
using UnityEngine;

// --------------------------------------------------------------	
// Energiser Window	
// Gerer la fenêtre de Energiser	
// UK : Manage the Energiser window	
// --------------------------------------------------------------		

public class ActionsEnergiser : ActionsF
{

    /// <summary>
    /// Every parameter has a default, so the window can be built with no arguments and is then
    /// named "unnamed".
    /// </summary>
    public ActionsEnergiser(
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

}
