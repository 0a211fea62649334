/*
 * Drives both the main menu and the in-game pause menu from one MonoBehaviour whose static members
 * act as a shared controller. Start reads the loaded scene to decide whether this is the pause
 * menu, copies Inspector references into statics, and enters the main or pause mode through
 * initialisation. Each ButtonLine passes its actions to MenuButtonAction, which either relabels
 * the line or picks a next mode. initialisation then saves or loads preferences according to the
 * mode being left, shows or hides the credits, other-game and image panels, and reinitialises
 * every line. Starting a game fades the music and launches a transition, and AfterFilter loads
 * GameScene asynchronously while Update shows the progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using DG.Tweening;

public class MenuBase : MonoBehaviour
{
    /// <summary>
    /// True when Start finds GameScene loaded. Branches that touch the credits and other-game
    /// panels, the sprite sheets, the flag selection or the RawImage check it first, because Start
    /// sets those up only outside the pause menu.
    /// </summary>
    public static bool isPAUSEMENU = false;

    /// <summary>
    /// Mode currently shown, and it changes only in initialisation. It starts as nothing, so the
    /// first initialisation counts as leaving nothing and loads the saved preferences.
    /// </summary>
    public static MenuBaseModes currentMenuMode = MenuBaseModes.nothing;
    /// <summary>
    /// Which other-game page insideOther shows. The othergames buttons set it just before switching
    /// to insideOther, and initialisation reads it.
    /// </summary>
    public static OtherGames insideOtherType = OtherGames.nothing;

    public Image cercleImage;

    public FiltreTransition filtreTransitionLoad;
    /// <summary>
    /// Static copy of filtreTransitionLoad, so static methods such as MenuButtonAction can start
    /// transitions. The credits, other-game and loading-filter pairs below follow the same
    /// Load-field-to-static pattern.
    /// </summary>
    public static FiltreTransition filtreTransition;

    /// <summary>
    /// Lines of this menu. Each one gets initFirst once in Start and initialiser on every mode
    /// change.
    /// </summary>
    public List<ButtonLine> listeButtonLines = new List<ButtonLine>();

    public RawImage RAWimg;
    public Text Descr;

    /// <summary>
    /// Current mission page, kept within 0..pageMissionMAX by missionsSuivantes and
    /// missionsPrecedentes.
    /// </summary>
    static int pageMission = 0;
    static int pageMissionMAX = 1;

    /// <summary>
    /// Lines of the auto-connection and aelitaOnLyoko options. They are stored when config_generale
    /// handles ids 0, 1 and 8, so that switching off lyokoOnStartup (id 2) can act on them later.
    /// </summary>
    private static ButtonLine autoCoLyokoBL = null;
    private static ButtonLine autoCoCoeurVBL = null;
    private static ButtonLine aelitaBL = null;

    /// <summary>
    /// Pending scene load. It is null until loadGameScene starts, and Update tracks progress only
    /// while it is set.
    /// </summary>
    private AsyncOperation async = null;

    public MenuCredits graphCreditsLoad;
    public static MenuCredits graphCredits;
    public MenuInsideOtherGame graphInsideOGLoad;
    public static MenuInsideOtherGame graphInsideOG;

    /// <summary>
    /// Sprite sheets loaded in Start, outside the pause menu only. showImage, changeImage and the
    /// other-game page look sprites up in them by name.
    /// </summary>
    public static Sprite[] cerclePicture_sp;
    public static Sprite[] cercleMiniaturesGames_sp;
    public static Sprite[] cercleOtherGames_sp;

    public FiltreChargement filtreChargementLOAD;
    public static FiltreChargement filtreChargement;

    /// <summary>
    /// Set in Awake so the static methods here, and other scripts' Start, can reach the scene
    /// instance.
    /// </summary>
    public static MenuBase Instance;

    public GameObject flagSelection;
    /// <summary>
    /// Shown together with RAWimg; showImage swaps both out for cercleImage.
    /// </summary>
    public GameObject MainMenu3D;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // The same component serves as the pause menu inside GameScene and as the main menu in any
        // other scene.
        if (Application.loadedLevelName == "GameScene")
        {
            isPAUSEMENU = true;
        }
        else
        {
            isPAUSEMENU = false;
        }

        // The statics are assigned before the lines and initialisation run, since both go through
        // these statics.
        filtreChargement = filtreChargementLOAD;
        filtreChargement.initialisation();
        filtreTransition = filtreTransitionLoad;

        if (!isPAUSEMENU)
        {
            graphCredits = graphCreditsLoad;
            graphInsideOG = graphInsideOGLoad;
            graphCredits.gameObject.SetActive(false);
            graphInsideOG.gameObject.SetActive(false);
            cerclePicture_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cercleMainMenu");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures");
            cercleOtherGames_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cercleMainMenuGames");
            BanqueSonore.Play(BanqueSonore.Instance.sourceMusic, BanqueSonore.Instance.musicMenuScene, true);
        }
        // initFirst runs on every line before the first initialisation, which then calls
        // initialiser on each line.
        foreach (ButtonLine btnl in Instance.listeButtonLines)
        {
            btnl.initFirst();
        }


        if (!isPAUSEMENU)
        {
            initialisation(MenuBaseModes.main);
            // Only the main menu completes the opening transition with initMenu; the pause menu
            // opens without it.
            filtreTransition.complete(TransitionType.initMenu);
        }
        else
        {
            initialisation(MenuBaseModes.pause);
        }
	}

    /// <summary>
    /// Receives the name of the next scene. Only GameScene is handled, and any other name does
    /// nothing. Because this method is static, the coroutine is started by name on Instance.
    /// </summary>
    public static void AfterFilter(string nextSceneName)
    {
        switch (nextSceneName)
        {
            case "GameScene":
                Debug.Log("startCoroutine");
                Instance.StartCoroutine("loadGameScene");
                break;

        }
    }

    IEnumerator loadGameScene()
    {
        
        async=  Application.LoadLevelAsync("GameScene");
        // Activation is held back so Update can show progress. Unity stops reporting progress at
        // 0.9 until activation is allowed, and Update releases it at that point.
        async.allowSceneActivation = false;
        Debug.Log("Load.."+async.progress);
        yield return async;
        
    }

    public void Update()
    {

        // Shows load progress on the transition filter's counter; for example, progress 0.45
        // becomes 45%.
        if (async != null)
        {
            filtreTransitionLoad.texteNum.text = (async.progress * 100).ToString() + "%";
            // Progress stalls at 0.9 while activation is held, so any value of 0.9 or more is
            // shown as 100% rather than 90%.
            if (async.progress >= 0.9f)
            {
                filtreTransitionLoad.texteNum.text = "100%";
            }
            // Allowing activation lets the load finish and switch to GameScene. The flag check
            // stops it from being set again on every frame.
            if (async.progress >= 0.9f && !async.allowSceneActivation)
            {
                async.allowSceneActivation = true;
            }
            
                                   
        }
    }


    #region Fonctions statiques

	/// <summary>
	/// Switches to newMainMenuMode and refreshes the menu to match. Preferences are saved or loaded
	/// according to the mode being left. Then the panels for the new mode are shown or hidden,
	/// every button line is reinitialised, and the description area is reset.
	/// </summary>
	public static void initialisation(MenuBaseModes newMainMenuMode)
	{
        // This switch looks at the mode being left. Leaving options or either config page saves
        // edits, while leaving nothing (the first call) or partieperso reloads preferences from
        // storage. Example: going from options to pause saves, and going from partieperso to
        // config_generale loads first.
        switch (currentMenuMode)
        {
            case MenuBaseModes.options:
            case MenuBaseModes.config_generale:
            case MenuBaseModes.config_xana:
                XMLHandler.sauvegarderPreferences();
                break;

            case MenuBaseModes.nothing:
            case MenuBaseModes.partieperso:
                XMLHandler.chargerPreferences();
                break;
        }

        // On the first run the first-launch flag is set to 1 and saved at once, even when the
        // switch above did not save.
        if (SavedPreferences.firstlaunchFinished.currentValue != 1)
        {
            SavedPreferences.firstlaunchFinished.currentValue = 1;
            XMLHandler.sauvegarderPreferences();
        }

        currentMenuMode = newMainMenuMode;
        // The credits and other-game panels exist only when Start ran outside the pause menu, so
        // this whole block is skipped in the pause menu.
        if (!isPAUSEMENU)
        {
            #region Credits
            if (newMainMenuMode == MenuBaseModes.credits)
            {
                graphCredits.gameObject.SetActive(true);
                // Labels are filled with translated words each time credits opens, so the current
                // language applies on every visit.
                graphCredits.createdBy.text = MSG.getWord("credits_createdBy");
                graphCredits.basedOn.text = MSG.getWord("credits_basedOn");
                graphCredits.thanksBeta.text = MSG.getWord("credits_thanksBeta");
                graphCredits.thanksTranslators.text = MSG.getWord("credits_thanksTranslators");
                graphCredits.thanksAnonymous.text = MSG.getWord("credits_thanksAnonymous");
                graphCredits.thanksSpecial.text = MSG.getWord("credits_thanksSpecial");
                graphCredits.thanksSpecialContent.text = "Contributor One, Contributor Two " + MSG.getWord("credits_staffCL") + " fansite.example";
            }
            else
            {
                graphCredits.gameObject.SetActive(false);
            }
            #endregion

            #region Inside Other Game
            if (newMainMenuMode == MenuBaseModes.insideOther)
            {
                graphInsideOG.gameObject.SetActive(true);
                // Each of the two entries fills the panel with its name, description, three link
                // buttons and thumbnail. It then shows its first screen image, index 0, in the
                // circle.
                if (insideOtherType == OtherGames.doctorwho)
                {
                    graphInsideOG.gameName.text = "Doctor Who";
                    graphInsideOG.gameSubName.text = "A Brilliant Game";
                    graphInsideOG.gameDescription.text = MSG.getSentence("doctorwhoDESCR");
                    graphInsideOG.gameNews.setTexte("newspage", "http://games.example/other-game-one");
                    graphInsideOG.gameSocial.setTexte("socialNetwork", "http://social.example/other-game-one");
                    graphInsideOG.gameTrailer.setTexte("trailer", "http://video.example/other-game-one-trailer");
                    graphInsideOG.gameMiniature.GetComponent<Image>().sprite = SpriteSheet.getByName(cercleMiniaturesGames_sp, "miniature_dw");
                    showImage("dw_0", cercleOtherGames_sp);
                }
                else if (insideOtherType == OtherGames.lyokowanderer)
                {
                    graphInsideOG.gameName.text = "Lyoko Wanderer";
                    graphInsideOG.gameSubName.text = "";
                    graphInsideOG.gameDescription.text = MSG.getSentence("lyokowandererDESCR");
                    graphInsideOG.gameNews.setTexte("newspage", "http://social.example/other-game-two");
                    graphInsideOG.gameSocial.setTexte("socialNetwork", "http://social.example/other-game-two");
                    graphInsideOG.gameTrailer.setTexte("trailer", "http://video.example/other-game-two-trailer");
                    graphInsideOG.gameMiniature.GetComponent<Image>().sprite = SpriteSheet.getByName(cercleMiniaturesGames_sp, "miniature_lw");
                    showImage("lw_0", cercleOtherGames_sp);
                }
            }
            else
            {
                graphInsideOG.gameObject.SetActive(false);
                // Leaving for any mode other than insideOther brings back the RawImage and 3D menu
                // in place of the circle image.
                showImage("", null);
            }
            #endregion
        }
        if (!isPAUSEMENU)
        {
            // The flag selection shows only in options, and only outside the pause menu.
            if (newMainMenuMode == MenuBaseModes.options)
            {
                Instance.flagSelection.SetActive(true);
            }
            else
            {
                Instance.flagSelection.SetActive(false);
            }
        }
        // Lines are reinitialised after the mode and panels are set. SetDescription with no
        // arguments then hides the description text.
        foreach (ButtonLine btnl in Instance.listeButtonLines)
        {
            btnl.initialiser();
        }
        SetDescription();
	}

    /// <summary>
    /// Steps the other-game screenshot in the circle image, and only while insideOther is active
    /// and its panel is visible. The index wraps over 0..3 and is appended to the first three
    /// characters of the current sprite name. Example: with index 3 and lw_3 shown, next gives 0
    /// and lw_0; previous from index 0 gives 3 and lw_3.
    /// </summary>
    public void changeImage(bool previous = false)
    {
        if (currentMenuMode == MenuBaseModes.insideOther)
        {
            if (graphInsideOG.gameObject.activeInHierarchy)
            {
                if (previous)
                {
                    if (currentImageID > 0)
                    {
                        currentImageID--;
                    }
                    else
                    {
                        currentImageID = 3;
                    }
                }
                else
                {
                    if (currentImageID < 3)
                    {
                        currentImageID++;
                    }
                    else
                    {
                        currentImageID = 0;
                    }
                }
                
                // The current sprite name must have at least three characters, the prefix before
                // the index digit.
                Instance.cercleImage.sprite = SpriteSheet.getByName(cercleOtherGames_sp , Instance.cercleImage.sprite.name.Substring(0, 3) + currentImageID.ToString());
            }
        }
    }
    /// <summary>
    /// Shared index of the circle image. showImage resets it to 0 whenever it shows a new sprite,
    /// which matches the _0 names it is given.
    /// </summary>
    static int currentImageID = 0;

    /// <summary>
    /// An empty spName switches back to the RawImage and 3D menu. Any other name hides them, shows
    /// the circle image and loads that sprite from sps.
    /// </summary>
    public static void showImage(string spName = "", Sprite[] sps = null)
    {
        if (spName == "")
        {
         
            Instance.RAWimg.gameObject.SetActive(true);
            Instance.MainMenu3D.SetActive(true);
            Instance.cercleImage.gameObject.SetActive(false);
            
        }
        else
        {
            
            Instance.RAWimg.gameObject.SetActive(false);
            Instance.MainMenu3D.SetActive(false);
            Instance.cercleImage.gameObject.SetActive(true);
            currentImageID = 0;
            Instance.cercleImage.sprite = SpriteSheet.getByName(sps, spName);
        }
    }

    /// <summary>
    /// Advances the mission page up to pageMissionMAX and stays put at the limit; with a maximum of
    /// 1, the pages are 0 and 1.
    /// </summary>
    public static void missionsSuivantes()
    {
        if (pageMission != pageMissionMAX)
        {
            pageMission++;
        }
    }

    /// <summary>
    /// Steps the mission page back and stops at 0.
    /// </summary>
    public static void missionsPrecedentes()
    {
        if (pageMission != 0)
        {
            pageMission--;
        }
    }

    /// <summary>
    /// Sets the description area. Outside insideOther: enabled with no key hides the text and shows
    /// the RawImage; enabled with a key shows the translated sentence followed by an underscore;
    /// disabled shows the translated unavailable word; delete restores the RawImage and hides the
    /// text whatever the other arguments. The RawImage is left alone in the pause menu, and in
    /// insideOther both elements are hidden.
    /// </summary>
    public static void SetDescription(string descrToTranslate = "", bool buttonEnabled = true,bool delete = false)
    {
        if (currentMenuMode != MenuBaseModes.insideOther)
        {
            if (buttonEnabled && delete == false)
            {
                if (descrToTranslate == "")
                {
                    if (!isPAUSEMENU)
                    {
                        Instance.RAWimg.gameObject.SetActive(true);
                    }
                    Instance.Descr.gameObject.SetActive(false);
                }
                else
                {
                    if (!isPAUSEMENU)
                    {
                        Instance.RAWimg.gameObject.SetActive(false);
                    }
                    Instance.Descr.gameObject.SetActive(true);
                    Instance.Descr.text = MSG.getSentence(descrToTranslate) + "_";
                }
            }
            else if (!buttonEnabled && delete == false)
            {
                if (!isPAUSEMENU)
                {
                    Instance.RAWimg.gameObject.SetActive(false);
                }
                Instance.Descr.gameObject.SetActive(true);
                Instance.Descr.text = MSG.getWord("indispoVersion");
            }
            else
            {
                if (!isPAUSEMENU)
                {
                    Instance.RAWimg.gameObject.SetActive(true);
                }
                Instance.Descr.gameObject.SetActive(false);
            }
        }
        else
        {
            Instance.RAWimg.gameObject.SetActive(false);
            Instance.Descr.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Handles one action from one button line. Non-Click actions set the line's label; Click
    /// actions run the effect or choose a next mode in mbm. The region blocks test currentMenuMode
    /// independently. Because the mode changes only in initialisation at the end, the call is
    /// handled by one mode's blocks, plus the shared ids 20–25 outside insideOther and the back id
    /// 22 outside main.
    /// </summary>
    public static void MenuButtonAction(ButtonLine bl, BtnLineAction blAction)
    {
        // Stays nothing unless a click asks for a new mode; only then does the end of the method
        // call initialisation.
        MenuBaseModes mbm = MenuBaseModes.nothing;

        #region Common to all
        if (currentMenuMode != MenuBaseModes.insideOther)
        {
            switch (bl.id)
            {
                case 20:
                    if (blAction == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        filtreChargement.lancer();
                        // Fullscreen is dropped before handing off to the system browser, here and
                        // for the other external links and the screenshot folder in this method.
                        Screen.fullScreen = false;
                        Application.OpenURL("http://author-site.example/");
                    }
                    else
                    {
                        bl.setText(blAction, "creerPar", "Kestrel", true, true, "author");
                    }
                    break;
                case 21:
                    if (blAction == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        filtreChargement.lancer();
                        Screen.fullScreen = false;
                        // A langageID of 1 picks the first site; any other value picks the second.
                        if (SavedPreferences.langageID.currentValue == 1)
                        {
                            Application.OpenURL("http://fansite.example/game/");
                        }
                        else
                        {
                            Application.OpenURL("http://en.fansite.example/game/");
                        }
                    }
                    else
                    {
                        bl.setText(blAction, "siteOfficiel");
                    }
                    break;
                case 23:
                    if (blAction == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        Screen.fullScreen = false;
                        filtreChargement.lancer();
                        Application.OpenURL("https://social.example/game-page");
                    }
                    else
                    {
                        bl.setText(blAction, "IFSCL", "", false, true, "titre");
                    }
                    break;
                case 24:
                    if (blAction == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        Screen.fullScreen = false;
                        filtreChargement.lancer();
                        Application.OpenURL("https://social.example/game-page");
                    }
                    else
                    {
                        bl.setText(blAction, "sousTitre","",true,true,"titre");
                    }
                    break;
                case 25:
                    if (blAction == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        // The same line toggles: from credits it goes back to main, and from any
                        // other mode it goes to credits.
                        if (currentMenuMode != MenuBaseModes.credits)
                        {
                            mbm = MenuBaseModes.credits;
                        }
                        else
                        {
                            mbm = MenuBaseModes.main;
                        }
                    }
                    else
                    {
                        // The label shows the version text with a leading #.
                        bl.setText(blAction, "#" + VarG.followTxtVersion, "", false,true,"credits");
                    }
                    break;
            }
        }
        else
        {
            switch (insideOtherType)
            {
                case OtherGames.lyokowanderer:
                    break;
                case OtherGames.doctorwho:
                    break;
            }
        }
        #endregion

        #region Main Menu
        if (currentMenuMode == MenuBaseModes.main)
        {
            if (bl.id == 22 && blAction == BtnLineAction.Click)
            {
                bl.setText(blAction);
            }

            if (blAction == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
            }
            switch (bl.id)
            {
                case 0:
                    if (blAction == BtnLineAction.Click)
                    {
                        mbm = MenuBaseModes.campagne;
                    }
                    else
                    {
                        bl.setText(blAction, "campaignmode", "", true, true);
                        bl.setOnOff();
                    }
                    break;
                case 1:
                    if (blAction == BtnLineAction.Click)
                    {
                        mbm = MenuBaseModes.partieperso;
                    }
                    else
                    {
                        bl.setText(blAction, "customgame", "", true, true);
                    }
                    break;
                case 2:
                    if (blAction == BtnLineAction.Click)
                    {
                        // Records the game type, fades the menu music to 0 over 2 seconds with
                        // DOTween, and starts the menu-to-game transition. No mode change follows.
                        VarG.gameType_Untranslated = "quickgame";
                        BanqueSonore.Instance.sourceMusic.DOFade(0,2f);
                        filtreTransition.lancer(TransitionType.menuToGame,false);
                    }
                    else
                    {
                        bl.setText(blAction, "quickgame", "", true, true);
                    }
                    break;
                case 3:
                    if (blAction == BtnLineAction.Click)
                    {
                        mbm = MenuBaseModes.options;
                    }
                    else
                    {
                        bl.setText(blAction, "options");
                    }
                    break;
                case 4:
                    if (blAction == BtnLineAction.Click)
                    {
                        Screen.fullScreen = false;
                        filtreChargement.lancer();
                        Application.OpenURL("https://video.example/game-playlist");
                    }
                    else
                    {
                        bl.setText(blAction, "medias");
                    }
                    break;
                case 5:
                    if (blAction == BtnLineAction.Click)
                    {
                        mbm = MenuBaseModes.othergames;
                    }
                    else
                    {
                        bl.setText(blAction, "othergames");
                    }
                    break;
                case 6:
                    if (blAction == BtnLineAction.Click)
                    {
                        VarG.quitterJeu();
                    }
                    else
                    {
                        bl.setText(blAction, "quitter");
                    }
                    break;
            }
        }
        #endregion

        #region Sub menu_
        else
        {

            // Back button, shared by every mode except main. Example: config_xana goes to
            // partieperso, options inside the pause menu goes to pause, insideOther goes to
            // othergames, and credits or partieperso go to main. From pause it reloads the in-game
            // preferences and unpauses without a mode change.
            if (bl.id == 22)
            {
                if (blAction == BtnLineAction.Click)
                {
                    BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnRetour);
                    if (MenuBase.currentMenuMode == MenuBaseModes.pause)
                    {
                        SavedPreferences.chargeInGameScene();
                        GameScene.disablePause();
                    }
                    else if (currentMenuMode == MenuBaseModes.options && isPAUSEMENU == true)
                    {
                        mbm = MenuBaseModes.pause;
                    }
                    else if (currentMenuMode == MenuBaseModes.config_generale || currentMenuMode == MenuBaseModes.config_xana)
                    {
                        mbm = MenuBaseModes.partieperso;
                    }
                    else if (currentMenuMode == MenuBaseModes.insideOther)
                    {
                        mbm = MenuBaseModes.othergames;
                    }
                    else
                    {
                        mbm = MenuBaseModes.main;
                    }
                }
                else
                {
                    // The label key differs between the pause menu and the main menu.
                    if (isPAUSEMENU)
                    {
                        bl.setText(blAction, "retourP");
                    }
                    else
                    {
                        bl.setText(blAction, "retour");
                    }
                }
            }
        }
        #endregion

        #region Pause Menu
        if (currentMenuMode == MenuBaseModes.pause)
        {
            if (blAction == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
            }
            switch (bl.id)
            {
                case 0:
                    if (blAction == BtnLineAction.Click)
                    {
                        mbm = MenuBaseModes.options;
                    }
                    else
                    {
                        Debug.Log("OPTIONS");
                        bl.setText(blAction, "options");
                    }
                    break;
                case 1:
                    if (blAction == BtnLineAction.Click)
                    {
                        // Ends the game through GameScene.gameOver; no mode change is chosen here.
                        GameScene.gameOver("",true, true);
                    }
                    else
                    {
                        bl.setText(blAction, "quitterp");
                    }
                    break;
            }
        }
        #endregion

        #region Other Games
        if (currentMenuMode == MenuBaseModes.othergames)
        {
            if (blAction == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }
            switch (bl.id)
            {
                case 0:
                    if (blAction == BtnLineAction.Click)
                    {                        
                        // Picks which other-game page initialisation will fill before switching to
                        // insideOther.
                        insideOtherType = OtherGames.lyokowanderer;
                        mbm = MenuBaseModes.insideOther;
                    }
                    else
                    {
                        bl.setText(blAction, "Lyoko Wanderer", "", false);
                    }
                    break;
                case 1:
                    if (blAction == BtnLineAction.Click)
                    {                        
                        insideOtherType = OtherGames.doctorwho;
                        mbm = MenuBaseModes.insideOther;
                    }
                    else
                    {
                        bl.setText(blAction, "Doctor Who: A Brilliant Game", "", false);
                    }
                    break;
            }
        }
        #endregion

        #region Partie Perso
        if (currentMenuMode == MenuBaseModes.partieperso)
        {
            if (blAction == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }
            switch (bl.id)
            {
                case 0:
                    if (blAction == BtnLineAction.Click)
                    {
                        // Same start sequence as the quick game, with the custom game type
                        // recorded instead.
                        VarG.gameType_Untranslated = "customgame";
                        BanqueSonore.Instance.sourceMusic.DOFade(0, 2f);
                        filtreTransition.lancer(TransitionType.menuToGame,false);
                    }
                    else
                    {
                        bl.setText(blAction, "startGame");
                    }
                    break;
                case 1:
                    if (blAction == BtnLineAction.Click)
                    {
                        mbm = MenuBaseModes.config_generale;
                    }
                    else
                    {
                        bl.setText(blAction, "configurationGenerale");
                    }
                    break;
                case 2:
                    if (blAction == BtnLineAction.Click)
                    {
                        mbm = MenuBaseModes.config_xana;
                    }
                    else
                    {
                        bl.setText(blAction, "configurationXana");
                    }
                    break;
            }
        }
        #endregion
        #region OptionsPerso
        if (currentMenuMode == MenuBaseModes.config_generale)
        {


            if (blAction == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }
            switch (bl.id)
            {
                case 0:
                    bl.actionB(blAction, "autoconnexionLyoko", SavedPreferences.autoConnexionLyoko, true, true, false);
                    // This stored line is reused by id 2 when lyokoOnStartup is switched off.
                    autoCoLyokoBL = bl;
                    break;
                case 1:
                    bl.setOnOff();
                    bl.actionB(blAction, "autoconnexionCv", SavedPreferences.autoConnexionCoeurVirtuel, true, true, false);
                    autoCoCoeurVBL = bl;
                    break;
                case 2:
                    bl.setOnOff();
                    bl.actionB(blAction, "lyokoOnStartup", SavedPreferences.lyokoOnStartup, true, true, false);
                    // After a click leaves lyokoOnStartup at 0, each dependent option still at 1
                    // gets the same Click through its stored line. This requires autoCoLyokoBL,
                    // autoCoCoeurVBL and aelitaBL to have been stored by earlier calls for ids 0,
                    // 1 and 8 in this mode.
                    if (blAction == BtnLineAction.Click && SavedPreferences.lyokoOnStartup.currentValue == 0)
                    {
                        if (SavedPreferences.autoConnexionLyoko.currentValue == 1)
                        {
                            autoCoLyokoBL.actionB(blAction, "autoconnexionLyoko", SavedPreferences.autoConnexionLyoko, true, true, false);
                        }
                        if (SavedPreferences.autoConnexionCoeurVirtuel.currentValue == 1)
                        {
                            autoCoCoeurVBL.actionB(blAction, "autoconnexionCv", SavedPreferences.autoConnexionCoeurVirtuel, true, true, false);
                        }
                        if (SavedPreferences.aelitaOnLyoko.currentValue == 1)
                        {
                            aelitaBL.actionB(blAction, "aelitaOnLyoko", SavedPreferences.aelitaOnLyoko, true, true, false);
                        }

                    }
                    break;
                case 3:
                    bl.actionB(blAction, "garageSkidOnStartup", SavedPreferences.garageSkidOnStartup, true, true, false);
                    bl.setOnOff();
                    break;
                case 4:
                    bl.actionB(blAction, "skidbladnirOnStartup", SavedPreferences.skidbladnirOnStartup, true, true, false);
                    bl.setOnOff();
                    break;
                case 5:
                    // The costume line goes through actionB without a label and is then labelled
                    // with the translated choice: a value of 0 gives choice 0, and any other value
                    // gives choice 1.
                    bl.actionB(blAction,"", SavedPreferences.costumesSeason123, false, false);
                    if (SavedPreferences.costumesSeason123.currentValue == 0)
                    {
                        bl.setText(blAction, "costumes", MSG.getWord("costumechoix_0"), true, true);
                    }
                    else
                    {
                        bl.setText(blAction, "costumes", MSG.getWord("costumechoix_1"), true, true);
                    }

                    bl.setOnOff();
                    break;
                case 6:
                    bl.actionB(blAction,"williamXana",SavedPreferences.williamXana, true, true, false);
                    bl.setOnOff();
                    break;
                case 7:
                    bl.actionB(blAction, "franzHopperAlive", SavedPreferences.franzHopperAlive, true, true, false);
                    bl.setOnOff();
                    break;
                case 8:
                    bl.actionB(blAction, "aelitaOnLyoko", SavedPreferences.aelitaOnLyoko, true, true, false);
                    aelitaBL = bl;
                    break;
                case 9:
                    bl.actionB(blAction, "kadicTrouble", SavedPreferences.kadicTrouble, true, true, false);
                    bl.setOnOff();
                    break;
            }
        }

        #endregion
        #region XanaPerso
        if (currentMenuMode == MenuBaseModes.config_xana)
        {
            
            if (blAction == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }
            // xanaIA is true only when VarG.langage is fr. It is passed as the last actionB
            // argument for ids 2 to 11, while ids 1 and 12 always pass true and id 0 passes false.
            bool xanaIA = false;
            if (VarG.langage == "fr")
            {
                xanaIA = true;
            }
            switch (bl.id)
            {
                case 0:
                    bl.actionB(blAction, "xanaAttackOnStartup", SavedPreferences.xanaAttackOnStartup, true, true, false);
                    break;
                case 1:
                    bl.actionB(blAction, "initiative", SavedPreferences.xanaInitiativeLevel, true, true, true);
                    break;
                case 2:
                    bl.actionB(blAction, "reactivity", SavedPreferences.xanaReactivityLevel, true, true, xanaIA);
                    break;
                case 3:
                    bl.actionB(blAction, "xanaDnaAttacks", SavedPreferences.xanaAdnAttacks, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 4:
                    bl.actionB(blAction, "xanaEarthAttacks", SavedPreferences.xanaEarthAttacks, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 5:
                    bl.actionB(blAction, "xanaSectorAttacks", SavedPreferences.xanaSectorAttacks, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 6:
                    bl.actionB(blAction, "xanaCoreAttacks", SavedPreferences.xanaCoreAttacks, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 7:
                    bl.actionB(blAction, "xanaSkidbladnirAttacks", SavedPreferences.xanaSkidbladnirAttacks, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 8:
                    bl.actionB(blAction, "xanaScyphozoaUse", SavedPreferences.xanaScyphozoaUse, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 9:
                    bl.actionB(blAction, "xanaGuardianUse", SavedPreferences.xanaGuardianUse, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 10:
                    bl.actionB(blAction, "xanaPolymorphUse", SavedPreferences.xanaPolymorphUse, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 11:
                    bl.actionB(blAction, "xanaKolossusUse", SavedPreferences.xanaKolossusUse, true, true, xanaIA);
                    bl.setOnOff();
                    break;
                case 12:
                    bl.actionB(blAction, "xanaReplikaQuantity", SavedPreferences.xanaReplikaQuantity, true, true, true);
                    bl.setOnOff();
                    break;



            }
        }
        #endregion

        #region Options
        if (currentMenuMode == MenuBaseModes.options)
        {
            if (blAction == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }
            switch (bl.id)
            {
                case 0:
                    bl.actionB(blAction, "quality", SavedPreferences.quality, true);
                    if (blAction == BtnLineAction.Click)
                    {
                        // Quality is applied on click from the stored value, so the engine level
                        // follows the preference index.
                        QualitySettings.SetQualityLevel(SavedPreferences.quality.currentValue);
                    }
                    break;
                case 1:
                    bl.actionB(blAction, "motionBlur", SavedPreferences.motionBlur, true, true, false);
                    // In the game scene, motion blur is re-checked on every action of this line,
                    // not only on clicks.
                    if (Application.loadedLevelName == "GameScene")
                    {
                        GameScene.Instance.GetComponent<OptimizationManager>().testAddMotionBlur();
                    }
                    break;
                case 2:
                    if (blAction == BtnLineAction.Click)
                    {
                        // Fullscreen toggles straight from the Screen state rather than a saved
                        // preference. Turning it on uses the monitor's current resolution.
                        if (Screen.fullScreen == true)
                        {
                            Screen.fullScreen = false;
                            bl.setText(blAction, "fullscreen", "off");
                        }
                        else
                        {
                            bl.setText(blAction, "fullscreen", "on");
                            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                        }
                    }
                    else
                    {
                        if (Screen.fullScreen == true)
                        {
                            bl.setText(blAction, "fullscreen", "on");
                        }
                        else
                        {
                            bl.setText(blAction, "fullscreen", "off");
                        }
                    }
                    break;
                case 3:
                    bl.actionB(blAction, "camSensibility", SavedPreferences.camSensibility, true, false, true);
                    break;
                case 4:
                    bl.actionB(blAction, "superComputerBGNoise", SavedPreferences.superComputerBGNoise);
                    // Background noise is re-checked after every action of this line.
                    BanqueSonore.checkSuperC_noise();
                    break;
                case 5:
                    bl.actionB(blAction, "difficulty", SavedPreferences.difficultyLevel, false);
                    // A value of 0 shows easy, 1 shows normal, and any other value shows hard.
                    if (SavedPreferences.difficultyLevel.currentValue == 0)
                    {
                        bl.setText(blAction, "difficulty", MSG.getWord("easy"), true);
                    }
                    else if (SavedPreferences.difficultyLevel.currentValue == 1)
                    {
                        bl.setText(blAction, "difficulty", MSG.getWord("normal"), true);
                    }
                    else
                    {
                        bl.setText(blAction, "difficulty", MSG.getWord("hard"), true);
                    }
                    break;
                case 6:
                    if (blAction == BtnLineAction.Click)
                    {
                        filtreChargement.lancer();
                        Screen.fullScreen = false;
                        // The folder is created if missing, so the opened path always exists.
                        if (!Directory.Exists(VarG.screenshotPath))
                        {
                            Directory.CreateDirectory(VarG.screenshotPath);
                        }
                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else
                    {
                        bl.setText(blAction, "screenFolder", "", true, true);
                    }
                    break;
                case 26:
                    // Reset exists only outside the pause menu. A click resets every preference
                    // and re-enters options. Because options is also the mode being left,
                    // initialisation saves the defaults and then reinitialises the lines.
                    if (!isPAUSEMENU)
                    {
                        if (blAction == BtnLineAction.Click)
                        {
                            SavedPreferences.resetToDefault();
                            mbm = MenuBaseModes.options;
                        }
                        else
                        {
                            bl.setText(blAction, "resetAll", "", true, true);
                        }
                    }

                    break;
            }
        }
        #endregion

        // The mode change runs last, after every block above has used the old currentMenuMode.
        if (mbm != MenuBaseModes.nothing)
        {
            initialisation(mbm);
        }

    }
    #endregion
}
