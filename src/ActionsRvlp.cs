/*
 * Runs the return to the past as a timed sequence. gestionRetour pays the energy upkeep and starts
 * the countdown, and updateTimersFast counts it down each frame. At zero a white overlay fades in,
 * RAZ.by_rvlp resets the game at full white, and the overlay fades back out. onFinRetour then
 * releases the energy, ends the procedure and closes the windows. decompteEnCours and enFading
 * gate each stage, and closing the window mid-countdown cancels it and returns the energy.
 */
using DG.Tweening;
using UnityEngine;

// --------------------------------------------------------------
// Retour vers le passe : compte a rebours puis flash blanc et remise a zero (RAZ.by_rvlp)
// UK : the return to the past: countdown, then a white flash and the reset (RAZ.by_rvlp)
// etape : 0 rien, 1 console configuree, 2 temps donne, 3 compte a rebours lance
// --------------------------------------------------------------

public class ActionsRvlp : ActionsF {
	public FRvlpPrefab graph;
	public bool decompteEnCours;
	public float tempsRestant;
	private bool enFading;
	public EnergieNeeder energieProfile;
	public static int secondesMinimum = 5;

	public ActionsRvlp(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FRvlpPrefab>();
		energieProfile = new EnergieNeeder(DepensesEnergetiques.rvlp.nom, 0, string.Empty);
		etape = 0;
	}

	public override void onOpenStarted() {
		graph.date.text = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
		graph.MainAnm.Play("rvlpAnm", -1, 0f);
		afficherDecompte();
		if (decompteEnCours) {
			graph.rvlpBoucle.loop = true;
			graph.rvlpBoucle.Play();
		}
	}

	/// <summary>
	/// Compares the seconds last given to gestionRetour, which are stored on graph, with the static
	/// minimum of 5.
	/// </summary>
	public bool hasMinimumSec() {
		return graph.secondes >= secondesMinimum;
	}

	public bool isInFadings() {
		return enFading;
	}

	// lance le compte a rebours du retour
	public void gestionRetour(bool avecMessage, float secondes) {
		// If the energy manager refuses the upkeep, nothing starts: the procedure is stopped and
		// this window and any open code console are closed.
		if (!Camps.jeremie.energieMANAGER.sendTo(energieProfile, DepensesEnergetiques.rvlp.maintien)) {
			etape = 0;
			GameScene.gProcedures.rvlp.stopper();
			fermer();
			if (ActionsF.consoleCode.etat != 0) {
				ActionsF.consoleCode.fermer();
			}
		}
		else {
			graph.secondes = secondes;
			tempsRestant = secondes;
			decompteEnCours = true;
			etape = 3;
			GameScene.gProcedures.rvlp.initialiser();
			graph.rvlpBoucle.loop = true;
			graph.rvlpBoucle.Play();
			afficherDecompte();
			if (avecMessage) {
				MSG.aff2(MSG.getWName("rvlp") + " : " + (int)secondes + " s");
			}
		}
	}

	public override void updateTimersFast() {
		// The countdown is also frozen while a fade runs.
		if (decompteEnCours && !enFading) {
			tempsRestant -= Time.deltaTime;
			if (tempsRestant <= 0f) {
				tempsRestant = 0f;
				// Cleared before lancerRetour so that the fermer in onFinRetour no longer looks
				// like a cancelled countdown to onCloseFinished, which would otherwise return the
				// energy a second time.
				decompteEnCours = false;
				lancerRetour();
			}
			afficherDecompte();
		}
	}

	private void afficherDecompte() {
		// Splits the remaining time into whole seconds and hundredths, so 4.5 s shows "04" and
		// "50".
		int sec = Mathf.FloorToInt(tempsRestant);
		graph.milisecondes = Mathf.FloorToInt((tempsRestant - sec) * 100f);
		graph.decomptesec.text = sec.ToString("00");
		graph.decomptemsec.text = ((int)graph.milisecondes).ToString("00");
	}

	private void lancerRetour() {
		enFading = true;
		VarG.modePauseRebootRVLP = true;
		graph.rvlpBoucle.Stop();
		BanqueSonore.Instance.sourceRvlpExecution.Play();
		GameScene.switchFocusTo(null);
		GameScene.filtreR.gameObject.SetActive(true);
		GameScene.filtreR.color = Color.white;
		// A zero-length fade to alpha 0 lets the 1.5 s fade to white start from transparent.
		GameScene.filtreR.DOFade(0f, 0f);
		GameScene.filtreR.DOFade(1f, 1.5f).OnComplete(onEcranBlanc);
	}

	private void onEcranBlanc() {
		// The reset runs while the screen is fully white, before the fade back out.
		RAZ.by_rvlp();
		VarG.RVLP++;
		GameScene.filtreR.DOFade(0f, 1.5f).OnComplete(onFinRetour);
	}

	private void onFinRetour() {
		GameScene.filtreR.gameObject.SetActive(false);
		enFading = false;
		VarG.modePauseRebootRVLP = false;
		etape = 0;
		energieProfile.rendreEnergie(true, true);
		GameScene.gProcedures.rvlp.terminer();
		fermer();
		if (ActionsF.consoleCode.etat != 0) {
			ActionsF.consoleCode.fermer();
		}
		GameScene.switchFocusTo(ActionsF.commandes);
	}

	public override void onCloseFinished() {
		graph.rvlpBoucle.Stop();
		// fenetre fermee pendant le compte a rebours : le retour est annule
		if (decompteEnCours) {
			decompteEnCours = false;
			etape = 0;
			energieProfile.rendreEnergie(true, true);
			GameScene.gProcedures.rvlp.stopper();
		}
	}
}
