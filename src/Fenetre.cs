/*
 * Drives one on-screen window that wraps a content prefab and an ActionsF controller held in
 * actionLink. Init loads the prefab, sizes the frame and registers the window in the static liste,
 * and its position there becomes its id a. Opening runs ouvrir, surbrillance_Ouverture, the
 * clignotementSurbrillance coroutine, ouverturesuite and finOuverture, moving actionLink.etat from
 * 2 to 1. Closing runs fermer, suiteFermeture, surbrillance_Fermeture, the same coroutine and
 * suppression, moving etat from 3 to 0. Minimising collapses the frame to zero height, and
 * reducing scales frame, shadow and content by facteurReduction; many branches special-case
 * ActionsF subclasses and reach shared ActionsF, BanqueSonore and MSG singletons, with DOTween
 * doing the animation.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Fenetre : MonoBehaviour {

	/// <summary>
	/// Set in Init from MSG.getWName; it fills the title text, is the lookup key for
	/// Overvehicule.getByName, and is compared with "coeur virtuel" in finOuverture, fermer and
	/// suppression.
	/// </summary>
	public string nf;							// nom de la fenetre pour les instructions
    /// <summary>
    /// Position of this window in the static liste, read just before the Add in Init, so getByID(a)
    /// returns this window's GameObject until razAll clears the list; also passed to
    /// GameScene.etatmessage and fenetresInterdites.
    /// </summary>
    public int a;

    //sons
    public AudioClip sonouvrir;
    public AudioClip sonfermer;

    //sizei
    public GameObject barreb;  //fenetre bas
    public GameObject barreh;  //fenetre haut
    public GameObject barreg;  //fenetre gauche
    public GameObject barred;  //fenetre droit

    public GameObject ibg;     //ombre bas gauche
    public GameObject ibd;     //ombre bas droit
    public GameObject ihg;     //ombre haut gauche
    public GameObject ihd;     //ombre haut droit

    public GameObject chg;
    public GameObject chd;
    public GameObject cbg;
    public GameObject cbd;

    /// <summary>
    /// Title object whose UI.Text UpdateName rewrites and whose active state it toggles.
    /// </summary>
    public GameObject txtf;
    /// <summary>
    /// Drop shadow; its size is the open size padded by facteurOmbreX and facteurOmbreY, then
    /// multiplied by facteurReduction.
    /// </summary>
    public GameObject ombreB;
    /// <summary>
    /// Overlay shown and flickered by clignotementSurbrillance during both opening and closing.
    /// </summary>
    public GameObject surbrillance;
    /// <summary>
    /// Inner highlight set fully opaque in ouverturesuite and faded out over 0.4 s in finOuverture.
    /// </summary>
    public GameObject surbrillanceInterne;
    /// <summary>
    /// Multiplier for frame, shadow and content sizes: 1 at full size, 0.75 once reduced, 0.55 for
    /// ActionsCarteVirtuelle. Example: a 400 by 300 window reduced to 0.75 gets a 300 by 225 frame.
    /// </summary>
    public float facteurReduction = 1f;
	public uint saveCRDx;
	public uint saveCRDy;
	/// <summary>
	/// Shadow padding: with openLargeur 400, openHauteur 300 and factor 1 the shadow is 410 by 340.
	/// </summary>
	private int facteurOmbreX=10;
	private int facteurOmbreY=40;
	/// <summary>
	/// Shadow offset from the frame; Init changes X to -8 for ActionsCarteScann and
	/// ActionsXanaTerrestre, the two types ouvrir rotates by 90 degrees.
	/// </summary>
	private int facteurPosOmbreX=7;
	private int facteurPosOmbreY=-11;
	/// <summary>
	/// Set by the first successful ouvrir so the sound selection runs once per window.
	/// </summary>
	public bool initBase;

    /// <summary>
    /// When true, ouvrir refuses to open while ActionsF.connexionLyoko.etatConnexion is false,
    /// unless etat is 3.
    /// </summary>
    public bool needConnexionLyoko;
    /// <summary>
    /// When true, MAJtaillefenetre does nothing; set at Init for ActionsConnexionCoeurVirtuel and
    /// toggled for the window named "coeur virtuel".
    /// </summary>
    public bool deactivateFollowMAJ = false;
    /// <summary>
    /// Unscaled open size, from the content rect or explicit sizes in Init and randomised for some
    /// types in ouvrir; frame and shadow sizes multiply it by facteurReduction.
    /// </summary>
    public float openLargeur;
    public float openHauteur;

    public FContentPrefab content;
    /// <summary>
    /// Tween that finOuverture waits on: first the content's Y scale from ouverturesuite, then the
    /// inner highlight fade.
    /// </summary>
    public DG.Tweening.Tween myTween;
	public ActionsF actionLink;
	/// <summary>
	/// Runtime type of actionLink, compared by equality with the types of ActionsF singletons in
	/// suiteMinimisation and maximiser.
	/// </summary>
	public System.Type actionType;
    public bool isChangingSize = true;
    /// <summary>
    /// True while the window is collapsed to its title bar, with content hidden and audio muted.
    /// </summary>
    public bool minimized;
    /// <summary>
    /// True while the window is shown at a facteurReduction below 1.
    /// </summary>
    public bool tailleReduite;
	/// <summary>
	/// True only for an ActionsCarteScann whose isTransitionCard is set; user resizing of such a
	/// card is refused and fixCS_tailleAndReduc places it.
	/// </summary>
	private bool isCST;

    /// <summary>
    /// Every window created by Init, in creation order, so list positions serve as ids.
    /// </summary>
    public static System.Collections.Generic.List<GameObject> liste = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Appended to by ranger and emptied by razAll.
    /// </summary>
    public static System.Collections.Generic.List<Fenetre> listeFminimized = new System.Collections.Generic.List<Fenetre>();
    /// <summary>
    /// Gates the window rearrangement in maximiser and the agrandImpo message in suiteMinimisation.
    /// </summary>
    public static bool rangementActif = true;
    /// <summary>
    /// Y scale of the scan bar of ActionsCarteScann and ActionsXanaTerrestre while the window is
    /// reduced.
    /// </summary>
    public static float sbBarre_Heightreduced = 0.65f;

    public DragPanel dragP;
    public AudioSource audioSourceFenetre;

    /// <summary>
    /// Duration in seconds of the unfolding tweens in ouverturesuite.
    /// </summary>
    private static float openSpeed = 0.4f;

    /// <summary>
    /// Sets up everything the other members read: loads the content prefab from Resources by the
    /// path REFfcp, links the controller, names and parents the window, computes the open size and
    /// registers the window in liste. The frame is left at zero height, so nothing shows until
    /// ouvrir unfolds it, and every AudioSource of the content ends up muted.
    /// </summary>
    public void Init (ActionsF actionF_link, string REFfcp = "", float crdX = 0, float crdY = 0, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false,
                            int sizeX = 0, int sizeY = 0) {
        try {
            // Resources.Load returns null for a missing path, so the cast or GetComponent throws
            // and the catch logs the path.
            content = (Instantiate(Resources.Load(REFfcp)) as GameObject).GetComponent<FContentPrefab>();
            transform.DOScaleZ(1, 0.1f);
        }
        catch(System.Exception e){
            Debug.Log("prefab "+REFfcp+" non trouvé  "+e);
        }
        // The controller is initialised with the content before it is stored here, so during
        // initialisation this window's own fields are not yet set.
        actionF_link.initialisation(content);
        actionLink = actionF_link;
        actionType = actionLink.GetType();

        name = "Fenetre_" + Nfenetre;
        nf = MSG.getWName(Nfenetre);
        transform.SetParent(GameScene.fenetresContainer.transform);

        content.initialiser(transform);

        //sizei
        if (sizeX == 0 && sizeY == 0) {
            // Zero for both sizes uses the prefab's own rect; if only one is non-zero, both are
            // still taken as given, so the other becomes zero.
            openHauteur = content.GetComponent<RectTransform>().rect.height;
            openLargeur = content.GetComponent<RectTransform>().rect.width;
        }
        else {
            openHauteur = sizeY;
            openLargeur = sizeX;
        }
        transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1, 1, 1);
        // Zero height keeps the frame collapsed; the width already includes facteurReduction,
        // which is 1 unless changed earlier.
        transform.GetComponent<RectTransform>().sizeDelta = new Vector3(openLargeur * facteurReduction, 0, 1);

        transform.localPosition = new Vector3(crdX, crdY, 0);
        //liaisons
        if (actionLink is ActionsConnexionCoeurVirtuel) {
            deactivateFollowMAJ = true;
        }
        // Reading Count before Add makes a equal to this window's index in liste.
        a = liste.Count;
        liste.Add(gameObject);

        // These types start with an empty, hidden title; every other window shows nf.
        if (actionLink is ActionsCarteScann || actionLink is ActionsCadenas || actionLink is ActionsXanaTerrestre || actionLink is ActionsTelephone || actionLink is ActionsEnergieStat) {

            UpdateName(false);
        }
        else {
            UpdateName(true);
        }

        if(actionLink is ActionsCarteScann || actionLink is ActionsXanaTerrestre){
			facteurPosOmbreX = -8;
		}

        minimized = false;
        needConnexionLyoko = LYOKOCONNECTneed;

        if(actionLink is ActionsTelephone){
        }


        // Only ActionsCarteVirtuelle keeps OverCheck and the EventTrigger; every other window
        // destroys both components.
        if (actionLink is ActionsCarteVirtuelle) {
            this.gameObject.GetComponent<OverCheck>().enabled = true;
            this.gameObject.GetComponent<OverCheck>().isCarteV_borders = true;
            this.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = true;
        }
        else {
            Destroy(this.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>());
            Destroy(this.gameObject.GetComponent<OverCheck>());
        }

		isCST = false;
		// isCST is decided once here from the scan card's isTransitionCard flag.
		if (actionLink is ActionsCarteScann){
			ActionsCarteScann acs = actionLink as ActionsCarteScann;
			if (acs.isTransitionCard){
				isCST = true;
			}
		}

        // Adding the window's own AudioSource to the content list lets the mute loops in ouvrir,
        // suiteMinimisation, maximiser and suppression cover it too.
        audioSourceFenetre = this.GetComponent<AudioSource>();
        content.audioSources.Add(audioSourceFenetre);

        foreach (AudioSource avsource in content.audioSources) {
            avsource.mute = true;
        }
    }

    /// <summary>
    /// Returns the GameObject registered under that id; an id outside the list range makes the
    /// indexer throw.
    /// </summary>
    public static GameObject getByID (int id) {
      return liste[id];
    }

    public void MAJtaillefenetre () {
        followMAJ();
    }

    private void followMAJ () {
        if (!deactivateFollowMAJ)
            init_Ombres();
    }

    /// <summary>
    /// Title-bar toggle between minimised and restored, passing manual true so the per-type
    /// refusals apply; ActionsCadenas ignores it.
    /// </summary>
    public void bhg_btn01 () {
        if (actionLink is ActionsCadenas) {
            //rien
        }
        else {
            if (minimized) {
				maximiser(true);
            }
            else {
                minimiser(true);
            }
        }
    }

    /// <summary>
    /// Toggle between reduced and full size with manual true; ActionsCadenas ignores it.
    /// </summary>
    public void bhg_btn02 () {
        if (actionLink is ActionsCadenas) {
            //rien
        }
        else {
            if (tailleReduite) {
				agrandirTaille(true);
            }
            else {
                reduireTaille(true);
            }
        }
    }

    /// <summary>
    /// Empties both registries; windows created earlier keep their old a, which then no longer
    /// matches a position in liste.
    /// </summary>
    public static void razAll () {
        liste.Clear();
        listeFminimized.Clear();
    }

    /// <summary>
    /// With NoRaz false the title is cleared and hidden, yet the branches below still write text
    /// into the hidden object. ActionsCarteVirtuelle appends the translated sector name once
    /// ActionsF.allActionsLoaded is set and a sector is shown; ActionsComCarte appends its nom.
    /// </summary>
    public void UpdateName (bool NoRaz = true) {
        if (!NoRaz) {
            txtf.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
            txtf.SetActive(false);
        }
        else {
            txtf.SetActive(true);
        }
        if (actionLink is ActionsCarteVirtuelle && ActionsF.allActionsLoaded) {
            if (ActionsF.carteVirtuelle.secteurAff != null)
                txtf.GetComponent<UnityEngine.UI.Text>().text = nf + " " + ActionsF.carteVirtuelle.secteurAff.getNomTraduit();
            else
                txtf.GetComponent<UnityEngine.UI.Text>().text = nf;
		}
        else if (actionLink is ActionsComCarte) {
            ActionsComCarte ac = (ActionsComCarte)actionLink;
            txtf.GetComponent<UnityEngine.UI.Text>().text = nf + " " + ac.nom;
        }
		else{
			txtf.GetComponent<UnityEngine.UI.Text>().text = string.Empty + nf;
        }
    }

    public void reduireTaille (bool manual = true) {
        // ActionsCarteScann has its own rule: a transition card (isCST) may be reduced only by
        // code, an ordinary card only while not minimised. Any other window must be fully open
        // (etat 1), not minimised and not already reduced; refusals show redimensionneIndispo.
        if (actionLink is ActionsCarteScann && !tailleReduite && actionLink.etat == 1) {

                if (isCST) {
                if (!manual) {
                    suiteReductionTaille();
                }
                else {
                    MSG.aff("redimensionneIndispo");
                }
                }
                else {
                if (!minimized) {
                    suiteReductionTaille();
                    }
                else {
                    MSG.aff("redimensionneIndispo");
                }
                }
        }


        else if (!minimized && !tailleReduite && actionLink.etat == 1){ //redimensionnement possible apres ouverture
            suiteReductionTaille();
        }
        else {
            MSG.aff("redimensionneIndispo");
		}
	}

    /// <summary>
    /// Scales the content to the new factor and tweens frame and shadow over 0.5 s; while minimised
    /// the frame keeps zero height. Example: a 400 by 300 window gives a 300 by 225 frame and a
    /// 307.5 by 255 shadow.
    /// </summary>
    private void suiteReductionTaille() {
        audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonFenetreReduire);

        facteurReduction = 0.75f;
        if(actionLink is ActionsCarteVirtuelle) {
            facteurReduction = 0.55f; // facteur de reduction exception
        }
        
        content.gameObject.transform.GetComponent<RectTransform>().transform.DOScale(facteurReduction, 0.5f).SetEase(Ease.OutExpo);
        ombreB.GetComponent<RectTransform>().DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 0.5f).SetEase(Ease.OutExpo);

        if (!minimized)
            GetComponent<RectTransform>().DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 0.5f).SetEase(Ease.OutExpo);
        else
            GetComponent<RectTransform>().DOSizeDelta(new Vector2(openLargeur * facteurReduction, 0), 0.5f).SetEase(Ease.OutExpo);

        // Set before fixCS_tailleAndReduc, which reads it to choose the scan bar scale.
        tailleReduite = true;
        if(actionLink is ActionsXanaTerrestre){
			dragP.reductionClampFix();
		}
		fixCS_tailleAndReduc(false);
		// A transition window pulls ActionsF.carteScannTrans along with reduireTaille(false),
		// which counts as a code-driven request.
		if (actionLink is ActionsTransition){
			ActionsF.carteScannTrans.reduireTaille(false);
		}
    }

    /// <summary>
    /// Mirror of reduireTaille, requiring tailleReduite to be true instead of false.
    /// </summary>
    public void agrandirTaille (bool manual = true) {
        if(actionLink is ActionsCarteScann && tailleReduite  && actionLink.etat == 1){

           if (isCST){
               if (!manual) {
                   suiteAgrandirTaille();
               }
               else {
                   MSG.aff("redimensionneIndispo");
               }
           }
           else {
               if (!minimized) {
                   suiteAgrandirTaille();
               }
               else {
                   MSG.aff("redimensionneIndispo");
               }
           }
		}
        else if (!minimized && tailleReduite && actionLink.etat == 1) {
            suiteAgrandirTaille();
        }
        else {
            MSG.aff("redimensionneIndispo");
        }
    }

    private void suiteAgrandirTaille() {
        // Reset first so the shadow and frame sizes below are computed at full open size.
        facteurReduction = 1f;
        audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonFenetreAgrandir);

        content.gameObject.transform.GetComponent<RectTransform>().transform.DOScale(1f, 0.5f).SetEase(Ease.OutExpo);
        
        ombreB.GetComponent<RectTransform>().DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 0.5f).SetEase(Ease.OutExpo);

        if (!minimized)
            GetComponent<RectTransform>().DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), 0.5f).SetEase(Ease.OutExpo);
        else
            GetComponent<RectTransform>().DOSizeDelta(new Vector2(openLargeur * facteurReduction, 0), 0.5f).SetEase(Ease.OutExpo);


        tailleReduite = false;
		if(actionLink is ActionsXanaTerrestre){
			dragP.agrandissementClampFix();
		}
		fixCS_tailleAndReduc(false);
		if (actionLink is ActionsTransition){
			ActionsF.carteScannTrans.agrandirTaille(false);
		}
    }

	/// <summary>
	/// With direct true every tween below runs in zero time. Only ActionsCarteScann and
	/// ActionsXanaTerrestre are affected; other windows return without change.
	/// </summary>
	public void fixCS_tailleAndReduc(bool direct = false){
		float time = 0.5f;
        if (direct) {
            time = 0;
        }
		if(actionLink is ActionsCarteScann){
			if (isCST){
                // The transition card goes to x 412 when minimised or when ActionsF.transition
                // says it should be reduced, else to x 500, both scaled: at factor 0.75 that is
                // 309 or 375, with y at -93.
                if (minimized || ActionsF.transition.shouldCardBeReduced()) {
				    ActionsF.carteScannTrans.fGameObject.transform.DOLocalMove(new Vector3(412f * facteurReduction, -124 * facteurReduction, 0), time, false).SetEase(Ease.OutExpo);
                }
                else {
				    ActionsF.carteScannTrans.fGameObject.transform.DOLocalMove(new Vector3(500f * facteurReduction, -124 * facteurReduction, 0), time, false).SetEase(Ease.OutExpo);
			    }
			}
			ActionsCarteScann acs = actionLink as ActionsCarteScann;
			// Scan bar height follows tailleReduite: sbBarre_Heightreduced when reduced, 1
			// otherwise.
			if (tailleReduite){
				acs.graph.sbbarre.transform.DOScaleY(sbBarre_Heightreduced,time).SetEase(Ease.OutExpo);
			}
			else{
				acs.graph.sbbarre.transform.DOScaleY(1,time).SetEase(Ease.OutExpo);
			}
		}
		if(actionLink is ActionsXanaTerrestre){
			if (tailleReduite){
				ActionsF.xanaTerrestre.graph.sbbarre.transform.DOScaleY(sbBarre_Heightreduced,time).SetEase(Ease.OutExpo);
			}
			else{
				ActionsF.xanaTerrestre.graph.sbbarre.transform.DOScaleY(1f,time).SetEase(Ease.OutExpo);
			}
		}
	}

    /// <summary>
    /// Acts only when actionLink.isOpen(false) is true; ActionsCarteScann refuses manual requests,
    /// and a locked ActionsComCarte, ActionsXanaCode and ActionsCadenas refuse with reducImpo.
    /// </summary>
    public void minimiser (bool manual = true) { //manual : interaction utilisateur
        Debug.Log("tentative de minimisation de la fenetre"+nf);


		if (actionLink.isOpen(false)){ // il y a la notion d'etat avec les animations mais c'est lourd. On simplifie. Du coup le etat = 2 est pour les fenetres animées et transitions supportées.

			if ( actionLink is ActionsCarteScann && manual) {
				MSG.aff("reducImpo"); //message "impossible"
			}
			else if ( actionLink is ActionsComCarte && ActionsComCarte.lockGlobal){
				MSG.aff("reducImpo");
			}
			else if (actionLink is ActionsXanaCode){
				MSG.aff("reducImpo");
			}
            else if (actionLink is ActionsCadenas) {
                MSG.aff("reducImpo");
            }
			else{
				suiteMinimisation();
			}

            if(actionLink is ActionsOvervehicule) {
            }

        }
    }

	/// <summary>
	/// Public entry that skips the refusals in minimiser but still does nothing unless etat is 1
	/// and the window is not already minimised. The frame collapses to zero height and moves up by
	/// half its scaled height so the title bar stays put: 300 high at factor 1 moves up 150, which
	/// maximiser reverses.
	/// </summary>
	public void suiteMinimisation(){
		if (actionLink.etat == 1 && !minimized) {
            if (actionLink is ActionsCarteScann) {
                ActionsCarteScann acs = actionLink as ActionsCarteScann;

                // Transition scan cards collapse without the minimise sound.
                if(!acs.isTransitionCard) {
                    BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonFenetreMinimiser);
                }
            }
            else {
                BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonFenetreMinimiser);
            }

            foreach (AudioSource avsource in content.audioSources) {
                avsource.mute = true;
            }

            // Set before fixCS_tailleAndReduc, which reads minimized to place the transition card.
            minimized = true;

            if(actionLink is ActionsXanaTerrestre){
				dragP.minimizeRotateClampFix();
			}

            transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1, 1, 1);
            GetComponent<RectTransform>().sizeDelta = new Vector3(openLargeur * facteurReduction, 0, 1);

            // A transition card is placed by fixCS_tailleAndReduc instead of being shifted up.
            if (isCST) {
                fixCS_tailleAndReduc(true);
            }
            else {
                GetComponent<RectTransform>().localPosition = new Vector3(GetComponent<RectTransform>().localPosition.x, GetComponent<RectTransform>().localPosition.y + openHauteur * facteurReduction / 2, 1);
            }

            // repliement ombre portée
            ombreB.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1, 1, 1);
            // The shadow keeps only its padding height, 40 at factor 1.
            ombreB.GetComponent<RectTransform>().sizeDelta = new Vector3((openLargeur + facteurOmbreX) * facteurReduction, (facteurOmbreY) * facteurReduction, 1);
            ombreB.transform.GetComponent<RectTransform>().localPosition = new Vector3(facteurPosOmbreX, facteurPosOmbreY, 1);

            Debug.Log("suite minimisation de la fenetre"+nf);

            if (!isCST)
                fixCS_tailleAndReduc(true);

            content.RendreInvisible();

            if (actionLink is ActionsTransition) {
                ActionsF.carteScannTrans.hideComplete();
            }

            if (actionLink is ActionsComCarte) {
                ActionsComCarte ac = (ActionsComCarte)actionLink;
                ac.graph.annexe.gameObject.SetActive(false);
                if (ActionsComCarte.lockGlobal){

					// Under lockGlobal the graph of every card in ordreCartesLOCK is disabled, not
					// only this one.
					foreach (ActionsComCarte ac_ in ActionsComCarte.ordreCartesLOCK){
						ac_.graph.enabled = false;
					}
				}
				else{
				}
            } else if(actionLink is ActionsTelephone) {
                ActionsF.telephone.reduireAgrandir_checkSound();
            }
            if (rangementActif && actionType != ActionsF.carteScannTrans.GetType() &&  actionType != ActionsF.xanaTerrestre.GetType() && actionLink is ActionsComCarte && ActionsComCarte.lockGlobal)
                MSG.aff("agrandImpo");
            else {
			}
		}
	}

    /// <summary>
    /// Acts only on a fully open (etat 1) minimised window; ActionsCarteScann refuses manual
    /// requests. Restores audio, frame height and shadow, fixes scan-card layout, then ends in
    /// suiteMaximisation.
    /// </summary>
    public void maximiser (bool manual = true) {
        Debug.Log("tentative d'agrandissement de la fenetre"+nf);
        if (actionLink.etat == 1 && minimized) {
            if (actionLink is ActionsCarteScann && manual) {
                MSG.aff("agrandImpo");
            }
            else {
                foreach (AudioSource avsource in content.audioSources) {
                    avsource.mute = false;
                }

                if (actionLink is ActionsCarteScann) {
                    ActionsCarteScann acs = actionLink as ActionsCarteScann;

                    if(!acs.isTransitionCard)
                        audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonFenetreMaximiser);
                }
                else {
                    audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonFenetreMaximiser);
                }

                minimized = false;

                if (actionLink is ActionsXanaTerrestre) {
                    dragP.maximizeRotateClampFix(tailleReduite);
                }

                transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1, 1, 1);
                GetComponent<RectTransform>().sizeDelta = new Vector3((openLargeur) * facteurReduction, (openHauteur) * facteurReduction, 1);

                // Moves the frame down by half its scaled height, undoing the upward shift made by
                // suiteMinimisation.
                GetComponent<RectTransform>().localPosition = new Vector3(GetComponent<RectTransform>().localPosition.x, GetComponent<RectTransform>().localPosition.y - openHauteur * facteurReduction / 2, 1);

                // reagrandissement ombre portée
                ombreB.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1, 1, 1);
                ombreB.GetComponent<RectTransform>().sizeDelta = new Vector3((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction, 1);
                ombreB.transform.GetComponent<RectTransform>().localPosition = new Vector3(facteurPosOmbreX, facteurPosOmbreY, 1);

                fixCS_tailleAndReduc(true);


                // With rangementActif, windows other than the scan card, padlock and Xana ones are
                // rearranged first: a locked ActionsComCarte reorganises around mainFenetre,
                // anything else calls deranger; both paths then run suiteMaximisation.
                if (rangementActif && actionType != ActionsF.carteScannTrans.GetType() && actionType != ActionsF.cadenas.GetType() &&  actionType != ActionsF.xanaTerrestre.GetType()){
					if(actionLink is ActionsComCarte && ActionsComCarte.lockGlobal)
						ActionsComCarte.organiserFenetres(ActionsComCarte.mainFenetre, false);
					else
						deranger();
					suiteMaximisation();
				}
				else{
					suiteMaximisation();
				}
            }
        }
    }

    /// <summary>
    /// Makes the content visible and restores per-type extras: the ActionsComCarte annex replays
    /// its open animation, ActionsTelephone rechecks its sound, and ActionsTransition unhides the
    /// scan card and redraws its shown case.
    /// </summary>
    private void suiteMaximisation() {
        Debug.Log("setActive");
        content.RendreVisible();
        init_Ombres();

        if (actionLink is ActionsComCarte) {
            ActionsComCarte ac = (ActionsComCarte)actionLink;
            ac.graph.annexe.gameObject.SetActive(true);
            ac.graph.annexe.anim.Play("annexeCarteOpen"); //evite pb restauration
        }
        else if (actionLink is ActionsTelephone) {
            // telephone
            ActionsF.telephone.reduireAgrandir_checkSound();
        }
        else if (actionLink is ActionsTransition) {
            ActionsF.carteScannTrans.unhideComplete();
            ActionsF.transition.casevirt(ActionsF.transition.caseAffichee, false);
        }
        else if(actionLink is ActionsOvervehicule) {
        }
    }

    /// <summary>
    /// Restores the title and appends this window to listeFminimized; a second call appends it
    /// again.
    /// </summary>
    public void ranger () {
        if (actionLink is ActionsTransition) {
            ActionsF.transition.graph.frontiere.SetActive(false);
        }
        UpdateName(true);
        if (actionType != ActionsF.telephone.GetType()) {
        }

        listeFminimized.Add(this);
    }

    private void reductionBarre () {
    }

    /// <summary>
    /// Counts minimised windows across the whole static liste, not just this one; every entry must
    /// carry a Fenetre component.
    /// </summary>
    public uint calculMinimized () {
        uint nbr = 0;
        foreach (GameObject fena in liste) {

            if (fena.GetComponent<Fenetre>().minimized == true) {
                nbr++;
            }
        }
        return(nbr);
    }

    public void deranger () {
    }

    private void augmentationBarre () {
    }

    /// <summary>
    /// Restores title and state, then reruns suiteMaximisation without the frame resizing done in
    /// maximiser.
    /// </summary>
    private void end () {
        UpdateName(true);
        minimized = false;
        suiteMaximisation();
    }

    public void replacerFenetresMinimized () {
        for (int z=0; z<listeFminimized.Count; z++) {
        }
    }

    /// <summary>
    /// Close button. Several types refuse with fermetureIndispo; an Overvehicule window closes
    /// directly when its vehicle cannot materialise, dematerialises it when materialised and not
    /// already dematerialising, and otherwise refuses. ActionsInhibiteurs refuses once its etape
    /// reaches 1.
    /// </summary>
    public void bhd_btn02 () {
        //fermeture - la croix

        if(actionLink is ActionsRvlp
            || actionLink is ActionsCarteScann 
            || actionLink is ActionsReboot 
            || actionLink is ActionsScannerIndiv
            || actionLink is ActionsXanaTerrestre
            ) {
            MSG.aff("fermetureIndispo");
        }
        else if(actionLink is ActionsOvervehicule) {
            Overvehicule over = Overvehicule.getByName(nf);
            if (!over.canMaterialize) {
                fermer();
            }
            else if (over.isMater() && !over.dematerialisation_en_cours) {
                over.dematerialiser(false);
            } else {
                MSG.aff("fermetureIndispo");
            }
        } else if (actionLink is ActionsJournalJeremie) {
            ActionsF.journalJeremie.callClose();
        } else if (actionLink is ActionsInhibiteurs && ActionsF.inhibiteurs.etape >= 1) {
            MSG.aff("fermetureIndispo");
        } else {
            fermer();
        }
    }

    /// <summary>
    /// Moves the window one step up in sibling draw order.
    /// </summary>
    public void bbd_btn01 () {
       int i = transform.GetSiblingIndex();
        transform.SetSiblingIndex(++i);
    }

    public void bbd_btn02 () {
         int i = transform.GetSiblingIndex();
        // Mathf.Max keeps the sibling index from going below 0.
        transform.SetSiblingIndex(Mathf.Max(0, --i));
        print("click");
    }

    /// <summary>
    /// Brings the window to the top, then re-raises a moving or moved transfer bar and an active
    /// padlock (cadenas etat not 0) so they stay above it; the padlock window skips that step.
    /// </summary>
    public void pushFront(){
		if (actionLink is ActionsCadenas) {
            transform.SetAsLastSibling();
        }
        else {
			transform.SetAsLastSibling();
			if (BarreTransfert.isMoving || BarreTransfert.moved){
				BarreTransfert.graph.pushFront();
			}
			if (ActionsF.cadenas.etat != 0){
				ActionsF.cadenas.pushFront();
			}
		}
    }

    // repositionnement local
    public void setSiblingTo (int index) {
        transform.SetSiblingIndex(index);
    }

    /// <summary>
    /// Raises the window first; a minimised window is only raised. A transition window hands its
    /// current sibling index to the scan card, and a locked ActionsComCarte other than mainFenetre
    /// reorganises around its own numero.
    /// </summary>
    public void startDragging () {
        pushFront();
        if (!minimized) {
            if (actionLink is ActionsTransition) {
                int i = transform.GetSiblingIndex();
                ActionsF.carteScannTrans.setSiblingTo(i++);

                checkStopDrag(true);
            }
            else if (actionLink is ActionsComCarte && ActionsComCarte.lockGlobal) {
                ActionsComCarte carteCom = (ActionsComCarte)actionLink;
                if (carteCom.numero != ActionsComCarte.mainFenetre) {
                    ActionsComCarte.organiserFenetres(carteCom.numero, false);
                }
                else {
                }
            }
            else {
                checkStopDrag(true);
            }
        }
    }

    public void checkStopDrag (bool setON) {
    }

    public void bougercartesAudio () {
    }

    public void stopDragging () {
    }

    private void init_Ombres () {
    }

    public bool fenetresInterdites (int numF) {
        return false;
    }

    /// <summary>
    /// Starts the open sequence. A window needing the Lyoko connection stays closed without it,
    /// showing MSG.aff2 text only when withErrorMessage is set. Otherwise it unmutes audio, calls
    /// onOpenCall, activates content, fixes sizes, sets etat to 2 and starts the flicker, with the
    /// frame still zero-high.
    /// </summary>
    public void ouvrir (bool withErrorMessage = false) {
        if (!ActionsF.connexionLyoko.etatConnexion && needConnexionLyoko && actionLink.etat != 3) {
            if(withErrorMessage) {
                MSG.aff2(MSG.getWord("indispo")+": "+MSG.getWord("connexionLyoko")+" "+MSG.getWord("desactiv"));
            }
        }
        else {
            foreach (AudioSource avsource in content.audioSources) {
                avsource.mute = false;
            }

            if(actionLink is ActionsXanaTerrestre){
				dragP.isRotated = true;
			}

            if(isCST){
				dragP.enabled = false;
				fixCS_tailleAndReduc(true);
			}

            //CMD cadenas
            if (actionLink is ActionsCadenas) {
                dragP.enabled = false;
            }
            actionLink.onOpenCall();

            content.ActiverPartiellement();

            actionLink.fGameObject.SetActive(true);

            if (! fenetresInterdites(a)) {
                if (actionLink is ActionsXanaCode) {
                    // ActionsXanaCode and ActionsAnomalie get a fresh random place and size on
                    // every opening; integer Random.Range excludes its upper bound.
                    transform.localPosition = new Vector2(Random.Range(-200, 200), Random.Range(-200, 200));

                    openLargeur = Random.Range(300, 500);
                    openHauteur = Random.Range(330, 500);

                    content.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
                }

                if (actionLink is ActionsAnomalie) {
                    transform.localPosition = new Vector2(Random.Range(-300, 300), Random.Range(-250, 250));

                    openLargeur = Random.Range(300, 400);
                    openHauteur = Random.Range(230, 320);

                    content.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
                }


                if (!initBase) {
                    // CODE DE SELECTION DES SONS SELON TYPE FENETRE
                    if (actionLink is ActionsSuperscan) {
                        sonouvrir = BanqueSonore.Instance.sonOuvertureSupers;
                        sonfermer = BanqueSonore.Instance.sonFermetureSupers;
                    }
                    else if (actionLink is ActionsTelephone) {
                        sonouvrir = BanqueSonore.Instance.sonOuverturePhone;
                        sonfermer = BanqueSonore.Instance.sonFermeturePhone;
                    }
                    else if (actionLink is ActionsLecteurCD) {
                        sonouvrir = BanqueSonore.Instance.sonOuvertureLecteurCD;
                        sonfermer = BanqueSonore.Instance.sonFermetureLecteurCD;
                    }
                    else if (actionLink is ActionsAnomalie) {
                        sonouvrir = BanqueSonore.Instance.sonOuvertureAnomalie;
                        sonfermer = BanqueSonore.Instance.sonFermetureLecteurCD;
                    }
                    else if (actionLink is ActionsComCarte) {
                        sonouvrir = BanqueSonore.Instance.sonOuverturePhone;
                        sonfermer = BanqueSonore.Instance.sonFermeturePhone;
                    }
                    else {
                        sonouvrir = BanqueSonore.Instance.sonOuvertureFenetre;
                        sonfermer = BanqueSonore.Instance.sonFermetureFenetre;
                    }
                }


                initBase = true;


                // A zero width falls back to the frame's current sizeDelta, read before the next
                // line collapses its height.
                if (openLargeur == 0) {
                    openLargeur = GetComponent<RectTransform>().sizeDelta.x;
                    openHauteur = GetComponent<RectTransform>().sizeDelta.y;
                }
                GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur* facteurReduction, 0 );




                ombreB.GetComponent<RectTransform>().sizeDelta = new Vector2((openLargeur + facteurOmbreX)* facteurReduction, (openHauteur + facteurOmbreY)* facteurReduction );

                init_Ombres();
                // The shadow is sized now but stays hidden until ouverturesuite shows it.
                ombreB.SetActive(false);
                // etat 2 marks an opening in progress; clignotementSurbrillance reads it to choose
                // between finishing the open and destroying the window.
                actionLink.etat = 2;
                GameScene.etatmessage(a);

                pushFront();

                // These two types are displayed turned by 90 degrees about Z.
                if (actionLink is ActionsCarteScann || actionLink is ActionsXanaTerrestre) {
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 90f);
                }

                audioSourceFenetre.PlayOneShot(sonouvrir);

                surbrillance_Ouverture();
            }
            else {
                MSG.aff("progIndispo");
            }
        }
    }

    /// <summary>
    /// The frame starts at scale (0, 0.5) and grows to 1, X in 0.3 s and Y in 0.7 s, while the
    /// overlay flickers.
    /// </summary>
    private void surbrillance_Ouverture () {
        surbrillance.transform.SetAsLastSibling();
        surbrillance.SetActive(true);

		if (isCST){
				fixCS_tailleAndReduc(true);
			}

        GetComponent<RectTransform>().transform.localScale = new Vector3(0, 0.5f, 1);
        GetComponent<RectTransform>().transform.DOScaleX(1, 0.3f).SetEase(Ease.InOutExpo);
        GetComponent<RectTransform>().transform.DOScaleY(1, 0.7f).SetEase(Ease.InOutExpo);

        fixCS_tailleAndReduc(true);

        StartCoroutine("clignotementSurbrillance");
    }

    /// <summary>
    /// Shared by opening and closing: eight steps (i from 0 to 7) 0.06 s apart, each giving the
    /// overlay a random alpha between 0.1 and 1. During VarG.modePause the step is repeated, so a
    /// pause lengthens the flicker instead of skipping it.
    /// </summary>
    public IEnumerator clignotementSurbrillance () {
        for (int i=0; i <= 7; i++) {
            if (!VarG.modePause) {
                Color tempColor = surbrillance.GetComponent<UnityEngine.UI.Image>().color;
                tempColor.a = Random.Range(0.1f, 1f);
                surbrillance.GetComponent<UnityEngine.UI.Image>().color = tempColor;
            }
            else {
                i--;
            }
            yield return new WaitForSeconds(0.06f);
        }

        StopCoroutine("clignotementSurbrillance");



        surbrillance.SetActive(false);

        // Any etat other than 2, such as the 3 set by fermer, including a close requested during
        // the flicker, leads to suppression.
        if (actionLink.etat == 2) { //si ouverture en cours
            ouverturesuite();
        }
        else {
			// si la fenetre a été fermée depuis
			suppression();
        }


        yield return null;



    }

    /// <summary>
    /// Unfolds the window: content starts at zero Y scale, shadow at zero Y scale behind it, inner
    /// highlight opaque on top. A normal window tweens frame, shadow and content to full height in
    /// openSpeed; a transition card that ActionsF.transition wants reduced snaps in 0.01 s and ends
    /// minimised and invisible.
    /// </summary>
    private void ouverturesuite () {
        surbrillanceInterne.SetActive(true);

        content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(0 + facteurReduction, 0, 0 + facteurReduction);
        content.gameObject.transform.SetAsLastSibling();
        ombreB.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1, 0, 1);
        // Shadow first and highlight last in sibling order draw the shadow behind and the
        // highlight above the content.
        ombreB.transform.SetAsFirstSibling();

        surbrillanceInterne.transform.SetAsLastSibling();
        surbrillanceInterne.SetActive(true);
        surbrillanceInterne.GetComponent<UnityEngine.UI.Image>().DOFade(1, 0f);

        content.Activer();

            ombreB.SetActive(true);
            ombreB.transform.localPosition = new Vector2(facteurPosOmbreX, facteurPosOmbreY); // ombre en premier plan, positionner a cote


            if (!isCST || isCST && !ActionsF.transition.shouldCardBeReduced()) {
                ombreB.GetComponent<RectTransform>().DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), openSpeed, false).SetEase(Ease.InOutCirc);
                ombreB.transform.GetComponent<RectTransform>().transform.DOScaleY(1, openSpeed).SetEase(Ease.InOutCirc);

                GetComponent<RectTransform>().DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), openSpeed, false).SetEase(Ease.InOutCirc);

                // Stored so finOuverture waits until the content has finished unfolding.
                myTween = content.gameObject.transform.GetComponent<RectTransform>().DOScaleY(1 * facteurReduction, openSpeed).SetEase(Ease.InOutCirc);
            }
            else {
                ombreB.GetComponent<RectTransform>().DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 0.01f, false).SetEase(Ease.InOutCirc);
                ombreB.transform.GetComponent<RectTransform>().transform.DOScaleY(0, 0.01f).SetEase(Ease.InOutCirc);

                myTween = content.gameObject.transform.GetComponent<RectTransform>().DOScaleY(1 * facteurReduction, 0.01f).SetEase(Ease.InOutCirc);

                fixCS_tailleAndReduc(true);

                content.RendreInvisible();

                minimized = true;
                if(actionLink is ActionsXanaTerrestre){
					dragP.minimizeRotateClampFix();
				}
				

            }


            actionLink.onOpenStarted();

         StartCoroutine("finOuverture");

    }


    /// <summary>
    /// After the content tween and the 0.4 s highlight fade, sets etat to 1 and notifies the
    /// controller; etat 1 is what resizing, minimising and maximising require.
    /// </summary>
    public IEnumerator finOuverture () {

        yield return myTween.WaitForCompletion();

        myTween = surbrillanceInterne.GetComponent<UnityEngine.UI.Image>().DOFade(0, 0.4f);

        yield return myTween.WaitForCompletion();


        surbrillanceInterne.SetActive(false);


        if (nf == "coeur virtuel")
            deactivateFollowMAJ = false;

        actionLink.etat = 1;

        actionLink.onOpenFinished();

        StopCoroutine("finOuverture");


    }

    public void fermer () {
        // Setting etat to 3 before suiteFermeture makes the flicker coroutine end in suppression
        // rather than completing an open.
        if (actionLink.etat != 0 && actionLink.etat != 3) { //ignore les demandes de fermeture consecutifs
            actionLink.etat = 3;
            if (minimized) {
                suiteFermeture();
            }

            if (nf == "coeur virtuel")
                deactivateFollowMAJ = true;

            if (!minimized)
                suiteFermeture();
        }
    }

    /// <summary>
    /// An unminimised window tweens the frame to zero height and the shadow to its padding over 0.5
    /// s, and surbrillance_Fermeture runs only when the content's Y scale reaches 0; a minimised
    /// window goes there at once.
    /// </summary>
    private void suiteFermeture () {
        //partie son
        if (actionLink is ActionsComCarte && ActionsComCarte.lockGlobal) {
            ActionsComCarte ac = (ActionsComCarte)actionLink;
            if (ac.numero != ActionsComCarte.mainFenetre){ //on s'occupera de lautre quand il fermera
				ActionsComCarte.organiserFenetres(ActionsComCarte.mainFenetre, false);
            }
		}

        // Scan cards close without the closing sound.
        if (actionLink is ActionsCarteScann) {
        }
        else {
            BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(sonfermer);
        }

        actionLink.onCloseStarted();

        stopDragging();


        if (!minimized) {
          	GetComponent<RectTransform>().DOSizeDelta(new Vector3(openLargeur * facteurReduction, 0, 1), 0.5f, false).SetEase(Ease.InOutExpo);
            //ombre
            ombreB.GetComponent<RectTransform>().DOSizeDelta(new Vector3(((openLargeur + facteurOmbreX) * facteurReduction), (facteurOmbreY * facteurReduction), 1), 0.5f, false).SetEase(Ease.InOutExpo);

            content.transform.GetComponent<RectTransform>().transform.DOScaleY(0, 0.5f).OnComplete(surbrillance_Fermeture).SetEase(Ease.InOutExpo);
        }
        else {
            surbrillance_Fermeture();
        }
    }

    private void surbrillance_Fermeture () {
        surbrillance.transform.SetAsLastSibling();
        surbrillance.SetActive(true);
		// StartCoroutine cannot run on an inactive object, so an inactive window skips the flicker
		// and is destroyed directly unless it is still opening (etat 2).
		if (gameObject.activeInHierarchy)
		{
            StartCoroutine("clignotementSurbrillance");
        }
		else
		{
			surbrillance.SetActive(false);
            if (actionLink.etat != 2) { // si fermeture des fenetres annexes non animees
                suppression();
			}
		}
    }

    /// <summary>
    /// Tears the window down; when etat is already 0 it only re-mutes the audio, so a repeated call
    /// changes nothing else. supprDirecte also raises onCloseStarted for callers that bypass
    /// fermer.
    /// </summary>
    public void suppression (bool supprDirecte = false) { // ES LA DESTRUCTION
		
        foreach (AudioSource avsource in content.audioSources) {
            avsource.mute = true;
        }

        if (actionLink.etat != 0) {

            if(supprDirecte) {
                actionLink.onCloseStarted();
            }
            actionLink.onCloseFinished();

            //destruction puis positionnement
            content.Desactiver();

            // The object is deactivated, not destroyed, so it stays in liste, keeps its id a and
            // can be reopened by ouvrir.
            gameObject.SetActive(false);

            surbrillance.SetActive(true);

            if (actionLink is ActionsTelephone) {
                //arret des animations du telephone
                ActionsF.telephone.arreteranims();
            }

            GameScene.etatmessage(a); // retracte la zone d'etat

            replacerFenetresMinimized();

            if (nf == "coeur virtuel")
                deactivateFollowMAJ = false;

            if (minimized) {
                for (int b = 0; b < listeFminimized.Count; b++) {
                }
            }

            minimized = false;
            // etat 0 lets a later ouvrir reopen the window, and makes fermer ignore it until then.
            actionLink.etat = 0;
        }
    }

}
