/*
 * Keeps the four camera tiles of the factory-camera window in a list built at initialisation, so
 * debrouillageALL can switch every tile back on in one pass.
 */
using System.Collections.Generic;
using UnityEngine;

// --------------------------------------------------------------
// Cameras de l'usine : quatre vues
// UK : the factory cameras: four views
// --------------------------------------------------------------

public class ActionsCamUsine : ActionsF {
	public FCamUsinePrefab graph;
	public List<GameObject> cases = new List<GameObject>();

	public ActionsCamUsine(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FCamUsinePrefab>();
		// Cleared first so that a repeated initialisation does not keep older tiles next to the
		// new ones.
		cases.Clear();
		cases.AddMany(graph.case0, graph.case1, graph.case2, graph.case3);
	}

	// remet l'image de toutes les cameras
	public void debrouillageALL() {
		foreach (GameObject c in cases) {
			c.SetActive(true);
		}
	}
}
