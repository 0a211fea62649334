/*
 * Drives a live 3D view window that follows Aelita's guide on Lyoko. canOpen checks that
 * VarG.aelita is virtualised and in a steady state, and stores her guide in g. updateTimersFast
 * runs continually: it turns the view on through setVisual while the window is open, or clears g,
 * turns the view off and closes once she is no longer virtualised. setVisual switches camera
 * pivot, culling mask, mask fade, audio and unstable box overlay together, and the actif flag
 * stops each switch from repeating. The update also aims the camera at a playing overvehicle, up
 * at a tower ahead, or back to level.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using DG.Tweening.Plugins.Options;
using EZCameraShake;

public class ActionsVisuelUHD : ActionsF{

    public FVisuelUHDPrefab graph;
    public int avancement;

    public bool appel_1_fois_par_virt;
    /// <summary>
    /// Guards setVisual so its on and off side effects run once per switch rather than every frame.
    /// </summary>
    public bool actif;

    public int lastSectorID;

    /// <summary>
    /// True while the camera is tilted up at a tower; every path that cancels the tilt or retargets
    /// the camera sets it back to false.
    /// </summary>
    static public bool rotateUp = false;
    CarteGraph cg;

    /// <summary>
    /// isLookingAtVehicle persists between updates, while confirmIsLookingAtVehicle is recomputed
    /// each update; a mismatch starts the turn back to level.
    /// </summary>
    bool isLookingAtVehicle, confirmIsLookingAtVehicle;

    public LyokoGuide g;
    public float originalYScale = 1f;

    /// <summary>
    /// Tracks whether the annex card is shown, so its open and close clips play once per change; it
    /// starts closed.
    /// </summary>
    bool annexeClose = true;

    public ActionsVisuelUHD(string REFfcp="", float crdX=0,  float crdY=0,string Nfenetre="unnamed",bool LYOKOCONNECTneed=false, int sizeX=0, int sizeY=0):base(REFfcp,crdX,crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY){}




    public override void initialisation(FContentPrefab fenetreGameObject ){

        graph = fenetreGameObject.GetComponent<FVisuelUHDPrefab>();
        originalYScale = graph.rawImageContainer.transform.localScale.y;

        graph.camPivot = GameScene.camPivotVisuel;
        graph.camVisuel = GameScene.camVisuel;

        graph.af = this;
        
        cg = graph.addCG();

        graph.scanLineJitterAnm = GameScene.camVisuel.GetComponent<Animator>();
        graph.camPivot.SetActive(false);

        graph.maskComplet.gameObject.SetActive(true);
        graph.maskComplet.DOFade(0.85f, 0);
        setVisual(false, true);

        graph.annexe.gameObject.SetActive(false);


        // This runs after setVisual, so the unstable box ends hidden with alpha 0 whatever
        // setVisual did to it.
        graph.unstableBox.SetActive(false);
        graph.unstableBox.GetComponent<CanvasGroup>().alpha = 0;
        graph.unstableBoxTXT.text = MSG.getWord("connexionEchec");
        graph.unstableBoxTXT2.text = MSG.getWord("envoyerVisuel_description");
        graph.unstableBoxTXT3.text = MSG.getWord("towerInteriorNotAvailable");

    }






    /// <summary>
    /// If the window is already open, the already-running message is shown; if it can open, it
    /// opens; in any other case the visuelAelitaImpo report goes through ActionsAnomalie.
    /// </summary>
    public void tryToOpen()
    {
        if (isOpen())
        {
            MSG.affDEJAinit(MSG.getWName("visuelAelita"));
        }
        else if (canOpen())
        {
            execution();
        }
        else
        {
            ActionsAnomalie.executionMultiple("visuelAelitaImpo");
        }
    }

    public override void onOpenStarted()
    {
        graph.camPivot.SetActive(true);
        graph.maskComplet.DOFade(0.85f, 0);

        audioSourceFenetre.loop = false;
        graph.annexe.anim.Play("annexeCarteEmpty", 0, 1);
    }


    public override void onOpenFinished(){
        graph.annexe.gameObject.SetActive(false);
        graph.annexe.gameObject.transform.localScale = new Vector3(1,1,1);
        graph.carteanim.setLGref(VarG.aelita);

    }
    public override void onCloseStarted()
    {
        if (!annexeClose)
        {
            annexeClose = true;
            graph.annexe.anim.Play("annexeCarteClose");
        }
        setVisual(false);
        rotateUp = false;
    }

    public override void onCloseFinished()
    {
        
        actif = false;
        foreach(Territoire t in Territoire.liste)
        {
            if(t.elementTerritoiresUHD)
                t.elementTerritoiresUHD.gameObject.SetActive(false);
        }

        graph.annexe.gameObject.SetActive(false);

         graph.camPivot.SetActive(false);

    }




    public void setVisual(bool toON, bool direct = false, bool andClose = false)
    {
        if (toON)
        {
            if (!actif)
            {
                actif = true;
                graph.camPivot.SetActive(true);

                // Parenting to the guide's graph makes the camera follow it; g must already be
                // set, which canOpen does.
                graph.camPivot.transform.SetParent(g.graph.transform);
                graph.camPivot.transform.localRotation = Quaternion.identity;
                rotateUp = false;
                if (g.getTerritoire().elementTerritoiresUHD)
                    g.getTerritoire().elementTerritoiresUHD.gameObject.SetActive(true);

                graph.scanLineJitterAnm.Play("visuelUHD_in", -1, 0);
                graph.maskComplet.DOKill();
                // DOKill cancels any fade still running, so the mask now goes from its current
                // alpha to 0 over 3 seconds after a 0.5 second delay.
                graph.maskComplet.DOFade(0f, 3f).SetDelay(0.5f);


                audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonVisuelStartEnd);
                audioSourceFenetre.loop = true;
                audioSourceFenetre.clip = BanqueSonore.Instance.sonVisuelIdle;
                audioSourceFenetre.Play();

                graph.unstableBox.SetActive(true);

                graph.camVisuel.cullingMask = LayerMask.GetMask("territoireUHD");



                // The box is shown, then faded out over 0.2 seconds and deactivated when the fade
                // completes.
                graph.unstableBox.GetComponent<CanvasGroup>().DOFade(0, 0.2f).OnComplete(
                    () => { graph.unstableBox.SetActive(false); });

            }

            // The background colour is reassigned only when the territory Id differs from the last
            // one seen.
            if(lastSectorID != g.getTerritoire().Id)
            {
                graph.camVisuel.backgroundColor = g.getTerritoire().BgVisuelColor;
                lastSectorID = g.getTerritoire().Id;
            }

        }
        else
        {

            if (actif)
            {
                actif = false;

                graph.scanLineJitterAnm.Play("visuelUHD_out", -1, 0);


                audioSourceFenetre.loop = false;
                audioSourceFenetre.Stop();
                audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonVisuelStartEnd);
                graph.maskComplet.DOKill();
                // With andClose the mask goes opaque in 0.1 seconds and then closes the window;
                // otherwise it returns to 0.85 and cullingToZero then stops the camera rendering
                // any layer.
                if (andClose)
                {
                    graph.maskComplet.DOFade(1f, 0.1f).OnComplete(fermer);
                }
                else
                {
                    graph.maskComplet.DOFade(0.85f, 0.1f).OnComplete(cullingToZero);
                }

                graph.camPivot.transform.SetParent(GameScene.stage3D.transform);

            }


            // This runs on every off call, even when actif was already false, but fades the box in
            // only if it is not already active.
            if (!graph.unstableBox.activeSelf)
            {
                graph.unstableBox.GetComponent<CanvasGroup>().alpha = 0;
                graph.unstableBox.SetActive(true);
                graph.unstableBox.GetComponent<CanvasGroup>().DOFade(1, 0.2f);
            }
        }
    }

    void cullingToZero()
    {
        graph.camVisuel.cullingMask = 0;
    }




	/// <summary>
	/// g is assigned whenever Aelita is virtualised, even when the result is false. She is blocked
	/// when inconscient, InTour, in a tour transition, in the transporter, enCreationDestruction,
	/// enChute or not alone on her territory.
	/// </summary>
	bool canOpen(){
        if (VarG.aelita.isVirt()) {
            g = VarG.aelita.getGuide();
            if (VarG.aelita.isInconscient() || g.InTour || g.lgTransition ==  LgTransitions.tour || VarG.aelita.isInTransporteur() || g.enCreationDestruction|| g.enChute  || ! VarG.aelita.isAloneOnTerritoire()) {
                return false;
            }

            else if (g._currentVehicule)
            { if (g._currentVehicule.lgTransition == LgTransitions.tour ||  g._currentVehicule.InTour || g._currentVehicule.enChute || g._currentVehicule.enCreationDestruction)
                {
                    return false;
                }
            }
            return true;
		}
		return false;
	}




    /****** 
     * partie cycle de vie
        maj
    *******/
    public void updateTimerFromLG()
    {
        // Pushes the guide's PV, AP and ModeDefense into the carte graph only while the window is
        // open and g is set.
        if(isOpen() && g != null)
        {
            cg.maj(g.PV,g.AP,g.ModeDefense);
                     
        }
    }

    public override void updateTimersFast(){
        if (canOpen())
        {
             
            //appel en continu pendant que la fenetre est ouverte
            if (isOpen() && g.recyclable==false)
            {
                setVisual(true);

                // With etat 1 the annex follows the guide: it is closed when the guide has a com
                // card, and opened, activating its object first, when it has none.
                if (etat == 1)
                {
                    if (g.hasComCarte())
                    {
                        if (!annexeClose)
                        {
                            annexeClose = true;
                            graph.annexe.anim.Play("annexeCarteClose");
                        }
                    }
                    else if (annexeClose)
                    {
                        annexeClose = false;
                        if (!graph.annexe.gameObject.activeSelf)
                            graph.annexe.gameObject.SetActive(true);
                        graph.annexe.anim.Play("annexeCarteOpen");
                    }
                }

                //ce sont les seules sous-fenetres assurées d'etre en possession d'un LG

                if (g._currentVehicule)
                {
                    if (g._currentVehicule.nom == "overwing" || g._currentVehicule.nom == "overbike")
                    {
                        graph.camPivot.transform.localPosition = new Vector3(0, 1.4f, -0.5f);
                    }
                    else
                    {
                        graph.camPivot.transform.localPosition = new Vector3(0, 1.5f, -0.5f);
                    }
                }
                else
                {
                    graph.camPivot.transform.localPosition = new Vector3(0, 1.5f, -0.5f);
                }

                confirmIsLookingAtVehicle = false;
                if (g.listeEntitiesProx.Count > 0)
                {
                    // Takes the first nearby overvehicle whose UHD animator is playing. DOLookAt
                    // starts only when looking begins, aiming over 1 second at that vehicle's
                    // position as it is at that moment.
                    foreach(LyokoGuide overvProche in g.GetAllLgProx(LgTypes.Overv))
                    {
                        if(Overvehicule.getByName(overvProche.nom).isUHDanimatorPlaying())
                        {
                            if(!isLookingAtVehicle)
                            {
                                rotateUp = false;
                                graph.camPivot.transform.DOKill();
                                graph.camPivot.transform.DOLookAt(overvProche.graph.transform.position, 1f);
                                isLookingAtVehicle = true;
                            }
                            confirmIsLookingAtVehicle = true;
                            break;
                        }
                    }
                }
                // When no playing vehicle remains, the camera turns back to level over 1 second.
                if(!confirmIsLookingAtVehicle && isLookingAtVehicle)
                {
                    Debug.Log("STOPLOOKING");
                    isLookingAtVehicle = false;
                    graph.camPivot.transform.DOKill();                   
                    
                    graph.camPivot.transform.DOLocalRotate(Vector3.zero, 1f);
                }


                if(!isLookingAtVehicle)
                {
                    
                    Debug.DrawRay(graph.camVisuel.transform.position, graph.camVisuel.transform.forward, Color.red);

                    if (g.hasTowerProximity())
                    {
                        RaycastHit hitInfo;
                        // The ray is 30 units long and hits only territoireUHD colliders. A
                        // TourUHD hit tilts the pivot to -30 degrees pitch over 3 seconds, and any
                        // other outcome levels it over 2 seconds; rotateUp keeps these tweens from
                        // restarting each frame.
                        if (Physics.Raycast(graph.camVisuel.transform.position, graph.camVisuel.transform.forward, out hitInfo, 30f, LayerMask.GetMask("territoireUHD")))
                        {

                            if (hitInfo.transform.GetComponent<TourUHD>())
                            {
                                if (!rotateUp)
                                {
                                    rotateUp = true;
                                    graph.camPivot.transform.DOKill();
                                    graph.camPivot.transform.DOLocalRotateQuaternion(Quaternion.Euler(-30,0,0f), 3f);
                                }
                            }
                            else if (rotateUp)
                            {
                                rotateUp = false;
                                graph.camPivot.transform.DOKill();
                                graph.camPivot.transform.DOLocalRotate(Vector3.zero, 2f);
                            }
                        }
                        else if (rotateUp)
                        {
                            rotateUp = false;
                            graph.camPivot.transform.DOKill();
                            graph.camPivot.transform.DOLocalRotate(Vector3.zero, 2f);
                        }
                    }
                    else if(rotateUp)
                    {
                        rotateUp = false;
                        graph.camPivot.transform.DOKill();
                        graph.camPivot.transform.DOLocalRotate(Vector3.zero, 2f);
                    }
                    
                }

            }//enumeration des divers états et actions par tranche

        
            
        }
        else
        {  

            // When the view may not open, g is cleared and the view turned off. The window closes
            // only if Aelita is no longer virtualised, so in other blocked states it stays open
            // behind the unstable box.
            g = null;
            setVisual(false);
            if(!VarG.aelita.isVirt())
                fermer();
        }

    }//fin update





}
