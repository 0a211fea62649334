using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

// --------------------------------------------------------------
// Base de toutes les fenetres
// Une fenetre = une action (ActionsX : ActionsF, sa logique) + un cadre (Fenetre)
// + un contenu (FXPrefab : FContentPrefab, ses widgets)
// UK : Base of every window: its state, its moves and the list of all windows
// --------------------------------------------------------------

public class ActionsF {

	// prefab du cadre de fenetre (Resources)
	public static string REFfenetre = "FenetresPrefabs/Fenetre";
	// dossier des contenus de fenetre (Resources)
	public static string REFcontenus = "FenetresPrefabs/";

	public string REFfcp;
	public GameObject fGameObject;
	public Fenetre fenetre;
	public AudioSource audioSourceFenetre;

	public uint etat = 0; // 0 fermee, 2 ouverture en cours, 1 ouverte, 3 fermeture en cours
	public int etape = 0;
	public Procedure procedureLink;

	#region statiques

	public static List<ActionsF> liste = new List<ActionsF>();

	public static bool firstLoad = true;
	public static bool firstLoadConfirmed = false;
	public static bool allCreated = false;
	public static bool allActionsLoaded = false;

	// fenetres fermees par le reboot, reouvertes une par une ensuite
	public static List<ActionsF> listeReOpen = new List<ActionsF>();
	private static bool rebootEnCours = false;
	private static MainTimer T_reOpen = new MainTimer(25);

	// courbe des menus animes des fenetres (menus des cartes de com)
	public static Ease menuEaseType = Ease.OutExpo;

	public static ActionsCommandes commandes;
	public static ActionsTelephone telephone;
	public static ActionsLiaison liaison;
	public static ActionsTransition transition;
	public static ActionsScanners scanners;
	public static ActionsRvlp rvlp;
	public static ActionsCarteVirtuelle carteVirtuelle;
	public static ActionsSuperscan superscan;
	// les deux connexions existent des le menu, qui y met leur preference (SavedPreferences.chargeInGameScene) ; createAll les remplace
	public static ActionsConnexionCoeurVirtuel connexionCoeurVirtuel = new ActionsConnexionCoeurVirtuel();
	public static ActionsOvervehicule overwing;
	public static ActionsOvervehicule overbike;
	public static ActionsOvervehicule overboard;
	public static ActionsReboot reboot;
	public static ActionsCarteScann carteScannTrans;
	public static ActionsCarteScann carteScannDiffer0;
	public static ActionsCarteScann carteScannDiffer1;
	public static ActionsCarteScann carteScannDiffer2;
	public static ActionsClimSc climSc;
	public static ActionsLecteurCD lecteurCD;
	public static ActionsConsoleCode consoleCode;
	public static ActionsCamUsine camerasUsine;
	public static ActionsHelp help;
	public static ActionsKadikeon kadikeon;
	public static ActionsMatAelita matAelita;
	public static ActionsJournalJeremie journalJeremie;
	public static ActionsMonteCharge monteCharge;
	public static ActionsInhibiteurs inhibiteurs;
	public static ActionsFlecheLaser flecheLaser;
	public static ActionsTransporteur transporteur;
	public static ActionsMemoireLG memoireLG;
	public static ActionsDebug debug;
	public static ActionsReseauElec reseauElectrique;
	public static ActionsCarteVille carteVille;
	public static ActionsScannerIndiv scannerIndiv;
	public static ActionsGestionADN gestionAdn;
	public static ActionsJournalDecrypt journalDecrypt;
	public static ActionsJournalHopper journalHopper;
	public static ActionsCryptoSmasher cryptoSmasher;
	public static ActionsCarthageElementZoom carthageElementZoom;
	public static ActionsMarabounta marabounta;
	public static ActionsCadenas cadenas;
	public static ActionsEnergieTransfert energieTransfert;
	public static ActionsHopperEncrypt hopperEncrypt;
	public static ActionsClonageLG clonageLG;
	public static ActionsConnexionLyoko connexionLyoko = new ActionsConnexionLyoko();
	public static ActionsXanaTerrestre xanaTerrestre;
	public static ActionsEnergieStat energieStat;
	public static ActionsCarthageInterface carthageInterface;
	public static ActionsKiwi kiwi;
	public static ActionsLegend legend;
	public static ActionsTelevision television;
	public static ActionsVisuelUHD visuelUHD;
	public static ActionsXanaCode xanaCode;

	#endregion

	#region constructeur

	public ActionsF(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) {
		this.REFfcp = REFfcp;

		// le cadre : le prefab Fenetre, avec ce que le cadre porte a cote de Fenetre
		fGameObject = Object.Instantiate(Resources.Load(REFfenetre)) as GameObject;
		fenetre = fGameObject.GetComponent<Fenetre>();
		audioSourceFenetre = fGameObject.AddComponent<AudioSource>();
		fGameObject.AddComponent<UnityEngine.EventSystems.EventTrigger>();
		fGameObject.AddComponent<OverCheck>();
		fenetre.dragP = fGameObject.AddComponent<DragPanel>();

		// le contenu, le nom, le parent (fenetresContainer) et la liaison
		fenetre.Init(this, REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY);

		etat = 0;
		fGameObject.SetActive(false);
		liste.Add(this);
	}

	// sans fenetre, hors de liste : ce que le menu regle avant la partie
	protected ActionsF() {
	}

	#endregion

	#region evenements (surcharges par les fenetres)

	public virtual void initialisation(FContentPrefab fenetreGameObject) {
	}

	// juste avant l'ouverture
	public virtual void onOpenCall() {
	}

	// le contenu apparait
	public virtual void onOpenStarted() {
	}

	// ouverture terminee (etat 1)
	public virtual void onOpenFinished() {
	}

	public virtual void onCloseStarted() {
	}

	// fenetre fermee (etat 0)
	public virtual void onCloseFinished() {
	}

	public virtual void raz() {
	}

	public virtual void updateTimers() {
	}

	public virtual void updateTimersFast() {
	}

	// une fenetre sans cout d'energie en a toujours assez
	public virtual bool askForEnergie() {
		return true;
	}

	#endregion

	#region ouverture / fermeture

	public virtual void execution(bool withErrorMessage = true) {
		if (etat == 0) {
			ouvrir(withErrorMessage);
		}
		else if (withErrorMessage) {
			MSG.affDEJAouvert(fenetre.nf);
		}
	}

	public void executeOrClose() {
		if (etat == 0) {
			execution(true);
		}
		else {
			fermer();
		}
	}

	public void ouvrir(bool withErrorMessage = false) {
		fenetre.ouvrir(withErrorMessage);
	}

	public void fermer() {
		fenetre.fermer();
	}

	public void minimiser(bool manual = true) {
		fenetre.minimiser(manual);
	}

	public void maximiser(bool manual = true) {
		fenetre.maximiser(manual);
	}

	public void reduireTaille(bool manual = true) {
		fenetre.reduireTaille(manual);
	}

	public void agrandirTaille(bool manual = true) {
		fenetre.agrandirTaille(manual);
	}

	public void pushFront() {
		fenetre.pushFront();
	}

	public void setSiblingTo(int a) {
		fenetre.setSiblingTo(a);
	}

	public void repositionner(Vector2 position) {
		fGameObject.transform.localPosition = new Vector3(position.x, position.y, 0);
	}

	public void UpdateName(bool NoRaz = true) {
		fenetre.UpdateName(NoRaz);
	}

	// cache la fenetre entiere (cadre compris) sans la fermer
	public void hideComplete() {
		CanvasGroup cg = groupeCadre();
		cg.alpha = 0;
		cg.blocksRaycasts = false;
	}

	public void unhideComplete() {
		CanvasGroup cg = groupeCadre();
		cg.alpha = 1;
		cg.blocksRaycasts = true;
	}

	private CanvasGroup groupeCadre() {
		CanvasGroup cg = fGameObject.GetComponent<CanvasGroup>();
		if (cg == null) {
			cg = fGameObject.AddComponent<CanvasGroup>();
		}
		return cg;
	}

	#endregion

	#region etat

	// ouverte ou en cours d'ouverture ; strict : ouverture terminee seulement
	public bool isOpen(bool strict = false) {
		if (strict) {
			return etat == 1;
		}
		return etat == 1 || etat == 2;
	}

	public bool isVisible() {
		return isOpen(false) && !fenetre.minimized;
	}

	public bool isMinimized() {
		return fenetre.minimized;
	}

	public bool isTailleReduite() {
		return fenetre.tailleReduite;
	}

	public GameObject GetBarreBasse() {
		return fenetre.barreb;
	}

	#endregion

	#region statiques

	public static ActionsF GetByID(int id) {
		return liste[id];
	}

	// cree toutes les fenetres du jeu ; restart : celles de la partie precedente sont oubliees
	public static void createAll(bool restart) {
		allCreated = false;
		allActionsLoaded = false;
		if (restart) {
			liste.Clear();
			listeReOpen.Clear();
			Fenetre.razAll();
			ActionsAnomalie.liste.Clear();
			ActionsComCarte.liste.Clear();
			ActionsCombat.liste.Clear();
			ActionsCarteScann.razListe();
			ActionsOvervehicule.razAll();
		}
		string p = REFcontenus;

		// les anomalies d'abord : FAnomaliePrefab retrouve la sienne par GetByID(numero de l'anomalie)
		new ActionsAnomalie(p + "FAnomaliePrefab", -150f, 120f, "anomalie");
		new ActionsAnomalie(p + "FAnomaliePrefab", 150f, 60f, "-anomalie-");
		new ActionsAnomalie(p + "FAnomaliePrefab", -100f, -40f, "--anomalie--");
		new ActionsAnomalie(p + "FAnomaliePrefab", 120f, -120f, "---anomalie---");
		new ActionsAnomalie(p + "FAnomaliePrefab", 0f, 0f, "----anomalie----");

		commandes = new ActionsCommandes(p + "FCommandesPrefab", -420f, -230f, "console de commandes");
		connexionLyoko = new ActionsConnexionLyoko(p + "FConnexionLyokoPrefab", 430f, 300f, "connexion lyoko");
		connexionCoeurVirtuel = new ActionsConnexionCoeurVirtuel(p + "FConnexionCoeurVirtuelPrefab", 430f, 180f, "coeur virtuel");
		cadenas = new ActionsCadenas(p + "FCadenasPrefab", 0f, 0f, "cadenas");
		telephone = new ActionsTelephone(p + "FTelephonePrefab", 450f, -200f, "téléphone");
		liaison = new ActionsLiaison(p + "FLiaisonPrefab", 0f, 150f, "Immu's Room");

		transition = new ActionsTransition(p + "FTransitionPrefab", 0f, 60f, "transition", true);
		// la premiere carte de scann est celle de la transition, les trois suivantes celles de la virt differee
		carteScannTrans = new ActionsCarteScann(p + "FCarteScannPrefab", 500f, -124f, "carte de scann", true);
		carteScannDiffer0 = new ActionsCarteScann(p + "FCarteScannPrefab", -300f, 250f, "virt différée 1", true);
		carteScannDiffer1 = new ActionsCarteScann(p + "FCarteScannPrefab", -100f, 250f, "virt différée 2", true);
		carteScannDiffer2 = new ActionsCarteScann(p + "FCarteScannPrefab", 100f, 250f, "virt différée 3", true);
		// puis les cartes de devirtualisation directe
		for (int i = 0; i < 4; i++) {
			new ActionsCarteScann(p + "FCarteScannPrefab", -300f + i * 200f, -250f, "carte de scann", true);
		}
		scanners = new ActionsScanners(p + "FScannersPrefab", -350f, 120f, "scanners");
		scannerIndiv = new ActionsScannerIndiv(p + "FScannerIndivPrefab", -350f, 0f, "scannVirtuel");
		rvlp = new ActionsRvlp(p + "FRvlpPrefab", 0f, 0f, "retour vers le passé");
		consoleCode = new ActionsConsoleCode(p + "FConsoleCodePrefab", 250f, -150f, "console de code");
		carteVirtuelle = new ActionsCarteVirtuelle(p + "FCarteVirtuellePrefab", 100f, 80f, "carte", true);
		superscan = new ActionsSuperscan(p + "FSuperscanPrefab", 350f, 100f, "superscan", true);

		// l'ordre des overvehicules est celui de ActionsOvervehicule.initialisation
		overbike = new ActionsOvervehicule(p + "FOvervehiculePrefab", -250f, -100f, "overbike", true);
		overboard = new ActionsOvervehicule(p + "FOvervehiculePrefab", -50f, -100f, "overboard", true);
		overwing = new ActionsOvervehicule(p + "FOvervehiculePrefab", 150f, -100f, "overwing", true);

		reboot = new ActionsReboot(p + "FRebootPrefab", 0f, 0f, "reboot");
		climSc = new ActionsClimSc(p + "FClimScPrefab", -400f, 200f, "climatisation sc");
		lecteurCD = new ActionsLecteurCD(p + "FLecteurCDPrefab", -200f, -150f, "lecteur cd");
		camerasUsine = new ActionsCamUsine(p + "FCamUsinePrefab", 300f, 200f, "caméras");
		help = new ActionsHelp(p + "FHelpPrefab", 0f, 0f, "aide");
		kiwi = new ActionsKiwi(p + "FKiwiPrefab", 50f, 0f, "kiwi");
		legend = new ActionsLegend(p + "FLegendPrefab", 300f, 0f, "legend");
		kadikeon = new ActionsKadikeon(p + "FKadikeonPrefab", 420f, 330f, "kadikeon");
		matAelita = new ActionsMatAelita(p + "FMatAelitaPrefab", -150f, 50f, "materialisation aelita", true);
		journalJeremie = new ActionsJournalJeremie(p + "FJournalJeremiePrefab", -380f, 180f, "journal video");
		monteCharge = new ActionsMonteCharge(p + "FMonteChargePrefab", -450f, 0f, "monte charge");
		inhibiteurs = new ActionsInhibiteurs(p + "FInhibiteursPrefab", 200f, 150f, "inhibiteurs", true);
		flecheLaser = new ActionsFlecheLaser(p + "FFlechelaserPrefab", 250f, -50f, "rechargement fleche laser", true);
		transporteur = new ActionsTransporteur(p + "FTransporteurPrefab", 200f, 50f, "transporteur", true);
		memoireLG = new ActionsMemoireLG(p + "FMemoireLGPrefab", -200f, 100f, "memoire lyoko guerrier", true);
		debug = new ActionsDebug(p + "FDebugPrefab", 480f, 0f, "debug");
		reseauElectrique = new ActionsReseauElec(p + "FReseauElecPrefab", 150f, -200f, "réseau électrique");
		carteVille = new ActionsCarteVille(p + "FCarteVillePrefab", 0f, 100f, "carte ville");
		gestionAdn = new ActionsGestionADN(p + "FGestionADNPrefab", -250f, 150f, "gestion adn", true);
		journalDecrypt = new ActionsJournalDecrypt(p + "FJournalDecryptPrefab", 250f, 250f, "journal decrypt");
		journalHopper = new ActionsJournalHopper(p + "FJournalHopperPrefab", -250f, 250f, "journal hopper");
		cryptoSmasher = new ActionsCryptoSmasher(p + "FCryptoSmasherPrefab", 0f, -200f, "crypto smasher");
		carthageElementZoom = new ActionsCarthageElementZoom(p + "FCarthageElementZoomPrefab", 350f, -100f, "element zoom", true);
		carthageInterface = new ActionsCarthageInterface(p + "FCarthageInterfacePrefab", -350f, -100f, "interface carthage", true);
		marabounta = new ActionsMarabounta(p + "FMarabountaPrefab", 100f, 200f, "marabounta");
		energieTransfert = new ActionsEnergieTransfert(p + "FEnergieTransfertPrefab", 350f, -250f, "transfert énergie");
		energieStat = new ActionsEnergieStat(p + "FEnergieStatPrefab", -450f, 300f, "graphique énergie");
		hopperEncrypt = new ActionsHopperEncrypt(p + "FHopperEncryptPrefab", -100f, -250f, "encryptage audio");
		clonageLG = new ActionsClonageLG(p + "FClonageLGPrefab", -150f, -50f, "clonage aelita", true);
		xanaTerrestre = new ActionsXanaTerrestre(p + "FXanaTerrestrePrefab", 400f, 0f, "xana terrestre");
		television = new ActionsTelevision(p + "FTelevisionPrefab", -300f, 300f, "television");
		visuelUHD = new ActionsVisuelUHD(p + "FVisuelUHDPrefab", 200f, 200f, "visuelAelita", true);
		xanaCode = new ActionsXanaCode(p + "FXanaCodePrefab", 0f, 0f, "?xana?");

		// les cartes de com : une par lyoko guerrier virtualise, prises dans ActionsComCarte.liste
		string[] nomsCom = { "com 1 ", "com 2", "com 3", "com 4", "com 5" }; // les noms de VarG.nf
		for (int i = 0; i < nomsCom.Length; i++) {
			new ActionsComCarte(p + "FComCartePrefab", 300f, 160f - i * 90f, nomsCom[i], true);
		}
		// les combats : un par camera de combat de la scene, pris dans ActionsCombat.liste
		for (int i = 0; i < GameScene.targetTextureBattleCam.Count; i++) {
			new ActionsCombat(p + "FCombatPrefab", -200f + i * 60f, 0f, "combat", true);
		}

		allCreated = true;
		allActionsLoaded = true;
	}

	// les cartes (com, scann), les overvehicules et les combats s'ouvrent pour un lyoko guerrier ou une bataille, le code XANA a l'activation d'une tour
	static bool ouverteParLeJeu(ActionsF af) {
		return af is ActionsComCarte || af is ActionsCarteScann || af is ActionsOvervehicule || af is ActionsCombat || af is ActionsXanaCode;
	}

	// commande openall
	public static void executeAll() {
		foreach (ActionsF af in liste.ToArray()) {
			if (af.etat == 0 && !ouverteParLeJeu(af)) {
				af.execution(false);
			}
		}
	}

	// commande closeall : la console de commandes reste ouverte
	public static void closeAll() {
		foreach (ActionsF af in liste.ToArray()) {
			if (af.etat != 0 && af != commandes) {
				af.fermer();
			}
		}
	}

	// pause : les sons des fenetres s'arretent et reprennent
	public static void freezeSounds(bool freeze) {
		foreach (ActionsF af in liste) {
			foreach (AudioSource source in af.fenetre.content.audioSources) {
				if (freeze) {
					source.Pause();
				}
				else {
					source.UnPause();
				}
			}
		}
	}

	public static void razTimerReOpen() {
		listeReOpen.Clear();
		rebootEnCours = false;
		T_reOpen.Stop();
	}

	// appel continu : pendant un reboot, retient les fenetres ouvertes qui ont besoin de la connexion lyoko
	// (elles se ferment avec la connexion), puis les rouvre une par une a chaque pas du timer
	public static void reboot_reOpenUpdate() {
		if (VarG.modePauseRebootRVLP) {
			if (!rebootEnCours) {
				rebootEnCours = true;
				listeReOpen.Clear();
				foreach (ActionsF af in liste) {
					if (af.etat != 0 && af.fenetre.needConnexionLyoko && !ouverteParLeJeu(af)) {
						listeReOpen.Add(af);
					}
				}
			}
		}
		else {
			if (rebootEnCours) {
				rebootEnCours = false;
				T_reOpen.Reset();
			}
			if (listeReOpen.Count > 0 && T_reOpen.incrementReach()) {
				ActionsF af = listeReOpen[0];
				listeReOpen.RemoveAt(0);
				if (af.etat == 0) {
					af.execution(false);
				}
				if (listeReOpen.Count == 0) {
					T_reOpen.Stop();
				}
			}
		}
	}

	#endregion
}
