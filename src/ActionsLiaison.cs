/*
 * Ties the shared 3D room object to this window. The room is hidden at initialisation, shown as
 * opening starts and hidden again when closing finishes, so it is active only while the window is
 * opening, open or closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsLiaison : ActionsF {

	public FLiaisonPrefab graph;

	public ActionsLiaison(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FLiaisonPrefab>();
		GameScene.room3D.SetActive(false);
	}
	public override void onOpenStarted() {
		GameScene.room3D.SetActive(true);
	}
	public override void onOpenFinished() {
	}
	public override void onCloseFinished() {
		GameScene.room3D.SetActive(false);
	}
}
