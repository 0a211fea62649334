/*
 * Runs the in-game command terminal. It reads keyboard input each frame and turns typed or
 * shortcut commands into actions on the other windows and game systems. `initialisation` must run
 * first because it binds `graph`, which every other method uses. On Enter, `callEnter` normalizes
 * the text and hands it to `clavierCMD`. `clavierCMD` matches fixed command strings in a large
 * switch; anything else goes to a default branch that splits on dots and parses families such as
 * `f.N.cmd`, `superscan.N`, `energie.*`, `vmap.*`, `rvlp`, `diffvirt`, `sector` and `virt`.
 * Whatever the outcome, each dispatched command is then prepended to the on-screen log, appended
 * to `dernieresCommandes`, and charged against two fill bars. The Up and Down arrows walk that
 * history through the shared `niveauCmd` cursor.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Terminal window built on `ActionsF`. Other windows are reached through the static fields of
/// `ActionsF`, and this class keeps only its UI binding, the command history and the history
/// cursor.
/// </summary>
public class ActionsCommandes : ActionsF
{
    /// <summary>
    /// Set once in `initialisation` from the window's `FCommandesPrefab` component. Every other
    /// method dereferences it without checks, so none of them may run before `initialisation`.
    /// </summary>
    public FCommandesPrefab graph;

    /// <summary>
    /// Command history, oldest first. Every command passed to `clavierCMD` is appended, including
    /// failed and repeated ones. Only `raz` empties it.
    /// </summary>
    public List<string> dernieresCommandes = new List<string>();

    /// <summary>
    /// Rebuilt on each opening as "ami" followed by `VarG.part`.
    /// </summary>
    public string adop;
    /// <summary>
    /// Cursor into `dernieresCommandes` for arrow-key recall. After each command it is set to the
    /// last index, and `raz` sets it to 0. The arrow handlers keep it between 0 and Count-1 while
    /// the list is non-empty.
    /// </summary>
    public int niveauCmd = 0;

    /// <summary>
    /// Passes every argument straight to the base window. The defaults give an unnamed window at
    /// the origin with zero size.
    /// </summary>
    public ActionsCommandes(string REFfcp = "", float crdX = 0, float crdY = 0, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {

    }

    /// <summary>
    /// One-time setup when the window object exists: binds `graph`, empties the input field and
    /// writes the intro text.
    /// </summary>
    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        Debug.Log("INITIALISATION ENERGIE WINDOW");
        // Unity's `GetComponent` returns null when the component is absent; `graph` would then be
        // null and the next line would throw.
        graph = fenetreGameObject.GetComponent<FCommandesPrefab>();
        graph.commandes.text = string.Empty;
        // Localized intro sentence for key "commandesintro", then a newline, then "Version " and
        // the text of `VarG.followTxtVersion`.
        graph.explication.text = MSG.getSentence("commandesintro") + "\nVersion " + VarG.followTxtVersion;

    }

    /// <summary>
    /// Runs each time the window opens. It clears and activates the input, takes focus only if
    /// free, refreshes the energy label, raises the caret, shows or hides the mobile input, and
    /// triggers the "commandes" tutorial.
    /// </summary>
    public override void onOpenStarted()
    {
        graph.commandes.text = string.Empty;
        graph.commandes.ActivateInputField();

        // Focus is claimed only when no window holds it, so opening the terminal does not steal
        // focus from another window. The keyboard handling below and `callEnter` act only while
        // `GameScene.focusOn` equals the same `commandes` value.
        if (GameScene.focusOn == null)
        {
            GameScene.focusOn = commandes;
            graph.commandes.Select();
        }

        affEnergie();
        adop = "ami" + VarG.part;

        // `Transform.Find` with a plain name searches direct children only. If no child has this
        // name, the caret step is skipped.
        RectTransform caret = (RectTransform)graph.transform.Find("commandes Input Caret");
        if (caret != null)
        {
            // Unity UI draws later siblings on top, so moving the caret to last keeps it visible
            // above the other children.
            caret.SetAsLastSibling();
        }

        // The mobile input object is shown only on Android, iOS and Tizen players and hidden on
        // every other platform, including the editor.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.TizenPlayer)
        {
            graph.inputMobile.SetActive(true);
        }
        else
        {
            graph.inputMobile.SetActive(false);
        }

        ActionsF.journalJeremie.executerTuto("commandes");
    }


    /// <summary>
    /// Deactivating the field stops it from taking keystrokes while the window is closed.
    /// </summary>
    public override void onCloseStarted()
    {
        graph.commandes.DeactivateInputField();
    }



    /// <summary>
    /// Opens the energy statistics window through its `execution(true)` entry point rather than
    /// toggling it.
    /// </summary>
    public void openEnergie()
    {
        ActionsF.energieStat.execution(true);


    }

    /// <summary>
    /// Opens no window: it only plays the terminal button sound and shows the "indispoVersion"
    /// message.
    /// </summary>
    public void openAdn()
    {
        audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonTerminalButton);
        MSG.aff("indispoVersion");
    }

    /// <summary>
    /// Refreshes the energy label with a localized word, " : " and the current energy rate. When
    /// `etat` is 0 the label is left untouched.
    /// </summary>
    public void affEnergie()
    {
        if (etat != 0)
        {
            graph.energie.GetComponent<Text>().text = MSG.getWord("energieRestante") + " : " + Camps.jeremie.energieMANAGER.tauxACTUEL;
        }
    }

   


    /// <summary>
    /// Full reset of the terminal: empty input and log, `barre1` refilled, history cleared and
    /// cursor at 0. `barre2` keeps its level.
    /// </summary>
    public override void raz()
    {
        graph.commandes.text = string.Empty;
        graph.dernierecmd.text = "";
        graph.barre1.fillAmount = 1;
        niveauCmd = 0;
        dernieresCommandes.Clear();
    }

    /// <summary>
    /// Entry point for function-key shortcuts. It is blocked during pause, while a reboot runs or
    /// during the rvlp fades. The bound name skips the normalization and the `etat` check in
    /// `callEnter` but is still logged and stored in history by `clavierCMD`.
    /// </summary>
    public void CallFShortcut(string val)
    {
        if (!VarG.modePause && !ActionsF.reboot.isRunning() && !ActionsF.rvlp.isInFadings())
        {
            clavierCMD(val);
        }
    }

    /// <summary>
    /// Gives keyboard selection back to the input field without clearing it.
    /// </summary>
    public void setFocus()
    {
        graph.commandes.Select();
    }

    /// <summary>
    /// Generic "commandFalse" message. The default branch uses it when no command family accepted
    /// the input; debug-only commands use it outside debug mode.
    /// </summary>
    public void affErreur()
    {
        MSG.aff("commandFalse");
    }

   

   

    /// <summary>
    /// Per-frame keyboard polling. The whole body is skipped while `VarG.modePauseRebootRVLP` is
    /// set, including the Escape handling.
    /// </summary>
    public override void updateTimersFast()
    {

        if (!VarG.modePauseRebootRVLP)
        {

           






        // Escape toggles pause: it always leaves pause, but enters pause only once
        // `GameScene.initEnd` is true.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (VarG.modePause)
            {
                GameScene.disablePause();
            }
            else
            {
                if (GameScene.initEnd)
                {
                    GameScene.enablePause();
                }
            }
        }

        if (!VarG.modePause)
        {
            // Debug-only F6. `SetBGtexte` receives the negation of the slider's state before the
            // slider is toggled, so both end in the same new state. The post-toggle state then
            // drives the debug panel and `VarG.debugVisible`. Example: slider active →
            // `SetBGtexte(false)`, slider hidden, `hideDEBUG`, `debugVisible` false.
            if (VarG.debug && (Input.GetKeyDown(KeyCode.F6)))
            {
                GameScene.SetBGtexte(!GameScene.timerSlider.activeSelf);
                GameScene.timerSlider.SetActive(!GameScene.timerSlider.activeSelf);

                if (GameScene.timerSlider.activeSelf)
                {
                    ActionsF.debug.unhideDEBUG();
                    VarG.debugVisible = true;
                }
                else
                {
                    ActionsF.debug.hideDEBUG();
                    VarG.debugVisible = false;
                }
            }

            // All shortcuts, history keys and Enter need the padlock to be unblocked and the
            // terminal to hold focus.
            if (ActionsF.cadenas.bloquage == false && GameScene.focusOn == commandes)
            {
                //---------------------------------------------F TOUCHES ET SUPERIEURES
                if (Input.GetKeyDown(KeyCode.Tab) && VarG.debug)
                {
                    // Debug-only Tab switches the camera through the `CameraPupitreSwitch`
                    // component on the main camera.
                    GameScene.Instance.mainCam.GetComponent<CameraPupitreSwitch>().SwitchCamera();
                }
                // F1 to F5, F7 and F8 always act as shortcuts, each sending the command name bound
                // to that key through `CallFShortcut`.
                if (Input.GetKeyDown(KeyCode.F1))
                {
                    CallFShortcut(FKeyCommandes.F1command.nom);
                }
                if (Input.GetKeyDown(KeyCode.F2))
                {
                    CallFShortcut(FKeyCommandes.F2command.nom);
                }
                if (Input.GetKeyDown(KeyCode.F3))
                {
                    CallFShortcut(FKeyCommandes.F3command.nom);
                }
                if (Input.GetKeyDown(KeyCode.F4))
                {
                    CallFShortcut(FKeyCommandes.F4command.nom);
                }

                if (Input.GetKeyDown(KeyCode.F5))
                {
                    CallFShortcut(FKeyCommandes.F5command.nom);
                }

                // F6 is a shortcut only outside the editor and outside debug mode. In debug mode
                // F6 is the panel toggle above, so one press never does both; in the editor
                // without debug it does nothing.
                if (Input.GetKeyDown(KeyCode.F6) && !Application.isEditor && !VarG.debug)
                {
                    CallFShortcut(FKeyCommandes.F6command.nom);
                }

                if (Input.GetKeyDown(KeyCode.F7))
                {
                    CallFShortcut(FKeyCommandes.F7command.nom);
                }
                if (Input.GetKeyDown(KeyCode.F8))
                {
                    CallFShortcut(FKeyCommandes.F8command.nom);
                }

                // In debug mode F9 and F10 are shortcuts, while F11 and F12 run fixed actions
                // instead of bound commands.
                if (VarG.debug)
                {
                    if (Input.GetKeyDown(KeyCode.F9))
                    {
                        CallFShortcut(FKeyCommandes.F9command.nom);
                    }
                    if (Input.GetKeyDown(KeyCode.F10))
                    {
                        CallFShortcut(FKeyCommandes.F10command.nom);
                    }

                    if (Input.GetKeyDown(KeyCode.F11))
                    {
                        // F11 sends aelita, yumi and odd, but not ulrich, into devirtualization
                        // with all four flags false.
                        VarG.aelita.setInDevirt(false, false, false, false);
                        VarG.yumi.setInDevirt(false, false, false, false);
                        VarG.odd.setInDevirt(false, false, false, false);
                    }

                    if (Input.GetKeyDown(KeyCode.F12))
                    {
                        // F12 asks the jeremie side to activate tower 1 with the flag set to true.
                        Camps.jeremie.activerTour(1, true);
                    }
                }
                //---------------------------------------------F TOUCHES ET SUPERIEURES

                if (etat == 1)
                {
                    // History keys need at least one entry, since both handlers index
                    // `dernieresCommandes[niveauCmd]` directly.
                    if (dernieresCommandes.Count >= 1)
                    {
                        // Each arrow shows the entry at the cursor first and only then moves the
                        // cursor, with Down moving toward newer and Up toward older. Example with
                        // history [a,b,c] and cursor 2: Up shows c (cursor 1), Up shows b (cursor
                        // 0), Up shows a (stays 0), Down shows a again (cursor 1).
                        if (Input.GetKeyDown(KeyCode.DownArrow))
                        {
                            graph.commandes.DeactivateInputField();   //pour deplacer le curseur à la fin

                            graph.commandes.text = dernieresCommandes[niveauCmd];

                            if (niveauCmd < dernieresCommandes.Count - 1) { niveauCmd++; }
                        }

                        if (Input.GetKeyDown(KeyCode.UpArrow))
                        {
                            // Up re-activates the field, whereas Down deactivates it first. After
                            // a command the cursor sits on the newest entry, so the first Up
                            // recalls the last command.
                            graph.commandes.ActivateInputField();


                            graph.commandes.text = dernieresCommandes[niveauCmd];
                            if (niveauCmd > 0) { niveauCmd--; }
                        }
                    }

                    // `GetKey` is true on every frame the keys are held, so this selection
                    // sequence repeats each frame while Ctrl and A are both down. It extends the
                    // selection across the whole text with the shift flag set on both moves.
                    if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey("a"))
                    {
                        graph.commandes.ActivateInputField();
                        graph.commandes.Select();
                        graph.commandes.MoveTextEnd(true);
                        graph.commandes.MoveTextStart(true);
                        graph.commandes.Select();
                    }
                }

                // Both Enter keys submit through `callEnter`, which re-checks focus, pause and
                // window state.
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
                {
                    callEnter();
                }
            }
        }

        }
    }

    /// <summary>
    /// Submits the input field's text. It repeats the padlock, focus, pause and open-state guards
    /// so it can also be called outside the keyboard polling.
    /// </summary>
    public void callEnter()
    {
        if (ActionsF.cadenas.bloquage == false && GameScene.focusOn == commandes && !VarG.modePause && etat == 1)
        {
            string saisieTexte = graph.commandes.text;

            // The enter sound plays on every accepted submit, even when the text turns out empty.
            audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonEnter);
            // `ToLower()` uses the current culture. The steps below strip whitespace, fold the
            // accented e letters to plain e and map seven separator characters to dots. Example:
            // "Energie : Send" becomes "energie.send". Other accented letters such as í or à
            // survive, which is why some cases below spell them.
            saisieTexte = saisieTexte.ToLower();
            saisieTexte = RemoveWhitespace(saisieTexte);
            saisieTexte = saisieTexte.Replace("é", "e");
            saisieTexte = saisieTexte.Replace("è", "e");
            saisieTexte = saisieTexte.Replace("ê", "e");
            saisieTexte = saisieTexte.Replace("ë", "e");
            saisieTexte = saisieTexte.Replace("$", ".");
            saisieTexte = saisieTexte.Replace(";", ".");
            saisieTexte = saisieTexte.Replace(":", ".");
            saisieTexte = saisieTexte.Replace(",", ".");
            saisieTexte = saisieTexte.Replace("/", ".");
            saisieTexte = saisieTexte.Replace("|", ".");
            saisieTexte = saisieTexte.Replace("'", ".");



            // The field is emptied before dispatch, so any command that re-activates or selects it
            // finds it empty.
            graph.commandes.text = string.Empty;


            // Input that was only whitespace is not dispatched, logged or stored in history; the
            // field just regains focus.
            if (saisieTexte != string.Empty)
            {
                clavierCMD(saisieTexte);
            }
            else
            {
                graph.commandes.ActivateInputField();
                graph.commandes.Select();
            }
        }

    }

    /// <summary>
    /// Central dispatcher for typed commands and function-key shortcuts. It expects already
    /// normalized text: fixed strings are matched exactly by the switch, and everything else is
    /// parsed by the default branch. After the switch, each command is logged, stored in history
    /// and counted on the bars regardless of success.
    /// </summary>
    public void clavierCMD(string cmd)
    {
        // Set to true only inside the default branch. The named cases never trigger the generic
        // error through this flag; they call `affErreur` themselves when needed.
        bool inputFailed = false;

        // `OtherCommands` receives every command before the switch, and the switch runs whatever
        // it does. A string unknown here therefore still reaches the default branch.
        OtherCommands.clavierCMD(cmd);

        switch (cmd)
        {
            // Multilingual aliases that open or close the Kiwi window.
            case "ask":
            case "howto":
            case "questions":
            case "question":
            case "kiwi":
            case "kiwiengine":
            case "kiwisearch":
            case "?":
            case "???":
            case "search":
                ActionsF.kiwi.executeOrClose();
                break;

            // Aliases in several languages that toggle the help window.
            case "readme":
            case "lisezmoi":
            case "listecommandes":
            case "listcommands":
            case "commandslist":
            case "commandlist":
            case "help":
            case "helpme":
            case "aide":
            case "aidemoi":
            case "aidezmoi":
            case "ayuda":
            case "aiuto":
            case "pomoc":
                ActionsF.help.executeOrClose();
                break;

            // The three quit words all end the game through `VarG.quitterJeu`.
            case "quitter": VarG.quitterJeu(); break;
            case "quit": VarG.quitterJeu(); break;
            case "exit": VarG.quitterJeu(); break;

            // Outside debug mode these names fall to the generic error instead of the default
            // parser.
            case "visuel":
            case "vis":
                    if (VarG.debug)
                        ActionsF.visuelUHD.execution(true);
                    else
                        affErreur();
                break;
            // These exact strings never reach the energie family in the default branch. In debug
            // mode they do nothing; otherwise they show the generic error.
            case "energie.skidbladnir": if (VarG.debug) { } else { affErreur(); } break;
            case "energy.skidbladnir": if (VarG.debug) { } else { affErreur(); } break;
            case "energie.carthage": if (VarG.debug) { } else { affErreur(); } break;
            case "energy.carthage": if (VarG.debug) { } else { affErreur(); } break;

            // Parenthesized syntaxes survive normalization because '(' and ')' are not replaced.
            // Each one only opens the "oldCommands" tutorial.
            case "scann(start)":
            case "transf(start)":
            case "virt(start)":
            case "transf(aelita)":
            case "transf(ulrich)":
            case "transf(yumi)":
            case "transf(odd)":
            case "lyoko(start)":
                ActionsF.journalJeremie.executerTuto("oldCommands");
                break;

            // Firewall, reboot and matertest are not launched directly; each switches the CD drive
            // window to the matching `ProgramsTypes` programme.
            case "parefeu":
            case "firewall":
                ActionsF.lecteurCD.switchprogramme(ProgramsTypes.firewall);
                break;
            case "cdprog":
                ActionsF.lecteurCD.executeOrClose();
                break;
            case "cdprog.min":
                ActionsF.lecteurCD.minimiser(true);
                break;
            case "cdprog.max":
                ActionsF.lecteurCD.maximiser(true);
                break;

            case "matertest":
                ActionsF.lecteurCD.switchprogramme(ProgramsTypes.mataelita);
                break;
            // ".exe" launches the matertest program itself, unlike the bare name, which only loads
            // it into the CD drive.
            case "matertest.exe":
                ActionsF.matAelita.lancer();
                break;
            case "matertest.min":
                ActionsF.matAelita.minimiser(true);
                break;
            case "matertest.max":
                ActionsF.matAelita.maximiser(true);
                break;

            // The length minus 9 strips ".diffvirt" to leave the character name, for example
            // "aelita.diffvirt" (15 characters) becomes "aelita". The call is made only when
            // `GameScene.diffVirtAvailable` is true.
            case "aelita.diffvirt":
            case "odd.diffvirt":
            case "ulrich.diffvirt":
            case "yumi.diffvirt":
                if (GameScene.diffVirtAvailable)
                {
                    DiffVirtManager.addLG(cmd.Substring(0, cmd.Length - 9));
                }
                else
                {
                    affErreur();
                }
                break;

            // The bare name toggles the Lyoko connection window, ".on" and ".off" call `connexion`
            // with true or false, and ".min" or ".max" resize it.
            case "lyokoconnect":
                ActionsF.connexionLyoko.executeOrClose();
                break;
            case "lyokoconnect.on":
                ActionsF.connexionLyoko.connexion(true);
                break;
            case "lyokoconnect.off":
                ActionsF.connexionLyoko.connexion(false);
                break;
            case "lyokoconnect.min":
                ActionsF.connexionLyoko.minimiser(true);
                break;
            case "lyokoconnect.max":
                ActionsF.connexionLyoko.maximiser(true);
                break;
            case "reboot":
                ActionsF.lecteurCD.switchprogramme(ProgramsTypes.reboot);
                break;
            // Bare names toggle the virtual map. Every dotted vmap or cartev form is parsed in the
            // default branch.
            case "vmap":
            case "cartev":
                ActionsF.carteVirtuelle.executeOrClose();


                break;

            // The transfer bar moves only when the transition procedure is idle. Otherwise a
            // message joins the not-available text with the in-progress text.
            case "transf":
                if (!GameScene.gProcedures.transition.etat)
                {
                    BarreTransfert.deplacementbarretransf();
                }
                else
                {
                    MSG.aff2(GameScene.gProcedures.stringPasDispo() + " - " + GameScene.gProcedures.transition.stringEnCours());
                }
                break;

            // The length minus 7 strips ".transf", for example "ulrich.transf" (13 characters)
            // becomes "ulrich".
            case "aelita.transf":
            case "odd.transf":
            case "ulrich.transf":
            case "yumi.transf":
                BarreTransfert.transferer(cmd.Substring(0, cmd.Length - 7));
                break;

            // Transfers for william and jeremie are accepted only in debug mode.
            case "william.transf":
            case "jeremie.transf":
                if (VarG.debug)
                {
                    BarreTransfert.transferer(cmd.Substring(0, cmd.Length - 7));
                }
                else
                {
                    affErreur();
                }
                break;

            case "link":
            case "liaison":
                ActionsF.transition.executeOrClose();
                break;
            case "link.min":
            case "liaison.min":
                ActionsF.transition.minimiser(true);
                break;
            case "link.max":
            case "liaison.max":
                ActionsF.transition.maximiser(true);
                break;

            // The length minus 5 strips ".scan", for example "yumi.scan" (9 characters) becomes
            // "yumi". The false flag is passed on unchanged.
            case "aelita.scan":
            case "odd.scan":
            case "ulrich.scan":
            case "yumi.scan":
                ActionsF.transition.scannexecut(cmd.Substring(0, cmd.Length - 5), false);
                break;

            // Scans for william and jeremie are accepted only in debug mode.
            case "william.scan":
            case "jeremie.scan":
                if (VarG.debug)
                {
                    ActionsF.transition.scannexecut(cmd.Substring(0, cmd.Length - 5), false);
                }
                else
                {
                    affErreur();
                }
                break;

            // "scan", "sector", "virt" and "devirt" select transition tabs 0, 5, 8 and 6. If the
            // window is open the tab switches at once. Otherwise the tab is stored before
            // `execution`, so the window opens directly on it; reversing those two calls would
            // lose the choice.
            case "scan":
                if (ActionsF.transition.isOpen(false))
                {
                    ActionsF.transition.casevirt(0, false);
                }
                else
                {
                    ActionsF.transition.setForceCaseVirt_OnOpening(0);
                    ActionsF.transition.execution(false);
                }
                break;
            case "sector":
            case "territoire":
            case "sectors":
            case "territoires":
                if (ActionsF.transition.isOpen(false))
                {
                    ActionsF.transition.casevirt(5, false);
                }
                else
                {
                    ActionsF.transition.setForceCaseVirt_OnOpening(5);
                    ActionsF.transition.execution(false);
                }
                break;
            case "virt":
                if (ActionsF.transition.isOpen(false))
                {
                    ActionsF.transition.casevirt(8, false);
                }
                else
                {
                    ActionsF.transition.setForceCaseVirt_OnOpening(8);
                    ActionsF.transition.execution(false);
                }
                break;
            case "devirt":
                if (ActionsF.transition.isOpen(false))
                {
                    ActionsF.transition.casevirt(6, false);
                }
                else
                {
                    ActionsF.transition.setForceCaseVirt_OnOpening(6);
                    ActionsF.transition.execution(false);
                }
                break;

            // Devirtualizing one warrior needs the transition window open. The length minus 7
            // strips ".devirt", for example "odd.devirt" becomes "odd". The warrior returned by
            // `getByName` is used without a null check.
            case "aelita.devirt":
            case "yumi.devirt":
            case "ulrich.devirt":
            case "odd.devirt":
                if (ActionsF.transition.isOpen(false))
                {
                    LyokoGuerrier.getByName(cmd.Substring(0, cmd.Length - 7)).setInDevirt(false, false, true, false);
                }
                else
                {
                    GameScene.gProcedures.transition.msg_pas_init();
                }
                break;

            // Mission 1 at step 0 always blocks this. Mission 2 at step 0 blocks while
            // `VarG.devirtliste` holds two entries or fewer (three is allowed). Otherwise it needs
            // the transition window at state 1, shows tab 6, then finishes the devirtualization.
            case "devirt.exe":
                if (VarG.ModeMission && MissionGestion.ID == 1 && MissionGestion.etapeActuelle == 0)
                {
                    MSG.aff("indispoCond");
                }
                else if (VarG.ModeMission && MissionGestion.ID == 2 && MissionGestion.etapeActuelle == 0 && VarG.devirtliste.Count <= 2)
                {
                    MSG.aff("indispoCond");
                }
                else if (ActionsF.transition.etat == 1)
                {
                    ActionsF.transition.casevirt(6, false);
                    ActionsF.transition.terminer_devirt();
                }
                else
                {
                    GameScene.gProcedures.transition.msg_pas_init();
                }
                break;


            // In mission mode this does nothing and shows no error, because only the default
            // branch sets `inputFailed`.
            case "journalj":
                if (!VarG.ModeMission)
                {
                    ActionsF.journalJeremie.executeOrClose();
                }
                break;

            // `MissionGestion.ID` is compared without checking `VarG.ModeMission`. When it equals
            // 3 the window stays closed and "indispo" is shown.
            case "energystat":
            case "energiestat":
                if (MissionGestion.ID != 3)
                {
                    ActionsF.energieStat.executeOrClose();
                }
                else
                {
                    MSG.aff("indispo");
                }
                break;
            case "energystat.min":
            case "energiestat.min":
                ActionsF.energieStat.minimiser(true);
                break;
            case "energystat.max":
            case "energiestat.max":
                ActionsF.energieStat.maximiser(true);
                break;

            case "scanners":
                ActionsF.scanners.executeOrClose();
                break;
            case "scanners.all":
                ActionsF.scanners.selectionnerALL();
                break;
            // `Substring(9)` drops "scanners.", so "scanners.2" gives 2. `int.Parse` cannot fail
            // because only these three fixed strings reach it.
            case "scanners.1":
            case "scanners.2":
            case "scanners.3":
                ActionsF.scanners.selectionner(int.Parse(cmd.Substring(9)), false);
                break;
            case "scanners.off":
                ActionsF.scanners.selectionAction(false);
                break;
            case "scanners.on":
                ActionsF.scanners.selectionAction(true);
                break;
            case "scanners.min":
                ActionsF.scanners.minimiser(true);
                break;
            case "scanners.max":
                ActionsF.scanners.maximiser(true);
                break;


            // Three alias families (cooling, cooldown, climsc) share the same actions on the
            // cooling window.
            case "cooling":
            case "cooldown":
            case "climsc":
                ActionsF.climSc.executeOrClose();
                break;
            // Turning cooling on or off needs the window at state 1 or 2; any other state gets the
            // generic not-initialized message.
            case "cooling.on":
            case "cooldown.on":
            case "climsc.on":
                if (ActionsF.climSc.etat == 1 || ActionsF.climSc.etat == 2)
                {
                    ActionsF.climSc.activer(true);
                }
                else
                {
                    GameScene.gProcedures.msg_pas_init_sansNom();
                }
                break;

            case "cooling.off":
            case "cooldown.off":
            case "climsc.off":
                if (ActionsF.climSc.etat == 1 || ActionsF.climSc.etat == 2)
                {
                    ActionsF.climSc.desactiver();
                }
                else
                {
                    GameScene.gProcedures.msg_pas_init_sansNom();
                }
                break;
            case "cooling.min":
            case "cooldown.min":
            case "climsc.min":
                ActionsF.climSc.minimiser(true);
                break;
            case "cooling.max":
            case "cooldown.max":
            case "climsc.max":
                ActionsF.climSc.maximiser(true);
                break;

            // Toggles on `etat`: state 1 closes the window and any other state opens it.
            case "kadikeon":
                if (ActionsF.kadikeon.etat == 1)
                {
                    ActionsF.kadikeon.fermer();
                }
                else
                {
                    ActionsF.kadikeon.execution(true);
                }
                break;
            case "kadikeon.min":
                ActionsF.kadikeon.minimiser(true);
                break;
            case "kadikeon.max":
                ActionsF.kadikeon.maximiser(true);
                break;

            // "overvehículos" keeps its í because normalization folds only e accents.
            case "overv":
            case "overvehicles":
            case "overvehicules":
            case "overvehículos":
                ActionsOvervehicule.autoCreate();
                break;

            // `Substring(10)` drops "overboard.", while the two blocks below use 9 for "overbike."
            // and "overwing.". For example "overboard.odd" gives "odd".
            case "overboard.aelita":
            case "overboard.odd":
            case "overboard.yumi":
            case "overboard.ulrich":
                ActionsF.overboard.execution(cmd.Substring(10), true);
                break;

            case "overbike.aelita":
            case "overbike.odd":
            case "overbike.ulrich":
            case "overbike.yumi":
                ActionsF.overbike.execution(cmd.Substring(9), true);
                break;

            case "overwing.aelita":
            case "overwing.odd":
            case "overwing.ulrich":
            case "overwing.yumi":
                ActionsF.overwing.execution(cmd.Substring(9), true);
                break;


            // The overvehicle alias dematerializes all three vehicle types, each with the false
            // flag.
            case "overv.demater":
            case "overvehicles.demater":
            case "overvehicules.demater":
            case "overvehículos.demater":
                ActionsF.overboard.dematerialiser(false);
                ActionsF.overbike.dematerialiser(false);
                ActionsF.overwing.dematerialiser(false);
                break;
            case "overboard.demater":
                ActionsF.overboard.dematerialiser(false);
                break;
            case "overbike.demater":
                ActionsF.overbike.dematerialiser(false);
                break;
            case "overwing.demater":
                ActionsF.overwing.dematerialiser(false);
                break;



            // Bare "superscan" toggles the window. The ".min", ".max" and numeric forms are
            // handled by the default branch.
            case "superscan":
                ActionsF.superscan.executeOrClose();
                break;
            // Each superscan sub-command below acts only while the superscan procedure reports
            // `isActivated`; otherwise its not-initialized message is shown.
            case "superscan.vmap":
                if (GameScene.gProcedures.superscan.isActivated())
                {
                    ActionsF.superscan.localiserTour();
                }
                else
                {
                    GameScene.gProcedures.superscan.msg_pas_init();
                }
                break;
            case "superscan.jeremie":
            case "superscan.jeremy":
                if (GameScene.gProcedures.superscan.isActivated())
                {
                    ActionsF.superscan.afficherTourCamp("jeremie");
                }
                else
                {
                    GameScene.gProcedures.superscan.msg_pas_init();
                }
                break;
            case "superscan.hopper":
                if (GameScene.gProcedures.superscan.isActivated())
                {
                    ActionsF.superscan.afficherTourCamp("hopper");
                }
                else
                {
                    GameScene.gProcedures.superscan.msg_pas_init();
                }
                break;
            case "superscan.xana":
                if (GameScene.gProcedures.superscan.isActivated())
                {
                    ActionsF.superscan.afficherTourCamp("xana");
                }
                else
                {
                    GameScene.gProcedures.superscan.msg_pas_init();
                }
                break;

            // Every citymap command is debug-only and shows the generic error otherwise.
            case "citymap":
                if (VarG.debug)
                {
                    ActionsF.carteVille.executeOrClose();
                }
                else
                {
                    affErreur();
                }
                break;
            case "citymap.powerplant":
                if (VarG.debug)
                {
                    ActionsF.carteVille.aff_reseau();
                }
                else
                {
                    affErreur();
                }
                break;
            case "citymap.phone":
                if (VarG.debug)
                {
                    ActionsF.carteVille.recherche_telephones();
                }
                else
                {
                    affErreur();
                }
                break;
            case "citymap.chimical":
                if (VarG.debug)
                {
                    ActionsF.carteVille.afficher_Chimical();
                }
                else
                {
                    affErreur();
                }
                break;
            case "citymap.zoom":
            case "citymap.rezoom":
                if (VarG.debug)
                {
                    ActionsF.carteVille.zoomer();
                }
                else
                {
                    affErreur();
                }
                break;
            case "citymap.dezoom":
            case "citymap.unzoom":
                if (VarG.debug)
                {
                    ActionsF.carteVille.dezoomer();
                }
                else
                {
                    affErreur();
                }
                break;

            case "telephone":
            case "phone":
            case "téléfono":
                if (VarG.debug)
                {
                    ActionsF.telephone.executeOrClose();
                }
                else
                {
                    affErreur();
                }
                break;
            // In debug mode this does nothing; otherwise it shows the generic error.
            case "voicem":
            case "mvoix":
                if (VarG.debug)
                {
                }
                else
                {
                    affErreur();
                }
                break;

            // Both spellings of the troubadour box are listed because à is not folded by
            // normalization.
            case "tv":
            case "tele":
            case "boiteàtroubadours":
            case "boiteatroubadours":
            case "television":
                if (VarG.debug)
                {
                    ActionsF.television.executeOrClose();
                }
                else
                {
                    affErreur();
                }
                break;

            case "cam":
            case "camera":
            case "cameras":
                if (VarG.debug)
                {
                    ActionsF.camerasUsine.executeOrClose();
                }
                else
                {
                    affErreur();
                }
                break;



            // Refused in mission mode. Otherwise xana activates a random tower, with arguments 99,
            // true and false, only if none is already active; if one is, "tourutilisee" is shown.
            case "xana":
                if (VarG.ModeMission)
                {
                    MSG.aff("commandeInutilisable");
                }
                else
                {

                    if (!Camps.xana.hasTourActive())
                    {
                        Camps.xana.activerTourRandom(99, true, false);
                    }
                    else { MSG.aff("tourutilisee"); }
                }
                break;

            case "vmap.legend":
            case "legend":
                ActionsF.legend.execution(true);
                break;

            // Both reload words toggle the laser-arrow window.
            case "odd.recharge":
            case "odd.reload":
                ActionsF.flecheLaser.executeOrClose();
                break;



            // Fallback parser. Each family block tests `cut_intro` on its own (not else-if) and
            // may set or clear `inputFailed`. Only the flag's final value decides whether the
            // generic error is shown at the end.
            default:
                #region variablesdéfaut
                //Function "F"
                string cut_intro = string.Empty;

                // Segments 1 to 6 go into `cutValeur0` to `cutValeur5`. Missing segments stay
                // empty, so a test against `string.Empty` means "absent or empty".
                string cutValeur0 = string.Empty;
                string cutValeur1 = string.Empty;
                string cutValeur2 = string.Empty;
                string cutValeur3 = string.Empty;
                string cutValeur4 = string.Empty;
                string cutValeur5 = string.Empty;
                // Integer truncations of segments 1 to 3. Each stays 0 when its segment does not
                // parse as a number.
                int valeur1 = 0;
                int valeur2 = 0;
                int valeur3 = 0;
                float floatValeur0;
                float floatValeur1;
                float floatValeur2;

                // Failure is assumed; each recognized form below clears this flag.
                inputFailed = true;
                #endregion

                // Consecutive dots produce empty segments: "virt..exe" gives ["virt","","exe"].
                // `Count` includes every segment, even those beyond the seventh that are not
                // stored.
                List<string> cmdValues = cmd.Split('.').ToList();

                // Copies segments by position into the named slots. Segment 0 is the family
                // keyword in `cut_intro`, and segments from index 7 on are ignored.
                int compteur = 0;
                cut_intro = string.Empty;
                foreach (string res in cmdValues)
                {
                    if (compteur == 0)
                    {
                        cut_intro = res;
                    }

                    if (compteur == 1)
                    {
                        cutValeur0 = res;
                    }

                    if (compteur == 2)
                    {
                        cutValeur1 = res;
                    }

                    if (compteur == 3)
                    {
                        cutValeur2 = res;
                    }
                    if (compteur == 4)
                    {
                        cutValeur3 = res;
                    }
                    if (compteur == 5)
                    {
                        cutValeur4 = res;
                    }
                    if (compteur == 6)
                    {
                        cutValeur5 = res;
                    }
                    compteur++;
                }



                // `float.TryParse` follows the current culture and fails on empty strings. Because
                // dots are already separators, segments are usually whole numbers, and the int
                // cast truncates toward zero: "-12" gives -12.
                bool val0IsFloat = float.TryParse(cutValeur0, out floatValeur0);
                bool val1IsFloat = float.TryParse(cutValeur1, out floatValeur1);
                bool val2IsFloat = float.TryParse(cutValeur2, out floatValeur2);

                if (val0IsFloat) { valeur1 = (int)floatValeur0; }
                if (val1IsFloat) { valeur2 = (int)floatValeur1; }
                if (val2IsFloat) { valeur3 = (int)floatValeur2; }


                // Function-key binding with a key from 1 to 8 and three to six segments. Non-empty
                // trailing segments are rejoined with dots: "f.3.superscan.2" stores "superscan.2"
                // on key 3, and "f.2.virt..exe" stores "virt.exe" because the empty segment is
                // dropped.
                if (cmdValues.Count >= 3 && cmdValues.Count < 7 &&
                    cut_intro == "f" && val0IsFloat && valeur1 > 0 && valeur1 < 9)
                {
                    inputFailed = false;

                    string newValue = cutValeur1;
                    if (cutValeur2 != string.Empty) { newValue = newValue + "." + cutValeur2; }
                    if (cutValeur3 != string.Empty) { newValue = newValue + "." + cutValeur3; }
                    if (cutValeur4 != string.Empty) { newValue = newValue + "." + cutValeur4; }
                    if (cutValeur5 != string.Empty) { newValue = newValue + "." + cutValeur5; }

                    FKeyCommandes.SetValue(valeur1, newValue);
                    audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonConfigToucheF);
                    MSG.aff("toucheConfig");

                    // Refreshes the displayed key labels so the new binding shows at once.
                    GameScene.interfaceHaute.MajNames();
                }

                // Needs at least 11 characters, so "superscan." (10) is rejected while
                // "superscan.3" is accepted. The number is 1-based: "superscan.3" shows tower
                // index 2. Values outside 1 to `Tour.liste.Count` get "valeurIncorrecte".
                if (cmd.Length >= 11 && cut_intro == "superscan")
                {
                    if (cmdValues.Count == 2 && cutValeur0 == "min")
                    {
                        inputFailed = false;
                        ActionsF.superscan.minimiser(true);
                    }
                    else if (cmdValues.Count == 2 && cutValeur0 == "max")
                    {
                        inputFailed = false;
                        ActionsF.superscan.maximiser(true);
                    }
                    else
                    {

                        // An empty first segment toggles by state: state 0 shows all towers (-1),
                        // and any other state closes the window.
                        if (cutValeur0 == string.Empty)
                        {
                            inputFailed = false;
                            if (ActionsF.superscan.etat == 0)
                            {
                                ActionsF.superscan.afficherTour(-1);
                            }
                            else
                            {
                                ActionsF.superscan.fermer();
                            }
                        }
                        else
                            if (!val0IsFloat || valeur1 <= 0 || valeur1 > Tour.liste.Count)
                        {
                            MSG.aff("valeurIncorrecte");
                            inputFailed = true;
                        }
                        else
                        {
                            inputFailed = false;
                            ActionsF.superscan.afficherTour(valeur1 - 1);
                        }
                    }
                }



                // Bare "energie" has no switch case, so it lands here with Count 1 and toggles the
                // transfer window. Sub-forms: min, max, superscan, send, extract, and
                // `<territoire>.N`.
                if (cut_intro == "energie" || cut_intro == "energy")
                {
                    if (cmdValues.Count == 2 && cutValeur0 == "min")
                    {
                        inputFailed = false;
                        ActionsF.energieTransfert.minimiser(true);
                    }
                    else if (cmdValues.Count == 2 && cutValeur0 == "max")
                    {
                        inputFailed = false;
                        ActionsF.energieTransfert.maximiser(true);
                    }
                    else if (cmdValues.Count == 2 && cutValeur0 == "superscan")
                    {
                        // Targeting from superscan needs superscan open, a tower displayed
                        // (`IDUniv_tour_aff` not -1) and no search in progress. The tower is
                        // looked up by that universal ID.
                        inputFailed = false;
                        if (ActionsF.superscan.isOpen(false))
                        {
                            if (ActionsF.superscan.IDUniv_tour_aff != -1 && !ActionsF.superscan.isSearching())
                            {
                                ActionsF.energieTransfert.cibler(Tour.getByID(ActionsF.superscan.IDUniv_tour_aff));
                            }
                            else
                            {
                                MSG.aff2(MSG.getWord("indispoTourSps"));
                            }
                        }
                        else
                        {
                            MSG.aff2(MSG.getWord("indispo") + ":" + MSG.getWName("superscan") + " " + MSG.getWord("desactiv"));
                        }
                    }
                    else
                    {
                        Debug.Log("cutValeur0 : " + cutValeur0 + "     cutValeur1 : " + cutValeur1);
                        // Sending needs a current target and no further segments. The flag is
                        // cleared only when the target is a tower, so a non-tower target ends with
                        // the generic error. The tower is activated for jeremie only if lyoko
                        // currently holds it; otherwise "indispo" is shown.
                        if ((cutValeur0 == "envoyer" || cutValeur0 == "envoi" || cutValeur0 == "send") && cutValeur1 == string.Empty && cutValeur2 == string.Empty && (ActionsF.energieTransfert.cibleTransfert != null))
                        {
                            if (ActionsF.energieTransfert.cibleTransfert.elementType == ElementTypes.Tour)
                            {
                                inputFailed = false;
                                if (ActionsF.energieTransfert.cibleTransfert.GetComponent<Tour>().isActivatedBy("lyoko"))
                                {
                                    Camps.jeremie.activerTour(ActionsF.energieTransfert.cibleTransfert.GetComponent<Tour>().ID_universel, true);
                                }
                                else
                                {
                                    MSG.aff("indispo");
                                }
                            }
                        }
                        else if ((cutValeur0 == "extraction" || cutValeur0 == "extraire" || cutValeur0 == "extract") && cutValeur1 == string.Empty && cutValeur2 == string.Empty && (ActionsF.energieTransfert.cibleTransfert != null))
                        {
                            // Extraction needs the target tower to be held by jeremie. It extracts
                            // first and then clears the lyoko activation; without that hold it
                            // raises the "noEnergyToRecup" anomaly.
                            inputFailed = false;
                            if (ActionsF.energieTransfert.cibleTransfert.GetComponent<Tour>().isActivatedBy("jeremie"))
                            {
                                ActionsF.energieTransfert.extraire();
                                ActionsF.energieTransfert.cibleTransfert.GetComponent<Tour>().desactiver("lyoko");
                            }
                            else
                            {
                                ActionsAnomalie.executionMultiple("noEnergyToRecup");
                            }
                        }
                        else if (cutValeur0 == string.Empty && cutValeur1 == string.Empty && cutValeur2 == string.Empty)
                        {
                            inputFailed = false;

                            // Mission 3 blocks the transfer window here exactly as it blocks
                            // "energiestat".
                            if (MissionGestion.ID != 3)
                            {
                                ActionsF.energieTransfert.executeOrClose();
                            }
                            else
                            {
                                MSG.aff("indispo");
                            }
                        }
                        else

                        if (Territoire.isATerritoire(cutValeur0) && val1IsFloat && valeur2 > 0 && valeur2 <= Territoire.getByName(cutValeur0).listeTours.Count && cutValeur2 == string.Empty)
                        {
                            // For `energie.<territoire>.N`, N must be between 1 and the
                            // territory's tower count, and it picks `listeTours[N-1]`. If the
                            // tower or territory is unavailable, "valeurIncorrecte" is shown and
                            // the flag stays set, so the generic error follows too.
                            if (Territoire.getByName(cutValeur0).listeTours[valeur2 - 1].getIndispo() || Territoire.getByName(cutValeur0).getIndispo()) { MSG.aff("valeurIncorrecte"); } else
                            {
                                inputFailed = false;
                                ActionsF.energieTransfert.cibler(Territoire.getByName(cutValeur0).listeTours[valeur2 - 1]);
                            }
                        }
                        else
                        {
                            // Any other energie form shows "valeurIncorrecte" and the generic
                            // error.
                            MSG.aff("valeurIncorrecte");
                            inputFailed = true;
                        }
                    }
                }


                // `&&` binds tighter than `||`, so this reads as (console open and inhibitor step
                // 1) or inhibitor step 2. The block only writes a debug log and leaves
                // `inputFailed` alone.
                if (ActionsF.consoleCode.etat == 1 && ActionsF.inhibiteurs.etape == 1 || ActionsF.inhibiteurs.etape == 2)
                {
                    if (ActionsF.inhibiteurs.etape == 1)
                    {
                    }
                    else if (ActionsF.inhibiteurs.etape == 2)
                    {

                        Debug.Log("test : OUI, elle est égale à 2, et on teste");

                    }
                }


                // The remaining families are tried only for commands of three characters or more.
                if (cmd.Length >= 3)
                {
                    // Map family. min and max resize. "crd" and "crd.print" or "crd.impr" need a
                    // displayed sector, the map open and locate mode off. A named territory,
                    // overvehicle, warrior or "skidbladnir", a territory plus a 1-based tower
                    // number, or a territory plus two coordinates each build a target passed to
                    // `locstart`.
                    if (cut_intro == "vmap" || cut_intro == "cartev")
                    {
                        inputFailed = true;

                        Debug.Log("cmdValues.Count " + cmdValues.Count);


                        if (cmdValues.Count == 2 && cutValeur0 == "min")
                        {
                            inputFailed = false;
                            ActionsF.carteVirtuelle.minimiser(true);
                        }
                        else if (cmdValues.Count == 2 && cutValeur0 == "max")
                        {
                            inputFailed = false;
                            ActionsF.carteVirtuelle.maximiser(true);
                        }
                        else
                       if (cutValeur0 == "crd" && cmdValues.Count == 2)
                        {
                            inputFailed = false;
                            if (ActionsF.carteVirtuelle.secteurAff != null && ActionsF.carteVirtuelle.isOpen(false) && !ActionsF.carteVirtuelle.locateMode)
                            {
                                ActionsF.carteVirtuelle.displayCRD();
                            }
                            else
                            {
                                GameScene.gProcedures.msg_pas_init_sansNom();
                            }
                        }
                        else if (cutValeur0 == "crd" && (cutValeur1 == "print" || cutValeur1 == "impr") && cmdValues.Count == 3)
                        {
                            inputFailed = false;
                            if (ActionsF.carteVirtuelle.secteurAff != null && ActionsF.carteVirtuelle.isOpen(false) && !ActionsF.carteVirtuelle.locateMode)
                            {
                                ActionsF.carteVirtuelle.printCRD();
                            }
                            else
                            {
                                GameScene.gProcedures.msg_pas_init_sansNom();
                            }
                        }
                        else if (cmdValues.Count == 2 && (Territoire.isATerritoire(cutValeur0) || Overvehicule.isOvervehicule(cutValeur0) || LyokoGuerrier.isLyokoGuerrier(cutValeur0) || cutValeur0 == "skidbladnir"))
                        {
                            inputFailed = false;
                            ActionsF.carteVirtuelle.locstart(CRDManager.c(cutValeur0));
                        }
                        else if (Territoire.isATerritoire(cutValeur0) && (val1IsFloat && valeur2 > 0 && valeur2 <= Territoire.getByName(cutValeur0).listeTours.Count) && cmdValues.Count == 3)
                        {
                            inputFailed = false;
                            Debug.Log("is a tower " + cutValeur1);

                            ActionsF.carteVirtuelle.locstart(CRDManager.c(cutValeur0, valeur2));
                        }
                        else if (Territoire.isATerritoire(cutValeur0) && val1IsFloat && val2IsFloat && cmdValues.Count == 4)
                        {
                            inputFailed = false;
                            Debug.Log("is raw coordinates");
                            // Raw coordinates become (x, 0, z) from the truncated second and third
                            // numbers. Unlike the virt family, no range check is made here.
                            ActionsF.carteVirtuelle.locstart(CRDManager.c(Territoire.getByName(cutValeur0), new Vector3(valeur2, 0, valeur3)));
                        }



                    }


                    // The flag is cleared up front, so any rvlp-shaped input, even an unknown word
                    // like "rvlp.foo", avoids the generic error. Nothing runs while the rvlp
                    // window's state is non-zero; "already initialized" is shown instead.
                    if (cut_intro == "rvlp" || cut_intro == "rttp")
                    {
                        inputFailed = false;



                        if (ActionsF.rvlp.etat == 0)
                        {
                            if (cmdValues.Count == 1)
                            {
                                // The bare command configures the console for rvlp when the
                                // console is closed. If rvlp is already past step 0 with the
                                // console set up for it, the same command cancels: it closes the
                                // console, resets the step and stops the procedure.
                                if (ActionsF.rvlp.etape == 0 || ActionsF.consoleCode.configConsole != ConfigConsoleType.rvlp)
                                {
                                    if (ActionsF.consoleCode.etat == 0)
                                    {
                                        ActionsF.consoleCode.configurer(ConfigConsoleType.rvlp);
                                    }
                                    else { GameScene.gProcedures.rvlp.msg_deja_init(); }
                                }
                                else
                                {
                                    ActionsF.consoleCode.fermer();
                                    ActionsF.rvlp.etape = 0;
                                    GameScene.gProcedures.rvlp.stopper();
                                }
                            }

                            if (cmdValues.Count == 2)
                            {
                                if (cutValeur0 == "min")
                                {
                                    ActionsF.rvlp.minimiser(true);
                                }
                                else if (cutValeur0 == "max")
                                {
                                    ActionsF.rvlp.maximiser(true);
                                }
                            }


                            // A number sets the delay in seconds: "rvlp.30" stores 30 if it is
                            // between 5 and 99. From step 1 the console first advances to part 2,
                            // while from step 2 it only updates the value.
                            if (cmdValues.Count == 2 && val0IsFloat)
                            {
                                if (ActionsF.consoleCode.etat == 1 && (ActionsF.rvlp.etape == 1 || ActionsF.rvlp.etape == 2))
                                {
                                    if (valeur1 >= 5 && valeur1 <= 99)
                                    {
                                        if (ActionsF.rvlp.etape == 1)
                                        {
                                            ActionsF.consoleCode.part2();
                                        }
                                        ActionsF.rvlp.graph.secondes = valeur1;
                                        ActionsF.consoleCode.MSGchanger();
                                    }
                                    else
                                    {
                                        MSG.aff("valeurIncorrecte");
                                    }
                                }
                                else
                                {
                                    Debug.Log("PASOK1");
                                    GameScene.gProcedures.rvlp.msg_pas_init();
                                }
                            }

                            // "exe" needs step 2 and enough seconds set before the console moves
                            // to part 3.
                            if ((cmdValues.Count == 2 && cutValeur0 == "exe"))
                            {
                                if (ActionsF.consoleCode.etat == 1 && ActionsF.rvlp.etape == 2)
                                {
                                    if (ActionsF.rvlp.hasMinimumSec())
                                    {
                                        ActionsF.consoleCode.part3();
                                    }
                                    else
                                    {
                                        MSG.aff("erreurRVLPsec");
                                    }
                                }
                                else
                                {
                                    Debug.Log("PASOK2");
                                    GameScene.gProcedures.rvlp.msg_pas_init();
                                }
                            }
                        }
                        else
                        {
                            GameScene.gProcedures.rvlp.msg_deja_init();
                        }
                    }

                    // Available only when `GameScene.diffVirtAvailable` is true; otherwise the
                    // generic error follows. "diffvirt" calls the manager, ".stop" resets it,
                    // ".exe" executes, and a number sets the timer ("diffvirt.20" gives 20). Any
                    // other two-segment word clears the flag without acting.
                    if (cut_intro == "diffvirt")
                    {
                        inputFailed = true;
                        if (GameScene.diffVirtAvailable)
                        {
                            if (cmdValues.Count == 1)
                            {
                                inputFailed = false;
                                DiffVirtManager.call();
                            }
                            if (cmdValues.Count == 2)
                            {
                                inputFailed = false;
                                if (cutValeur0 == "stop")
                                {
                                    DiffVirtManager.raz();
                                }
                                if (cutValeur0 == "exe")
                                {
                                    DiffVirtManager.executer();
                                }
                                if (val0IsFloat)
                                {
                                    DiffVirtManager.setTimer(valeur1);
                                }
                            }
                        }
                    }
                    // "sector.<territoire>" needs the transition window at state 1. It switches to
                    // tab 5 only when another tab is showing, then displays the territory, unless
                    // that territory is unavailable.
                    if (cut_intro == "sector" || cut_intro == "territoire")
                    {
                        inputFailed = true;

                        if (Territoire.isATerritoire(cutValeur0) && cutValeur1 == string.Empty && cutValeur2 == string.Empty)
                        {
                            inputFailed = false;
                            if (ActionsF.transition.etat == 1)
                            {
                                if (Territoire.getByName(cutValeur0).getIndispo())
                                {
                                    MSG.aff2(MSG.getWord("territoire") + " " + MSG.getWord("indispo"));
                                }
                                else
                                {
                                    if (ActionsF.transition.caseAffichee != 5)
                                    {
                                        ActionsF.transition.casevirt(5, false);
                                    }

                                    ActionsF.transition.displaySector(Territoire.getByName(cutValeur0));
                                }

                            }
                            else
                            {
                                GameScene.gProcedures.transition.msg_pas_init();
                            }
                        }
                    }

                    // An empty first segment leaves the flag set. Otherwise it needs the
                    // transition window at state 1. Accepted forms: territory plus tower 1 to 10
                    // (passed as the raw segment text), territory plus x and z each strictly
                    // between -1000 and 1000 (999 is accepted, 1000 is not), a warrior name,
                    // "stop" and "exe". Other shapes restore the flag.
                    if (cut_intro == "virt")
                    {
                        if (cutValeur0 != string.Empty)
                        {
                            inputFailed = false;

                            if (ActionsF.transition.etat == 1)
                            {
                                if (cutValeur1 != string.Empty && (Territoire.isATerritoire(cutValeur0) && cmdValues.Count >= 3 && cmdValues.Count <= 4))
                                {
                                    if (Territoire.getByName(cutValeur0).getIndispo())
                                    {
                                        MSG.aff2(MSG.getWord("territoire") + " " + MSG.getWord("indispo"));
                                    }
                                    else
                                    if (cmdValues.Count == 3 && val1IsFloat && valeur2 >= 1 && valeur2 <= 10)
                                    {
                                        inputFailed = false;
                                        Debug.Log("is a tower");
                                        ActionsF.transition.setVirtCRD_secteurTour(cutValeur0, cutValeur1);
                                    }
                                    else if (cmdValues.Count == 4 && val1IsFloat && val2IsFloat)
                                    {
                                        Debug.Log("is raw coordinates");

                                        if (valeur2 < 1000 && valeur2 > -1000 && valeur3 < 1000 && valeur3 > -1000)
                                        {
                                            ActionsF.transition.setVirtCRD_secteurXYZ(cutValeur0, valeur2, 0, valeur3);
                                        }
                                        else
                                        {
                                            MSG.aff2(MSG.getWord("ErreurCoord") + " " + MSG.getWord("valuesError"));
                                        }
                                    }
                                    else
                                    {
                                        inputFailed = true;
                                    }
                                }
                                else
                                if (LyokoGuerrier.isLyokoGuerrier(cutValeur0) && cmdValues.Count == 2)
                                {
                                    ActionsF.transition.setVirtCRD_lyokoguerrier(cutValeur0);
                                }

                                else if (cutValeur0 == "stop" && cmdValues.Count == 2)
                                {
                                    ActionsF.transition.terminer_virt();
                                }

                                else if (cutValeur0 == "exe" && cmdValues.Count == 2)
                                {
                                    ActionsF.transition.virtualiser();
                                }
                                else
                                {
                                    inputFailed = true;
                                }
                            }
                            else
                            {
                                GameScene.gProcedures.transition.msg_pas_init();
                            }
                        }
                    }
                }


                // The generic error appears only if no family left the flag cleared.
                if (inputFailed) { affErreur(); }

                break;
        }

        // The log is prepended, so the newest command is on top. The raw command is recorded
        // whether it succeeded or not.
        graph.dernierecmd.text = cmd + "\n" + graph.dernierecmd.text;

        dernieresCommandes.Add(cmd);
        // Points the history cursor at the newest entry, so the next Up arrow recalls this
        // command.
        niveauCmd = dernieresCommandes.Count - 1;

        // Two bars act as a coarse counter. Each command takes 0.05 from `barre1`. Once `barre1`
        // drops below 0.05 (after about twenty commands), the next command refills it and takes
        // 0.05 from `barre2`, and `barre2` in turn refills once it falls below 0.05.
        if (graph.barre2.fillAmount < 0.05f)
        {
            graph.barre2.fillAmount = 1;
        }
        if (graph.barre1.fillAmount < 0.05f)
        {
            graph.barre1.fillAmount = 1;
            graph.barre2.fillAmount -= 0.05f;
        }
        else
        {
            graph.barre1.fillAmount -= 0.05f;
        }

        // Re-focuses the input after every command so the user can keep typing without clicking.
        graph.commandes.ActivateInputField();
        graph.commandes.Select();
    }

    /// <summary>
    /// Copies each non-whitespace character into a buffer the size of the input and keeps the first
    /// j of them: " vmap . min " becomes "vmap.min". `char.IsWhiteSpace` also catches tabs,
    /// newlines and non-breaking spaces. A null input throws on `.Length`.
    /// </summary>
    public static string RemoveWhitespace(string input)
    {
        int j = 0, inputlen = input.Length;
        char[] newarr = new char[inputlen];

        for (int i = 0; i < inputlen; ++i)
        {
            char tmp = input[i];

            if (!char.IsWhiteSpace(tmp))
            {
                newarr[j] = tmp;
                ++j;
            }
        }

        // Only the first j characters are used; all-whitespace input returns an empty string.
        return new String(newarr, 0, j);
    }

    
}
