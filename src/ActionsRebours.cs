/*
 * Window controller with no behaviour of its own beyond caching the FReboursPrefab component at
 * initialisation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsRebours : ActionsF {
	public FReboursPrefab graph;

	public ActionsRebours(string REFfcp = "", float crdX = 0, float crdY = 0, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FReboursPrefab>();
	}
}
