using UnityEngine;

// --------------------------------------------------------------
// Crypto smasher : lance son decodage a l'ouverture
// UK : the crypto smasher: starts its decoding when opened
// --------------------------------------------------------------

public class ActionsCryptoSmasher : ActionsF {
	public FCryptoSmasherPrefab graph;

	public ActionsCryptoSmasher(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FCryptoSmasherPrefab>();
	}

	public override void onOpenFinished() {
		audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCryptosmasherBip);
		graph.startTimer();
	}
}
