using UnityEngine;

// --------------------------------------------------------------
// Connexion au coeur virtuel : donne l'acces a Carthage (procedure carthageAccess)
// UK : the connection to the virtual core, which gives access to Carthage
// --------------------------------------------------------------

public class ActionsConnexionCoeurVirtuel : ActionsF {
	public FConnexionCoeurVirtuelPrefab graph;
	public bool autoConnexion;
	public EnergieNeeder energieProfile;

	public ActionsConnexionCoeurVirtuel(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	// sans fenetre : celle du menu (ActionsF)
	public ActionsConnexionCoeurVirtuel() {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FConnexionCoeurVirtuelPrefab>();
		energieProfile = new EnergieNeeder(DepensesEnergetiques.connexionCarthage.nom, 0, string.Empty);
		graph.texteScipio.SetActive(false);
	}

	public override void onOpenStarted() {
		graph.texteScipio.SetActive(GameScene.gProcedures.carthageAccess.etat);
	}

	public override void onOpenFinished() {
		// ouvrir la fenetre etablit la connexion si elle n'existe pas
		fastconnexion();
	}

	public void fastconnexion() {
		if (!GameScene.gProcedures.carthageAccess.etat) {
			if (Camps.jeremie.energieMANAGER.sendTo(energieProfile, DepensesEnergetiques.connexionCarthage.maintien)) {
				GameScene.gProcedures.carthageAccess.initialiser();
				graph.texteScipio.SetActive(true);
				if (etat != 0) {
					audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonScipioBip);
				}
			}
		}
	}
}
