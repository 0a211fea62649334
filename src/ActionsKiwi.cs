/*
 * Controls the help window: initialisation caches the Kiwi prefab component, and opening first
 * initialises ButtonHelp. Once opening finishes, a bark sound plays through the audio source of
 * the static ActionsF.kiwi window.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsKiwi : ActionsF {
	public FKiwiPrefab graph;
	public bool init;
	public int pageActuelle = 1;
	public ActionsKiwi(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FKiwiPrefab>();
	}

	public override void onOpenStarted() {
		ButtonHelp.initialisation();
	}

	public override void onOpenFinished() {
		ActionsF.kiwi.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonHelpKiwiBark);
	}


}
