/*
 * Global game state kept in static fields: language, save paths, debug and pause flags, the
 * per-difficulty tables, the supercomputers, territories, warriors and vehicles. The warriors and
 * vehicles are built by field initializers when the type is first initialised. The first VarG to
 * wake becomes the lasting instance, fills the static lists, builds the save paths and formats the
 * version text. Any later copy destroys itself before touching them.
 */
using UnityEngine;
using Edelweiss.Coroutine;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class VarG : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake by putting a dot between the characters of numeroversion.
    /// </summary>
    public static string followTxtVersion = "";
    /// <summary>
    /// Awake fills it with 6, 4, 2, one value for each difficulty parameter set.
    /// </summary>
    public static List<int> completeTurnBeforeAtkVehicule = new List<int>();

    public static string numeroversion = "313c";

    public static string langage = "en";
    public static string gameType_Untranslated = "quickgame";
    public static List<string> langagesListe = new List<string>();

    /// <summary>
    /// First VarG to wake; later copies find it set and destroy themselves.
    /// </summary>
    private static VarG instance;
    public static string savePath;
    public static string screenshotPath;
    public static string xmlPath;

    public static GardienFonctions gardienFonction;
    public static MeduseFonctions meduseFonction;
    public static KalamarFonctions kalamarFonction;
    public static KolosseFonctions kolosseFonction;
    public static DarkWilliamFonctions darkWilliamFonction;

    public static bool debug;
    public static bool debugBETA;
    public static bool debugVisible;
    public static bool initDebugMer;
    public static bool jeuRestart;
    public static bool ModeMission;
    public static bool premieraffMENU;
    public static bool autoSuperscann = true;
    public static bool modePause = false;
    public static bool modePauseRebootRVLP = false;
    public static bool clipping = true;
    public static bool ouvertureresultat;
    public static bool Modificateurvoix = false;
    public static bool scannencours = false;

    public static string codeRoom = "";
    public static int gamePlayedcount = 1;
    public static int randomLG_menu_missions =0;
    public static int typeCombatSelection = 0;
    public static int RVLP = 0;
      public static Sprite cprofondeurs = new Sprite();

    public static uint nbcurseursCharge = 0;
    public static List<Fenetre> fenetresInterditesList = new List<Fenetre>();
    public static int IDuniqueSuiveur = 1000;
    public static Sprite CONTENEURguide = new Sprite();

    public static string arretdefilement = "";

    //Variables combat
    public static List<string> campNames = new List<string>();
    public static List<string> perdusliste = new List<string>();
    public static List<string> transfertliste = new List<string>();
    public static List<string> scannliste = new List<string>();
    public static List<string> virtliste = new List<string>();
    public static List<string> frontiereliste = new List<string>();
    public static List<string> devirtliste = new List<string>();
    public static List<string> selectionliste = new List<string>();
    public static List<string> selectionlisteREF = new List<string>();
    public static List<string> nf = new List<string>();


    static public float fermeturedistante = -1;

    public static string telephoneindic = "";

    //difficulty
    public static int difficultyLEVEL = 1;
    /// <summary>
    /// Three parameter sets, stored in order in difficultyAtk during Awake. Their six values are
    /// taken as they stand.
    /// </summary>
    public static DifficultyParameter d_ATK1 = new DifficultyParameter(0, 1, 0, 2, 3, 1);
    public static DifficultyParameter d_ATK2 = new DifficultyParameter(0, 2, 0, 3, 4, 1);
    public static DifficultyParameter d_ATK3 = new DifficultyParameter(0, 3, 0, 4, 5, 2);
    public static List<DifficultyParameter> difficultyAtk = new List<DifficultyParameter>();

    /// <summary>
    /// Like the other lists in this group, Awake fills it with three entries in the same order as
    /// difficultyAtk.
    /// </summary>
    public static List<float> difficultyVitesseTimers = new List<float>();
    public static List<int> difficultyTimeSpectreXana = new List<int>();
    public static List<int> difficultyFrontierTime = new List<int>();
    public static List<int> difficultyLabyrintheCarthage = new List<int>();
    public static List<int> coutPolymorphage = new List<int>();
    public static List<float> difficultyTimeMultiplier = new List<float>();




    //CREATION DES SUPERCALCULATEURS
    public static string part = "goodman";
    public static Supercalculateurs scFrance;
    public static Supercalculateurs scAmazonie;
    public static Supercalculateurs scNouveauMexique;
    public static Supercalculateurs scJapon;
    public static Supercalculateurs scSiberie;
    public static Supercalculateurs scStationSpatiale;
    public static Scanner scanner0;
    public static Scanner scanner1;
    public static Scanner scanner2;

    //CREATION DES TERRITOIRES
    public static MondeVirtuel MV_reseau;
    public static MondeVirtuel MV_lyoko;
    public static MondeVirtuel MV_replika_montagne;
    public static MondeVirtuel MV_replika_desert;
    public static MondeVirtuel MV_replika_foret;
    public static MondeVirtuel MV_replika_banquise;
    public static MondeVirtuel MV_replika_carthage;

    public static Territoire montagne;
    public static Territoire desert;
    public static Territoire foret;
    public static Territoire banquise;
    public static Territoire carthage;

    public static Territoire replika_montagne;
    public static Territoire replika_desert;
    public static Territoire replika_foret;
    public static Territoire replika_banquise;
    public static Territoire replika_carthage;

    /// <summary>
    /// Field initializers, so these objects exist before any Awake runs.
    /// </summary>
    public static LyokoGuerrier aelita = new LyokoGuerrier("aelita", "01-55-32-55-55", "A");
    public static LyokoGuerrier odd = new LyokoGuerrier("odd", "01-55-32-12-58", "O");
    public static LyokoGuerrier ulrich = new LyokoGuerrier("ulrich", "01-55-32-91-33", "U");
    public static LyokoGuerrier yumi = new LyokoGuerrier("yumi", "01-55-32-10-09", "Y");
    public static LyokoGuerrier william = new LyokoGuerrier("william", "01-26-55-55-55", "W");
    public static LyokoGuerrier jeremie = new LyokoGuerrier("jeremie", "----------------", "J");
    public static LyokoGuerrier franz = new LyokoGuerrier("franz", "----------------", "F");

    public static Overvehicule overwing = new Overvehicule("overwing");
    public static Overvehicule overbike = new Overvehicule("overbike");
    public static Overvehicule overboard = new Overvehicule("overboard");

    public static List<string> vehiculesNames = new List<string>();
    public static List<string> possiblesPassagers = new List<string>();

    public void Awake()
    {
        // The early return keeps the static lists from being filled a second time, which would
        // double every entry.
        if(instance){
            Destroy(this.gameObject);
            return;
        }

        instance = this;
        // Keeps the instance alive across scene loads, so the guard above catches the copy in the
        // next scene.
        DontDestroyOnLoad(this);
        
        // Initialiser DOTween.
        DG.Tweening.DOTween.Init();

        campNames.AddMany("xana", "jeremie", "hopper", "lyoko");

        //HYPER IMPORTANT
        nf.AddMany("console de commandes", "téléphone", "Immu's Room", "transition", "scanners", "retour vers le passé", "carte"
        , "superscan", "coeur virtuel", "overwing", "overbike", "overboard", "reboot", "carte de scann", "com 1 " , "com 2", "com 3", "com 4", "com 5", "localisateur"
        , "climatisation sc", "lecteur cd", "création de lyoko", "console de code", "caméras", "aide", "kadikeon", "materialisation aelita"
        , "journal video", "monte charge", "inhibiteurs", "web spirale", "rechargement fleche laser", "transporteur", "memoire lyoko guerrier"
        , "debug", "réseau électrique", "carte ville", "?xana?", "scannVirtuel", "gestion adn", "journal decrypt", "journal hopper"
        , "contrôle satellite", "analyse spatiale", "crypto smasher", "virt différée 1" , "virt différée 2" , "virt différée 3"
        , "compte à rebours", "element zoom", "marabounta", "cadenas", "transfert énergie", "encryptage audio", "clonage aelita", "connexion lyoko"
        , "xana terrestre", "hopper vie", "graphique énergie", "interface carthage", "anomalie", "-anomalie-", "--anomalie--", "---anomalie---"
        , "----anomalie----", "materialisation garage skid", "materialisation skid", "controle skid", "regen skid", "arrimage skid");
        
        difficultyAtk.AddMany(d_ATK1, d_ATK2, d_ATK3);
        
        //CREATION DES SUPERCALCULATEURS
        scFrance = new Supercalculateurs("France");
        scAmazonie = new Supercalculateurs("Amazonie");
        scNouveauMexique = new Supercalculateurs("Nouveau Mexique");
        scJapon = new Supercalculateurs("Japon");
        scSiberie = new Supercalculateurs("Siberie");
        scStationSpatiale = new Supercalculateurs("Station Spatiale Internationale");


        difficultyVitesseTimers.AddMany(2,1,1);
        difficultyTimeSpectreXana.AddMany(30, 20, 10);
        difficultyFrontierTime.AddMany(4000,3500,3000);
        difficultyLabyrintheCarthage.AddMany(3,2,1);
        completeTurnBeforeAtkVehicule.AddMany(6, 4, 2);
        coutPolymorphage.AddMany(6,4,2);
        difficultyTimeMultiplier.AddMany(1.2f,1.0f,0.8f);
        // Entry 0 is empty, so the four vehicle names sit at indices 1 to 4.
        vehiculesNames.AddMany("", "Overbike", "Overboard", "Overwing", "Manta_noire");
        possiblesPassagers.AddMany("aelita", "odd", "ulrich", "yumi", "william");


        // Lowercase codes; PointerClick in CarteGraph compares langage against "FR".
        langagesListe.AddMany("en", "fr", "it", "es", "pl");



        // Under the user's personal folder, in a subfolder whose name ends with numeroversion, so
        // each version keeps separate saves.
        savePath = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "RalveVex/IFSCL"+numeroversion);
        screenshotPath = System.IO.Path.Combine(savePath, "SCREENSHOTS");
        // XMLHandler creates these folders when missing.
        xmlPath = System.IO.Path.Combine(savePath, "XML");

        bool premier = true;
        // Dot before every character but the first: "313c" becomes "3.1.3.c".
        foreach (var caractere in numeroversion.ToString()) {
            if (!premier) {
                followTxtVersion += ".";
            } else premier = false;

            followTxtVersion += caractere;
        }
	}

    public static void quitterJeu(){
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }

}
