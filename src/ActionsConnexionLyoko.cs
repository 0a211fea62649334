/*
 * Manages the Lyoko connection window and its link. connexion(true) either opens the window and
 * waits for onOpenFinished, or starts at once. Starting draws energy through energieProfile and
 * runs the prefab's coroutineTimer until animConnexionFinished marks the link as connected.
 * connecterDirect skips the animation. deconnecter returns the energy and closes the open windows
 * that need the connection. connexionFromReboot drops the link and restores it around a reboot.
 * connexionEnCours and etatConnexion together mean idle, connecting or connected.
 */
using UnityEngine;

// --------------------------------------------------------------
// Connexion a Lyoko : les fenetres LYOKOCONNECTneed ne s'ouvrent que connecte
// UK : the connection to Lyoko, needed by the LYOKOCONNECTneed windows
// --------------------------------------------------------------

public class ActionsConnexionLyoko : ActionsF {
	public FConnexionLyokoPrefab graph;
	public bool etatConnexion;
	public bool autoConnexion;
	/// <summary>
	/// Set to 0 when disconnected or when a connection starts, and to 7 on a direct connection.
	/// </summary>
	public int index;
	public bool connexionEnCours;
	/// <summary>
	/// Once set, connexion(false) refuses to disconnect. Only raz clears it.
	/// </summary>
	public bool connexionObligatoire;
	/// <summary>
	/// Set when a connection is asked while the window is closed or opening, so that onOpenFinished
	/// starts it once the window is fully open.
	/// </summary>
	private bool connexionDemandee;
	/// <summary>
	/// Holds, between the two connexionFromReboot calls, whether a link existed or was starting.
	/// </summary>
	private bool connecteAvantReboot;
	public EnergieNeeder energieProfile;

	public ActionsConnexionLyoko(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	// sans fenetre : celle du menu (ActionsF)
	public ActionsConnexionLyoko() {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FConnexionLyokoPrefab>();
		graph.carreaux.relatedAudioSource = audioSourceFenetre;
		energieProfile = new EnergieNeeder(DepensesEnergetiques.connexionLyoko.nom, 0, string.Empty);
		index = 0;
	}

	public override void onOpenStarted() {
		// Reopening over an existing link shows the tiles and web complete and restarts the loop
		// sound. A connection in progress keeps its current drawing.
		if (etatConnexion) {
			graph.carreaux.Complete(false);
			graph.toile.Complete(false);
			jouerBoucle();
		}
		else if (!connexionEnCours) {
			graph.carreaux.Raz(false);
			graph.toile.Raz(false);
		}
	}

	public override void onOpenFinished() {
		if (connexionDemandee) {
			connexionDemandee = false;
			lancerConnexion();
		}
	}

	public override void onCloseStarted() {
		// Closing during the animation cancels it: the coroutine stops, the energy goes back and
		// failure is shown, so etatConnexion stays false.
		if (connexionEnCours) {
			graph.StopCoroutine("coroutineTimer");
			connexionEnCours = false;
			energieProfile.rendreEnergie(true, true);
			MSG.aff2(MSG.getWord("connexionLyoko") + " : " + MSG.getWord("connexionEchec"));
		}
		connexionDemandee = false;
		audioSourceFenetre.loop = false;
		audioSourceFenetre.Stop();
	}

	public void connexion(bool connecter) {
		if (connecter) {
			if (etatConnexion || connexionEnCours) {
				MSG.affDEJAinit(MSG.getWord("connexionLyoko"));
			}
			else if (etat == 0 || etat == 2) {
				connexionDemandee = true;
				execution(true);
			}
			else if (etat == 1) {
				lancerConnexion();
			}
		}
		else {
			if (connexionObligatoire) {
				MSG.aff("indispoCond");
			}
			else if (!etatConnexion && !connexionEnCours) {
				MSG.aff2(MSG.getWord("connexionLyoko") + " " + MSG.getWord("deja") + " " + MSG.getWord("desactiv"));
			}
			else {
				deconnecter(true);
			}
		}
	}

	private void lancerConnexion() {
		// If sendTo refuses the energy, no state changes and this method shows no message.
		if (Camps.jeremie.energieMANAGER.sendTo(energieProfile, DepensesEnergetiques.connexionLyoko.maintien)) {
			connexionEnCours = true;
			index = 0;
			graph.carreaux.Raz(false);
			graph.toile.Raz(false);
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonConnectLyoko);
			MSG.aff2(MSG.getWord("connexionLyoko") + " " + MSG.getWord("enCours"));
			graph.StartCoroutine("coroutineTimer");
		}
	}

	// appele par FConnexionLyokoPrefab quand les sept carreaux sont remplis
	public void animConnexionFinished() {
		connexionEnCours = false;
		etatConnexion = true;
		graph.toile.Complete(true);
		audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonConnectLyokoBip);
		jouerBoucle();
		MSG.aff2(MSG.getWord("connexionLyoko") + " " + MSG.getWord("activ"));
	}

	private void jouerBoucle() {
		audioSourceFenetre.clip = BanqueSonore.Instance.sonConnectLyokoBoucle;
		audioSourceFenetre.loop = true;
		audioSourceFenetre.Play();
	}

	// connexion sans animation
	private void connecterDirect() {
		if (!etatConnexion && !connexionEnCours) {
			if (Camps.jeremie.energieMANAGER.sendTo(energieProfile, DepensesEnergetiques.connexionLyoko.maintien)) {
				etatConnexion = true;
				// Seven tiles filled, as at the end of the animation.
				index = 7;
				graph.carreaux.Complete(false);
				graph.toile.Complete(false);
				// The loop sound plays only when the window is fully open. A later opening starts
				// it through onOpenStarted.
				if (etat == 1) {
					jouerBoucle();
				}
				MSG.aff2(MSG.getWord("connexionLyoko") + " " + MSG.getWord("activ"));
			}
		}
	}

	private void deconnecter(bool avecSon) {
		if (connexionEnCours) {
			graph.StopCoroutine("coroutineTimer");
			connexionEnCours = false;
		}
		etatConnexion = false;
		index = 0;
		energieProfile.rendreEnergie(true, true);
		graph.carreaux.Raz(false);
		graph.toile.Raz(avecSon);
		audioSourceFenetre.loop = false;
		audioSourceFenetre.Stop();
		if (avecSon) {
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonDeconnectLyoko);
		}
		MSG.aff2(MSG.getWord("connexionLyoko") + " " + MSG.getWord("desactiv"));
		// les fenetres qui ont besoin de la connexion se ferment
		foreach (GameObject go in Fenetre.liste) {
			Fenetre f = go.GetComponent<Fenetre>();
			if (f.needConnexionLyoko && f.actionLink.etat != 0) {
				f.actionLink.fermer();
			}
		}
	}

	public void fastconnexion() {
		connecterDirect();
	}

	public void connexionObligatoire_et_Directe() {
		connexionObligatoire = true;
		connecterDirect();
	}

	// reboot : coupure pendant l'ecran noir, puis rebranchement si la connexion existait
	public void connexionFromReboot(bool rebrancher) {
		if (!rebrancher) {
			// The disconnection is silent. A connection that was still in progress is later
			// restored as a direct, complete one.
			connecteAvantReboot = etatConnexion || connexionEnCours;
			if (connecteAvantReboot) {
				deconnecter(false);
			}
		}
		else if (connecteAvantReboot) {
			connecteAvantReboot = false;
			connecterDirect();
		}
	}

	/// <summary>
	/// Returns to idle and clears the obligation and reboot flags. It shows no message and closes
	/// no dependent windows.
	/// </summary>
	public override void raz() {
		if (connexionEnCours) {
			graph.StopCoroutine("coroutineTimer");
		}
		energieProfile.rendreEnergie(true, true);
		etatConnexion = false;
		connexionEnCours = false;
		connexionObligatoire = false;
		connexionDemandee = false;
		connecteAvantReboot = false;
		index = 0;
		graph.carreaux.Raz(false);
		graph.toile.Raz(false);
		audioSourceFenetre.loop = false;
		audioSourceFenetre.Stop();
	}
}
