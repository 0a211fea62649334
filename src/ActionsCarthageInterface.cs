/*
 * Loading interface window whose loading rate is set once the window has opened, higher in debug
 * mode. interrompre closes the window and raises the matching anomalies, and several hooks are
 * left empty.
 */
using DG.Tweening;
using UnityEngine;

    public class ActionsCarthageInterface : ActionsF
    {
        #region variables

        public MainTimer T_Intervale = new MainTimer(2);
        public FCarthageInterfacePrefab graph;
        public float tauxChargement;

        #endregion

        #region methodes

        #region initialisation

        #region constructeurs

        public ActionsCarthageInterface(string REFfcp = "", float crdX = 0f, float crdY = 0f,
            string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0)
            : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
        {
        }

        #endregion

        public override void initialisation(FContentPrefab fenetreGameObject)
        {
            graph = fenetreGameObject.GetComponent<FCarthageInterfacePrefab>();
        }

        public override void onOpenStarted()
        {
        }

        public override void onOpenFinished()
        {
            if (VarG.debug)
            {
                // Debug runs load five times faster, 0.005 per step against 0.001.
                tauxChargement = 0.005f;
            }
            else
            {
                tauxChargement = 0.001f;
            }
        }

        #endregion

        #region fonctionsTerminal

        public void avancement()
        {
            if (!VarG.modePause)
            {
            }
        }

        /// <summary>
        /// Message, window close and anomaly trigger run in that order.
        /// </summary>
        public void interrompre()
        {
            MSG.aff("interruptionInterface");
            fermer();
            ActionsAnomalie.executionMultiple("interruptionInterface");
        }

        public override void onCloseStarted()
        {
        }

        #endregion

        #endregion
    }
