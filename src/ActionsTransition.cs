/*
 * Runs the transfer window, a row of nine cells in graph.transfcases. Cells 0–4 hold the names of
 * LyokoGuerrier entries that are transferring, scanned, virtualized or in the frontier, and cells
 * 5–8 are fixed to sectors, devirt, diffvirt and virt. casevirt is the hub: choosing a cell stores
 * it in caseAffichee, refreshes labels through updateCasesNoms and UpdateTextesCases, and switches
 * animators, panels and the companion scan card carteScannTrans to match. Scans, the choice of
 * virt target (the setVirtCRD_* methods writing into GameScene.gVirtData) and the virt/devirt
 * completions in endAnimVirt and terminer_devirt all check the shared procedure flags in
 * GameScene.gProcedures and the global lists in VarG before acting. graph and the objects looked
 * up by name are set only in initialisation, so it has to run before the other methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
public class ActionsTransition : ActionsF {

	/// <summary>
	/// Forwards every window parameter unchanged to ActionsF; this class adds no construction logic
	/// of its own.
	/// </summary>
	public ActionsTransition(string REFfcp="",float crdX = 0f,float crdY = 0f,string Nfenetre = "unnamed",bool LYOKOCONNECTneed = false,int sizeX = 0,int sizeY = 0):
	base(REFfcp,crdX,crdY,Nfenetre,LYOKOCONNECTneed,sizeX,sizeY){
	}
	
	/// <summary>
	/// Component on the window prefab that holds the animators, images and lists used here;
	/// assigned in initialisation and read by the other methods, so it must be set first.
	/// </summary>
	public FTransitionPrefab graph;
	private int idInterval;
	
	/// <summary>
	/// Index of the selected cell: 0–4 are warrior cells, 5 sectors, 6 devirt, 7 diffvirt and 8
	/// virt, matching the fixed labels written in updateCasesNoms.
	/// </summary>
	public int caseAffichee=0;
	/// <summary>
	/// Cell that onOpenStarted selects on the next opening. It is reset to 0 right after, so a
	/// value given through setForceCaseVirt_OnOpening affects one opening only. shouldCardBeReduced
	/// also reads it.
	/// </summary>
	private int forceCaseVirtOpen=0;
	/// <summary>
	/// Sector shown in the sector view. Null means the view is in its initial state, which makes
	/// displaySector play the start animation instead of the change animation.
	/// </summary>
	public Territoire sectorDisplayed;
	/// <summary>
	/// Set when virtualiser starts the virt animation and cleared only in terminer_virt; while it
	/// is true, further virtualiser calls do nothing.
	/// </summary>
	private bool virtInProgress=false;
	public bool autoCloseVirtDevirt=false;//fermer l'action une fois le virt ou le devirt terminé
	public AudioSource channel = new AudioSource ();
    [HideInInspector]
    public GameObject transLG;//transparent lyokoguerrier
    /// <summary>
    /// Empty unless a warrior cell is displayed. casevirt clears it on every accepted cell change,
    /// and majEffacement and updateFrontCharge act only on this name.
    /// </summary>
    public string nomLG_choisi = string.Empty;//si la case à choisit est un lyokoguerriŕ alors on l'affiche en transpérence
    /// <summary>
    /// Y component of the shader vector _centralspot2, read at initialisation. majEffacement adds
    /// it to every y it writes, so the effect stays relative to the model's starting value. It is
    /// static, so all instances share the last value read.
    /// </summary>
    private static float baseDecalage;
    /// <summary>
    /// Charge seen on the previous updateFrontCharge call, used so the charge sound plays only when
    /// the value moves.
    /// </summary>
    private float lastSavedCharge;
	/// <summary>
	/// Looks up the scene objects by name and leaves them hidden but ready. The map camera's Camera
	/// and H_camera components are enabled while its GameObject is deactivated, so casevirt only
	/// has to toggle SetActive for cells 5–8.
	/// </summary>
	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph=fenetreGameObject.GetComponent<FTransitionPrefab>();
        graph.frontiereCarreauxSept.relatedAudioSource = audioSourceFenetre;
        graph.adnMix.Play ("adnOff");
		graph.camera_LyokoMap=GameObject.Find("RTCam_LyokoMap");
		graph.camera_LyokoMap.GetComponent<Camera> ().enabled = true;
		graph.camera_LyokoMap.GetComponent<H_camera> ().enabled = true;
		graph.camera_LyokoMap.gameObject.SetActive (false);

		graph.separatedSectorElements=GameObject.Find("SeparatedSectorElements");
		graph.sectorMeshFilter=GameObject.Find("3D_sectorMeshSeparated").GetComponent<MeshFilter>();
		transLG= GameObject.Find ("transLG");
		sectorDisplayed = null;

		graph.separatedSectorElements.SetActive (false);
		graph.choiceLG.CallInit ();
		if (!graph.virtFond.GetComponent<Animator> ().enabled) {
			graph.virtFond.GetComponent<Animator> ().enabled = true;
		}
		foreach (GameObject a in graph.camSectorInsideListe) {
			a.GetComponent<RawImage>().color=GameScene.colorParameters.whiteTransparent;
		}

		// A DOFade with duration 0 hides the green strip at once; endChangeSector later fades it
		// in from this zero alpha.
		graph.virtFond.barretteVerteSector.GetComponent<Image>().DOFade (0f,0f);
        baseDecalage = transLG.GetComponent<TransLG>().LGModel.GetComponent<MeshRenderer>().material.GetVector("_centralspot2").y;
    }
	public override void onOpenCall(){
		if (BarreTransfert.moved) {
			BarreTransfert.deplacementbarretransf ();
		}

	}
	public override void onOpenStarted(){
		carteScannTrans.setTheParent ();
		graph.choiceLG.gameObject.SetActive (false);
   
		updateCasesNoms();
		
		// If the cell about to be shown holds a warrior who is not transferring, the card is
		// flagged scannedWhenOpen before ouvrir runs, so the flag is already in place when the
		// card opens.
		if (LyokoGuerrier.isLyokoGuerrier (graph.transfcases [forceCaseVirtOpen].txtC.text)
		    && !LyokoGuerrier.getByName (graph.transfcases [forceCaseVirtOpen].txtC.text).isTransf ()) {
			ActionsF.carteScannTrans.scannedWhenOpen=true;			
		}
		ActionsF.carteScannTrans.ouvrir();


		graph.choiceLG.gameObject.SetActive(false);
		graph.cbvert.Play("cbVertanimOff");
		graph.pouls.gameObject.SetActive(false);
		graph.tableauxBleus.gameObject.SetActive(true);
		graph.tableauxJauges.StopCoroutine("AnimationTableaux");
		graph.tableauxJauges.gameObject.SetActive(false);
		graph.virtFond.gameObject.SetActive(false);
		graph.anomalie.SetActive(false);

		//reinitialisation de la liste des scannés pour la virtualisation
		GameScene.gVirtData.raz ();
		// Clearing the sector lets the next displaySector take its initial path; the sector mesh
		// is emptied with it.
		sectorDisplayed = null;
		graph.sectorMeshFilter.sharedMesh=null;
		graph.surlum.SetActive (true);
		UpdateTextesCases ();
		// Selects the forced cell without the button flag, so no selection message is shown. The
		// forced index is then reset, so the next opening starts on cell 0.
		casevirt(forceCaseVirtOpen,false);
		setForceCaseVirt_OnOpening(0);
	}
	public void setForceCaseVirt_OnOpening(int a){
		forceCaseVirtOpen=a;
	}

	public override void onOpenFinished(){
		GameScene.gProcedures.transition.initialiser();
	}

	/// <summary>
	/// The card is closed first, then a running diffvirt is reset, then the virt and transition
	/// procedures are ended.
	/// </summary>
	public override void onCloseStarted(){
		ActionsF.carteScannTrans.fermer();
		if (GameScene.gProcedures.diffvirt.isActivated()) {
			DiffVirtManager.raz();
		}
		GameScene.gProcedures.virt.terminer();
		GameScene.gProcedures.transition.terminer();
	}
	/// <summary>
	/// Clears the global scan flag so casevirt and scannexecut are no longer refused. It also
	/// resets the text animator speeds, which casevirt raises to 2 or 3 for warrior cells, and
	/// empties the scanners still in scan.
	/// </summary>
	public override void onCloseFinished(){
		VarG.scannencours=false;
		graph.surlum.SetActive (false);
		graph.casetextebas.speed=1.5f;
		graph.casetextevirt.speed=1.5f;
		icvertanim (true);
		terminer_virt();
		sectorDisplayed = null;
		Scanner.viderEnScan ();

	}
	
	
	/// <summary>
	/// Rebuilds cell labels and highlights. Cells 5–8 get fixed labels. The other cells are cleared
	/// and refilled by packing, in LyokoGuerrier.liste order, only warriors that are transferring,
	/// scanned, virtualized or in the frontier into the lowest free cell. Example: if liste[0] is
	/// idle and liste[1] is scanned, liste[1]'s name lands in cell 0 with the scan highlight and
	/// cell 1 stays empty.
	/// </summary>
	public void updateCasesNoms(){

		int i = 0;int o = 0;LyokoGuerrier lgt;
		foreach(TransfCase t in graph.transfcases){
			// Selection visuals follow caseAffichee, which casevirt sets before calling this
			// method.
			if(i==caseAffichee){
				graph.transfcases [i].caseSelect ();
			}else{
				graph.transfcases [i].caseUnSelect ();
			}
			if(i==8){
                //virt
                t.txtC.text = "virt";
			} else if(i==7){
                //virt2
                t.txtC.text = "diffvirt";
			} else if(i==6){
                //devirt
                t.txtC.text = "devirt";
			} else if(i==5){
                //sect
                t.txtC.text = "sectors";
			}else{
				t.txtC.text=string.Empty;
				if(i<LyokoGuerrier.liste.Count){
					lgt=LyokoGuerrier.liste[i];
					t.illumineOff();
					if(lgt.isTransf()|| lgt.isScann() || lgt.isVirt() || lgt.isFront()){
						// Writes into cell o, not i. o advances only for shown warriors, so it
						// never exceeds i, and cells already cleared earlier in the loop are
						// refilled from the front.
						graph.transfcases[o].txtC.text=lgt.nom;
						if(lgt.isScann()){
							graph.transfcases[o].illumineScann();
						}else if(lgt.isVirt() || lgt.isFront()){
							graph.transfcases[o].illumineVirt();
						}else{
							graph.transfcases[o].illumineTransf();
						}
						o++;
					}else{
						t.illumineOff();
					}
				}else{
					t.illumineOff();
				}
			}

		i++;
		}
	}

	/// <summary>
	/// Releases the scan lock that scannexecut sets, so casevirt and new scans can run again.
	/// </summary>
	public void endAnimScan(){
		VarG.scannencours = false;
		graph.barrecharggauche.CrossFade("ChargeGaucheTransApparition",0.2f);
		graph.icperso.Play("icPersoAnimOnScan");
	}
    /// <summary>
    /// Starts a scan of the named warrior from its cell. With canAutoOpen the window is opened
    /// first if it is closed; otherwise a closed window only shows the transition not-initialised
    /// message. The warrior is found by matching cell labels, so it must currently appear in a
    /// cell. The scan is refused while another scan runs, and also when the warrior is already
    /// scanned, in the frontier or virtualized.
    /// </summary>
    public void scannexecut(string nomperso = "", bool canAutoOpen = false)
    {
        if (ActionsF.transition.isOpen(false) || canAutoOpen)
        {
            if (!ActionsF.transition.isOpen(false))
            {//on ouvre la fenetre si elle est fermée
                ActionsF.transition.execution(false);
            }
            LyokoGuerrier lg = LyokoGuerrier.getByName(nomperso);
            if (VarG.scannencours == false)
            {
                int i = 0;
                foreach (TransfCase t in graph.transfcases)
                {
                    if (t.txtC.text == nomperso)
                    {
                        if (!lg.isScann() && !lg.isFront())
                        {
                            if (!lg.isVirt())
                            {
                                // The cell is selected before scannencours is set, because
                                // casevirt refuses to change cell while a scan is running.
                                casevirt(i, true);
                                VarG.scannencours = true;
                                graph.tableauxBleus.GetComponent<Animator>().Play("activTableauBleu");
                                ActionsF.carteScannTrans.scanner();
                                graph.choiceLG.setCostume(lg.getCostumeName());
                                graph.choiceLG.transLG_anim.Play("TransLG_scan");
                                graph.choiceLG.transLG.StartRotationNoRewind();
                                lg.scanner();
                                updateCasesNoms();
                            }
                            else
                            {
                                MSG.aff2(nomperso + " " + MSG.getWord("Dejascanvirt"));
                            }
                        }
                        else
                        {
                            MSG.aff2(nomperso + " " + MSG.getWord("deja") + " " + MSG.getWord("scanned"));
                        }
                        // Stops at the first matching label; i is the index of that cell, used
                        // above.
                        break;
                    }
                    i++;
                }
            }
            else
            {
                MSG.aff2(MSG.getWord("scanIndispo") + "- " + MSG.getWord("autreScan"));
            }
        }else{
			GameScene.gProcedures.transition.msg_pas_init();
		}
	}

	public void icvertanim(bool b){
	}
	/// <summary>
	/// Checks in order: transition procedure active, virt procedure active, Carthage access when
	/// Carthage is the target, no virt already running, and at least one scanned name. Only then
	/// does it start the virt animation. virtInProgress stays set until terminer_virt, which
	/// endAnimVirt calls.
	/// </summary>
	public void virtualiser(){
		if (GameScene.gProcedures.transition.etat){
			if(GameScene.gProcedures.virt.etat){
				if(GameScene.gVirtData.territoire==VarG.carthage && !GameScene.gProcedures.carthageAccess.etat){
					GameScene.gProcedures.carthageAccess.msg_pas_init();
				}else{
					if (!virtInProgress) {
						if (VarG.scannliste.Count>0) {
							graph.virtFond.gameObject.GetComponent<Animator> ().Play ("virtFondEarthLyoko_anm");
							virtInProgress = true;
							BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot (BanqueSonore.Instance.sonVirt);
						} else {
							MSG.aff2 (MSG.getWord ("virtualization") + " " + MSG.getWord ("indispo") + ": " + MSG.getWord ("noScann"));
							ActionsAnomalie.executionMultiple ("erreurCoordonnées");
						}
					}
				}
			}else{
				GameScene.gProcedures.virt.msg_pas_init();
			}
		}else{
			GameScene.gProcedures.transition.msg_pas_init();
		}
	}
	/// <summary>
	/// Lights the camera of each scanner holding a scanned name, using return_scannerid to map the
	/// name to its index in camListe. It then replays the card's virt animation from its start.
	/// </summary>
	public void callVirtIllumination(){
		foreach(string a in VarG.scannliste){
			graph.camListe[ActionsF.scanners.return_scannerid(a)].GetComponent<Animator>().Play("scanCamIlluminer");
		}
		ActionsF.carteScannTrans.graph.anim.Play("carteGraphVirt_appearReverse",-1,0f);
	}
	/// <summary>
	/// Empties the devirt list and closes the window when autoCloseVirtDevirt is set.
	/// </summary>
	public void endAnimDevirt(){
		VarG.devirtliste.Clear ();
		if (autoCloseVirtDevirt) {
			fermer ();
		}
	}

	/// <summary>
	/// Places every scanned warrior, but only while etat is 1. The target in gVirtData is resolved
	/// by precedence: tower, then warrior, then overvehicle. A warrior no longer virtualized, or an
	/// overvehicle no longer materialized, is dropped, leaving the stored coordinates. If the
	/// territory is missing, being destroyed or unavailable, every scanned warrior goes to the
	/// frontier instead. The window closes afterwards when autoCloseVirtDevirt is set, whatever
	/// etat was.
	/// </summary>
	public void endAnimVirt(){
		if (etat == 1) {
			List<string> virtCopyList = new List<string> ();
			bool inLGzone = false;
			bool inNoVirtZone = false;
			if (GameScene.gVirtData.tour != null) {
				Debug.Log ("tourTypeSecteur " + GameScene.gVirtData.tour.type_secteur);
				GameScene.gVirtData.SetAll (GameScene.gVirtData.tour.getPosToVirt (), GameScene.gVirtData.tour.type_secteur, GameScene.gVirtData.tour);
			} else if (GameScene.gVirtData.lg != null) {
				if (GameScene.gVirtData.lg.isVirt ()) {
					GameScene.gVirtData.SetAll (GameScene.gVirtData.lg.getGuide ().getPosToVirt (), GameScene.gVirtData.lg.getGuide ().getTerritoire (), null);
				} else {
					GameScene.gVirtData.lg = null;
				}

			} else if (GameScene.gVirtData.overv != null) {
				if (GameScene.gVirtData.overv.isMater ()) {
					GameScene.gVirtData.SetAll (GameScene.gVirtData.overv.getGuide ().getPosToVirt (), GameScene.gVirtData.overv.getGuide ().getTerritoire (), null);
				} else {
					GameScene.gVirtData.overv = null;
				}
			}
			if (GameScene.gVirtData.territoire != null && !GameScene.gVirtData.territoire.isInDestruction && !GameScene.gVirtData.territoire.getIndispo ()) {
				


				// A target warrior who is virtualized, conscious, not under xana control and not
				// paralysed exempts the virt from the no-virt zone check below.
				if (GameScene.gVirtData.lg != null) {
					if (GameScene.gVirtData.lg.isVirt () && !GameScene.gVirtData.lg.isInconscient() && !GameScene.gVirtData.lg.controleXana && !GameScene.gVirtData.lg.getGuide ().paralysie) {
						inLGzone = true;
					}
				}
				// Any xana-activated tower whose no-virt zone contains the target world position
				// sends the whole group to random placement. Carthage is never checked.
				if (GameScene.gVirtData.territoire != VarG.carthage && !inLGzone) {
					foreach (Tour t in GameScene.gVirtData.territoire.listeTours) {
						if(t.isActivatedBy("xana") && t.isInNoVirt (GameScene.gVirtData.getCrdWorld())) {
							inNoVirtZone = true;
							Debug.Log ("INSIDE NO VIRT ZONE, GO TO RANDOM");
							break;
						}
					}
				}
				// Walks the list backwards and creates one guide per name; Carthage targets create
				// none here. randomVirt clears tour, lg and overv. After one tower or warrior
				// fallback, the remaining names therefore reach the final branch and are created
				// at that same random position.
				for (int i = VarG.scannliste.Count - 1; i >= 0; i--) {
					string t = VarG.scannliste[i];
					if (GameScene.gVirtData.territoire == VarG.carthage) {
						continue;
					} else if (inNoVirtZone) {
						randomVirt (GameScene.gVirtData.territoire, t);
						ActionsAnomalie.executionMultiple ("virt");
						MSG.aff2 (MSG.getWord ("ErrorNoVirtZone"));
					} else if (GameScene.gVirtData.tour != null) {
						//on s'assure que la tour ne soit pas indisponible

						if (!GameScene.gVirtData.tour.getIndispo ()) {
							// Towers are addressed by ID_de_secteur + 1, the same number
							// UpdateTextesCases displays.
							LyokoGuide.create (t, CRDManager.c (GameScene.gVirtData.territoire, GameScene.gVirtData.tour.ID_de_secteur + 1), 0, true);


						} else {
							randomVirt (GameScene.gVirtData.territoire, t);
							ActionsAnomalie.executionMultiple ("erreurCrdVirt");	
						}
					} else if (GameScene.gVirtData.lg != null) {
						if (GameScene.gVirtData.lg.isVirt ()) {
							LyokoGuide.create (t, CRDManager.c (GameScene.gVirtData.lg), 0, true);
						} else {
							randomVirt (GameScene.gVirtData.territoire, t);
							ActionsAnomalie.executionMultiple ("erreurCrdVirt");
						}
					} else if (GameScene.gVirtData.overv != null) {
						if (GameScene.gVirtData.overv.isMater ()) {
							LyokoGuide.create (t, CRDManager.c (GameScene.gVirtData.overv.getGuide ()), 0, true);
						} else {
							randomVirt (GameScene.gVirtData.territoire, t);
							ActionsAnomalie.executionMultiple ("erreurCrdVirt");
						}
					} else {
						Debug.Log ("prob\u00E8me coordonnees?" + GameScene.gVirtData.getCrdLocal ());
						LyokoGuide.create (t, CRDManager.c (GameScene.gVirtData.territoire, GameScene.gVirtData.getCrdLocal ()), 0, true);
					}
				}
			
			} else {
				// When the territory is unusable, no guide is created and each scanned warrior is
				// sent to the frontier with the reason erreurSectorVirt.
				for (int i = 0; i < VarG.scannliste.Count; i++) {
					LyokoGuerrier.getByName(VarG.scannliste[i]).setInFrontiere(true,"erreurSectorVirt");
				}
			}
			terminer_virt ();
		}//fin de condition état
		if (autoCloseVirtDevirt) {
			fermer ();
		}
	}

	/// <summary>
	/// Picks a random point in territory s outside every xana-activated no-virt zone and creates
	/// the guide for nomScan there. Tower, warrior and overvehicle targets are cleared first, so
	/// the point is the only target left. Random.Range on ints excludes the maximum, so X falls in
	/// -400..399 and Z in -250..249. After 1000 failed attempts the last drawn point is kept
	/// anyway, and Y is then forced to 100.
	/// </summary>
	public void randomVirt(Territoire s, string nomScan){
		Debug.Log ("RANDOMvirt");
		GameScene.gVirtData.lg=null;
		GameScene.gVirtData.overv=null;
		GameScene.gVirtData.tour=null;
		//on random la zone du virt
		GameScene.gVirtData.territoire = s;
		bool inVirtZone = true;
		int i = 0;
		for (i=0; i < 1000; i++) {
			inVirtZone = true;
			GameScene.gVirtData.SetAll (new Vector3 (Mathf.FloorToInt (Random.Range (-400, 400)), 0f, Mathf.FloorToInt (Random.Range (-250, 250))), s.Id, null);
			foreach (Tour t in s.listeTours) {
				if (t.isActivatedBy("xana") && t.isInNoVirt (GameScene.gVirtData.getCrdWorld ())) {
					inVirtZone = false;
					break;
				}
			}
			if (inVirtZone) {
				Debug.Log ("randomVirt found after " + i + " attempts");
				break;
			}
		}
			
		GameScene.gVirtData.coordonneesY=100f;
		GameScene.gVirtData.SetAll (new Vector3 (GameScene.gVirtData.coordonneesX , GameScene.gVirtData.coordonneesY, GameScene.gVirtData.coordonneesZ), s.Id, null);
		LyokoGuide.create(nomScan,CRDManager.c(GameScene.gVirtData.territoire.Nom,GameScene.gVirtData.getCrdLocal()),0,true);
	}
	/// <summary>
	/// If a sector is already displayed, it stores the new one, plays the reverse set animation and
	/// fades the inside cameras out; the mesh itself is swapped in changeSectorByAnim. Otherwise it
	/// starts the sector view from the beginning with the cameras transparent.
	/// </summary>
	public void displaySector(Territoire t){//fonction appelé lors du changement de case
		
		if (sectorDisplayed != null) {//mode changement de secteur
			sectorDisplayed = t;
			graph.virtFond.GetComponent<Animator> ().Play ("virtFondLyokoSectorSetReverse_anm");
			foreach (GameObject a in graph.camSectorInsideListe) {
				a.GetComponent<RawImage> ().DOFade(0f,1.2f);
			}
	
		}else{//mode initial
			sectorDisplayed = t;
			foreach (GameObject a in graph.camSectorInsideListe) {
				a.GetComponent<RawImage> ().color=GameScene.colorParameters.whiteTransparent;
			}
			graph.virtFond.GetComponent<Animator> ().Play ("virtFondLyokoSectorStart_anm",-1,0f);
		}
	}

	/// <summary>
	/// Kills any running fade on each inside camera before fading it in, so the fade-out started in
	/// displaySector cannot override it. It then picks the mesh named "3D_" plus the sector name;
	/// with no match the previous mesh stays. sectorDisplayed must be set.
	/// </summary>
	public void changeSectorByAnim(){
		graph.virtFond.GetComponent<Animator> ().Play ("virtFondLyokoSectorSet_anm");
		audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonAnalyseSector);
		foreach(GameObject a in graph.camSectorInsideListe){
			ShortcutExtensions.DOKill(a.GetComponent<RawImage> (),false);
			a.GetComponent<RawImage> ().DOFade(1f,1.2f);
		}
		foreach(MeshFilter t in graph.sectorMeshFilterListe){
			if(t.name=="3D_"+sectorDisplayed.Nom){
				graph.sectorMeshFilter.sharedMesh=t.sharedMesh;
				break;
			}
		}
		UpdateTextesCases ();
	}
	public void endStartSector(){//lorsque l'anim d'apparition est finis, sans lucarne!
		// Goes on to the set animation only when a sector has been chosen.
		if (sectorDisplayed != null) {
			graph.virtFond.GetComponent<Animator> ().Play ("virtFondLyokoSectorSet_anm");
		}
	}
	/// <summary>
	/// Fades the strip in from zero over one second only if it is inactive, so a repeated call does
	/// not restart the fade.
	/// </summary>
	public void endChangeSector(){//lorsque l'animation de changement de vue amène le volet vert devant
		if (!graph.virtFond.barretteVerteSector.gameObject.activeSelf) {
			graph.virtFond.barretteVerteSector.GetComponent<Image>().DOFade (0f,0f);
			graph.virtFond.barretteVerteSector.gameObject.SetActive (true);
			graph.virtFond.barretteVerteSector.GetComponent<Image>().DOFade (1f,1f);
		}
	}

	/// <summary>
	/// Writes the two detail texts for the selected cell: materCode availability from
	/// materCodesObtenus for cell 5, a fixed word for 6, and the virt target for 7 and 8. The
	/// target text tries Carthage, then the tower (shown as ID_de_secteur + 1, so ID 2 reads 3),
	/// then raw X and Z. Warrior or overvehicle names appear only when no territory is set. Cells
	/// 0–4 leave the texts unchanged.
	/// </summary>
	public void UpdateTextesCases(){
		if (caseAffichee == 5) {
			graph.virtFond.nomCRD.text=MSG.getWord("materCode")+" : ";
			if (sectorDisplayed != null) {
				if (sectorDisplayed.materCodesObtenus) {
					graph.virtFond.nomCRD2.text = MSG.getWord ("dispo");
				} else {
					graph.virtFond.nomCRD2.text = MSG.getWord ("indispo");
				}
			} else {
				graph.virtFond.nomCRD2.text = string.Empty;
			}
		}
		if (caseAffichee == 6) {
			graph.virtFond.nomCRD.text=MSG.getWord("crd")+" :";
			graph.virtFond.nomCRD2.text = MSG.getWord("scFrance2");
		}
		if (caseAffichee == 7 || caseAffichee == 8) {
			graph.virtFond.nomCRD.text = MSG.getWord ("crd") + " :";
			if (GameScene.gVirtData.territoire != null) {
				if (GameScene.gVirtData.territoire == VarG.carthage) {
					graph.virtFond.nomCRD2.text = MSG.getWord ("arena");
				} else if (GameScene.gVirtData.tour != null) {
					graph.virtFond.nomCRD2.text = GameScene.gVirtData.territoire.getNomTraduit () + " " + MSG.getWord ("tour") + " " + (GameScene.gVirtData.tour.ID_de_secteur + 1);
				} else {
					graph.virtFond.nomCRD2.text = GameScene.gVirtData.territoire.getNomTraduit () + " " + GameScene.gVirtData.coordonneesX + " " + GameScene.gVirtData.coordonneesZ;
				}
			}else if(GameScene.gVirtData.lg!=null){
				graph.virtFond.nomCRD2.text=GameScene.gVirtData.lg.nom;
			}else if(GameScene.gVirtData.overv!=null){
				graph.virtFond.nomCRD2.text=GameScene.gVirtData.overv.nom;
			}else{
				graph.virtFond.nomCRD2.text=string.Empty;
			}
		}
	}
	/// <summary>
	/// Clears virtInProgress, then ends the virt procedure if it is active, or shows its
	/// not-initialised message otherwise.
	/// </summary>
	public void terminer_virt(){//"terminaison de l'action du virt"
		virtInProgress = false;
		
		if (GameScene.gProcedures.virt.etat) {
			GameScene.gProcedures.virt.terminer();
		}else{
			GameScene.gProcedures.virt.msg_pas_init();
		}
	}
	/// <summary>
	/// Only checks the scan preconditions, Lyoko connection first and then the transition
	/// procedure, and moves the transfer bar if it was moved; it does not start a scan itself.
	/// </summary>
	public void scann_start(){
		if (!ActionsF.connexionLyoko.etatConnexion) {
			MSG.aff2 (MSG.getWord("indispo")+" "+ MSG.getWord("connexionLyoko")+" "+MSG.getWord("noinit"));
		} else if (GameScene.gProcedures.transition.etat) {
			if (BarreTransfert.moved) {
				BarreTransfert.deplacementbarretransf();
			}
		} else {
			GameScene.gProcedures.transition.msg_pas_init();
		}
	}

	/// <summary>
	/// Refuses devirt while the virt procedure is active, while a localization is running, or when
	/// VarG.virtliste is empty. Otherwise it calls execution(true) and refreshes the texts.
	/// </summary>
	public void commencer_devirt () {
		if(GameScene.gProcedures.transition.etat){
			if(! GameScene.gProcedures.virt.etat){//si précédent virt pas en cours
				if(!ActionsF.carteVirtuelle.localisation_en_cours){
					if(VarG.virtliste.Count>0){
						execution(true);
						UpdateTextesCases();
					}else{
						MSG.aff2(MSG.getWord("procDevirtImpo")+" - "+MSG.getWord("AucunVirt"));
					}
				} else {
					MSG.aff2(MSG.getWord("procDevirtImpo")+" - "+MSG.getWord("locEnCours"));
				}
			} else {
				MSG.aff2(MSG.getWord("procDevirtImpo")+" - "+MSG.getWord("procVirtEnCours"));
			}


		}else{
			GameScene.gProcedures.transition.msg_pas_init();
		}
	}
	public void devirt_ajout (string n,bool devirtCodeTerre = false) {
		ActionsF.transition.devirtWaitEndConfirm (n);
	}
	/// <summary>
	/// Hands the name to the scan card's devirt, then refreshes the scanner portraits and cell
	/// labels so the warrior's new state shows.
	/// </summary>
	public void devirtWaitEndConfirm(string nom){
		if (GameScene.gProcedures.transition.etat){
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonConfirmSector);
			ActionsF.carteScannTrans.devirt(nom);
			MSG.aff2 ("devirt : " + nom);
			majCam();
			updateCasesNoms();
		}else{
			GameScene.gProcedures.transition.msg_pas_init();
		}
	}
	/// <summary>
	/// For each of the three scanners, shows the portrait sprite built from id_int, or the void
	/// portrait when id_int is empty, and replays the alpha animation.
	/// </summary>
	public void majCam(){
		for(int i =0;i<3;i++){
			if(Scanner.getScanner(i).id_int != string.Empty){
				graph.camListe[i].GetComponent<Animator>().Play("scanCamAlphaAnim",-1,1f);
				graph.camListe[i].GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.camScanPortraits_sp,"sps_scanPortraits_"+Scanner.getScanner(i).id_int);
			}else{
				graph.camListe[i].GetComponent<Image>().sprite=SpriteSheet.getByName(GameScene.camScanPortraits_sp,"sps_scanPortraits_void");
				graph.camListe[i].GetComponent<Animator>().Play("scanCamAlphaAnim",-1,1f);
				graph.camListe[i].GetComponent<Image>().sprite=SpriteSheet.getByName(GameScene.camScanPortraits_sp,"sps_scanPortraits_void"); 
			}
			graph.camListe[i].GetComponent<Animator>().Play("scanCamAlphaAnim");
		}
	}
	/// <summary>
	/// Common reset for every setVirtCRD_* entry. It clears the tower, resets gVirtData,
	/// initialises the virt procedure and selects cell 8 as if by button. The callers fill
	/// gVirtData afterwards, so this has to run first.
	/// </summary>
	public void startCRD(){
		choixTourVirt (string.Empty);
		GameScene.gVirtData.raz ();
		GameScene.gProcedures.virt.initialiser ();
		casevirt(8,true);
	}
	/// <summary>
	/// Only lg stays set, so endAnimVirt takes the position from this warrior's guide.
	/// </summary>
	public void setVirtCRD_lyokoguerrier(string LG){
		startCRD ();
		LyokoGuerrier lg = LyokoGuerrier.getByName (LG);
		GameScene.gVirtData.lg=lg;
		GameScene.gVirtData.tour=null;
		GameScene.gVirtData.overv=null;
		UpdateTextesCases ();
	}
	/// <summary>
	/// Targets an overvehicle by name, with the tower and warrior targets cleared.
	/// </summary>
	public void setVirtCRD_overv(string overvS,string tour){
		startCRD();
		Overvehicule overv = Overvehicule.getByName (overvS);
		GameScene.gVirtData.overv=overv;
		GameScene.gVirtData.lg=null;
		GameScene.gVirtData.tour=null;
		UpdateTextesCases();
	}
	/// <summary>
	/// The sector is chosen before the tower, because choixTourVirt checks the tower number against
	/// the territory's tower count.
	/// </summary>
	public void setVirtCRD_secteurTour(string sector,string tour){
		startCRD ();
		choixSecteurVirt (sector);
		choixTourVirt (tour);
		GameScene.gVirtData.lg=null;
		GameScene.gVirtData.overv=null;
		UpdateTextesCases ();
	}
	/// <summary>
	/// The other targets are cleared before the coordinates are stored, so endAnimVirt reaches its
	/// plain-coordinate branch.
	/// </summary>
	public void setVirtCRD_secteurXYZ(string sector,float crdX,float crdY,float crdZ){
		startCRD ();
		GameScene.gVirtData.lg=null;
		GameScene.gVirtData.overv=null;
		GameScene.gVirtData.tour=null;
		choixSecteurVirt (sector);
		choixXYZVirt (new Vector3(crdX,crdY,crdZ));
		UpdateTextesCases ();
	}
	/// <summary>
	/// Sets gVirtData.territoire only for a known territory name; otherwise the territory is left
	/// unchanged and an anomaly is raised.
	/// </summary>
	void choixSecteurVirt(string a){
		if (Territoire.isATerritoire(a)) {
			GameScene.gVirtData.territoire= Territoire.getByName (a);

			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonConfirmSector);
			MSG.aff2(MSG.getWord("territoire")+" "+a.ToString()+" "+MSG.getWord("selected"));
		} else {
			MSG.aff2(MSG.getWord("territoire")+" "+MSG.getWord("indispo"));
			ActionsAnomalie.executionMultiple ("territoireIndispoVirt");
		}
	}
	/// <summary>
	/// Accepts an empty string, or a number from 1 to the territory's tower count (any positive
	/// number on Carthage); a number also needs a territory to be set. Example: "3" on a territory
	/// with five towers selects listeTours[2], while "0", "6" or "abc" show ErreurCoord. On
	/// Carthage a number always maps to the tower with ID 40.
	/// </summary>
	void choixTourVirt(string a){
		int towerId;bool isTour = int.TryParse (a, out towerId);
		if (a == null || a == string.Empty || (isTour && towerId > 0 && GameScene.gVirtData.territoire != null && (GameScene.gVirtData.territoire == VarG.carthage || towerId <= GameScene.gVirtData.territoire.listeTours.Count))) {
			if (GameScene.gVirtData.territoire == VarG.carthage) {
				if (a == string.Empty || a == null) {
					GameScene.gVirtData.tour = null;
				} else {
					MSG.aff ("carthageVirtLimit");
					GameScene.gVirtData.tour = Tour.getByID (40);
					MSG.aff2 (MSG.getWord ("tour") + " " + a + " " + MSG.getWord ("selected"));
				}
			} else {
				if (a == string.Empty) {
					GameScene.gVirtData.tour = null;
				} else {
					GameScene.gVirtData.tour = GameScene.gVirtData.territoire.listeTours [(int.Parse (a) - 1)];
					audioSourceFenetre.PlayOneShot (BanqueSonore.Instance.sonConfirmSector);
					MSG.aff2 (MSG.getWord ("tour") + " " + a + " " + MSG.getWord ("selected"));
				}
			}
		} else {
			MSG.aff2 (MSG.getWord ("ErreurCoord"));
		}
	}
	/// <summary>
	/// Clears the tower and stores the coordinates with the current territory. A missing territory
	/// only logs a warning, and the store still happens.
	/// </summary>
	void choixXYZVirt(Vector3 crdXYZ){
		if(GameScene.gVirtData.territoire==null){
			Debug.LogWarning("le territoire aurait du être défini à ce point");
		}

		GameScene.gVirtData.tour = null;
		GameScene.gVirtData.SetAll (crdXYZ ,GameScene.gVirtData.territoire, null);
		MSG.aff2 (MSG.getWord ("crd") + " " + GameScene.gVirtData.coordonneesX + " " + GameScene.gVirtData.coordonneesZ + " " + MSG.getWord ("selected"));

	}
	/// <summary>
	/// For each name waiting in VarG.devirtliste, lights its camera and empties the matching
	/// scanner, then clears the list and plays the Earth animation. With an empty list nothing is
	/// shown, and the window closes if autoCloseVirtDevirt is set.
	/// </summary>
	public void terminer_devirt(){
		if (VarG.devirtliste.Count > 0) {
			for (int i = 0; i < VarG.devirtliste.Count; i++) {
				string t = VarG.devirtliste[i];
				graph.camListe [ActionsF.scanners.return_scannerid (t)].GetComponent<Animator> ().Play ("scanCamIlluminer");
				if (Scanner.getScannerByName(t) != null) {
					Scanner.getScannerByName(t).vider();
				}
			}
			VarG.devirtliste.Clear ();
			//double check pour afficher la terre au final!
			graph.virtFond.GetComponent<Animator> ().Play ("virtFondLyokoEarth_anm");
			Scanographe3D.soundOpening();
		}else if(autoCloseVirtDevirt){
			fermer ();
		}
	}

	public void distantClosure(){//envoi un signal depuis une animationCallback
		if (autoCloseVirtDevirt) {
			fermer ();
		}
	}
	/// <summary>
	/// Shows one gauge per scanner in Scanner.liste order and hides it when etat is 0. Each
	/// animation starts at 0.2 + i/10 (a float division), so gauges 0, 1 and 2 start at 0.2, 0.3
	/// and 0.4 and do not move in step. scanJaugesListe needs at least as many entries as
	/// Scanner.liste.
	/// </summary>
	public void majScanJauges(){
		int i = 0;
		foreach (Scanner a in Scanner.liste) {

			if (a.etat != 0) {
				graph.scanJaugesListe [i].gameObject.SetActive (true);
				graph.scanJaugesListe [i].Play ("scanJaugeAnim" + i, -1, 0.2f + i / 10f);
			} else {
				graph.scanJaugesListe [i].gameObject.SetActive (false);
			}
			i++;
		}
	}
	/// <summary>
	/// Builds one line per territory as index, space, name, fetching by ID from 0 to Count-1.
	/// </summary>
	public string getTXTlisteTerritoires(){
		string a=string.Empty;
		for(int i = 0;i<Territoire.liste.Count;i++){
			a+=i+" "+Territoire.getByID(i).Nom+"\n";
		}
		return a;
	}

	/// <summary>
	/// Sets the shader's _centralspot2 and _radius only when nom is still the chosen warrior.
	/// Outside the frontier y is baseDecalage with radius 10. In the frontier y is
	/// progressionEffacement + 10 + baseDecalage with radius 0; for example, progress 5 and
	/// baseDecalage 2 give y = 17.
	/// </summary>
	public void majEffacement(string nom){
		if (nomLG_choisi == nom) {//sécurité supplémentaire
			LyokoGuerrier lg = LyokoGuerrier.getByName (nomLG_choisi);
			if (!lg.isFront ()) {
				transLG.GetComponent<TransLG> ().LGModel.GetComponent<MeshRenderer> ().material.SetVector ("_centralspot2", new Vector4 (1f, 0f + baseDecalage, 1f, 1f));
				transLG.GetComponent<TransLG> ().LGModel.GetComponent<MeshRenderer> ().material.SetInt ("_radius", 10);
			} else {
				transLG.GetComponent<TransLG> ().LGModel.GetComponent<MeshRenderer> ().material.SetVector ("_centralspot2", new Vector4 (1f, lg.frontiereProfil.progressionEffacement+10f+baseDecalage, 1f, 1f));
				transLG.GetComponent<TransLG> ().LGModel.GetComponent<MeshRenderer> ().material.SetInt ("_radius", 0);
			}
		}
	}

    /// <summary>
    /// Mirrors the chosen warrior's frontier charge while that warrior is in the frontier;
    /// chargeTotale drives the fill amount directly. The sound plays only when the charge changed
    /// since the last call, is non-zero, and the window's audio is idle.
    /// </summary>
    public void updateFrontCharge()
    {
        if (nomLG_choisi != string.Empty && LyokoGuerrier.getByName(nomLG_choisi).isFront())
        {
            graph.frontiereCharge.fillAmount = LyokoGuerrier.getByName(nomLG_choisi).frontiereProfil.chargeTotale;
            if (lastSavedCharge != LyokoGuerrier.getByName(nomLG_choisi).frontiereProfil.chargeTotale && LyokoGuerrier.getByName(nomLG_choisi).frontiereProfil.chargeTotale != 0f && !audioSourceFenetre.isPlaying)
            {
                audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonFrontiereCharge);
            }
            lastSavedCharge = LyokoGuerrier.getByName(nomLG_choisi).frontiereProfil.chargeTotale;
            // The shown value is floor(charge × 1000) × 9.999 in four digits: charge 1 gives 9999,
            // and charge 0.1 gives 999.9, shown as 1000.
            graph.frontiereChargeTXT.text = string.Format("{0:0000}", Mathf.FloorToInt(LyokoGuerrier.getByName(nomLG_choisi).frontiereProfil.chargeTotale * 1000f) * 9.999f);
        }
    }


	/// <summary>
	/// True for cells 5, 7 and 8, whether selected or forced for the next opening; casevirt then
	/// minimizes the scan card. Cell 6 keeps the card at full size.
	/// </summary>
	public bool shouldCardBeReduced(){
		if(caseAffichee==5 || caseAffichee==7 || caseAffichee==8 ||
			(forceCaseVirtOpen==5 || forceCaseVirtOpen==7 || forceCaseVirtOpen==8)){
			return true;
		}else{
			return false;
		}
	}
	/// <summary>
	/// Central cell switch; r is 0–8, and boutonouauto enables the selection messages. Leaving cell
	/// 8 stops an active virt procedure even when the switch itself is refused. The switch is
	/// refused while a scan or the diffvirt timer runs, and leaving cell 7 with diffvirt active
	/// resets it.
	/// </summary>
	public void casevirt(int r=0,bool boutonouauto=false){// le bool pourra servir pour d'éventuelles sons différents
		if(r!=8 && GameScene.gProcedures.virt.isActivated()){
			GameScene.gProcedures.virt.stopper();
		}
		if (!VarG.scannencours && !DiffVirtManager.T_diffVirt.IsRunning()) {
			if (caseAffichee == 7 && r != 7 && GameScene.gProcedures.diffvirt.isActivated()) {//si l'on change de case alors qu'un chronoEnCours
				DiffVirtManager.raz ();
			}
			// The category sound plays only on an actual change, so reselecting the same cell
			// stays silent. Cells below 5 use their own sound.
			if (caseAffichee != r) {
				if(r<5)
					audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCategoryChoiceLG);
				else
					audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCategoryChoice);
			}
			// caseAffichee is set before the label refresh because updateCasesNoms and
			// UpdateTextesCases read it.
			caseAffichee = r;//on fixe la case affichée sur la case r choisie
			UpdateTextesCases();
			updateCasesNoms();
			// The previous name is kept so the frontier-complete animation below plays only when
			// switching to a different frontier warrior. nomLG_choisi is set again only in the
			// warrior-cell branch.
			string lastFrontLGname = nomLG_choisi;
            nomLG_choisi = string.Empty;
			if(r==7){
				graph.tableauxJauges.StopCoroutine("AnimationTableaux");
				graph.baseAnim.CrossFade("transReduceChrono",0.8f);
			}else{
				// A warrior in the frontier gets the reduced frontier layout, with the red anomaly
				// icon while erasure is active and the green one otherwise.
				if(LyokoGuerrier.isLyokoGuerrier(graph.transfcases[r].txtC.text)){
					LyokoGuerrier lg = LyokoGuerrier.getByName(graph.transfcases[r].txtC.text);
					if(lg.isFront()){
						graph.baseAnim.CrossFade("transReduceFrontiere",0.8f);
						if(lg.frontiereProfil.effacementActif){
							graph.frontiereChargesV.Play("frontiereCharges");
                            ActionsF.transition.graph.frontiereCarreauxSept.Raz(false);
                            graph.anomalie.GetComponent<Image>().sprite=GameScene.bigIconRedAnomaly;
						}else{
							graph.anomalie.GetComponent<Image>().sprite=GameScene.bigIconGreenPlus;
							if(lastFrontLGname != lg.nom){
							 	graph.frontiereChargesV.CrossFade("frontiereChargesComplete",0.5f);
                                ActionsF.transition.graph.frontiereCarreauxSept.Complete(false);
                            }
						}
					}else{
						graph.baseAnim.CrossFade("transIdle",0.8f);
					}
				}else{
					graph.baseAnim.CrossFade("transIdle",0.8f);
				}

			}

			// Everything is set back to a neutral state here, and the branches below switch on
			// what the new cell needs.
			graph.chargePurple.Play("purpleBarAnimReverse",-1,1f);
			graph.pouls.gameObject.SetActive(false);
			graph.icvert.gameObject.SetActive(false);
			graph.tableauxJauges.gameObject.SetActive(false);
			graph.tableauxBleus.gameObject.SetActive(false);
			graph.blob.gameObject.SetActive(false);
			graph.casetextevirt.gameObject.SetActive(false);
			graph.aiguilles.Play("aiguillesOff",-1,0f);
			majScanJauges();
			graph.anomalie.SetActive(false);
			graph.casetextebas.speed=1.5f;
			graph.casetextevirt.speed=1.5f;
			// The sector cell turns the sector cameras on with transparent inside views; any other
			// cell fades the inside views out and turns the cameras off.
			if(r==5){
				foreach(GameObject a in graph.camSectorListe){
					if(a.activeSelf==false){
						a.SetActive(true);
					}
				}
				foreach(GameObject cam in graph.camSectorInsideListe){
					cam.GetComponent<RawImage> ().color=GameScene.colorParameters.whiteTransparent;
				}
			}else{
				foreach(GameObject a in graph.camSectorInsideListe){
					if(a.activeInHierarchy){
						a.GetComponent<RawImage> ().DOFade(0f,1f);
					}
				}
				foreach(GameObject cam in graph.camSectorListe){
					if(cam.activeSelf==true){
						cam.SetActive(false);
					}
				}
			}
			if(shouldCardBeReduced()){
				if(ActionsF.carteScannTrans.isOpen(false)&&!ActionsF.carteScannTrans.isMinimized()){
					ActionsF.carteScannTrans.minimiser(false);
					ActionsF.carteScannTrans.graph.sbCharge.Play("sbCharge_devirt",-1,1f);
				}
			}else{
				if(ActionsF.carteScannTrans.isMinimized()){
					ActionsF.carteScannTrans.maximiser(false);
				}
				ActionsF.carteScannTrans.affToScann();
			}

			// For the fixed-label cells, the gauge coroutine is stopped before it is started, so
			// only one copy runs; the map camera is shown and the card reset. Cell 7 hides the
			// background, while 5, 6 and 8 show it with the sector, Earth-reverse or Earth
			// animations.
			if(r==5||r==6 ||r==7||r==8){
				graph.choiceLG.gameObject.SetActive(false);
				graph.casetextebas.enabled=true;
				graph.adnMix.Play ("adnOff");
				graph.tableauxJauges.gameObject.SetActive(true);
				graph.tableauxJauges.Raz();
				graph.tableauxJauges.StopCoroutine("AnimationTableaux");
				graph.tableauxJauges.StartCoroutine("AnimationTableaux");
				graph.icperso.Play("icPersoAnimOff");
				graph.carrevert.Play("carreVertAnmOff",-1,1f);
				graph.choiceLG.transLG.StartRotationNoRewind();
				graph.chargePurple.Play("purpleBarAnim",-1,1f);
				graph.camera_LyokoMap.SetActive(true);
				ActionsF.carteScannTrans.raz(); // ici on reinitialise le persoConnecte et le cartescann d'un coup


				graph.choiceLG.gameObject.SetActive(false);
				graph.cbvert.CrossFade("cbVertanim",0.1f);
				graph.casetextevirt.gameObject.SetActive(true);
				graph.aiguilles.Play("aiguillesOn",-1,0f);
				graph.barrecharggauche.CrossFade("ChargeGaucheTransApparition",0.2f);
				if(r!=7){
					graph.virtFond.gameObject.SetActive(true);
					graph.virtFond.carreauxSept.relatedAudioSource=audioSourceFenetre;
					if(r==5){
						graph.separatedSectorElements.SetActive(true);
						graph.virtFond.terreTourneBleu.gameObject.SetActive(false);
						graph.virtFond.carthageMiniBleu.SetActive(true);
						graph.virtFond.lyokomapSector.SetActive(true);
						graph.virtFond.lyokomapSectorBG.SetActive(true);
						if(graph.virtFond.barretteVerteSector.gameObject.activeSelf){
							graph.virtFond.barretteVerteSector.GetComponent<Image>().DOFade (0f,0f);
							graph.virtFond.barretteVerteSector.gameObject.SetActive (false);
						}
						if(sectorDisplayed!=null){
							graph.virtFond.GetComponent<Animator> ().Play ("virtFondLyokoSectorSet_anm",-1,0f);
						}else{
							Debug.Log ("!!!!!!!!!!!!!!!!!!!!!!!virtFondLyokoSectorStartReverse_anm");
							graph.virtFond.GetComponent<Animator> ().Play ("virtFondLyokoSectorStartReverse_anm",-1,1f);
						}
						UpdateTextesCases();
					}else{
						graph.separatedSectorElements.SetActive(false);
						graph.virtFond.terreTourneBleu.gameObject.SetActive(true);
						graph.virtFond.carthageMiniBleu.SetActive(false);
						graph.virtFond.lyokomapSector.SetActive(false);
						graph.virtFond.lyokomapSectorBG.SetActive(false);
						if(graph.virtFond.barretteVerteSector.gameObject.activeSelf){
							graph.virtFond.barretteVerteSector.GetComponent<Image>().DOFade (0f,0f);
							graph.virtFond.barretteVerteSector.gameObject.SetActive (false);
						}
					}
					if(r==6){
						graph.virtFond.gameObject.GetComponent<Animator>().Play ("virtFondLyokoEarthReverse_anm",-1,1f);
						graph.virtFond.terreTourneBlanche.Play ("terreTourneWhiteAnimReverse");
						graph.virtFond.terreTourneBleu.Play ("animTerreBleuReverse");
						ActionsF.carteScannTrans.raz();
						//recherche de l'utilisateur en devirt
						string nomLG = string.Empty;
						foreach (Scanner a in Scanner.liste) {
							if (a.id_int != string.Empty) {
								LyokoGuerrier lg = LyokoGuerrier.getByName (a.id_int);
								if (lg.isInDevirt ()) {
									nomLG = lg.nom;
								}
							}
						}
						if (nomLG != string.Empty) {
							ActionsF.carteScannTrans.charger (LyokoGuerrier.getByName (nomLG));
							ActionsF.carteScannTrans.affToScann();
						}
					}
					if(r==8){
						graph.virtFond.gameObject.GetComponent<Animator>().Play ("virtFondEarthLyokoReverse_anm",-1,1f);
						graph.virtFond.terreTourneBlanche.Play ("terreTourneWhiteAnim");
						graph.virtFond.terreTourneBleu.Play ("animTerreBleu");
					}
					majCam();
				}else{
					graph.virtFond.gameObject.SetActive(false);
				}
			}else{
				// For warrior cells the label decides the view: a named warrior gets costume,
				// adnMix colour, pulse sprite and card, while an empty cell hides the warrior
				// panel and resets the card.
				ActionsF.carteScannTrans.raz();
				graph.camera_LyokoMap.SetActive(false);
				graph.separatedSectorElements.SetActive(false);
				graph.virtFond.gameObject.SetActive(false);
				graph.tableauxBleus.gameObject.SetActive(true);
				graph.tableauxBleus.GetComponent<Animator>().Play("desactivTableauBleu",-1,1f);
				string nom = graph.transfcases[r].txtC.text;
				nomLG_choisi = nom;
				if (LyokoGuerrier.isLyokoGuerrier (nom)) {
					graph.casetextebas.enabled=true;
					graph.aiguilles.Play("aiguillesOn",-1,0f);
					graph.icvert.gameObject.SetActive(true);
					graph.blob.gameObject.SetActive(true);
					graph.casetextevirt.gameObject.SetActive(true);
					graph.casetextebas.speed=2f;
					graph.casetextevirt.speed=2f;
					LyokoGuerrier lg = LyokoGuerrier.getByName (nom);
					graph.choiceLG.setCostume(lg.getCostumeName());
					// adnMix plays red if get_ADN_state is not 0 or frontier erasure is active,
					// and green otherwise.
					if(lg.get_ADN_state()!=0 || (lg.isFront()&&lg.frontiereProfil.effacementActif)){
						graph.adnMix.Play("adnRedAnim");
					}else{
						graph.adnMix.Play("adnGreenAnim");
					}
					graph.pouls.gameObject.SetActive(true);
					graph.poulsApparence.sprite=SpriteSheet.getByName(GameScene.pouls_sp, nom+"Pouls");//on remplace le pouls choisi à l'affichage
					graph.choiceLG.gameObject.SetActive(true);
					majEffacement(nom);
					ActionsF.carteScannTrans.charger(LyokoGuerrier.getByName(nom));
					graph.choiceLG.setMode(lg);
					// Transferring warriors get the transfer look. All others share the
					// scanned-state base and then layer on the scanned, virtualized and frontier
					// extras, which are checked independently.
					if(lg.isTransf()){
						Debug.Log(lg.nom+" isTransf");
						graph.choiceLG.transLG_anim.Play("TransLG_transf",-1,0f);
						graph.choiceLG.transLG.StartRotationNoRewind();
						graph.icperso.Play("icPersoAnimOff");
						graph.cbvert.Play("cbVertanimOff");
						graph.carrevert.Play("carreVertAnmOff",-1,1f);
						graph.blob.Play("animBlobApparition");
						graph.chargePurple.Play("purpleBarAnim",-1,0f);
						graph.barrecharggauche.CrossFade("ChargeGaucheTransApparitionReverse",0.2f);
						ActionsF.carteScannTrans.affToScann();
						if(boutonouauto){
							MSG.aff2(MSG.getWord("selection")+" : "+nom+" ("+MSG.getWord("transferV")+")");
						}
					}else{
						// Text animators run at 3 for non-transferring warriors, against the 2 set
						// above and 1.5 for other cells.
						graph.casetextebas.speed=3f;
						graph.casetextevirt.speed=3f;
						graph.blob.Play("animBlobBoucle");
						graph.barrecharggauche.CrossFade("ChargeGaucheTransApparition",0.2f);
                        ActionsF.carteScannTrans.affAlreadyScanned();
						graph.tableauxBleus.GetComponent<Animator>().Play("activTableauBleu",-1,1f);
						graph.chargePurple.Play("purpleBarAnim",-1,1f);
						if(lg.isScann()){
							graph.icperso.Play("icPersoAnimOnScan");
							graph.cbvert.Play("cbVertanimOff");
							graph.carrevert.Play("carreVertAnmOff",-1,1f);
							graph.choiceLG.transLG_anim.Play("TransLG_scanIdle");
							graph.choiceLG.transLG.StartRotationNoRewind();
							if(boutonouauto){
								MSG.aff2(MSG.getWord("selection")+" : "+nom+" ("+MSG.getWord("scanV")+")");
							}
						}else{
							graph.icperso.Play("icPersoAnimOn",-1,0);
							graph.carrevert.CrossFade("carreVertAnm",0.1f);
							graph.cbvert.CrossFade("cbVertanim",0.1f);
						}
						if(lg.isVirt()){
							ActionsF.carteScannTrans.affAlreadyScanned();
							graph.choiceLG.transLG_anim.Play("TransLG_scanIdle");
							graph.choiceLG.transLG.StartRotationNoRewind();
							if(boutonouauto){
								MSG.aff2(MSG.getWord("selection")+" : "+nom+" ("+MSG.getWord("virtV")+")");
							}
						}
						// Frontier warriors show the anomaly panel with staggered locator texts
						// and refresh the charge and erasure display right away.
						if(lg.isFront()){
							graph.choiceLG.transLG_anim.Play("TransLG_scanIdle");
							graph.choiceLG.transLG.StartRotationNoRewind();
							if(boutonouauto){
								MSG.aff2(MSG.getWord("selection")+" : "+nom+" ("+MSG.getWord("infront")+")");
							}
							graph.anomalie.SetActive(true);
							graph.frontiereBlocTXT0.Play("locatorTextAnm",-1,0.2f);
							graph.frontiereBlocTXT1.Play("locatorTextAnm",-1,0.6f);
							graph.frontiereBlocTXT2.Play("locatorTextAnm",-1,0.4f);
							graph.frontiereBlocTXT3.Play("locatorTextAnm",-1,1.5f);
							graph.frontiereBlocTXT1.speed=1.1f;
							graph.frontiereBlocTXT2.speed=1.5f;
							graph.frontiereBlocTXT3.speed=1.2f;
                            updateFrontCharge();
                            majEffacement(nom);
						}else{
							graph.anomalie.SetActive(false);
						}
					}
				}else {
					Debug.Log("isNotLG");
					graph.casetextebas.enabled=false;
					graph.adnMix.Play ("adnOff");
					graph.icperso.Play("icPersoAnimOff");
					graph.carrevert.Play("carreVertAnmOff",-1,1f);
					graph.cbvert.Play("cbVertanimOff");
					graph.barrecharggauche.CrossFade("ChargeGaucheTransApparitionReverse",0.2f);
					graph.choiceLG.gameObject.SetActive(false);
					ActionsF.carteScannTrans.raz();
				}
			}
		} else {
			MSG.aff2(MSG.getWord("selection") + " " + MSG.getWord("indispo"));
		}
	}

}
