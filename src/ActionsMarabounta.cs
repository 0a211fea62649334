/*
 * Window controller whose only work is to cache the FMarabountaPrefab component of the window
 * object at initialisation.
 */
using UnityEngine;
using UnityEngine.UI; 

public class ActionsMarabounta : ActionsF {
	public FMarabountaPrefab graph;

	public ActionsMarabounta(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FMarabountaPrefab>();
	}
}
