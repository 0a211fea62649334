/*
 * Opens the zoom window only when the access procedure has been run, and keeps a tunnel state
 * whose energy goes back to the pool when it is closed. execution and the helpers that call it
 * open the window only while etat is 0; the tunnel methods flip tunnelOuvert, notify the map and
 * end the tunnel procedure.
 */
using DG.Tweening;
using UnityEngine;

    public class ActionsCarthageElementZoom : ActionsF
    {
        #region variables

        public FCarthageElementZoomPrefab graph;
        public EnergieNeeder energieProfile;
        public bool tunnelOuvert;
        public Territoire tunnelChoix;

        #endregion

        #region methodes

        #region initialisation

        #region constructeurs

        public ActionsCarthageElementZoom(string REFfcp = "", float crdX = 0f, float crdY = 0f,
            string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0)
            : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
        {
        }

        #endregion

        public override void initialisation(FContentPrefab fenetreGameObject)
        {
            graph = fenetreGameObject.GetComponent<FCarthageElementZoomPrefab>();
            // Energy profile given back by fermerTunnel.
            energieProfile = new EnergieNeeder("tunnel", 0, string.Empty);
        }

        #endregion

        public override void onOpenFinished()
        {
        }

        public override void onCloseStarted()
        {
        }

        #region fonctionsOuvertures

        /// <summary>
        /// Opens only while etat is 0 and the access procedure's etat is set; otherwise it shows
        /// the access or already open message.
        /// </summary>
        public override void execution(bool withErrorMessage = true)
        {
            if (etat == 0u)
            {
                if (GameScene.gProcedures.carthageAccess.etat)
                {
                    ouvrir();
                }
                else
                {
                    GameScene.gProcedures.carthageAccess.msg_pas_init();
                }
            }
            else
            {
                MSG.affDEJAouvert(string.Empty);
            }
        }

        /// <summary>
        /// Stops the tunnel procedure before opening the window, and opens it only if it is closed.
        /// </summary>
        public void afficherCoeur()
        {
            Debug.Log("affCoeur");
            GameScene.gProcedures.tunnel.stopper();
            if (this.etat == 0)
            {
                execution();
            }
        }

        #endregion

        #region fonctionsTunnel

        public void procederTunnel()
        {
        }

        public void tunnel_choixTerritoire(Territoire territoire)
        {
        }

        #region methodes inactives FREE

        public void tunnel_execution()
        {
            if (etat == 0u)
            {
                execution();
            }
        }

        /// <summary>
        /// Enough energy means the energy manager can cover the tunnel's maintenance cost.
        /// </summary>
        public override bool askForEnergie()
        {
            return Camps.jeremie.energieMANAGER.hasEnoughEnergie(DepensesEnergetiques.activationTunnelLyoko.maintien);
        }

        /// <summary>
        /// Does nothing when no tunnel is open; otherwise returns the energy and ends the tunnel
        /// procedure.
        /// </summary>
        public void fermerTunnel()
        {
            if (tunnelOuvert)
            {
                energieProfile.rendreEnergie(true, true);
                tunnelOuvert = false;
                ActionsF.carteVirtuelle.majTunnelOuverture(false);
                GameScene.gProcedures.tunnel.terminer();
            }
        }

        public void waitToOpen()
        {
            if (!VarG.modePause)
            {
            }
        }

        public void ouvrirTunnel()
        {
            if (!tunnelOuvert)
            {
                tunnelOuvert = true;
                ActionsF.carteVirtuelle.majTunnelOuverture(true);
            }

            // The tunnel procedure is ended even when the tunnel was already open.
            GameScene.gProcedures.tunnel.terminer();
        }

        public void bruitageResolutionLabyrinthe()
        {
        }

        public void afficherTimerClef()
        {
            if (etat == 0)
            {
                execution();
            }
        }

        public void updateTimerClef()
        {
            if (etat == 0)
            {
                execution();
            }
        }

        #endregion

        #endregion

        #endregion
    }
