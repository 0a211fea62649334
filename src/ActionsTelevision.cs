/*
 * Television window controller: on initialisation it looks up the FTelevisionPrefab component on
 * the window's content object and keeps it in graph. It overrides nothing else from ActionsF.
 */
using UnityEngine;

// --------------------------------------------------------------
// Television
// UK : the television window
// --------------------------------------------------------------

public class ActionsTelevision : ActionsF {
	public FTelevisionPrefab graph;

	public ActionsTelevision(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FTelevisionPrefab>();
	}
}
