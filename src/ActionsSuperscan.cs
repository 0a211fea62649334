/*
 * Finds and shows an activated tower. A search runs until dureeRecherche seconds have passed in
 * frames where etat is 1. finRecherche then picks the tower activated by xana, or else the first
 * active one, and hands its universal ID to afficherTour. IDUniv_tour_aff holds the shown tower,
 * with -1 meaning none, and MAJ_info redraws every text from it and from graph.recherche_en_cours.
 * The HP gauge is filled at once when a tower is shown, then updateTimers walks it one point per
 * call toward the tower's real hp. Automatic mode holds an energy upkeep from activation until it
 * is switched off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// --------------------------------------------------------------
// Superscan : recherche et affiche les tours activees, les localise sur la carte virtuelle
// UK : the superscan: searches and shows the activated towers, locates them on the virtual map
// --------------------------------------------------------------

public class ActionsSuperscan : ActionsF {
	public FSuperscanPrefab graph;
	public int IDUniv_tour_aff = -1;
	public bool autoSuperscann;
	public EnergieNeeder energieProfile;
	private float tempsRecherche;
	private float hpAffiche;
	public static float dureeRecherche = 3f;

	public ActionsSuperscan(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FSuperscanPrefab>();
		graph.Tour3D = GameObject.Find("TourSuperscan").GetComponent<TourSuperscan>();
		energieProfile = new EnergieNeeder(DepensesEnergetiques.autoSuperscann.nom, 0, string.Empty);
		IDUniv_tour_aff = -1;
		graph.recherche_en_cours = false;
		MAJ_info();
	}

	public override void onOpenStarted() {
		MAJ_info();
	}

	public override void onOpenFinished() {
		GameScene.gProcedures.superscan.initialiser();
		// Opening with no tower shown and no search running starts a search.
		if (IDUniv_tour_aff == -1 && !graph.recherche_en_cours) {
			lancerRecherche();
		}
	}

	public override void onCloseFinished() {
		GameScene.gProcedures.superscan.terminer();
		graph.recherche_en_cours = false;
		IDUniv_tour_aff = -1;
		MAJ_info();
	}

	public bool isSearching() {
		return graph.recherche_en_cours;
	}

	private void lancerRecherche() {
		IDUniv_tour_aff = -1;
		graph.recherche_en_cours = true;
		tempsRecherche = 0f;
		audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonSuperscanRecherche);
		MSG.aff2(MSG.getWName("superscan") + " : " + MSG.getWord("search"));
		MAJ_info();
	}

	// fin de la recherche : la premiere tour activee, par xana d'abord
	private void finRecherche() {
		graph.recherche_en_cours = false;
		// xana's tower takes priority; other camps are checked only when xana has none active.
		int trouvee = Tour.returnActive("xana");
		if (trouvee == -1) {
			List<Tour> actives = Tour.getListeToursActives();
			if (actives.Count > 0) {
				trouvee = actives[0].ID_universel;
			}
		}
		if (trouvee == -1) {
			MSG.aff2(MSG.getWName("superscan") + " : " + MSG.getWord("indispoTourSps"));
			MAJ_info();
		}
		else {
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonSuperscanFound);
			afficherTour(trouvee);
		}
	}

	// -1 : ouvre et lance une recherche ; sinon affiche la tour de cet ID universel
	public void afficherTour(int idUniv) {
		// With a closed window, -1 opens it through execution(true); with an open one, a new
		// search restarts the timer.
		if (idUniv == -1) {
			if (etat == 0) {
				execution(true);
			}
			else {
				lancerRecherche();
			}
		}
		else if (idUniv >= 0 && idUniv < Tour.liste.Count) {
			graph.recherche_en_cours = false;
			// Set before execution so that onOpenFinished, which searches only while
			// IDUniv_tour_aff is -1, leaves the chosen tower shown.
			IDUniv_tour_aff = idUniv;
			if (etat == 0) {
				execution(false);
			}
			Tour t = Tour.getByID(idUniv);
			graph.Tour3D.setUpcomingColor(Camps.getByName(t.activation).towerColorSuperscan);
			graph.Tour3D.animActivation();
			// A rate of 1 shows a full gauge, Tour.hpMax, which updateTimers then lowers toward
			// the real hp.
			remplissageImmediatHP(1);
			MAJ_info();
		}
	}

	public void afficherTourCamp(string camp) {
		int id = Tour.returnActive(camp);
		if (id == -1) {
			MSG.aff2(MSG.getWName("superscan") + " : " + MSG.getWord("indispoTourSps"));
		}
		else {
			afficherTour(id);
		}
	}

	public void alertedesactivation(int idUniv) {
		// Only the tower on display reacts, and the sound plays only while the window is open.
		if (idUniv == IDUniv_tour_aff) {
			graph.Tour3D.setUpcomingColor(Camps.neutre.towerColorSuperscan);
			graph.Tour3D.animDesactivation();
			if (etat != 0) {
				audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonTourDesactivation);
			}
			MAJ_info();
		}
	}

	public void MAJ_info() {
		// Also guards an ID past the end of Tour.liste, showing the empty state.
		if (IDUniv_tour_aff == -1 || IDUniv_tour_aff >= Tour.liste.Count) {
			graph.animVoid = true;
			graph.xanasigle.gameObject.SetActive(false);
			graph.territoire_monde.text = string.Empty;
			graph.numeroMONDE.text = string.Empty;
			graph.coordonnees.text = string.Empty;
			graph.infoTourTXT.text = graph.recherche_en_cours ? MSG.getWord("search") : string.Empty;
			graph.tauxHP.text = string.Empty;
			graph.etatTour.color = Camps.neutre.towerColorSuperscan;
		}
		else {
			Tour t = Tour.getByID(IDUniv_tour_aff);
			graph.animVoid = false;
			graph.xanasigle.gameObject.SetActive(t.isActivatedBy("xana"));
			graph.territoire_monde.text = t.getTerritoire().getNomTraduit();
			// Numero_de_Monde is stored from 0 and shown from 1.
			graph.numeroMONDE.text = (t.Numero_de_Monde + 1).ToString();
			graph.coordonnees.text = Mathf.FloorToInt(t.transform.localPosition.x) + " " + Mathf.FloorToInt(t.transform.localPosition.z);
			graph.infoTourTXT.text = t.nomTraduit + " : " + t.activation;
			graph.tauxHP.text = Mathf.FloorToInt(hpAffiche) + "%";
			// A KO tower shows the KO colour instead of its camp colour.
			if (t.isKo()) {
				graph.etatTour.color = GameScene.colorParameters.towerKo;
			}
			else {
				graph.etatTour.color = Camps.getByName(t.activation).towerColorSuperscan;
			}
		}
	}

	// remplit tout de suite la jauge de points de vie (taux de 0 a 1), updateTimers la ramene aux points reels
	public void remplissageImmediatHP(float taux) {
		hpAffiche = taux * Tour.hpMax;
		graph.tauxHP.text = Mathf.FloorToInt(hpAffiche) + "%";
	}

	public override void updateTimers() {
		if (IDUniv_tour_aff != -1 && IDUniv_tour_aff < Tour.liste.Count) {
			int hp = Tour.getByID(IDUniv_tour_aff).hp;
			// la jauge suit les points de vie reels, un point par pas
			if (hpAffiche != hp) {
				// Moves by 1 while more than one point away, then snaps. From 100 toward 40 it
				// shows 99, 98 and so on, and from 40.5 it snaps straight to 40.
				if (hpAffiche > hp + 1f) {
					hpAffiche -= 1f;
				}
				else if (hpAffiche < hp - 1f) {
					hpAffiche += 1f;
				}
				else {
					hpAffiche = hp;
				}
				graph.tauxHP.text = Mathf.FloorToInt(hpAffiche) + "%";
			}
		}
	}

	public override void updateTimersFast() {
		// The search clock advances only while etat is 1, so the search pauses in any other state.
		if (graph.recherche_en_cours && etat == 1) {
			tempsRecherche += Time.deltaTime;
			if (tempsRecherche >= dureeRecherche) {
				finRecherche();
			}
		}
	}

	public void localiserTour() {
		if (IDUniv_tour_aff != -1 && !isSearching()) {
			Tour t = Tour.getByID(IDUniv_tour_aff);
			// ID_de_secteur counts from 0, while CRDManager.c takes tower numbers from 1.
			ActionsF.carteVirtuelle.locstart(CRDManager.c(t.getTerritoire(), t.ID_de_secteur + 1));
		}
		else {
			MSG.aff2(MSG.getWord("indispoTourSps"));
		}
	}

	// affichage automatique des tours qui s'activent
	public void autoSuperscanner(bool activer, bool sansMessage) {
		if (activer && !autoSuperscann) {
			// Auto mode turns on only if the energy manager grants the upkeep; otherwise it stays
			// off without a message.
			if (Camps.jeremie.energieMANAGER.sendTo(energieProfile, DepensesEnergetiques.autoSuperscann.maintien)) {
				autoSuperscann = true;
				if (!sansMessage) {
					MSG.aff2(MSG.getWName("superscan") + " auto : " + MSG.getWord("activ"));
				}
			}
		}
		else if (!activer && autoSuperscann) {
			autoSuperscann = false;
			energieProfile.rendreEnergie(true, true);
			if (!sansMessage) {
				MSG.aff2(MSG.getWName("superscan") + " auto : " + MSG.getWord("desactiv"));
			}
		}
	}
}
