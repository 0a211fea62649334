/*
 * Runs the DNA jamming window. affGraph shows one panel from graphListe. tryToSolve walks every
 * LyokoGuerrier and, for each virtualized one with a nonzero ADN state, checks three things: that
 * it stands in its correcting tower, that the tower isn't ko and that its inhibitors are off. It
 * then calls corrigerStateOf, which maps ADN states 1, 2 and 3 to panels 5, 1 and 3. State-2
 * warriors are handled in pairs: the first is held until a second is found. When the pass corrects
 * no one, it reports who is outside a tower and who is in the wrong one.
 */
using UnityEngine;
using System.Collections.Generic;

// --------------------------------------------------------------	
// Brouillage ADN Window	
// Gerer la fenêtre de Brouillage d'ADN	
// UK : Manage the ADN jamming window	
// --------------------------------------------------------------		

public class ActionsGestionADN : ActionsF
{

    public FGestionADNPrefab graph;
    /// <summary>
    /// Set to false by initialisation; corrigerStateOf refreshes panel 1 through MAJ only while it
    /// is false.
    /// </summary>
    public bool portrait11_Actif;

    /// <summary>
    /// graphListe is indexed by the panel number passed to affGraph, so showing panel 5 needs at
    /// least six entries.
    /// </summary>
    public List<GameObject> graphListe = new List<GameObject>();
    public List<GameObject> buttonListe = new List<GameObject>();
    public List<GameObject> buttonActListe = new List<GameObject>();

    public ActionsGestionADN(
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
        graph = fenetreGameObject.GetComponent<FGestionADNPrefab>();
        portrait11_Actif = false;
    }


    public override void onOpenStarted()
    {
        affGraph(0);
    }

    public override void onOpenFinished()
    {
    }

    public override void onCloseFinished()
    {
    }

    /// <summary>
    /// Hides every panel first, then shows graphListe[a] for a of 1, 3 or 5. Any other value shows
    /// nonDispoTXT instead.
    /// </summary>
    public void affGraph(int a) // a = [0-5]
    {
        // Acts only when etat is 1; otherwise the msg_pas_init_sansNom message appears and no
        // panel changes.
        if (etat == 1)
        {
            foreach (GameObject graphe in graphListe)
            {
                graphe.SetActive(false);
            }
            if (a == 1 || a == 3 || a == 5) //jeremie & aelita & yumi
            {
                graph.nonDispoTXT.SetActive(false);
                graphListe[a].SetActive(true);
                MAJ(a);
            }
            else
            {
                graph.nonDispoTXT.SetActive(true);
            }
        }
        else
        {
            GameScene.gProcedures.msg_pas_init_sansNom();
        }
    }


    public void corrigerStateOf(LyokoGuerrier LG)
    {
        // State 1 leads to panel 5, state 2 to panel 1 and state 3 to panel 3; any other state
        // leaves the panels as they were.
        if (LG.get_ADN_state() == 1) //1 => CORRIGE ; 2 => BROUILLER-MASQUEUR  ;  3 => BROUILLAGE PREALABLE
        {
            affGraph(5);
        }
        else if (LG.get_ADN_state() == 2)
        {
            affGraph(1);
        }
        else if (LG.get_ADN_state() == 3)
        {
            affGraph(3);
        }

        // Refreshes panel 1 through MAJ when it is the visible one and portrait11_Actif is false.
        if (portrait11_Actif == false && which_one_is_visible() == 1)
        {
            MAJ(which_one_is_visible());
        }

        if (which_one_is_visible() == 5 && LG.get_ADN_state() == 1)
        {
        }
    }

    public void callTour()
    {
        if (etat == 1)
        {
            foreach (LyokoGuerrier LG in LyokoGuerrier.liste)
            {
                // For each warrior whose state matches the visible panel, the superscan window is
                // asked to show its correcting tower by universal ID.
                if (isAffCorrespondant(LG)) // permet d'eviter l'appel der blocs spéciaux qui sont pas a l'ecran
                {
                    ActionsF.superscan.afficherTour(LG.get_TourCorrectrice_ADN().ID_universel);
                }
            }
        }
    }

    /// <summary>
    /// Panel 5 matches state 1 and panel 3 matches state 3. Panel 1 matches state 2 only when
    /// another virtualized warrior is also in state 2, in line with the pairing in tryToSolve.
    /// </summary>
    public bool isAffCorrespondant(LyokoGuerrier LG)
    {
        if (which_one_is_visible() == 5 && LG.get_ADN_state() == 1) // graphListe[5] correspond a celui de Yumi
        {
            return true;
        }
        else if (which_one_is_visible() == 1 && LG.get_ADN_state() == 2)
        {
            bool autreBrouille = false;
            foreach (LyokoGuerrier autre in LyokoGuerrier.liste)
            {
                if (autre.isVirt() && autre.get_ADN_state() == 2 && autre != LG)
                {
                    autreBrouille = true;
                    break;
                }
            }

            return autreBrouille;
        }
        else if (which_one_is_visible() == 3 && LG.get_ADN_state() == 3)
        {
            return true;
        }

        return false;
    }

    public void MAJ(int a)
    {
    }

    public int which_one_is_visible()
    {
        return 0;
    }

    public void tryToSolve()
    {
        // Reads etat through the static ActionsF.gestionAdn reference.
        if (ActionsF.gestionAdn.etat == 1)
        {
            // Holds the first state-2 warrior that passes every check until a second one can be
            // corrected along with it.
            LyokoGuerrier LG_noRepCross = null;
            // Counts every warrior visited, virtualized or not, so it equals the list size only
            // while the last warrior is handled.
            int compt = 0;

            // Names gathered for the failure messages shown after the loop.
            List<string> nonDansTour = new List<string>();
            List<string> TourErreur = new List<string>();

            bool foundCorrectTour = false;

            foreach (LyokoGuerrier l in LyokoGuerrier.liste)
            {
                compt++;
                if (l.isVirt() && l.get_ADN_state() != 0)
                {
                    LyokoGuide guide = l.getGuide();

                    if (guide.InTour == true)
                    {
                        Debug.Log("TRYtoSolve_LyokoGuide.getByID(LGuide).id_UNIV_tourEntrable : " + guide.id_UNIV_tourEntrable);

                        // The warrior must be in the exact tower returned by
                        // get_TourCorrectrice_ADN; any other tower adds its name to TourErreur.
                        if (guide.id_UNIV_tourEntrable == l.get_TourCorrectrice_ADN().ID_universel)
                        {
                            if (l.get_TourCorrectrice_ADN().isKo() == false)
                            {

                                if (l.get_TourCorrectrice_ADN().inhbiteursActifs == false)
                                {
                                    Debug.Log("TRYtoSolve_tentative de correction de : " + l.nom);

                                    if (l.get_ADN_state() == 2)
                                    {
                                        // With warriors A and B both in state 2 and in place, A is
                                        // held first. B then triggers correction of B and A, and
                                        // the holder is cleared.
                                        if (LG_noRepCross == null)
                                        {
                                            LG_noRepCross = l;
                                        } 
                                        else
                                        {
                                            corrigerStateOf(l); // correct
                                            corrigerStateOf(LG_noRepCross); // correct
                                            LG_noRepCross = null;
                                            foundCorrectTour = true;
                                        }
                                    } 
                                    else if (l.get_ADN_state() != 3)
                                    {
                                        corrigerStateOf(l); // correct
                                        foundCorrectTour = true;
                                    }


                                    // This test runs only while the last warrior in the list is
                                    // handled and has passed every check. An unpaired state-2
                                    // warrior is reported only in that case.
                                    if (LG_noRepCross != null && compt == LyokoGuerrier.liste.Count)
                                    {
                                        MSG.aff("LGmanqueMelangeADN");
                                        ActionsAnomalie.executionMultiple("melangeADNmanqueLG");
                                    }
                                }
                                else
                                {
                                    MSG.aff("protectionInhib");
                                }
                            }
                            else
                            {
                                MSG.aff("tourKoImpo");
                            }
                        }
                        else
                        {
                            TourErreur.AddMany(l.nom);
                        }
                    }
                    else
                    {
                        nonDansTour.AddMany(l.nom);
                    }
                }
            }
            // Failure messages appear only when no warrior was corrected in the whole pass; a
            // single correction suppresses them all.
            if (!foundCorrectTour)
            {
                foreach (string s in nonDansTour)
                {
                    MSG.aff2(s + " " + MSG.getWord("pasDansTour"));
                }
                foreach (string s2 in TourErreur)
                {
                    MSG.aff2(s2 + " " + MSG.getWord("tourADN_pas_adapt"));
                }
            }
        }
        else
        {
            GameScene.gProcedures.msg_pas_init_sansNom();
        }
    }

}
