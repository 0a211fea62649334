using System.Collections.Generic;
using DG.Tweening;
using Pathfinding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;


public class GameScene : MonoBehaviour
{
    //------------------------- main config
    public static GameObject stageRef;
    public static GameObject stage3D;
    public static GameObject fenetresContainer;
    public static GameObject graphMM;
    public static GameObject gDebog;

    public static GestionnaireProcedures gProcedures;
    public static GestionnaireVirtData gVirtData;
    //----------- graphics
    public CarteGraph cgPrefabLoad;
    public GameObject chargeurLoad;
    public GameObject stage3D_LOAD;
    public Sprite iconRedAnomaly;
    public Sprite iconGreenPlus;
    public Material PdefaultSpriteMaterial;
    public Material PadditiveSpriteMaterial;
    public Texture2D LoadCursorTextureDefault;
    public Texture2D LoadCursorTextureCarte;
    private static GameObject chargeur;
    public static InterfaceBoutonsHaut interfaceHaute;
    public static EventSystem eventSystem;
    public static Material greyMaterial;
    public static FondInterface fondInterface;
    public static Sprite[] miniCartes_sp = null;
    public static Sprite[] miniCartesPoints_sp = null;
    public static Sprite[] carteJeuFond_sp = null;
    public static Sprite[] carteJeuBF_sp = null;
    public static Sprite[] carteJeuPortrait_sp = null;
    public static Sprite[] carteJeuAPPV_sp = null;
    public static Sprite[] carteJeuCompteurTours_sp = null;
    public static Sprite[] scannerGreen_sp = null;
    public static Sprite[] gaugeL_sp = null;
    public static Sprite[] camScanPortraits_sp = null;
    public static Sprite[] pouls_sp = null;
    public static Sprite[] superscanLocalisateur_sp = null;
    public static Sprite[] territoiresLogos_sp = null;

    public static Sprite bigIconRedAnomaly;
    public static Sprite bigIconGreenPlus;
    public static ObjectiveLine objectiveLine;
    public static CarteGraph CGPrefab;
    public static Material defaultSpriteMaterial;
    public static Material additiveSpriteMaterial;
    public static ColorParameters colorParameters;

    public static Texture2D cursorTextureDefault;
    public static Texture2D cursorTextureCarte;
    //------------
    public GameObject FenetresTests;

    public static Lyoko3D lyoko3D;

    public Camera mainCam;
    public Camera mainCamMENU;
    public GameObject BGtexteLoad;
    public static GameObject BGtexte;
    public static GameObject timerSlider;
    public List<Scanographe3D> scanographes3D_LOAD;
    public static List<Scanographe3D> scanographes3D;
    public List<RenderTexture> targetTextureBattleCamLOAD;
    public static List<RenderTexture> targetTextureBattleCam;
    public List<RenderTexture> targetTextureBattleCARDSCamLOAD;
    public static List<RenderTexture> targetTextureBattleCARDSCam;

    public FiltreChargement filtreChargementLOAD;
    public static FiltreChargement filtreChargement;
    public FiltreTransition filtreTransitionLoad;
    public static FiltreTransition filtreTransition;
    public GameObject combatScenesContainerLOAD;
    public static GameObject combatScenesContainer;

    public GameObject camPivotVisuelLOAD;
    public GameObject room3DLOAD;
    public static GameObject camPivotVisuel;
    public static GameObject room3D;
    public Camera camVisuelLOAD;
    public static Animator flecheLaserAnm;
    public Animator flecheLaserAnmLOAD;
    public static Camera camVisuel;

    public static GameObject overboard3D;
    public static GameObject overbike3D;
    public static GameObject overwing3D;
    public static GameObject aelitaSaison4UHD;

    public Image filtreRLoad;
    public static Image filtreR;
    public GameObject filtreScreenshotLoad;
    public static GameObject filtreScreenshot;

    public static List<string> sandBoxConfigListe = new List<string>();
    public static List<string> sandBoxConfigListeDESCRIPTIONS = new List<string>();

    public static List<string> optionsConfigListe = new List<string>();
    public static List<string> optionsConfigListeDESCRIPTIONS = new List<string>();
    //--------
    public static string menuType = string.Empty;
    //--------
    public static bool isOver = false;
    //--------
    public static bool initEnd = false;
    public Resolution lastScreenResUpdate;
    public static bool lastWindowModeUpdate;

    public static RefLyokoLife REFaelita = new RefLyokoLife("aelita", 15f, 3f, 1.8f, false, false);
    public static RefLyokoLife REFodd = new RefLyokoLife("odd", 15f, 3f, 1.8f, false, false);
    public static RefLyokoLife REFulrich = new RefLyokoLife("ulrich", 15f, 3f, 1.8f, false, false);
    public static RefLyokoLife REFyumi = new RefLyokoLife("yumi", 15f, 3f, 1.8f, false, false);
    public static RefLyokoLife REFwilliam = new RefLyokoLife("william", 15f, 3f, 1.8f, false, false);
    public static RefLyokoLife REFclone_aelita = new RefLyokoLife("clone_aelita", 15f, 3f, 1.8f, false, false);

    public static RefLyokoLife REFclone_polymorphe = new RefLyokoLife("clone_polymorphe", 15f, 2f, 1.3f, true, false);
    public static RefLyokoLife REFkankrelat = new RefLyokoLife("kankrelat", 15f, 1f, 1f, true, false);
    public static RefLyokoLife REFfrolion = new RefLyokoLife("frolion", 20f, 1f, 1f, true, true);
    public static RefLyokoLife REFrampant = new RefLyokoLife("rampant", 15f, 1f, 1f, true, false);
    public static RefLyokoLife REFkrabe = new RefLyokoLife("krabe", 20f, 2f, 1.3f, true, false);
    public static RefLyokoLife REFblock = new RefLyokoLife("block", 10f, 2f, 1.3f, true, false);
    public static RefLyokoLife REFmanta = new RefLyokoLife("manta", 20f, 2.5f, 1.3f, true, true);
    public static RefLyokoLife REFtarentule = new RefLyokoLife("tarentule", 20f, 2.5f, 1.4f, true, false);
    public static RefLyokoLife REFmanta_noire = new RefLyokoLife("manta_noire", 25f, 2.6f, 1.5f, true, true);
    public static RefLyokoLife REFmanta_hopper = new RefLyokoLife("manta_hopper", 20f, 2.6f, 1.7f, false, true);
    public static RefLyokoLife REFrampant_hopper = new RefLyokoLife("rampant_hopper", 15f, 2.6f, 1.7f, false, false);
    public static RefLyokoLife REFmegatank = new RefLyokoLife("megatank", 35f, 3.5f, 2.1f, true, false);
    public static RefLyokoLife REFmeduse = new RefLyokoLife("meduse", 35f, 2f, 0f, true, false);
    public static RefLyokoLife REFgardien = new RefLyokoLife("gardien", 99f, 0f, 0f, true, false);
    public static RefLyokoLife REFkongre = new RefLyokoLife("kongre", 35f, 2f, 1.5f, true, true);
    public static RefLyokoLife REFrekin = new RefLyokoLife("rekin", 35f, 2f, 1.5f, true, true);
    public static RefLyokoLife REFkalamar = new RefLyokoLife("kalamar", 35f, 2f, 1.5f, true, true);
    public static RefLyokoLife REFkolosse = new RefLyokoLife("kolosse", 2f, 3f, 4f, true, false);
  
    public static RefLyokoLife REFoverbike = new RefLyokoLife("overbike", 20f, 1f, 0f, false, false);
    public static RefLyokoLife REFoverboard = new RefLyokoLife("overboard", 20f, 1f, 0f, false, false);
    public static RefLyokoLife REFoverwing = new RefLyokoLife("overwing", 20f, 1f, 0f, false, false);

    public static RefLyokoLife REFtest = new RefLyokoLife("test", 10f, 1f, 1f, false, false);
    public static bool waitToContinue = false;
    public static bool destroySectorAvailable = false;
    public static bool strategiesAvailable = false;
    public static bool diffVirtAvailable = true;
    public static GameScene Instance;
    public MenuBase menuPause;
    public Canvas filtresCam;

    public void Awake()
    {
        Cursor.visible = false;
    }

    public void Start()
    {
        if (VarG.debug)
        {
            VarG.debugVisible = true;
        }

        currentRect = GetComponent<RectTransform>();
        Cursor.lockState = CursorLockMode.None;
        ActionsF.firstLoadConfirmed = false;
        ActionsF.allCreated = false;

        Instance = this;
        BanqueSonore.checkSuperC_noise();

        BanqueSonore.Instance.mainAudioMixer.SetFloat("VolumeFenetres", 1);
        Instance.menuPause.gameObject.SetActive(false);
        filtreChargement = filtreChargementLOAD;
        filtreChargement.initialisation();
        mainCam.GetComponent<Animator>().enabled = false;
        mainCamMENU.enabled = false;
        mainCam.enabled = true;
        bigIconRedAnomaly = iconRedAnomaly;
        bigIconGreenPlus = iconGreenPlus;
        chargeur = chargeurLoad;
        scanographes3D = scanographes3D_LOAD;
        targetTextureBattleCam = targetTextureBattleCamLOAD;
        targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
        flecheLaserAnm = flecheLaserAnmLOAD;
        camPivotVisuel = camPivotVisuelLOAD;
        camVisuel = camVisuelLOAD;
        filtreTransition = filtreTransitionLoad;
        filtreR = filtreRLoad;
        filtreR.gameObject.SetActive(false);
        filtreScreenshot = filtreScreenshotLoad;
        filtreScreenshot.gameObject.SetActive(false);
        combatScenesContainer = combatScenesContainerLOAD;
        chargeur.SetActive(false);
        stageRef = gameObject;

        stage3D = stage3D_LOAD;
        CGPrefab = cgPrefabLoad;
        BGtexte = BGtexteLoad;

        room3D = room3DLOAD;

        defaultSpriteMaterial = PdefaultSpriteMaterial;
        additiveSpriteMaterial = PadditiveSpriteMaterial;

        cursorTextureDefault = LoadCursorTextureDefault;
        cursorTextureCarte = LoadCursorTextureCarte;

        colorParameters = stageRef.GetComponent<ColorParameters>();

        miniCartes_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCarte");
        miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint");
        carteJeuFond_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/CarteJeuFond");
        carteJeuBF_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_CarteJeuBackFace");
        carteJeuPortrait_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuPortrait");
        carteJeuAPPV_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/AP_PV_AnimBitmap");
        carteJeuCompteurTours_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_CarteJeuCompteur");
        camScanPortraits_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_scanPortraits");
        scannerGreen_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_scanner_green");
        gaugeL_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_gaugeL");
        superscanLocalisateur_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_superscan");
        pouls_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/TransitionElements");
        territoiresLogos_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_territoiresLogos");
        // --------------
        Destroy(FenetresTests);
        timerSlider = GameObject.Find("TimerSlider");
        // --------------
        greyMaterial = (Material) Resources.Load("greyMat", typeof(Material));
        fenetresContainer = GameObject.Find("fenetresContainer");
        fondInterface = GameObject.Find("BackgroundInGame").GetComponent<FondInterface>();
        fondInterface.gameObject.SetActive(false);
        interfaceHaute = GameObject.Find("InterfaceBoutonsHaut").GetComponent<InterfaceBoutonsHaut>();
        eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        objectiveLine = GameObject.Find("ObjectiveLineLoad").GetComponent<ObjectiveLine>();
        lyoko3D = GameObject.Find("lyoko3D").GetComponent<Lyoko3D>();
        waitToContinue = true;
        interfaceHaute.GetComponent<CanvasGroup>().alpha = 0;
        interfaceHaute.GetComponent<CanvasGroup>().blocksRaycasts = false;

        if (GameObject.Find("LyokoGuidePrefab") != null)
        {
            GameObject.Find("LyokoGuidePrefab").SetActive(false);
        }

        if (GameObject.Find("CombatScenePrefab") != null)
        {
            GameObject.Find("CombatScenePrefab").SetActive(false);
        }

        VarG.gardienFonction = stageRef.AddComponent<GardienFonctions>();
        VarG.meduseFonction = stageRef.AddComponent<MeduseFonctions>();
        VarG.kalamarFonction = stageRef.AddComponent<KalamarFonctions>();
        VarG.kolosseFonction = stageRef.AddComponent<KolosseFonctions>();
        VarG.darkWilliamFonction = stageRef.AddComponent<DarkWilliamFonctions>();

        gProcedures = new GestionnaireProcedures();
        gVirtData = new GestionnaireVirtData();
        RefLyokoLife.traduire();

        LyokoGuerrier.initialiser();

        overboard3D = (GameObject) Object.Instantiate(Resources.Load("LyokoElementsPrefabs/overboard_UHD"));
        VarG.overboard.set3D_UHD(overboard3D);
        overbike3D = (GameObject) Object.Instantiate(Resources.Load("LyokoElementsPrefabs/overbike_UHD"));
        VarG.overbike.set3D_UHD(overbike3D);
        overwing3D = (GameObject) Object.Instantiate(Resources.Load("LyokoElementsPrefabs/overwing_UHD"));
        VarG.overwing.set3D_UHD(overwing3D);
        
        aelitaSaison4UHD = (GameObject) Object.Instantiate(Resources.Load("LyokoElementsPrefabs/aelitaSAISON4_UHD"));
        REFaelita.set3D_UHD(aelitaSaison4UHD);

#if UNITY_IOS || UNITY_ANDROID
        sandBoxConfigListe.Add("battleResolution-" + (int)Screen.currentResolution.width / 2 + "-" + (int)Screen.currentResolution.height / 2);
#endif
    }

    public void Update()
    {
        if (ActionsF.firstLoad == true && ActionsF.firstLoadConfirmed == false)
        {
            ActionsF.firstLoadConfirmed = true;
            ActionsF.createAll(VarG.jeuRestart);
            XMLHandler.chargerPreferences();
            GameSpeedControl.initialisation();
            VarG.modePause = false;
            LancerInterface();
            VarG.codeRoom = Mathf.FloorToInt(Random.Range(0, 10)).ToString() +
                            Mathf.FloorToInt(Random.Range(0, 10)).ToString() +
                            Mathf.FloorToInt(Random.Range(0, 10)).ToString();
        }

        if (ActionsF.allActionsLoaded == true)
        {
            ActionsF.commandes.updateTimersFast();
            

            if (VarG.modePause == false)
            {
                ActionsF.superscan.updateTimersFast();
                GaugeVirtualObject.updateTimersFast();
                LyokoGuerrier.updateAllTimerFast();
                ActionsF.rvlp.updateTimersFast();
                ScannerObject.updateTimersFast();
                ActionsF.carteVirtuelle.updateTimersFast();
                ActionsF.journalJeremie.updateTimersFast();
                DiffVirtManager.updateTimersFast();
                if (ActionsF.visuelUHD.isOpen(false))
                {
                    ActionsF.visuelUHD.updateTimersFast();
                }

                if (focusOn == ActionsF.commandes)
                {
                    ActionsF.commandes.setFocus();
                }
            }
        }
    }

    public static ActionsF focusOn;

    public void FixedUpdate()
    {
        if (ActionsF.allActionsLoaded == true && VarG.modePause == false)
        {
            LyokoGuerrier.updateTimers();
            LyokoGuide.updateTimers();
            FrontiereProfile.effacementProgressif();
            ActionsF.superscan.updateTimers();
            Camps.updateTimers();
            SpectreDeTour.updateTimers();
            CombatScene.updateTimers();
            ActionsF.energieTransfert.updateBarreEnergie();
            ActionsF.carteVirtuelle.updateTimers();
            VarG.meduseFonction.updateTimers();
            if (VarG.debug || VarG.debugBETA)
            {
                ActionsF.debug.updateTimers();
            }

            ActionsF.reboot_reOpenUpdate();
            foreach (var actionsf in ActionsCombat.liste)
            {
                if (actionsf.isVisible())
                {
                    actionsf.updateTimers();
                }
            }
        }
    }

    public static void switchFocusTo(ActionsF af)
    {
        if (af == null)
        {
            focusOn = null;
            ActionsF.commandes.graph.commandes.DeactivateInputField();
        }
        else
        {
            if (af != ActionsF.cadenas && ActionsF.cadenas.bloquage == false)
            {
                focusOn = af;
                if (af != ActionsF.commandes)
                {
                    ActionsF.commandes.graph.commandes.DeactivateInputField();
                }
                else
                {
                    ActionsF.commandes.graph.commandes.ActivateInputField();
                    ActionsF.commandes.graph.commandes.Select();
                }
            }
            else if (af == ActionsF.cadenas)
            {
                focusOn = af;
                ActionsF.commandes.graph.commandes.DeactivateInputField();
            }
        }
    }

    public static void etatmessage(int a)
    {
    }

    //
    [HideInInspector] public static float v = 0.0f;

    //
    private void choixMission(int num)
    {
        LancerInterface();
    }

    //
    public static bool musiquePlaying = false;

    //
    public static void LancerInterface()
    {
        initEnd = false;
        VarG.modePause = false;
        GameSpeedControl.ResetSpeed();
        SetBGtexte(true);
        BarreTransfert.initialisation();
        fondInterface.barres.transform.localScale = new Vector3(fondInterface.barres.transform.localScale.x, 0, 0);
        fondInterface.gameObject.GetComponent<Image>().DOColor(Color.black, 0);
        fondInterface.gameObject.SetActive(true);
        interfaceHaute.initialisation();
        if (VarG.debug)
        {
            DemarrerRapidement();
        }
        else
        {
            chargeur.SetActive(true);
            BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonInitInterface);
        }
    }

    public static void DemarrerRapidement()
    {
        fondInterface.gameObject.GetComponent<Image>().DOColor(Color.white, 0);
        fondInterface.barres.transform.DOScaleY(1, 0);
        fondInterface.gameObject.SetActive(true);
        if (SavedPreferences.tutoOnboardingFinished.currentValue == 1)
        {
            BarreTransfert.affichage(true);
            interfaceHaute.GetComponent<CanvasGroup>().blocksRaycasts = true;
            interfaceHaute.GetComponent<CanvasGroup>().alpha = 1;
        }

        end();
    }

    public static void callFromChargeurAnm(int chargeurState)
    {
        if (chargeurState == 1)
        {
            fondInterface.gameObject.GetComponent<Image>().DOColor(Color.white, 1);
        }

        if (chargeurState == 2)
        {
            fondInterface.barres.transform.DOScaleY(1, 0.8f);
        }

        if (chargeurState == 4 && SavedPreferences.tutoOnboardingFinished.currentValue == 1)
        {
            BarreTransfert.affichage(false);
            interfaceHaute.GetComponent<CanvasGroup>().DOFade(1, 2).OnComplete(delegate { interfaceHaute.GetComponent<CanvasGroup>().blocksRaycasts = true; });
        }

        if (chargeurState == 5)
        {
            end();
        }
    }

    public static void end()
    {
        Debug.Log("-------------------------------all Actions are loaded-------------------------------");
        Cursor.visible = true;
        if (VarG.jeuRestart)
        {
            Camps.xana.energieMANAGER.set(3000);
            Camps.jeremie.energieMANAGER.set(1700);
            Camps.neutre.energieMANAGER.set(9999);
            Camps.hopper.energieMANAGER.set(5000);
            BarreTransfert.raz();
            Scanner.restartALL();
        }
        else
        {
            Camps.xana.init(3000, 0, "xana", colorParameters.towerXana, colorParameters.towerSuperSXana);
            Camps.jeremie.init(1700, 1, "jeremie", colorParameters.towerJeremie, colorParameters.towerSuperSJeremie);
            Camps.neutre.init(9999, 2, "neutre", colorParameters.towerNeutre, colorParameters.towerSuperSNeutre);
            Camps.hopper.init(5000, 3, "hopper", colorParameters.towerHopper, colorParameters.towerSuperSHopper);
        }

        VarG.MV_reseau = new MondeVirtuel("reseau", Camps.neutre);
        VarG.MV_lyoko = new MondeVirtuel("lyoko", Camps.jeremie);
        VarG.MV_replika_montagne = new MondeVirtuel("montagne unique", Camps.xana);
        VarG.MV_replika_desert = new MondeVirtuel("desert unique", Camps.xana);
        VarG.MV_replika_foret = new MondeVirtuel("foret unique", Camps.xana);
        VarG.MV_replika_banquise = new MondeVirtuel("banquise unique", Camps.xana);
        VarG.MV_replika_carthage = new MondeVirtuel("carthage unique", Camps.xana);
        //---------
        VarG.montagne = GameObject.Find("GetTerritoireMontagne").GetComponent<Territoire>().initialisation("montagne",
            0, VarG.MV_lyoko, TerritoireType.surface);
        VarG.desert = GameObject.Find("GetTerritoireDesert").GetComponent<Territoire>().initialisation("desert",
            1, VarG.MV_lyoko, TerritoireType.surface);
        VarG.foret = GameObject.Find("GetTerritoireForet").GetComponent<Territoire>().initialisation("foret",
            2, VarG.MV_lyoko, TerritoireType.surface);
        VarG.banquise = GameObject.Find("GetTerritoireBanquise").GetComponent<Territoire>().initialisation("banquise",
            3, VarG.MV_lyoko, TerritoireType.surface);
        VarG.carthage = GameObject.Find("GetTerritoireCarthage").GetComponent<Territoire>().initialisation("carthage",
            4, VarG.MV_lyoko, TerritoireType.carthage);

        VarG.montagne.create(true);
        VarG.banquise.create(true);

        tagAerianPaths();
        RefLyokoLife.initialisation();
        SpectreDeTour.initialisation();
        GaugeVirtualObject.initialisation();
        VarG.scanner0 = new Scanner(0);
        VarG.scanner1 = new Scanner(1);
        VarG.scanner2 = new Scanner(2);
        VarG.jeuRestart = true;
        Camps.xana.initialisation();
        LyokoGuide.verifContinuelleON = true;
        ActionsF.energieTransfert.maxE = 2000;
        ActionsF.climSc.activer(false);
        Meteore.initialiserSystemeMeteores();
        VarG.franz.missionDisponible = false;
        VarG.jeremie.missionDisponible = false;
        if (VarG.debug)
        {
            VarG.william.missionDisponible = false;
        }
        else
        {
            VarG.william.missionDisponible = false;
        }

        ActionsF.superscan.autoSuperscanner(true, true);

        if (VarG.ModeMission)
        {
            ActionsF.connexionLyoko.connexionObligatoire_et_Directe();
        }

        else
        {
            if (ActionsF.connexionLyoko.autoConnexion)
            {
                ActionsF.connexionLyoko.fastconnexion();
            }

            if (ActionsF.connexionCoeurVirtuel.autoConnexion)
            {
                ActionsF.connexionCoeurVirtuel.fastconnexion();
            }

            if (LyokoGuerrier.codeTerreObligatoire)
            {
                VarG.aelita.virtDirecteAuPif();
            }
        }

        DiffVirtManager.initialisation(ActionsF.transition.graph);

        MSG.aff2(MSG.getWord("initTerminer"));
        initEnd = true;
        VarG.modePause = false;
        if (VarG.debug || VarG.debugBETA)
        {
            if (SavedPreferences.tutoOnboardingFinished.currentValue == 1)
            {
                ActionsF.debug.execution(true);
            }
        }

        if (SavedPreferences.tutoOnboardingFinished.currentValue == 1)
        {
            ActionsF.kadikeon.execution(true);
            ActionsF.commandes.execution(true);
        }

        else
        {
            ActionsF.journalJeremie.repositionner(Vector2.zero);
            ActionsF.journalJeremie.executerTuto("onboarding");
        }

        if (SavedPreferences.xanaAttackOnStartup.currentValue == 1 && SavedPreferences.tutoOnboardingFinished.currentValue == 1)
        {
            Camps.xana.activerTourRandom(99, false, true);
        }

        if (VarG.debug && SavedPreferences.tutoOnboardingFinished.currentValue == 1)
        {
            ActionsF.carteVirtuelle.execution(true);
            if (SavedPreferences.aelitaOnLyoko.currentValue == 0)
            {
                LyokoGuide.create("aelita", CRDManager.c("montagne", 10), 0, true);
            }

            VarG.yumi.setInScanAsDebug();
            VarG.ulrich.setInScanAsDebug();
            ActionsF.transition.execution(true);
        }
    }

    public static void tagAerianPaths()
    {
        Debug.Log("TAG_aerianPaths");
        if (GameObject.Find("A*Pathfinding"))
        {
            TileHandlerHelper t = GameObject.Find("A*Pathfinding").GetComponent<TileHandlerHelper>();
            t.ForceUpdate();
        }
        else
        {
            Debug.LogError("A*Pathfinding classique non trouvé");
        }
    }
    public static void tagAerianPathsSuite()
    {
        Debug.Log("TAG_aerianPathsSuite");
        Vector3 position = Vector3.zero;
        int total = 0;
        foreach (RecastGraph graph in AstarPath.active.astarData.FindGraphsOfType(typeof(RecastGraph)))
        {
            
           graph.GetNodes(node =>
           {
               position = (Vector3)node.position;
               
              RaycastHit hit;
               if (Physics.Raycast(position + Vector3.up * 5f,Vector3.down,out hit, 10f, LayerMask.GetMask("territoireVmap")))
               {
                   node.Tag = 0;
               }
               else
               {
                   node.Tag = 1;
               }
               total++;
               return true;
           });
        }

		Debug.Log("TAG_aerianPathsFin");
    }

    public static void razDescription()
    {
    }

    //
    public static void fullscreenChange()
    {
        if (Screen.fullScreen)
        {
            MSG.aff2(MSG.getWord("peDesactiv"));
        }

        else
        {
            MSG.aff2(MSG.getWord("peActiv"));
        }

        Screen.fullScreen = !Screen.fullScreen;
    }

    public static void enablePause()
    {
        if (!VarG.modePause)
        {
            BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonPauseStart);
            ActionsF.freezeSounds(true);
            VarG.modePause = true;
            GameSpeedControl.AdjustSpeed(0);
            Instance.mainCamMENU.enabled = true;
            Instance.mainCam.enabled = false;
            Instance.filtresCam.worldCamera = Instance.mainCamMENU;
            Instance.menuPause.gameObject.SetActive(true);
        }
    }

    public static void disablePause()
    {
        if (VarG.modePause)
        {
            BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonPauseReprise);
        }

        Instance.mainCam.enabled = true;
        Instance.mainCamMENU.enabled = false;
        Instance.menuPause.gameObject.SetActive(false);
        Instance.filtresCam.worldCamera = Instance.mainCam;
        GameSpeedControl.ResetSpeed();
        VarG.modePause = false;
        ActionsF.freezeSounds(false);
    }

    public static void clicToURL(string url)
    {
        BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
        filtreChargement.lancer();
        Screen.fullScreen = false;
        Application.OpenURL(url);
	}

	public static void gameOver(string msg = "", bool withResults = true, bool isWinner = false)
    {
        if (withResults)
        {
            if (isWinner)
            {
                filtreTransition.lancer(TransitionType.gameToResultWin, false);
            }
            else
            {
                filtreTransition.lancer(TransitionType.gameToResultGameOver, true);
                BanqueSonore.muteMenuBruitages(true);
                animCamGameOver();
            }
        }
        else
        {
            filtreTransition.lancer(TransitionType.gameToMenu, false);
        }
    }

    public static void filtreEndTransition(bool withResults = true, bool gameWin = false)
    {
        if (VarG.ModeMission)
        {
            MissionGestion.resultat = false;
        }

        enablePause();
        RAZ.by_restart();
        disablePause();

        if (withResults)
        {
            Application.LoadLevel("Results");
        }
        else
        {
            Application.LoadLevel("MenuScene");
        }
    }

    public static void gameWin()
    {
        if (VarG.ModeMission)
        {
            MissionGestion.resultat = true;
        }

        MissionGestion.chargeMenu(string.Empty);
    }

    #region camAnims

    public static void animCamGameOver()
    {
        Instance.mainCam.GetComponent<Animator>().Stop();
        Instance.mainCam.GetComponent<Animator>().enabled = true;
        Instance.mainCam.GetComponent<Animator>().speed = 1;
        Instance.mainCam.GetComponent<Animator>().Play("CamEndGameAnm", -1, 0);
    }

    public static void animCamGresillement()
    {
        if (Instance.mainCam.GetComponent<Animator>().enabled == false)
        {
            Instance.mainCam.GetComponent<Animator>().enabled = true;
            Instance.mainCam.GetComponent<Animator>().Play("MainCamGresillement", -1, 0);
        }
    }

    public static void animCamGlitch()
    {
        Instance.mainCam.GetComponent<Animator>().Stop();
        Instance.mainCam.GetComponent<Animator>().enabled = true;
        Instance.mainCam.GetComponent<Animator>().Play("CamRebootAnm", -1, 0);
    }

    #endregion

    public static void SetBGtexte(bool showIfDebug = true)
    {
        if (showIfDebug)
        {
            if (VarG.debugBETA)
            {
                BGtexte.SetActive(true);
                BGtexte.GetComponent<Text>().text = "beta";
            }
            else if (VarG.debug)
            {
                BGtexte.SetActive(true);
                BGtexte.GetComponent<Text>().text = "dev";
            }
            else
            {
                BGtexte.SetActive(false);
            }
        }
        else
        {
            BGtexte.SetActive(false);
        }
    }

    private static RectTransform currentRect;
    private static TweenCallback gk;
}
