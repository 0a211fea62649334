/*
 * Drives the virtual map window: it shows one territory at a time under the strategic camera,
 * follows map elements, and runs the locator that searches for a coordinate target before
 * revealing it. locstart stores the target in CRDLOC_Extract and plays the locator, and finLOC
 * checks the target, shows its sector, centres the camera on it and opens queued com windows.
 * afficherRawLocator switches between locate mode and free camera mode, and locateMode is set only
 * when each fade completes. updateTimers and updateTimersFast refresh tower triggers, camera
 * speeds and the coordinate marker on every tick, and locRaz clears the locator state after each
 * search or close.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

        public class ActionsCarteVirtuelle : ActionsF
    {
        #region variables

        /// <summary>
        /// Map window prefab found in initialisation; every locator text, the locator panel and the
        /// collider toggle go through it.
        /// </summary>
        public FCarteVirtuellePrefab graph;

        /// <summary>
        /// Territory currently shown on the map, or null; afficher_secteur is the only place that
        /// swaps it, and onCloseFinished clears it.
        /// </summary>
        public Territoire secteurAff;

        private UnityEngine.Object aaa;

        /// <summary>
        /// Set by locstart when a second request arrives while CRDLOC_Extract is still set.
        /// </summary>
        private bool secondary;
        public Camera cam;

        public bool dezoomCompletActif;

        private UnityEngine.Object ocDebug;

        public Camera camStrategic;
        private Camera camPanorama;

        public RtsCamera camStrategicRTS;
        public RtsCameraMouse camStrategicRTSmouse;
        public GameObject targetCrd;
        public CibleOver cibleOver;

        /// <summary>
        /// Passed to rawLocator.confirmLoc; true when the located warrior is virtualised with a com
        /// window, or a materialised vehicle's driver has one.
        /// </summary>
        private bool acceleratedLoc;
        public bool localisation_en_cours;
        /// <summary>
        /// True while the locator panel is shown; lockCamControl and the map sizing in
        /// afficherRawLocator are skipped or chosen by it, and it changes only in affComplete and
        /// desaffComplete.
        /// </summary>
        public bool locateMode = true;
        /// <summary>
        /// Invisible element placed at a bare coordinate target so centrer has something to follow
        /// when the target is neither a warrior, a vehicle nor a tower.
        /// </summary>
        public GameObject localisateurCRD;
        public TargetFX FXtarget;

        /// <summary>
        /// Target of the running locator; null means no search is in progress, and locRaz clears
        /// it.
        /// </summary>
        public CRDManager CRDLOC_Extract;
        public LayerMask mask;
        public RaycastHit hit;

        #endregion

        #region localiser

        #region menu

        /// <summary>
        /// Warriors whose com windows finLOC opens once the search ends, if they are virtualised in
        /// the target territory.
        /// </summary>
        public List<LyokoGuerrier> loc_comToOpen = new List<LyokoGuerrier>();
        public int toursAvantFermeture = 3;
        public int toursAvantOuverture = 3;

        #endregion

        /// <summary>
        /// Starts at -99, outside every sensitivity case, so the first updateTimers pass with an
        /// active mouse controller always applies the saved speeds.
        /// </summary>
        public int currentCamSensibility = -99;
        /// <summary>
        /// Cleared by finLOC and set again by locRaz.
        /// </summary>
        public bool logoCanChange = true;

        public ActionsCarteVirtuelle(
            string REFfcp = "",
            float crdX = 0f,
            float crdY = 0f,
            string Nfenetre = "unnamed",
            bool LYOKOCONNECTneed = false,
            int sizeX = 0,
            int sizeY = 0)
            : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
        {
        }

        #endregion

        #region methods

        #region debug

        #endregion

        #region initialisation

        /// <summary>
        /// Builds the locator element, looks up the scene cameras and markers by name, and starts
        /// with the locator panel visible and the collider hidden.
        /// </summary>
        public override void initialisation(FContentPrefab fenetreGameObject)
        {
            localisateurCRD = new GameObject("localisateurCRD");
            localisateurCRD.AddComponent<LyokoElement>();
            FXtarget = GameObject.Find("FXtarget").GetComponent<TargetFX>();
            localisateurCRD.AddComponent<FollowOnClick>();

            graph = fenetreGameObject.GetComponent<FCarteVirtuellePrefab>();

            dezoomCompletActif = false;
            camStrategic = GameObject.Find("RTCam_Strategic").GetComponent<Camera>();
            camPanorama = GameObject.Find("PositionCamPanorama").GetComponent<Camera>();
            graph.rawLocator.camLocator = GameObject.Find("RTCam_Locator");
            mask = LayerMask.GetMask("territoireVmap");
            targetCrd = GameObject.Find("TargetCRD");
            cibleOver = GameObject.Find("CibleOver").GetComponent<CibleOver>();
            targetCrd.SetActive(false);

            // Clears the hover marker at start; desaff is given null because no element is hovered
            // yet.
            cibleOver.desaff(null);

            graph.rawLocator.camLocator.GetComponent<Camera>().enabled = true;
            graph.rawCollider.SetActive(false);
            graph.rawLocator.gameObject.SetActive(true);

            camPanorama.enabled = false;

            camStrategicRTS = camStrategic.GetComponent<RtsCamera>();
            // When the camera stops following a transform, endCenter hides the zone that centrer
            // showed on an activated tower.
            camStrategicRTS.OnEndFollow = t => {
                endCenter(t);
            };
            graph.rawLocator.nomTarget.text = string.Empty;
            // Only has an effect when locateMode is false, so it changes nothing while the locator
            // is showing.
            lockCamControl(true);
        }

        #endregion

        #region controles

        /// <summary>
        /// Enables the mouse camera controller only outside locate mode; in locate mode the
        /// controller is left as it is.
        /// </summary>
        public void lockCamControl(bool locked)
        {
            if (!locateMode)
            {
                camStrategicRTSmouse = camStrategic.GetComponent<RtsCameraMouse>();
                camStrategicRTSmouse.enabled = !locked;
            }
        }

        public void affichageCible(LyokoElement le)
        {
            cibleOver.SetPoint(le);
        }

        public void clicCible()
        {
        }

        public void desaffichageCible(LyokoElement le)
        {
            cibleOver.desaff(le);
        }

        /// <summary>
        /// Undoes the zoneNoVirtAFF(true) call made by centrer; transforms without a Tour component
        /// are ignored.
        /// </summary>
        public void endCenter(Transform followTransform)
        {
            if (followTransform.gameObject.GetComponent<Tour>() != null)
            {
                followTransform.gameObject.GetComponent<Tour>().zoneNoVirtAFF(false);
            }
        }

        public void majTunnelOuverture(bool ouvrir)
        {
        }

        #endregion

        #region fonctionFermeture

        /// <summary>
        /// Locks the camera first, then drops any running search so a reopened map starts with no
        /// target.
        /// </summary>
        public override void onCloseStarted()
        {
            lockCamControl(true);
            locRaz();
        }

        /// <summary>
        /// Restores the locator panel and empty target name, so the next opening starts in locate
        /// mode when the map was in free mode.
        /// </summary>
        public override void onCloseFinished()
        {
            if (secteurAff)
            {
                secteurAff.affichageMer(false);
            }

            secteurAff = null;
            afficherRawLocator(true);
            graph.rawLocator.nomTarget.text = string.Empty;
        }

        #endregion

        #region fonctionsElements

        /// <summary>
        /// Moves the strategic camera into the given territory; a null or already shown territory
        /// leaves the camera as it is, and null clears secteurAff.
        /// </summary>
        private void afficher_secteur(Territoire secteur)
        {
            if (secteur != null)
            {
                Debug.Log($"afficher_secteur {secteur.Nom}");
            }

            if (secteur != null && secteurAff != secteur)
            {
                Debug.Log($"afficher_secteurSUITE {secteur.Nom}");
                if (secteurAff != null)
                {
                    secteurAff.affichageMer(false);
                }

                // Follow is ended and selections in the old sector cleared before the swap,
                // because the camera is reparented to the new sector's graph.
                camStrategicRTS.EndFollow();
                LyokoElement.DeselectAll(secteurAff);
                secteurAff = secteur;
                camStrategic.transform.SetParent(secteur.graph.transform);
                // Camera sits 500 units above the sector origin and looks at the same height, e.g.
                // a sector at y = 40 gives lookHeight 540.
                camStrategicRTS.lookHeight = secteur.graph.transform.position.y + 500f;
                camStrategic.transform.localPosition = Vector3.zero + Vector3.up * 500f;
                secteurAff.affichageMer(true);
                ActionsF.carteVirtuelle.UpdateName();
                graph.GetComponent<OverCheck>().UpdateAfterLocMode();
            }
            else if (secteurAff != secteur)
            {
                secteurAff = null;
            }
        }

        //OLD
        public void majAff_lyokoG()
        {
        }

        /// <summary>
        /// Focuses the camera on an element and brings up the com windows of the guides linked to
        /// it; the whole call is skipped while the game is paused.
        /// </summary>
        public void centrer(LyokoElement le)
        {
            if (!VarG.modePause)
            {
                // Follow setup, sound and effect run only when the element is not already
                // followed; the com window steps below run on every call.
                if (camStrategicRTS.FollowTarget != le.gameObject.transform)
                {
                    GameScene.objectiveLine.SetNull();

                    le.gameObject.GetComponent<FollowOnClick>().OnMouseDown();

                    if (le.elementType == ElementTypes.Tour)
                    {
                        // Towers get a larger look-at offset (10) than other elements (1.5).
                        camStrategicRTS.LookAtHeightOffset = 10f;
                        // An activated tower also shows its zone; endCenter hides it again once
                        // the follow ends.
                        if (le.gameObject.GetComponent<Tour>().isActivatedBy("xana"))
                        {
                            le.gameObject.GetComponent<Tour>().zoneNoVirtAFF(true);
                        }
                    }
                    else
                    {
                        camStrategicRTS.LookAtHeightOffset = 1.5f;
                    }

                    audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonLyokoGuideBip);
                    FXtarget.FX_at(le);
                }

                // For a tower, each guide inside it brings its com window forward or opens one; an
                // Overv guide does this for each of its nested guides instead of itself.
                if (le.elementType == ElementTypes.Tour)
                {
                    foreach (var L in LyokoGuide.liste)
                    {
                        if (L.InTour && (L.id_UNIV_tourEntrable == le.gameObject.GetComponent<Tour>().ID_universel))
                        {
                            if (L.lgType == LgTypes.Overv)
                            {
                                foreach (var lgv in L.nestedLG)
                                {
                                    if (lgv.hasComCarte())
                                    {
                                        ActionsComCarte.getByID(lgv.numero_Ca).pushFront();
                                    }
                                    else
                                    {
                                        ActionsComCarte.openFor(lgv.nom, true);
                                    }
                                }
                            }
                            else
                            {
                                if (L.hasComCarte())
                                {
                                    ActionsComCarte.getByID(L.numero_Ca).pushFront();
                                }
                                else
                                {
                                    ActionsComCarte.openFor(L.nom, true);
                                }
                            }
                        }
                    }
                }

                // For a guide element, only the Res and Overv types open com windows; other guide
                // types open none.
                if (le.elementType == ElementTypes.LyokoGuide)
                {
                    LyokoGuide LG = le.gameObject.GetComponent<LyokoGuide>();
                    if (LG.lgType == LgTypes.Res)
                    {
                        if (LG.hasComCarte())
                        {
                            ActionsComCarte.getByID(LG.numero_Ca).pushFront();
                        }
                        else
                        {
                            ActionsComCarte.openFor(LG.nom, true);
                        }
                    }

                    if (LG.lgType == LgTypes.Overv)
                    {
                        foreach (var lgv in LG.nestedLG)
                        {
                            if (lgv.hasComCarte())
                            {
                                ActionsComCarte.getByID(lgv.numero_Ca).pushFront();
                            }
                            else
                            {
                                ActionsComCarte.openFor(lgv.nom, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the coordinate marker on the ground under the camera target while it is shown, by
        /// casting 2000 units down from 500 units above the target against the territory layer.
        /// </summary>
        public override void updateTimersFast()
        {
            if (targetCrd.activeSelf)
            {
                if (Physics.Raycast(camStrategicRTS.CameraTarget.transform.position + Vector3.up * 500f, Vector3.down,
                    out hit, 2000f, mask))
                {
                    Debug.DrawLine(
                        camStrategicRTS.CameraTarget.transform.position + Vector3.up * 500f + Vector3.down, hit.point,
                        Color.red);
                    // Target y + 500 - hit distance is the hit height: a target at y = 100 and
                    // ground at y = 50 gives 600 - 550 = 50.
                    targetCrd.transform.position = camStrategicRTS.CameraTarget.transform.position +
                                                   Vector3.down * hit.distance +
                                                   Vector3.up * 500f;
                }
                else
                {
                    // With no ground under the target the marker is parked 200 units below it.
                    targetCrd.transform.position =
                        camStrategicRTS.CameraTarget.transform.position + Vector3.down * 200f;
                }
            }
        }

        /// <summary>
        /// Refreshes tower triggers of the shown sector, then applies a changed camera sensitivity.
        /// </summary>
        public override void updateTimers()
        {
            if (etat == 1u && secteurAff != null)
            {
                foreach (Tour T in secteurAff.listeTours)
                {
                    if (camStrategic.enabled)
                    {
                        // A tower's long distance trigger is on only beyond 200 units from the
                        // strategic camera, and off for all towers while that camera is disabled.
                        if (Vector3.Distance(T.transform.position, camStrategic.transform.position) > 200f)
                        {
                            T.longDistanceTrigger.SetActive(true);
                        }
                        else
                        {
                            T.longDistanceTrigger.SetActive(false);
                        }
                    }
                    else
                    {
                        T.longDistanceTrigger.SetActive(false);
                    }
                }
            }

            // Applied only when the saved value differs from the last applied one and the mouse
            // controller is active; a value outside 0 to 3 keeps the old speeds but is still
            // recorded, so it is not retried.
            if (SavedPreferences.camSensibility.currentValue != currentCamSensibility &&
                camStrategicRTSmouse != null &&
                camStrategicRTSmouse.isActiveAndEnabled)
            {
                switch (SavedPreferences.camSensibility.currentValue)
                {
                    case 0:
                        camStrategicRTSmouse.MoveSpeed = 250;
                        camStrategicRTSmouse.PanSpeed = 250;
                        camStrategicRTSmouse.RotateSpeed = 250;
                        camStrategicRTSmouse.TiltSpeed = 250;
                        camStrategicRTSmouse.ZoomSpeed = 2000;
                        break;
                    case 1:
                        camStrategicRTSmouse.MoveSpeed = 400;
                        camStrategicRTSmouse.PanSpeed = 400;
                        camStrategicRTSmouse.RotateSpeed = 400;
                        camStrategicRTSmouse.TiltSpeed = 400;
                        camStrategicRTSmouse.ZoomSpeed = 5000;
                        break;
                    case 2:
                        camStrategicRTSmouse.MoveSpeed = 1000;
                        camStrategicRTSmouse.PanSpeed = 1000;
                        camStrategicRTSmouse.RotateSpeed = 1000;
                        camStrategicRTSmouse.TiltSpeed = 1000;
                        camStrategicRTSmouse.ZoomSpeed = 10000;
                        break;
                    case 3:
                        camStrategicRTSmouse.MoveSpeed = 1400;
                        camStrategicRTSmouse.PanSpeed = 1400;
                        camStrategicRTSmouse.RotateSpeed = 1400;
                        camStrategicRTSmouse.TiltSpeed = 1400;
                        camStrategicRTSmouse.ZoomSpeed = 16000;
                        break;
                }

                currentCamSensibility = SavedPreferences.camSensibility.currentValue;
            }
        }

        //OLD
        public void updateCache(Territoire T)
        {
        }


        /// <summary>
        /// Ends any follow and clears the objective line; nothing happens when not following.
        /// </summary>
        public void stopCentrage()
        {
            if (camStrategicRTS.IsFollowing)
            {
                camStrategicRTS.EndFollow();
                GameScene.objectiveLine.SetNull();
            }
        }

        /// <summary>
        /// Ends the follow only when g is the followed object, but clears the objective line
        /// whenever a follow is running.
        /// </summary>
        public void stopCentrageFor(GameObject g)
        {
            if (camStrategicRTS.IsFollowing)
            {
                if (g == camStrategicRTS.FollowTarget.gameObject)
                {
                    camStrategicRTS.EndFollow();
                }

                GameScene.objectiveLine.SetNull();
            }
        }

        #endregion

        #region fonctionsLocalisateurCRD

        /// <summary>
        /// Resets the search: target, queued com windows, locator display and the coordinate texts.
        /// </summary>
        public void locRaz()
        {
            CRDLOC_Extract = null;
            graph.rawLocator.razLoc();
            loc_comToOpen.Clear();
            graph.rawLocator.crdX.text = "0000";
            graph.rawLocator.crdZ.text = "-0000";
            localisation_en_cours = false;
            logoCanChange = true;
        }

        /// <summary>
        /// Toggles the coordinate marker that updateTimersFast keeps on the ground.
        /// </summary>
        public void displayCRD()
        {
            if (targetCrd.activeSelf)
            {
                targetCrd.SetActive(false);
            }
            else
            {
                targetCrd.SetActive(true);
            }
        }

        /// <summary>
        /// Prints the floored local x and z of the camera target, e.g. 12.7 and -3.2 give "12 -4",
        /// then moves the marker there and plays the target effect.
        /// </summary>
        public void printCRD()
        {
            MSG.aff2(MSG.getWord("crd") + " " +
                     Mathf.FloorToInt(camStrategicRTS.CameraTarget.localPosition.x).ToString() +
                     " " + Mathf.FloorToInt(camStrategicRTS.CameraTarget.localPosition.z).ToString());
            targetCrd.transform.position = camStrategicRTS.CameraTarget.position;
            FXtarget.FX_at(targetCrd.GetComponent<LyokoElement>());
        }

        /// <summary>
        /// Starts a search for CRDv, or, while one is running, treats CRDv as a secondary request
        /// added to it.
        /// </summary>
        public void locstart(CRDManager CRDv)
        {
            // A search is running, so CRDv is not stored; the checks below keep using the first
            // target.
            if (CRDLOC_Extract != null)
            {
                secondary = true;
            }
            else
            {
                secondary = false;
                acceleratedLoc = false;
                CRDLOC_Extract = CRDv;
            }

            if (isOpen(false))
            {
                // Secondary request: only CRDv's warrior is queued, and acceleration and locator
                // position are worked out again from the stored target, not from CRDv.
                if (secondary)
                {
                    if (CRDLOC_Extract.getLyokoGuerrier() != null)
                    {
                        if (CRDv.getLyokoGuerrier() != null)
                        {
                            loc_comToOpen.AddMany(CRDv.getLyokoGuerrier());
                        }
                        if (CRDLOC_Extract.getLyokoGuerrier().isVirt() &&
                            CRDLOC_Extract.getLyokoGuerrier().getGuide().hasComCarte())
                        {
                            acceleratedLoc = true;
                        }
                        else
                        {
                            acceleratedLoc = false;
                        }
                    }
                    else if (CRDLOC_Extract.getOverVehicule() != null)
                    {
                        // Acceleration needs the vehicle materialised, a driver present, and that
                        // driver's guide holding a com window.
                        if (CRDLOC_Extract.getOverVehicule().isMater() && CRDLOC_Extract.getOverVehicule().getGuide()
                                ._currentVehiculeAction
                                .conducteurExistant() && LyokoGuide
                                .getByName(
                                    CRDLOC_Extract.getOverVehicule().getGuide()._currentVehiculeAction.getConducteur())
                                .hasComCarte())
                        {
                            acceleratedLoc = true;
                        }
                        else
                        {
                            acceleratedLoc = false;
                        }
                    }
                    else if (CRDLOC_Extract.getTour() == null && CRDLOC_Extract.getTerritoire())
                    {
                        localisateurCRD.transform.SetParent(CRDLOC_Extract.getTerritoire().graph.transform);
                        localisateurCRD.transform.localPosition = CRDLOC_Extract.getXYZloc();

                        graph.rawLocator.nomTarget.text = CRDLOC_Extract.getTerritoire().getNomTraduit();
                    }

                    graph.rawLocator.confirmLoc(acceleratedLoc);
                }
                else
                {
                    // First request: the target name and acceleration are set from whichever of
                    // warrior, vehicle, territory or tower the target holds, checked in that
                    // order.
                    if (CRDLOC_Extract.getLyokoGuerrier() != null)
                    {
                        Debug.Log("locStart: " + CRDLOC_Extract.getLyokoGuerrier().nom);
                        loc_comToOpen.AddMany(CRDLOC_Extract.getLyokoGuerrier());

                        graph.rawLocator.nomTarget.text = CRDLOC_Extract.getLyokoGuerrier().nom;
                        if (CRDLOC_Extract.getLyokoGuerrier().isVirt() &&
                            CRDLOC_Extract.getLyokoGuerrier().getGuide().hasComCarte())
                        {
                            acceleratedLoc = true;
                        }
                        else
                        {
                            acceleratedLoc = false;
                        }
                    }
                    else if (CRDLOC_Extract.getOverVehicule() != null)
                    {
                        graph.rawLocator.nomTarget.text = CRDLOC_Extract.getOverVehicule().nom;
                        if (CRDLOC_Extract.getOverVehicule().isMater())
                        {
                            if (CRDLOC_Extract.getOverVehicule().getGuide()._currentVehiculeAction.conducteurExistant())
                            {
                                if (LyokoGuide
                                    .getByName(
                                        CRDLOC_Extract.getOverVehicule().getGuide()._currentVehiculeAction
                                            .getConducteur()).hasComCarte())
                                {
                                    acceleratedLoc = true;
                                }
                                else
                                {
                                    acceleratedLoc = false;
                                }
                            }
                            else
                            {
                                acceleratedLoc = false;
                            }
                        }
                        else
                        {
                            acceleratedLoc = false;
                        }
                    }
                    else if (CRDLOC_Extract.getTour() == null)
                    {
                        if (CRDLOC_Extract.getTerritoire())
                        {
                            localisateurCRD.transform.SetParent(CRDLOC_Extract.getTerritoire().graph.transform);
                            localisateurCRD.transform.localPosition = CRDLOC_Extract.getXYZloc();

                            graph.rawLocator.nomTarget.text = CRDLOC_Extract.getTerritoire().getNomTraduit();
                        }
                    }
                    else
                    {
                        // Tower names show the sector id plus one, e.g. ID_de_secteur 0 displays
                        // as "<territory> 1".
                        graph.rawLocator.nomTarget.text = CRDLOC_Extract.getTerritoire().getNomTraduit() + " " +
                                                          (CRDLOC_Extract.getTour().ID_de_secteur + 1);
                    }

                    // When the map is in free mode and already shows the target's territory, the
                    // search ends at once without the end message.
                    if (isOpen(false) && secteurAff == CRDLOC_Extract.getTerritoire() && secteurAff != null &&
                        !locateMode)
                    {
                        finLOC(false);
                    }
                    else
                    {
                        // Otherwise the window is opened, the locator shown if needed, and the
                        // search marked as running until the locator confirms.
                        execution(false);
                        if (!locateMode)
                        {
                            afficherRawLocator(true);
                        }

                        localisation_en_cours = true;
                        graph.rawLocator.confirmLoc(acceleratedLoc);
                    }
                }
            }
            else
            {
                // Map not open: the target is dropped so the next locstart counts as a first
                // request.
                CRDLOC_Extract = null;
                GameScene.gProcedures.msg_pas_init_sansNom();
            }
        }

        /// <summary>
        /// true shows the locator panel only from free mode and false hides it only from locate
        /// mode; locateMode itself changes when the 0.5 second fade completes.
        /// </summary>
        public void afficherRawLocator(bool onOff)
        {
            if (onOff)
            {
                if (!locateMode)
                {
                    // Clears the shown sector, then shows the target's territory if a search is
                    // running.
                    afficher_secteur(null);
                    if (CRDLOC_Extract != null)
                    {
                        ActionsF.carteVirtuelle.afficher_secteur(CRDLOC_Extract.getTerritoire());
                    }
                    graph.rawLocator.gameObject.SetActive(true);
                    graph.rawLocator.GetComponent<CanvasGroup>().DOFade(1f, 0.5f).OnComplete(affComplete);
                    // The field of view jumps to 170 and tweens back to 60, giving a zoom-in each
                    // time the mode switches.
                    camStrategic.GetComponent<Camera>().fieldOfView = 170f;
                    camStrategic.GetComponent<Camera>().DOFieldOfView(60f, 0.5f);
                }
            }
            else
            {
                if (ActionsF.carteVirtuelle.locateMode)
                {
                    graph.rawCollider.SetActive(true);
                    graph.rawLocator.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).OnComplete(desaffComplete);
                    camStrategic.GetComponent<Camera>().fieldOfView = 170f;
                    camStrategic.GetComponent<Camera>().DOFieldOfView(60f, 1f);
                }
            }
        }

        /// <summary>
        /// End of the fade-in: locate mode is on, the mouse camera off and the window can be
        /// dragged again.
        /// </summary>
        private void affComplete()
        {
            locateMode = true;
            graph.rawCollider.SetActive(false);
            camStrategic.GetComponent<RtsCameraMouse>().enabled = false;
            fGameObject.GetComponent<DragPanel>().enabled = true;
        }

        /// <summary>
        /// End of the fade-out; skipped if the map or its locator is gone by then. The mouse camera
        /// is enabled only when OverCheck.dragBordersOfCarteV is false.
        /// </summary>
        private void desaffComplete()
        {
            if (this.graph.isActiveAndEnabled && graph.rawLocator)
            {
                ActionsF.journalJeremie.executerTuto("vmap");
                locateMode = false;
                localisation_en_cours = false;
                graph.rawLocator.gameObject.SetActive(false);
                if (!OverCheck.dragBordersOfCarteV)
                {
                    camStrategic.GetComponent<RtsCameraMouse>().enabled = true;
                }
                else
                {
                    camStrategic.GetComponent<RtsCameraMouse>().enabled = false;
                }
            }
        }

        /// <summary>
        /// Ends a search: it reports failure if the target cannot be shown, otherwise it shows its
        /// sector, centres on it and opens queued com windows; the search state is reset in both
        /// cases.
        /// </summary>
        public void finLOC(bool withEndMessage = true)
        {
            logoCanChange = false;
            // The search fails for a non-materialised vehicle, a non-virtualised warrior, an
            // unavailable tower or territory, or a target with no territory.
            if (CRDLOC_Extract.getOverVehicule() != null && !CRDLOC_Extract.getOverVehicule().isMater()
                                                         || CRDLOC_Extract.getLyokoGuerrier() != null &&
                                                         !CRDLOC_Extract.getLyokoGuerrier().isVirt()
                                                         || CRDLOC_Extract.getTour() != null && CRDLOC_Extract.getTour().getIndispo()
                                                         || CRDLOC_Extract.getTerritoire() != null && CRDLOC_Extract.getTerritoire().getIndispo()
                                                         || CRDLOC_Extract.getTerritoire() == null)
            {
                MSG.aff("localImpo");
                graph.rawLocator.errorLoc();
                ActionsAnomalie.executionMultiple("localisationImpo");
            }
            else
            {
                if (withEndMessage)
                {
                    MSG.aff("localTerm");
                }

                // The locator is hidden before the sector is shown, so afficherRawLocator(false)
                // only acts while locateMode is still true.
                afficherRawLocator(false);
                graph.rawLocator.razLoc();
                ActionsF.carteVirtuelle.afficher_secteur(CRDLOC_Extract.getTerritoire());

                // A warrior in a vehicle is centred on the vehicle rather than its guide; a
                // vehicle target is centred on its guide.
                if (CRDLOC_Extract.getLyokoGuerrier() != null)
                {
                    if (CRDLOC_Extract.getLyokoGuerrier().getGuide()._currentVehicule)
                    {
                        centrer(CRDLOC_Extract.getLyokoGuerrier().getGuide()._currentVehicule);
                    }
                    else
                    {
                        centrer(CRDLOC_Extract.getLyokoGuerrier().getGuide());
                    }
                }
                else if (CRDLOC_Extract.getOverVehicule() != null)
                {
                    centrer(CRDLOC_Extract.getOverVehicule().getGuide());
                }
                else if (CRDLOC_Extract.getTour() != null)
                {
                    centrer(CRDLOC_Extract.getTour());
                }
                else
                {
                    // Bare coordinate targets are centred on localisateurCRD, placed by locstart.
                    centrer(localisateurCRD.GetComponent<LyokoElement>());
                }

                foreach (LyokoGuerrier L in loc_comToOpen)
                {
                    if (L.isVirt() && L.getGuide().getTerritoire() == CRDLOC_Extract.getTerritoire())
                    {
                        ActionsComCarte.openFor(L.nom, false);
                    }
                }
            }

            locRaz();
            graph.rawLocator.nomTarget.text = string.Empty;
        }

        #endregion

        #endregion
    }
