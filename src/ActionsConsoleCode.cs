using UnityEngine;

// --------------------------------------------------------------
// Console de code : tape les lignes de code d'une procedure (retour vers le passe)
// UK : the code console: types the code lines of a procedure (return to the past)
// --------------------------------------------------------------

public class ActionsConsoleCode : ActionsF {
	public FConsoleCodePrefab graph;
	public ConfigConsoleType configConsole;
	public string textToAdd = string.Empty;
	private bool introFaite;

	public ActionsConsoleCode(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FConsoleCodePrefab>();
		graph.effacerTexteIntro();
	}

	// prepare la console pour une procedure puis l'ouvre
	public void configurer(ConfigConsoleType config) {
		configConsole = config;
		if (config == ConfigConsoleType.rvlp) {
			ActionsF.rvlp.etape = 1;
			ActionsF.rvlp.graph.secondes = 0;
			GameScene.gProcedures.rvlp.initialiser();
		}
		execution(true);
	}

	public override void onOpenStarted() {
		introFaite = false;
		textToAdd = string.Empty;
		graph.effacerTexteIntro();
		graph.mainAnm.Play("consoleCodeAnm", -1, 0f);
	}

	public override void onOpenFinished() {
		startingCodeIntro();
	}

	// fin de l'animation d'ouverture : premieres lignes de code
	public void startingCodeIntro() {
		if (!introFaite) {
			introFaite = true;
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonConsoleCodeInit);
			graph.effacerTexteIntro();
			if (configConsole == ConfigConsoleType.rvlp) {
				ajouterCode("> load rttp_core.\n> rttp_init(supercalculateur).\n> energy_check(" + DepensesEnergetiques.rvlp.maintien + ").\n> rttp_time = ?.\n");
			}
		}
	}

	// le temps du retour est donne (MSGchanger suit et tape la ligne)
	public void part2() {
		if (configConsole == ConfigConsoleType.rvlp) {
			ActionsF.rvlp.etape = 2;
		}
	}

	public void MSGchanger() {
		if (configConsole == ConfigConsoleType.rvlp) {
			int secondes = (int)ActionsF.rvlp.graph.secondes;
			ajouterCode("> rttp_time = " + secondes + "s.\n> rttp_exe = ready.\n");
			MSG.aff2(MSG.getWName("rvlp") + " : " + secondes + " s");
		}
	}

	// lancement du retour vers le passe
	public void part3() {
		if (configConsole == ConfigConsoleType.rvlp) {
			ajouterCode("> rttp_exe().\n> countdown_start().\n");
			ActionsF.rvlp.execution(true);
			ActionsF.rvlp.gestionRetour(true, ActionsF.rvlp.graph.secondes);
		}
	}

	// les '.' separent les morceaux tapes un a un par FConsoleCodePrefab
	private void ajouterCode(string code) {
		textToAdd = code;
		graph.startCR();
	}

	public override void onCloseStarted() {
		graph.stopCR();
	}

	public override void onCloseFinished() {
		textToAdd = string.Empty;
		// console fermee avant le lancement : la procedure est annulee
		if (configConsole == ConfigConsoleType.rvlp && (ActionsF.rvlp.etape == 1 || ActionsF.rvlp.etape == 2)) {
			ActionsF.rvlp.etape = 0;
			GameScene.gProcedures.rvlp.stopper();
		}
		configConsole = ConfigConsoleType.nothing;
	}
}
