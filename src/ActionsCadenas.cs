/*
 * Runs the padlock window, which blocks the interface until a timer ends. Opening shows the filter
 * overlay and takes focus. A per-frame timer counts unpaused time once the window is fully open.
 * After dureeBlocage seconds the window closes itself, clears the CD player's firewall program and
 * gives focus back to the command console.
 */
using UnityEngine;

// --------------------------------------------------------------
// Cadenas (programme pare-feu du lecteur CD) : bloque l'interface tant qu'il tourne
// UK : the padlock (firewall program of the CD player): locks the interface while it runs
// --------------------------------------------------------------

public class ActionsCadenas : ActionsF {
	public FCadenasPrefab graph;
	public bool bloquage;
	public bool canClose;
	private float tempsBlocage;
	/// <summary>
	/// Shared by every padlock. At 60 frames per second, 4 seconds is about 240 unpaused frames
	/// before canClose turns true.
	/// </summary>
	public static float dureeBlocage = 4f;

	public ActionsCadenas(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FCadenasPrefab>();
		graph.filtre.SetActive(false);
		bloquage = false;
		canClose = false;
	}

	public override void onOpenCall() {
		bloquage = true;
		canClose = false;
		// Reset on every opening, so a second run waits the full duration again.
		tempsBlocage = 0f;
		graph.filtre.SetActive(true);
		GameScene.switchFocusTo(this);
	}

	public override void onOpenStarted() {
		graph.mainAnm.Play("cadenasAnm", -1, 0f);
		audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonFirewall);
	}

	// appele a chaque image par FCadenasPrefab
	public void updateFromGraph() {
		// Time is counted only once opening has finished (etat 1). Paused frames add nothing, so a
		// pause lengthens the block.
		if (etat == 1 && !VarG.modePause) {
			tempsBlocage += Time.deltaTime;
			if (tempsBlocage >= dureeBlocage) {
				canClose = true;
			}
			if (canClose) {
				fermer();
			}
		}
	}

	public override void onCloseStarted() {
		if (ActionsF.lecteurCD.programSelected == ProgramsTypes.firewall) {
			ActionsF.lecteurCD.switchprogramme(ProgramsTypes.nothing);
		}
	}

	public override void onCloseFinished() {
		bloquage = false;
		canClose = false;
		graph.filtre.SetActive(false);
		GameScene.switchFocusTo(ActionsF.commandes);
	}
}
