/*
 * Controls the lift window. Once opening finishes, it initialises the montecharge procedure.
 * setLock stores whether the lift is locked and then calls SpectreDeTour.majLockAscenceur.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ActionsMonteCharge : ActionsF {
	public FMonteChargePrefab graph;
	public bool lockage;

	public ActionsMonteCharge(string REFfcp = "", float crdX = 0, float crdY = 0, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}
	
	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FMonteChargePrefab>();
	}

	public override void onOpenFinished() {
		GameScene.gProcedures.montecharge.initialiser();
	}

	
	//Deplacement

	public void deplacementDirect(int level) {
	}

	public void locker() {
	}

	public void delocker() {
	}

	public void setLock(bool a) {
		lockage = a;
		// This runs after lockage is assigned, so anything read from this window during the call
		// already sees the new value.
		SpectreDeTour.majLockAscenceur();
	}

	public void deplacer(int niveau) {
	}

}
