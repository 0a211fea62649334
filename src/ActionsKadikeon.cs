/*
 * Caches the Kadikeon prefab at initialisation, runs its animator at half speed once opening
 * finishes and freezes it when closing starts. Every button plays the same click sound and shows
 * the same unavailable-version message, whatever number is passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsKadikeon : ActionsF {
	public FKadikeonPrefab graph;
	public bool modele3Dplay = true;
	public ActionsKadikeon(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}
	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FKadikeonPrefab>();
	}
	public override void onOpenFinished() {
		graph.anim.speed=0.5f;
	}
	public override void onCloseStarted() {
		graph.anim.speed=0f;
	}

	public void BTN(uint numBouton) {
		audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonKadikeonButton);
		MSG.aff("indispoVersion");
	}
}
