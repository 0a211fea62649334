/*
 * Holds the state of the warrior memory window. setModeM stores a mode number, and setLG logs the
 * name of the chosen LyokoGuerrier and stores it. Initialisation only caches the prefab component,
 * and the three recup strings start empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsMemoireLG : ActionsF {
	public FMemoireLGPrefab graph;
	public LyokoGuerrier LGselect;
	public int modeMemoire;
	public string recupMillier = string.Empty;
	public string recupCentaine = string.Empty;
	public string recupDizaine = string.Empty;
	public ActionsMemoireLG(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FMemoireLGPrefab>();
	}

	public override void onOpenStarted() { }

	public override void onOpenFinished() {

	}

	public override void onCloseFinished() {
	}

	public void setModeM(int a) {
		modeMemoire = a;
	}

	public void setLG(LyokoGuerrier LG) {
		// LG's nom is read before it is stored, so LG must not be null.
		Debug.Log("LGselect PAR MEDUSE" + LG.nom);
		LGselect = LG;
	}

	public void maj() {
	}
}
