/*
 * Switches the climate unit on and off, with animations, sounds and energy bookkeeping. etatclim
 * holds the state and animEnCours blocks a new switch until animEnd runs; activer and desactiver
 * check energy and state before MAJanim flips the state and starts the transition. onOpenStarted
 * snaps the visuals to the current state without animating, and razClim turns the unit off at
 * once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

    public class ActionsClimSc : ActionsF
    {
        #region variables

        public FClimScPrefab graph;
        /// <summary>
        /// Current on or off state; only MAJanim flips it, and razClim forces it off.
        /// </summary>
        public bool etatclim;
        /// <summary>
        /// True from MAJanim until animEnd; while set, activer and desactiver refuse to switch.
        /// </summary>
        public bool animEnCours;

        public EnergieNeeder energieProfile;

        #endregion

        #region methodes

        #region initialisation

        #region constructeurs

        public ActionsClimSc(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed",
            bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0)
            : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
        {
        }

        #endregion

        public override void initialisation(FContentPrefab fenetreGameObject)
        {
            graph = fenetreGameObject.GetComponent<FClimScPrefab>();
            energieProfile = new EnergieNeeder("climsc", 0, string.Empty);
            // The light image starts hidden.
            graph.lumiere.GetComponent<Image>().enabled = false;
        }

        /// <summary>
        /// Playing at normalised time 1 jumps each animation to its end, so a reopened window shows
        /// the current state without a transition.
        /// </summary>
        public override void onOpenStarted()
        {
            animEnCours = false;
            if (etatclim)
            {
                graph.mainAnim.Play("climScOn", -1, 1f);
                graph.lumiere.Play("climScLumAnmReverse", -1, 1f);
                audioSourceFenetre.loop = true;
                audioSourceFenetre.clip = BanqueSonore.Instance.sonClimscIdle;
                audioSourceFenetre.Play();
                // While on, the idle sound loops and fades toward half volume.
                audioSourceFenetre.DOFade(0.5f, 1f);
            }
            else
            {
                audioSourceFenetre.loop = false;
                audioSourceFenetre.Stop();
                graph.mainAnim.Play("climScOff", -1, 1f);
                graph.lumiere.Play("climScLumAnm", -1, 1f);
            }
        }

        #endregion

        #region fonctionsOuvertures

        /// <summary>
        /// Switches on only when off and not animating, and only if enough energy covers the
        /// maintenance cost; withMessage false keeps every outcome silent.
        /// </summary>
        public void activer(bool withMessage = true)
        {
            if (!etatclim && !animEnCours)
            {
                if (askForEnergie())
                {
                    if (withMessage)
                    {
                        MSG.aff("inversClim");
                    }

                    Camps.jeremie.energieMANAGER.getBack(DepensesEnergetiques.climsc.bonus, "climSC");
                    MAJanim();
                }
                else if (withMessage)
                {
                    MSG.aff("pasAssezEnergie");
                }
            }
            else if (withMessage)
            {
                MSG.aff2(MSG.getWord("inversClim") + " " + MSG.getWord("indispo"));
            }
        }

        /// <summary>
        /// Switches off only when on and not animating; the energy profile is given back and passed
        /// to the energy manager before the animation starts.
        /// </summary>
        public void desactiver()
        {
            if (etatclim && !animEnCours)
            {
                MSG.aff("inversClim");
                energieProfile.rendreEnergie(true, true);
                Camps.jeremie.energieMANAGER.appel_Energie(energieProfile);
                MAJanim();
            }
            else
            {
                MSG.aff2(MSG.getWord("inversClim") + " " + MSG.getWord("indispo"));
            }
        }

        public override bool askForEnergie()
        {
            return Camps.jeremie.energieMANAGER.hasEnoughEnergie(DepensesEnergetiques.climsc.maintien);
        }

        /// <summary>
        /// Forces the unit off without a transition; energy is given back only if it was on, but
        /// the off animations are always played.
        /// </summary>
        public void razClim()
        {
            if (etatclim)
            {
                energieProfile.rendreEnergie(true, true);
                Camps.jeremie.energieMANAGER.appel_Energie(energieProfile);
                etatclim = false;
                animEnCours = false;
                ActionsF.commandes.affEnergie();
                ActionsF.energieStat.majEnergieAff();
            }

            graph.lumiere.Play("climScLumAnm", -1, 1f);
            graph.mainAnim.Play("climScOff", -1, 1f);
        }

        /// <summary>
        /// Flips the state and starts the matching animation and sound; animEnCours stays set until
        /// animEnd.
        /// </summary>
        public void MAJanim()
        {
            animEnCours = true;
            etatclim = !etatclim;
            if (etatclim)
            {
                graph.mainAnim.Play("climScOn", -1, 0f);
                graph.lumiere.CrossFade("climScLumAnmReverse", 1f);
                audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonClimscOn);
            }
            else
            {
                // The idle loop is stopped before the off sound so they do not play together.
                audioSourceFenetre.loop = false;
                audioSourceFenetre.Stop();
                audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonClimscOff);
                graph.mainAnim.Play("climScOff", -1, 0f);
                graph.lumiere.CrossFade("climScLumAnm", 1f);
            }
        }

        /// <summary>
        /// Clears the animation lock, starts the idle loop when the unit is now on, and refreshes
        /// the energy displays.
        /// </summary>
        public void animEnd()
        {
            animEnCours = false;
            if (etatclim)
            {
                audioSourceFenetre.loop = true;
                audioSourceFenetre.clip = BanqueSonore.Instance.sonClimscIdle;
                audioSourceFenetre.Play();
            }

            ActionsF.commandes.affEnergie();
            ActionsF.energieStat.majEnergieAff();
        }

        #endregion

        #endregion
    }
