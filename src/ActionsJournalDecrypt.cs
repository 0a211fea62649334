/*
 * Runs the journal decryption. verifDecryptageLancement checks for a tower activated by "jeremie",
 * inhibitors off, an idle timer and enough energy. startDecrypt then reserves energy through
 * energieProfile, starts the prefab's timer, opens the Hopper journal and triggers the xana
 * response. onDecryptTime advances decryptageTaux and calls stopDecryptage once the tower has
 * neither activation. stopDecryptage and raz stop the timer and hand the energy back through
 * rendreEnergie.
 */
using UnityEngine;

// --------------------------------------------------------------	
// Journal Decrypt Window	
// Gerer la fenêtre de Decryptage de Journal	
// UK : Manage the Decryption Journal window	
// --------------------------------------------------------------		

public class ActionsJournalDecrypt : ActionsF
{

    public FJournalDecryptPrefab graph;

    public int decryptageTaux;
    public EnergieNeeder energieProfile;

    /// <summary>
    /// -1 means no tower is chosen; raz and onDecryptTime test for it before touching the tower.
    /// </summary>
    public int tourDecryptage_IDuniv = -1;

    public MainTimer TDecryptage = new MainTimer(10);

    public ActionsJournalDecrypt(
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
        graph = fenetreGameObject.GetComponent<FJournalDecryptPrefab>();
        // Created with 0; startDecrypt sends the decryptageJournal maintien cost to it from the
        // tower's camp.
        energieProfile = new EnergieNeeder("decryptage", 0, string.Empty);
    }

    public override void raz()
    {
        // Resets only when a tower is set and progress has begun; a rate of 0 leaves the timer and
        // energy as they are.
        if (tourDecryptage_IDuniv != -1 && decryptageTaux > 0)
        {
            decryptageTaux = 0;
            Camps.xana.used_clonePoly_ParDecryptage = false;

            tourDecryptage_IDuniv = -1;
            graph.coroutineTIMERdecryptage.Stop();
            energieProfile.rendreEnergie(true, true);
        }
    }

    public void stopDecryptage()
    {
        if (graph.coroutineTIMERdecryptage != null)
        {
            graph.coroutineTIMERdecryptage.Stop();
        }
        energieProfile.rendreEnergie(true, true);

        // Closes the window only when etat is 1 or 2; with any other value the timer and energy
        // are still handled.
        if (etat == 1 || etat == 2)
        {
            fermer();
        }
    }

    public override void onCloseStarted()
    {
        // Closing the window stops the timer and returns the reserved energy.
        stopDecryptage();
    }

    public override void onCloseFinished()
    {

    }

    public override void onOpenStarted()
    {
        maj();
    }

    public override void onOpenFinished()
    {
    }

    void check100() { }

    public void maj()
    {
        // At 100 or more, check100 runs and the timer stops.
        if (decryptageTaux >= 100)
        {
            check100();

            graph.coroutineTIMERdecryptage.Stop();
        }
        else if (decryptageTaux == 0 && !graph.coroutineTIMERdecryptage.IsRunning)
        {
        }
    }


    void startDecrypt(Tour t)
    {
        Camps.getByName(t.activation).energieMANAGER.sendTo(energieProfile, DepensesEnergetiques.decryptageJournal.maintien);                                 // on bloque l'energie qui servira au cryptage
        graph.startTimer(); // on start la progression de cryptage
        ActionsF.journalHopper.execution(); // on ouvre le hopper Pour suivre la progression
        Camps.xana.responseActivationTour(); // on actionne xana
    }

    public bool verifDecryptageLancement()
    {
        bool lance = false;
        // Only a rate of exactly 100 counts as done; any other rate allows a new launch, which
        // resets it to 0.
        if (decryptageTaux != 100)
        {
            if (Tour.isThereActive("jeremie"))
            {
                // The tower is stored before the remaining checks, so it stays set even when a
                // later check fails.
                set_Tour_Decryptage(Tour.returnActive("jeremie"));
                if (tourDecryptage_IDuniv != -1)
                {
                    Tour t = Tour.getByID(tourDecryptage_IDuniv);
                    // The tower must still be activated by "jeremie" and the timer idle; otherwise
                    // decryptDejaStart is shown.
                    if (t.activation == "jeremie" && !graph.coroutineTIMERdecryptage.IsRunning)
                    {
                        if (t.inhbiteursActifs == false)
                        {
                            decryptageTaux = 0; // Reset of Decryption Rates
                            Camps.xana.used_clonePoly_ParDecryptage = false;

                            // Energy is checked before startDecrypt reserves it, so a failed check
                            // reserves nothing.
                            if (Camps.getByName(t.activation).energieMANAGER.hasEnoughEnergie(DepensesEnergetiques.decryptageJournal.maintien))
                            {
                                startDecrypt(t);
                                lance = true;
                            }
                            else // pas assez d'energie
                            {
                                MSG.aff("pasAssezEnergie");
                            }
                        } //tour bloquée
                        else
                        {
                            MSG.aff("protectionInhib");
                        }
                    }
                    else
                    {
                        MSG.aff("decryptDejaStart");
                    }
                } // il existe pas tour à décrypter
                else
                {
                    MSG.aff("aucuneTourForDecrypt");
                }
            } // il existe pas tour à décrypter
            else
            {
                MSG.aff("aucuneTourForDecrypt");
            }
        }
        else
        {
            MSG.aff("decryptDejaEffect");
        }

        return lance;
    }

    public void set_Tour_Decryptage(int a)
    {
        tourDecryptage_IDuniv = a;
    }

    public void onDecryptTime()
    {
        if (tourDecryptage_IDuniv != -1)
        {
            // Progress needs the tower activated by "jeremie" or "hopper"; with neither, the
            // decryption is stopped.
            if (Tour.getByID(tourDecryptage_IDuniv).isActivatedBy("jeremie") || Tour.getByID(tourDecryptage_IDuniv).isActivatedBy("hopper"))
            {
                decryptageTaux += 1;

                // Without the "hopper" activation the rate grows by 1 per tick, and from 75 on
                // each tick calls Camps.hopper.activerTour. With "hopper" it grows by 2 per tick.
                if (!Tour.getByID(tourDecryptage_IDuniv).isActivatedBy("hopper"))
                {
                    if (decryptageTaux >= 75)                               // 75% !! C'est ici qu'on voit que le réel cryptage se produit qu'a la fin
                    {
                        Camps.hopper.activerTour(tourDecryptage_IDuniv, false);      // On desactive la tour Jeremie avec Hopper en gardant le XANA engourdi
                    }
                }
                else
                {
                    decryptageTaux += 1;
                }

                // The +2 steps can land on 99: 97 plus 2 gives 99, which is raised to 100 so maj
                // stops the timer.
                if (decryptageTaux == 99)                                   // just une petite astuce pour foutre 100 a la fin vu que l'on lance le processus de desactivation de la tour la par le hopper
                {
                    decryptageTaux = 100;
                }

                maj();
            }
            else
            {
                stopDecryptage();
            }
        }
        else
        {
            // With no tower set, a finished rate still gets a last maj before everything stops.
            if (decryptageTaux >= 100)
            {
                maj();
            }

            stopDecryptage();
        }
    }


}
