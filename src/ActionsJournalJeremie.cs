/*
 * Runs the tutorial journal. executerTuto picks the first step of a tutorial whose saved
 * preference is still 0. callSuite then loads that step's sentence into messageToShow and starts
 * T_afftext. updateTimersFast moves one character per timer hit from messageToShow into
 * graph.texte, and textAppearEnd then shows the confirm button and click panel. callSuite(true)
 * advances currentTuto, saves the finished flag at each tutorial's last step and drops to -1 one
 * step later.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

// --------------------------------------------------------------	
// Journal Jeremie Window	
// Gerer la fenêtre de Journal de Jérémie	
// UK : Manage the Journal Jérémie window	
// --------------------------------------------------------------		

public class ActionsJournalJeremie : ActionsF
{

    public FJournalJeremiePrefab graph;

    /// <summary>
    /// The four tutorials use steps 1 to 4, 10 to 14, 20 to 26 and 30 to 34; -1 means no tutorial
    /// is running.
    /// </summary>
    public int currentTuto = -1;

    /// <summary>
    /// Shrinks by one character on each T_afftext hit as that character is appended to graph.texte.
    /// </summary>
    public string messageToShow = string.Empty;
    public string characterToAdd = string.Empty;
    public MainTimer T_afftext = new MainTimer(1);

    public GameObject cg;                                                         //affichage text avec clique droit

    public ActionsJournalJeremie(
                             string REFfcp = "",
                             float crdX = 0.0f,
                             float crdY = 0.0f,
                             string Nfenetre = "unnamed",
                             bool LYOKOCONNECTneed = false,
                             int sizeX = 0,
                             int sizeY = 0
                             ) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {

    }

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FJournalJeremiePrefab>();
        graph.confirmButton.SetActive(false);
        graph.panelClick.SetActive(false);

        // set Jeremie Head
        graph.jeremie3D = GameObject.Find("journalJeremie3D").GetComponent<Jeremie3D>();
        graph.jeremie3D.gameObject.SetActive(false);

        cg = graph.addCG();                                                        //affichage text avec clique droit
        graph.carteanim.gameObject.SetActive(false);

        graph.panelQuit.gameObject.SetActive(false);
        graph.panelQuitAskTXT.text = MSG.getWord("askQuit");
        graph.panelQuitYesTXT.text = MSG.getWord("oui");
        graph.panelQuitNoTXT.text = MSG.getWord("non");
    }

    public void callClose()
    {
        // In mission mode the journal refuses to close. During a tutorial the quit confirmation
        // panel appears instead of closing.
        if (VarG.ModeMission)
        {
            MSG.aff("fermetureIndispo");
        }
        else if (currentTuto != -1)
        {
            graph.panelQuit.gameObject.SetActive(true);
        }
        else
        {
            fermer();
        }
    }

    public override void updateTimersFast()
    {
        // Example: with messageToShow "Hi", the first hit appends H and the second i. The third
        // finds the message empty and calls textAppearEnd, which stops the timer.
        if (T_afftext.incrementReach())
        {
            if (messageToShow.Length > 0)
            {
                characterToAdd = messageToShow.Substring(0, 1);
                messageToShow = messageToShow.Remove(0, 1);
                graph.texte.text += characterToAdd;
            }
            else
            {
                textAppearEnd();
            }
        }
    }

    public void forgetCurrentTuto()
    {

        // Picks the preference from the range currentTuto falls in, marks it finished and saves.
        // -1 and the end values 14, 26 and 34 match no case and save nothing; currentTuto itself
        // is left unchanged.
        switch (currentTuto)
        {
            case 1:
            case 2:
            case 3:
            case 4:
                SavedPreferences.tutoOnboardingFinished.currentValue = 1;
                XMLHandler.sauvegarderPreferences();
                break;
            case 10:
            case 11:
            case 12:
            case 13:
                SavedPreferences.tutoCommandsFinished.currentValue = 1;
                XMLHandler.sauvegarderPreferences();
                break;
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
                SavedPreferences.tutoCamMapFinished.currentValue = 1;
                XMLHandler.sauvegarderPreferences();
                break;
            case 30:
            case 31:
            case 32:
            case 33:
                SavedPreferences.tutoOldCommandsFinished.currentValue = 1;
                XMLHandler.sauvegarderPreferences();
                break;
        }
    }

    public void callSuite(bool fromButton = false)
    {
        graph.confirmButton.SetActive(false);
        graph.panelClick.SetActive(false);

        // Only a call with fromButton true advances; onOpenFinished and executerTuto call it with
        // false to show the current step.
        if (fromButton == true)
        {
            currentTuto += 1;

            // The finished flag is saved on reaching each tutorial's last step (3, 13, 25, 33),
            // before its text is shown. Leaving the journal there already counts as done.
            if (currentTuto == 3)
            {
                SavedPreferences.tutoOnboardingFinished.currentValue = 1;
                XMLHandler.sauvegarderPreferences();
            }
            if (currentTuto == 13)
            {
                SavedPreferences.tutoCommandsFinished.currentValue = 1;
                XMLHandler.sauvegarderPreferences();
            }
            if (currentTuto == 25)
            {
                SavedPreferences.tutoCamMapFinished.currentValue = 1;
                XMLHandler.sauvegarderPreferences();
            }
            if (currentTuto == 33)
            {
                SavedPreferences.tutoOldCommandsFinished.currentValue = 1;
                XMLHandler.sauvegarderPreferences();
            }

            // One step past the last ends the tutorial: currentTuto becomes -1, the banner hides
            // and the head pauses. From 13, a button press gives 14 and then -1.
            if (currentTuto == 4 || currentTuto == 14 || currentTuto == 26 || currentTuto == 34)
            {
                currentTuto = -1;
            }
        }
        // The text box is emptied before the next message starts typing.
        graph.texte.text = string.Empty;


        if (currentTuto == -1)
        {
            graph.bandeau.gameObject.SetActive(false);
            graph.confirmButton.SetActive(false);
            graph.jeremie3D.head.Play("journalJeremVisagePause");
        }
        else
        {
            graph.bandeau.gameObject.SetActive(true);
            graph.jeremie3D.head.Play("journalJeremVisageAnm");

            switch (currentTuto)
            {
                case 1: messageToShow = MSG.getSentence("tutoOnboarding0"); break;
                case 2: messageToShow = MSG.getSentence("tutoOnboarding1"); break;
                case 3:
                    messageToShow = MSG.getSentence("tutoOnboarding2");

                    // At onboarding step 3, DOTween fades the upper interface to full opacity over
                    // 2 seconds; it accepts clicks only once the fade completes.
                    GameScene.interfaceHaute.GetComponent<CanvasGroup>().DOFade(1, 2).OnComplete(() =>
                    {
                        GameScene.interfaceHaute.GetComponent<CanvasGroup>().blocksRaycasts = true;
                    });

                    break;
                case 4: break;

                case 10: messageToShow = MSG.getSentence("tutoCommandes0"); break;
                case 11: messageToShow = MSG.getSentence("tutoCommandes1"); break;
                case 12: messageToShow = MSG.getSentence("tutoCommandes2"); break;
                case 13:
                    messageToShow = MSG.getSentence("tutoCommandes3");
                    BarreTransfert.affichage(false);
                    break;
                case 20: messageToShow = MSG.getSentence("tutoVmap0"); break;
                case 21: messageToShow = MSG.getSentence("tutoVmap1"); break;
                case 22: messageToShow = MSG.getSentence("tutoVmap2"); break;
                case 23: messageToShow = MSG.getSentence("tutoVmap3"); break;
                case 24: messageToShow = MSG.getSentence("tutoVmap4"); break;
                case 25:
                    messageToShow = MSG.getSentence("tutoVmap5");
                    break;
                case 30: messageToShow = MSG.getSentence("tutoOldCommandes0"); break;
                case 31: messageToShow = MSG.getSentence("tutoOldCommandes1"); break;
                case 32: messageToShow = MSG.getSentence("tutoOldCommandes2"); break;
                case 33: messageToShow = MSG.getSentence("tutoOldCommandes3"); break;
            }

            // Restarts the typing of messageToShow through updateTimersFast.
            T_afftext.Start();

        }

    }

    public void executerTuto(string a)
    {
        bool executer = false;

        // A tutorial starts only while its saved preference is 0; otherwise executerTuto does
        // nothing.
        if (a == "onboarding" && SavedPreferences.tutoOnboardingFinished.currentValue == 0)
        {
            currentTuto = 1;
            // A first-time player also reads the commands tutorial
            SavedPreferences.tutoCommandsFinished.currentValue = 0;
            executer = true;
        }
        else if (a == "commandes" && SavedPreferences.tutoCommandsFinished.currentValue == 0)
        {
            currentTuto = 10;
            executer = true;
        }
        else if (a == "vmap" && SavedPreferences.tutoCamMapFinished.currentValue == 0)
        {
            currentTuto = 20;
            executer = true;
        }
        else if (a == "oldCommands" && SavedPreferences.tutoOldCommandsFinished.currentValue == 0)
        {
            currentTuto = 30;
            executer = true;
        }

        if (executer == true)
        {
            // With etat 1 the step is shown at once through callSuite; otherwise execution(false)
            // is called.
            if (etat == 1)
            {
                callSuite();
            } // we are already in Journal
            else
            {
                execution(false);
            } // Launch the Jeremie Journal
        }
    }

    public void textAppearEnd()
    {
        T_afftext.Stop();
        // The buttons appear only while the banner is visible, so with no tutorial running no
        // confirm button is shown.
        if (graph.bandeau.gameObject.activeSelf == true)
        {
            graph.confirmButton.SetActive(true);
            graph.panelClick.SetActive(true);
        }
    }

    public override void onOpenStarted()
    {
        // Text, banner and quit panel are reset on every opening; the current step is shown by
        // callSuite in onOpenFinished.
        graph.texte.text = string.Empty;
        graph.bandeau.gameObject.SetActive(false);
        graph.panelQuit.gameObject.SetActive(false);

        // Head
        graph.jeremie3D.gameObject.SetActive(true);
    }

    public override void onOpenFinished()
    {
        callSuite();

        if (currentTuto >= 1)
        {
        }
    }

    public override void onCloseStarted()
    {
    }

    public override void onCloseFinished()
    {
        graph.jeremie3D.gameObject.SetActive(false);

        // When the journal closes at step 0 or 1, the upper interface fades back in, the kadikeon
        // window is run and the transfer bar is hidden.
        if (currentTuto >= 0 && currentTuto <= 1)
        {
            GameScene.interfaceHaute.GetComponent<CanvasGroup>().DOFade(1, 2).OnComplete(() =>
            {
                GameScene.interfaceHaute.GetComponent<CanvasGroup>().blocksRaycasts = true;
            });
            ActionsF.kadikeon.execution(false);
            BarreTransfert.affichage(false);
        }
    }

    /// <summary>
    /// This method and affCondition both bring the journal to the front through pushFront.
    /// </summary>
    public void affNomEtapeTransition(string a)
    {
        pushFront();
    }
    public void affCondition(string a, string b, string c)
    {
        pushFront();
    }

}
