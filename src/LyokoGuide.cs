/*
 * Drives one unit on the territory map through its lifetime: creation or reuse from a static pool,
 * movement by A* pathing and an RVO controller, fall and sea detection, contact with enemies that
 * starts or joins battles, and entering and leaving towers, vehicles and territories. The static
 * lists hold the live guides (liste) and the pooled ones (listeRecyclable). create calls
 * determiner, which fills the fields, adds the guide to liste and starts the fade-in coroutine;
 * that coroutine clears enCreationDestruction, after which updateTimer (called for every guide by
 * updateTimers, but only while verifContinuelleON is set) does per-tick work. Tower, vehicle,
 * surface and territory moves set lgTransition, run a DOTween move and reset lgTransition to
 * nothing in the OnComplete callback. devirtualiser resets every field and moves the guide from
 * liste to listeRecyclable, where create finds it again.
 */
using DG.Tweening;
using Pathfinding;
using Pathfinding.RVO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class LyokoGuide : LyokoElement
{
	/// <summary>
	/// Only ever reset to false in this class, inside devirtualiser.
	/// </summary>
	public bool unitésEnPlus;

	public bool paralysie;

	/// <summary>
	/// Set by devirtR; verif_Devirt reports true while it is set, and devirtualiser clears it.
	/// </summary>
	public bool devirtR_Started;

	/// <summary>
	/// Incremented by every determiner call, fresh or recycled, so a reused guide gets a new
	/// idUnique and terminer_combat ignores calls carrying the id from its earlier life.
	/// </summary>
	public static int universalCounter;

	/// <summary>
	/// Gates the output of debugLyokoGuide; Debug.Log and Debug.LogError calls elsewhere are not
	/// affected.
	/// </summary>
	public static bool debugLyokoGuideV = true;

	/// <summary>
	/// updateTimers does nothing while this is false, so no guide regenerates, falls or starts a
	/// battle; razAll sets it back to false.
	/// </summary>
	public static bool verifContinuelleON = false;

	/// <summary>
	/// Live guides. determiner adds and devirtualiser removes, so the positions used by getByID and
	/// identifierGuide shift whenever a guide is removed.
	/// </summary>
	public static List<LyokoGuide> liste = new List<LyokoGuide>();

	/// <summary>
	/// Pool of devirtualised guides; create reuses index 0 first, and determiner removes a guide
	/// from here when it reuses it.
	/// </summary>
	public static List<LyokoGuide> listeRecyclable = new List<LyokoGuide>();

	/// <summary>
	/// determiner appends only newly instantiated guides, not recycled ones; within this class only
	/// razAll clears it.
	/// </summary>
	public static List<LyokoGuide> listeFMD = new List<LyokoGuide>();

	/// <summary>
	/// Copy of universalCounter taken at setup; compared in terminer_combat.
	/// </summary>
	public int idUnique;

	/// <summary>
	/// Chosen in determiner from the unit kind: xana for monsters and xana-controlled guerriers,
	/// jeremie for other guerriers and vehicles, neutre for clone_aelita and after
	/// devirtualisation.
	/// </summary>
	public CampEnum camp = CampEnum.neutre;

	public bool attendsBattleTurn = true;

	public CombatScene currentCombatScene;

	/// <summary>
	/// Action points: reset to 8 in determiner, capped at 8 by ajouterAP, and lowered by
	/// soustraireAP with the cost for the current difficulty.
	/// </summary>
	public int AP = 8;

	/// <summary>
	/// Hit points in 0..100: recevoirDegats floors them at 0, regeneration in updateTimer caps them
	/// at 100 or 50 depending on difficulty.
	/// </summary>
	public int PV = 100;

	public string polymorphisme = string.Empty;

	public bool isAttacking;

	public float DEF = 1f;

	public float ATT = 1f;

	/// <summary>
	/// Cleared to 0 when a battle ends and on devirtualisation.
	/// </summary>
	public int blocageATT;

	public bool ModeDefense;

	public bool attaquerTour;

	/// <summary>
	/// -1 means no tower; otherwise a Tour universal id, used with attaquerTour.
	/// </summary>
	public int attaquerTourIDuniv = -1;

	public bool attaquerCoeur;

	public bool defendreTour;

	/// <summary>
	/// -1 means no tower; otherwise the Tour universal id whose 50-unit radius checkHarcelement
	/// watches.
	/// </summary>
	public int defendreTourIDuniv = -1;

	/// <summary>
	/// Name of the guerrier this monster is chasing; string.Empty means none.
	/// </summary>
	public string harcelerWhichLG = string.Empty;

	/// <summary>
	/// True from determiner until the appearance coroutine ends, and during devirtualisation; while
	/// set, updateTimer skips regeneration, falls, proximity and battle checks.
	/// </summary>
	public bool enCreationDestruction = true;

	public bool enDestruction;

	/// <summary>
	/// True while falling. A fresh prefab starts with it set, so confirmerChute (which acts only
	/// when it is false) does nothing on a guide's first setup.
	/// </summary>
	public bool enChute = true;

	public int secondeAvChute;

	public int milisecondeAvChute;

	/// <summary>
	/// MainTimer constructed with a count; its incrementReach() returning true triggers the
	/// periodic action.
	/// </summary>
	public MainTimer T_AttaquerTour = new MainTimer(200);

	public MainTimer T_Harcelement = new MainTimer(150);

	/// <summary>
	/// Running means the guide is falling: updateTimer then shows the blip over empty ground and
	/// tests for going below sea level.
	/// </summary>
	public MainTimer T_chute = new MainTimer(30);

	/// <summary>
	/// Each time it reaches its count, upSuperVitesseValues adjusts the gauge and speed for
	/// guerriers.
	/// </summary>
	public MainTimer T_SuperVitesse = new MainTimer(0);

	/// <summary>
	/// Started on entering a tower and stopped on leaving, so PV regeneration in updateTimer only
	/// happens inside towers.
	/// </summary>
	public MainTimer T_regainPV = new MainTimer(5);

	public Entree toucheEntree;

	public GameObject graph;

	public GameObject Mpoint;

	public MiniCarte Mcarte;

	public GameObject McarteSYMB;

	public AIPath AI;

	public Collider triggerCollider;

	public RVOController rvoController;

	public LgTypes lgType;

	public LgTransitions lgTransition;

	public string pposition;

	public bool enDeplacement;

	public bool InTour;

	public bool UpTour;

	private bool INlimite;

	private bool ATclef;

	private bool ATskid;

	private bool AT_interfaceCarthage;

	/// <summary>
	/// Main movement target; setObjectif copies its transform into AI.target.
	/// </summary>
	public LyokoElement objectif;

	/// <summary>
	/// Intermediate target, used as the tower to cross through when the main target is a guide on
	/// another territory; it takes precedence in autoSet_EndReachDistance.
	/// </summary>
	public LyokoElement objectifAlternatif;

	/// <summary>
	/// Filled by engager_combat as [objectif, objectifAlternatif] and replayed in that order by
	/// terminer_combat.
	/// </summary>
	public List<LyokoElement> objectiveSaveBeforeBattle;

	/// <summary>
	/// Group leader or vehicle this guide is nested in; null when free. Many actions (movement,
	/// orders, RVO, objectives) are refused while it is set.
	/// </summary>
	public LyokoGuide nestedIN;

	public LyokoGuide _currentVehicule;

	public ActionsOvervehicule _currentVehiculeAction;

	public bool en_combatEnCours;

	public bool inTransporteur;

	public bool inSkidbladnir;

	private UnityEngine.Color32 currentLineColor;

	/// <summary>
	/// Universal id of the first tower within 25 units, refreshed every updateTimer tick; -1 when
	/// none. Tower, territory and data actions all look up the tower through it.
	/// </summary>
	public int id_UNIV_tourEntrable = -1;

	/// <summary>
	/// Holds the tower id across sortir_tour so sortir_tourEnd can restore id_UNIV_tourEntrable
	/// after the exit move.
	/// </summary>
	public int saveIDtourTemp = -1;

	public bool isRetrievingData;

	/// <summary>
	/// Index in ActionsComCarte.liste of the card whose nom matches this guide; -1 means none.
	/// Recomputed by every hasComCarte call.
	/// </summary>
	public int numero_Ca = -1;

	public LineRenderer lineR;

	/// <summary>
	/// True only while the guide sits in listeRecyclable; most scans skip guides with this flag.
	/// </summary>
	public bool recyclable;

	public GameObject chuteBlipFX;

	/// <summary>
	/// Vertical offset of 5: non-vehicle spawns are teleported this far above the target so they
	/// drop onto the ground, and getCrdToVirt also checks points shifted by it.
	/// </summary>
	public static Vector3 virtOffset = new Vector3(0f, 5f, 0f);

	/// <summary>
	/// Start colour of the line renderer; sameWithAlpha is its end colour and gets alpha 0 while
	/// inside a tower.
	/// </summary>
	public Color32 baseColor;

	public Color32 sameWithAlpha;

	/// <summary>
	/// Super-speed gauge in 0..100; on foot it sets AI speed as gauge * 0.07 + 7.
	/// </summary>
	private float superVitesseJauge = 100f;

	/// <summary>
	/// Last jeremie-side guerrier virtualised; cleared when that guide devirtualises.
	/// </summary>
	public static LyokoGuide diffVirtInfo_lastVirt;

	public List<LyokoGuide> nestedLG = new List<LyokoGuide>();

	/// <summary>
	/// Guides within 12 units on the same territory, kept up to date by updateTimer and read by
	/// GetAllLgProx.
	/// </summary>
	public List<LyokoGuide> listeEntitiesProx = new List<LyokoGuide>();

	public int[] chargementAtkSCS = new int[3];

	/// <summary>
	/// Joins each argument's ToString with a trailing space and prefixes the guide name, e.g. ("a",
	/// 3) on a guide named odd logs "--LGuide--odd:a 3 ".
	/// </summary>
	public void debugLyokoGuide(params object[] rest)
	{
		if (debugLyokoGuideV)
		{
			string message = string.Empty;
			foreach (object element in rest)
			{
				message = message + element.ToString() + " ";
			}
			Debug.Log("--LGuide--" + nom + ":" + message);
		}
	}

	/// <summary>
	/// Marks the element type and gives the RVO controller its back-link before any update uses it;
	/// the fall blip starts hidden.
	/// </summary>
	private void Start()
	{
		elementType = ElementTypes.LyokoGuide;
		rvoController.lgLink = this;
		chuteBlipFX.SetActive(false);
	}

	/// <summary>
	/// Only static state is reset; the guide objects themselves are neither destroyed nor
	/// deactivated here.
	/// </summary>
	public static void razAll()
	{
		liste.Clear();
		listeRecyclable.Clear();
		listeFMD.Clear();
		diffVirtInfo_lastVirt = null;
		verifContinuelleON = false;
	}

	public CombatScene getCurrentBattle()
	{
		return currentCombatScene;
	}

	/// <summary>
	/// Looks up by position in liste, not by idUnique; an index outside the list throws.
	/// </summary>
	public static LyokoGuide getByID(int id)
	{
		return liste[id];
	}

	public void Update()
	{
	}

	/// <summary>
	/// Returns a ready guide: logs analytics outside the editor, moves a spawn point that lands
	/// inside a tower, flags unique monsters, then reuses a pooled guide or instantiates the
	/// prefab, and configures it through determiner.
	/// </summary>
	public static LyokoGuide create(string REF_string = "", CRDManager CRD_Extract = null, int NBcopies = 0, bool autoLocateForLg = true)
	{
		// CRD_Extract is dereferenced here and again just below, so it must not be null even
		// though it defaults to null.
		if (!Application.isEditor)
		{
			Dictionary<string, object> eventData = new Dictionary<string, object>();
			eventData.Add("nom", REF_string);
			eventData.Add("territoire", CRD_Extract.getTerritoire().Nom);
			eventData.Add("NBcopies", NBcopies);
			Analytics.CustomEvent("createLyokoGuide", eventData);
		}
		// When the coordinates name no tower but the virtual point still collides with one, they
		// are rebuilt from the tower's sector so the guide does not appear inside it.
		if (CRD_Extract.getTour() == null)
		{
			foreach (Tour tour in CRD_Extract.getTerritoire().listeTours)
			{
				if (tour.isCollidingWith(CRD_Extract.getXYZvirt()))
				{
					// Sector argument is ID_de_secteur + 1; a tower with ID_de_secteur 2 gives 3.
					CRD_Extract = CRDManager.c(CRD_Extract.getTerritoire(), tour.ID_de_secteur + 1);
					Debug.Log("create " + REF_string + ": erreur le perso arrive dans la tour, coordonnées redirigées à l'exterieur de la tour");
					break;
				}
			}
		}
		RefLyokoLife refLyokoLife = RefLyokoLife.get(REF_string);
		// These three monsters can exist only once, so their function objects are flagged before
		// the guide is built.
		if (refLyokoLife.nom == "meduse")
		{
			VarG.meduseFonction.uniqueCree = true;
		}
		else
		{
			if (refLyokoLife.nom == "gardien")
			{
				VarG.gardienFonction.uniqueCree = true;
			}
			else if (refLyokoLife.nom == "kolosse")
			{
				VarG.kolosseFonction.uniqueCree = true;
			}
		}
		// Reuse takes the first pooled guide; determiner (through remplacer) removes it from the
		// pool and clears its recyclable flag.
		if (listeRecyclable.Count >= 1)
		{
			LyokoGuide recycle = listeRecyclable[0];
			recycle.remplacer(REF_string, CRD_Extract, NBcopies);
			return recycle;
		}
		// A new guide is registered with OptimizationManager before determiner configures it.
		GameObject gameObject = Object.Instantiate(Resources.Load("Autres/LyokoGuidePrefab")) as GameObject;
		LyokoGuide nouveauGuide = gameObject.GetComponent<LyokoGuide>();
		OptimizationManager.LyokoGuideToOptim(nouveauGuide);
		nouveauGuide.determiner(REF_string, CRD_Extract, NBcopies);
		return nouveauGuide;
	}

	/// <summary>
	/// Public entry to the private determiner, used on pooled guides.
	/// </summary>
	public void remplacer(string REF_string, CRDManager CRD_Extract, int NBcopies = 0, bool autoLocateForLg = true)
	{
		determiner(REF_string, CRD_Extract, NBcopies, autoLocateForLg);
	}

	/// <summary>
	/// Finds local territory coordinates where a guide can be virtualised next to this one. For
	/// each VirtTargetConfig offset it casts down from 5 units above; a hit is kept if no live
	/// guide of this territory is within 2 units of it or of it shifted by ±virtOffset. If no
	/// offset qualifies it picks a random point outside active xana no-virt zones, lifted 400
	/// units. Finally, if the carrier stands in a tower, the tower's own coordinate replaces the
	/// result.
	/// </summary>
	public Vector3 getCrdToVirt()
	{
		// The carrier is the vehicle or group leader when nested; it is used only for the final
		// tower test, while the raycasts start from this guide's own position.
		LyokoGuide carrier = GetComponent<LyokoGuide>();
		if (nestedIN)
		{
			carrier = nestedIN;
		}
		RaycastHit hitInfo = default(RaycastHit);
		Vector3 crdVirt = Vector3.zero;
		// Starts true and turns false only when a hit point is taken, so if no raycast hits at all
		// the result stays Vector3.zero and the random fallback is skipped.
		bool placeFree = true;
		foreach (Vector3 offset in VirtTargetConfig.offsetList)
		{
			// Ray starts 5 units above position + offset and reaches 50 units down, on the two
			// walkable map layers only.
			if (Physics.Raycast(base.gameObject.transform.position + offset + Vector3.up * 5f, Vector3.down, out hitInfo, 50f, LayerMask.GetMask("territoireVmap", "terrainSurvol")))
			{
				Debug.DrawLine(base.gameObject.transform.position + offset + Vector3.up * 5f, hitInfo.point, Color.green, 10f);
				placeFree = true;
				foreach (LyokoGuide lg in liste)
				{
					if (!lg.recyclable && lg.getTerritoire() == getTerritoire())
					{
						// Distances are truncated to int before comparing, so 1.9 counts as
						// occupied but 2.0 is free.
						if ((int)Vector3.Distance(hitInfo.point, lg.transform.position) < 2)
						{
							placeFree = false;
							break;
						}
						if ((int)Vector3.Distance(hitInfo.point - LyokoGuide.virtOffset, lg.transform.position) < 2)
						{
							placeFree = false;
							break;
						}
						if ((int)Vector3.Distance(hitInfo.point + LyokoGuide.virtOffset, lg.transform.position) < 2)
						{
							placeFree = false;
							break;
						}
					}
				}
				if (placeFree)
				{
					crdVirt = getTerritoire().transform.InverseTransformPoint(hitInfo.point);
					break;
				}
			}
			else
			{
				Debug.DrawLine(base.gameObject.transform.position + offset + Vector3.up * 5f, Vector3.down * 50f, Color.grey, 7f);
			}
		}
		// Reached only when at least one hit was found and the last hit tested was occupied.
		if (!placeFree)
		{
			bool outsideNoVirt = true;
			// Up to 1000 tries; if none succeeds, the last candidate is still used.
			for (int i = 0; i < 1000; i++)
			{
				outsideNoVirt = true;
				// Integer Random.Range excludes the maximum, so x is in [-400, 399] and z in
				// [-250, 249].
				crdVirt = new Vector3(Mathf.FloorToInt(Random.Range(-400, 400)), 0f, Mathf.FloorToInt(Random.Range(-250, 250)));
				foreach (Tour tour in getTerritoire().listeTours)
				{
					// A candidate is rejected only by towers activated by xana whose no-virt area
					// contains it.
					if (tour.isActivatedBy("xana") && tour.isInNoVirt(getTerritoire().transform.TransformPoint(crdVirt)))
					{
						outsideNoVirt = false;
						break;
					}
				}
				if (outsideNoVirt)
				{
					Debug.Log("randomVirt found after " + i + " attempts");
					break;
				}
			}
			// The random point is raised 400 units so the guide arrives from above.
			crdVirt += Vector3.up * 400f;
		}
		Debug.DrawLine(carrier.gameObject.transform.position + Vector3.up * 30f, getTerritoire().transform.TransformPoint(crdVirt), Color.red, 5f);
		// A carrier colliding with a tower overrides every earlier result with that tower's
		// coordinate.
		foreach (Tour tour in carrier.getTerritoire().listeTours)
		{
			if (tour.isCollidingWith(carrier.transform))
			{
				crdVirt = tour.getCrdToVirt();
				break;
			}
		}
		return crdVirt;
	}

	/// <summary>
	/// Local position of the carrier when nested, otherwise of this guide.
	/// </summary>
	public Vector3 getPosToVirt()
	{
		if (nestedIN)
		{
			return nestedIN.graph.transform.localPosition;
		}
		return graph.transform.localPosition;
	}

	/// <summary>
	/// Full setup of a fresh or pooled guide: identity, territory parenting, flight or fall mode,
	/// pool bookkeeping, type and camp, spawn teleport, stats, appearance, extra grouped copies and
	/// the fade-in. It ends with enCreationDestruction still true; the appearance coroutine clears
	/// it.
	/// </summary>
	private void determiner(string REF_string, CRDManager CRD_Extract, int NBcopies = 0, bool autoLocateForLg = true)
	{
		// Keeps updateTimer from running regeneration, fall and battle checks until the fade-in
		// finishes.
		enCreationDestruction = true;
		if (Mcarte)
		{
			Mcarte.gameObject.transform.rotation = Quaternion.identity;
		}
		RefLyokoLife refLyokoLife = RefLyokoLife.get(REF_string);
		// A new id for every setup, including reuse, so battle callbacks tied to the old id are
		// ignored.
		universalCounter++;
		idUnique = universalCounter;
		// Uses whatever objectives are set at this point; with none it sets endReachedDistance to
		// 5.
		autoSet_EndReachDistance();
		graph = base.gameObject;
		nom = refLyokoLife.nom;
		nomTraduit = refLyokoLife.nomTraduit;
		setTerritoire(CRD_Extract.getTerritoire());
		// Layer and parent follow the territory so the guide renders and moves with that
		// territory's map.
		graph.layer = getTerritoire().graph.layer;
		graph.transform.SetParent(getTerritoire().graph.transform);
		// Vehicles and flying references fly; ground units are put into fall state until
		// updateTimer sees the ground within 0.2 units.
		if (isVehicule() || refLyokoLife.canFly)
		{
			rvoController.vol = true;
		}
		else
		{
			rvoController.vol = false;
			confirmerChute();
		}
		// A pooled guide may still be running its fade-out; it is stopped before the fade-in
		// starts.
		StopCoroutine("CoroutineAnimDisparition");
		// Recycled guides leave the pool; new ones are recorded in listeFMD.
		if (recyclable)
		{
			recyclable = false;
			listeRecyclable.Remove(this);
		}
		else
		{
			listeFMD.Add(this);
		}
		enDeplacement = false;
		// Gauge starts full; the timer is restarted because devirtualiser stopped it.
		set_superVitesse(100f);
		T_SuperVitesse.Start();
		listeEntitiesProx.Clear();
		// Type and camp by name: guerriers (xana camp if xana controls them, else jeremie) empty
		// the scanner with the same name and are added to VarG.virtliste; vehicles are jeremie;
		// clone_aelita is a neutral guerrier; anything else is a xana monster.
		if (LyokoGuerrier.isLyokoGuerrier(nom))
		{
			lgType = LgTypes.LyokoGuerrier;
			if (LyokoGuerrier.getByName(nom).controleXana)
			{
				camp = CampEnum.xana;
			}
			else
			{
				camp = CampEnum.jeremie;
			}
			foreach (Scanner scanner in Scanner.liste)
			{
				if (nom == scanner.id_int)
				{
					scanner.vider();
					break;
				}
			}
			VarG.virtliste.Add(nom);
			if (refLyokoLife.UHD != null)
			{
				refLyokoLife.add3D_UHD(this);
			}
			ActionsF.transition.updateCasesNoms();
		}
		else if (Overvehicule.isOvervehicule(nom))
		{
			lgType = LgTypes.Overv;
			camp = CampEnum.jeremie;
			_currentVehiculeAction = ActionsOvervehicule.getByName(nom);
			Overvehicule.getByName(nom).add3D_UHD(this);
			Overvehicule.getByName(nom).materialisation = true;
		}
		else if (nom == "clone_aelita")
		{
			lgType = LgTypes.LyokoGuerrier;
			camp = CampEnum.neutre;
		}
		else
		{
			lgType = LgTypes.Monstre;
			camp = CampEnum.xana;
		}
		// Added to liste before the monster count below, so that count includes this guide.
		liste.Add(this);
		AI.speed = refLyokoLife.vitesse;
		Debug.Log("create " + nom + " " + CRD_Extract.getXYZloc() + " " + CRD_Extract.getXYZvirt() + " " + getTerritoire().transform.TransformPoint(CRD_Extract.getXYZvirt()));
		// Vehicles are teleported exactly to the point; others land virtOffset (5 units) higher
		// and drop.
		if (lgType == LgTypes.Overv)
		{
			rvoController.vol = true;
			rvoController.Teleport(getTerritoire().transform.TransformPoint(CRD_Extract.getXYZvirt()));
		}
		else
		{
			rvoController.Teleport(getTerritoire().transform.TransformPoint(CRD_Extract.getXYZvirt() + virtOffset));
		}
		graph.SetActive(true);
		// clone_polymorphe starts with the aelita form.
		if (nom == "clone_polymorphe")
		{
			polymorpher("aelita");
		}
		// Stats are reset on every setup; DEF and ATT come from the reference entry for the name.
		PV = 100;
		AP = 8;
		DEF = RefLyokoLife.get(nom).defense;
		ATT = RefLyokoLife.get(nom).attaque;
		// Appearance depends on camp and type, so it must run after they are set above.
		verifApparence();
		if (hasComCarte())
		{
			debugLyokoGuide("a déjà une carte com");
		}
		base.name = "lyokoGuide_" + nom;
		// Each copy is built through create with NBcopies 0, so copies make no further copies, and
		// each is grouped under this guide; NBcopies 2 yields a group of three.
		for (int i = 0; i < NBcopies; i++)
		{
			LyokoGuide copie = create(nom, CRD_Extract);
			Grouping.grouper(this, copie);
		}
		StartCoroutine("CoroutineAnimApparition");
		// Counts live xana guides on the spawn territory including this one; a seventh or later
		// only logs an error and the guide is kept.
		int nbMonstres = 0;
		if (camp == CampEnum.xana)
		{
			foreach (LyokoGuide lg in liste)
			{
				if (!lg.recyclable && lg.getTerritoire() == CRD_Extract.getTerritoire() && lg.camp == CampEnum.xana)
				{
					nbMonstres++;
				}
			}
			if (nbMonstres > 6)
			{
				Debug.LogError("Nombre max de monstre par territoire surpassé! ajoute malgré tout : " + nom + ", territoire : " + getTerritoire().Nom);
			}
		}
		else if (camp == CampEnum.jeremie && lgType == LgTypes.LyokoGuerrier)
		{
			diffVirtInfo_lastVirt = this;
		}
		// Guerriers and vehicles move the virtual map to their own position unless autoLocateForLg
		// is false.
		if (autoLocateForLg && (lgType == LgTypes.LyokoGuerrier || lgType == LgTypes.Overv))
		{
			ActionsF.carteVirtuelle.execution(false);
			ActionsF.carteVirtuelle.locstart(CRDManager.c(nom));
		}
	}

	/// <summary>
	/// RVO stays off while nested in a group or riding a vehicle.
	/// </summary>
	public void enableRVO()
	{
		if (nestedIN == null && !_currentVehicule)
		{
			rvoController.enabled = true;
		}
	}

	/// <summary>
	/// Flickers the map point, the mini card and the line to random alpha 0.1..0.9 every 0.09 s for
	/// 12 steps, then sets alpha 1 on the 13th, about 1.2 s in all. Only then is gravity turned on
	/// and enCreationDestruction cleared, which lets updateTimer work on this guide.
	/// </summary>
	public IEnumerator CoroutineAnimApparition()
	{
		// Inside a tower the guide keeps RVO off and its card stays in its tower position.
		if (InTour)
		{
			rvoController.enabled = false;
		}
		else
		{
			enableRVO();
			Mcarte.setBackOriginalPos(0.1f);
		}
		Color spriteColor = Mpoint.GetComponent<SpriteRenderer>().color;
		Color btnColor = Mcarte.GetComponent<SpriteRenderer>().color;
		Color lineColor = lineR.material.GetColor("_Color");
		float newAlpha = 0f;
		int i = 0;
		while (i <= 12)
		{
			newAlpha = ((i != 12) ? Random.Range(0.1f, 0.9f) : 1f);
			spriteColor.a = newAlpha;
			btnColor.a = newAlpha;
			lineColor.a = newAlpha;
			Mpoint.GetComponent<SpriteRenderer>().color = spriteColor;
			Mcarte.GetComponent<SpriteRenderer>().color = btnColor;
			lineR.material.SetColor("_Color", lineColor);
			yield return new WaitForSeconds(0.09f);
			i++;
		}
		// Gravity is enabled only now, so a guide teleported above ground does not fall during the
		// fade-in.
		rvoController.gravity = true;
		enCreationDestruction = false;
		StopCoroutine("CoroutineAnimApparition");
	}

	/// <summary>
	/// Hides the guide: a falling one disappears at once, otherwise it flickers down to alpha 0
	/// over about 1.2 s. In both cases it is moved to local zero and deactivated, then gravity is
	/// switched off and flight reset, with odd keeping flight on.
	/// </summary>
	public IEnumerator CoroutineAnimDisparition()
	{
		// The mini card is parented back to this guide so it is hidden with it.
		Mcarte.transform.SetParent(base.transform);
		Mcarte.setBackOriginalPos(0.2f);
		Color spriteColor = Mpoint.GetComponent<SpriteRenderer>().color;
		Color btnColor = Mcarte.GetComponent<SpriteRenderer>().color;
		Color lineColor = lineR.material.GetColor("_Color");
		if (!InTour)
		{
			Mcarte.setBackOriginalPos(0.1f);
		}
		// A falling guide skips the flicker.
		if (enChute)
		{
			base.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			base.gameObject.SetActive(false);
		}
		else
		{
			float newAlpha = 0f;
			int i = 0;
			while (i <= 12)
			{
				newAlpha = ((i != 12) ? Random.Range(0.1f, 0.7f) : 0f);
				spriteColor.a = newAlpha;
				btnColor.a = newAlpha;
				lineColor.a = newAlpha;
				Mpoint.GetComponent<SpriteRenderer>().color = spriteColor;
				Mcarte.GetComponent<SpriteRenderer>().color = btnColor;
				lineR.material.SetColor("_Color", lineColor);
				yield return new WaitForSeconds(0.09f);
				i++;
			}
			base.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			base.gameObject.SetActive(false);
		}
		StopCoroutine("CoroutineAnimDisparition");
		rvoController.gravity = false;
		if (nom == "odd")
		{
			rvoController.vol = true;
		}
		else
		{
			rvoController.vol = false;
		}
	}

	/// <summary>
	/// True when the guide is not in a battle.
	/// </summary>
	public bool attendsCombat()
	{
		return en_combatEnCours == false;
	}

	/// <summary>
	/// Index loop rather than foreach: updateTimer can reach devirtualiser, which removes from
	/// liste while it is being walked.
	/// </summary>
	public static void updateTimers()
	{
		if (verifContinuelleON)
		{
			for (int i = 0; i < liste.Count; i++)
			{
				liste[i].updateTimer();
			}
		}
	}

	/// <summary>
	/// Runs the xana monster group logic in stages: tower groups merge with nearby monsters on the
	/// same tower task; an existing chase stops if its target is gone, in the same camp or on
	/// another territory; large tower groups split off members to chase guerriers within 600 units;
	/// and idle tower defenders chase unhunted guerriers within 50 units of their tower.
	/// </summary>
	public void checkHarcelement()
	{
		// Merging needs this guide to have no nested members and the neighbour to be an idle free
		// xana guide on the same tower id with the same task.
		if (camp == CampEnum.xana && !recyclable && nestedIN == null && !enChute && !en_combatEnCours && !isInTransition())
		{
			if (defendreTour || attaquerTour)
			{
				foreach (LyokoGuide voisin in GetAllLgProx(LgTypes.Monstre))
				{
					if (this != voisin && voisin.camp == CampEnum.xana && !voisin.recyclable && nestedLG.Count == 0 && nestedLG.Count == 0 && voisin.nestedIN == null && !voisin.enChute && !voisin.en_combatEnCours && !voisin.isInTransition() && ((voisin.defendreTourIDuniv == defendreTourIDuniv && defendreTour && voisin.defendreTour) || (voisin.attaquerTourIDuniv == attaquerTourIDuniv && attaquerTour && voisin.attaquerTour)))
					{
						Grouping.grouper(this, voisin);
					}
				}
			}
		}
		// Later stages need a free, grounded xana guide that is not fighting or in transition.
		if (!(camp == CampEnum.xana) || !(!recyclable) || nestedIN != null || enChute || en_combatEnCours || isInTransition())
		{
			return;
		}
		// A chase ends when the target is not virtualised, is now in this guide's camp, or is on
		// another territory.
		if (harcelerWhichLG != string.Empty)
		{
			if (LyokoGuerrier.getByName(harcelerWhichLG).isVirt())
			{
				LyokoGuide guide = LyokoGuerrier.getByName(harcelerWhichLG).getGuide();
				if (guide.camp == camp || guide.territoire != territoire)
				{
					debugLyokoGuide(nom, "arrete d'harceler", harcelerWhichLG);
					stopHarcelement();
				}
			}
			else
			{
				debugLyokoGuide(nom, "arrete d'harceler", harcelerWhichLG);
				stopHarcelement();
			}
		}
		// isMeduseGardienOccuper always returns false, so only kolosse is excluded here.
		if ((attaquerTour || defendreTour) && !isMeduseGardienOccuper() && !(nom == "kolosse"))
		{
			foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
			{
				if (!guerrier.isVirt() || guerrier.isInconscient() || guerrier.controleXana)
				{
					continue;
				}
				LyokoGuide cible = guerrier.getGuide();
				if (cible.paralysie || cible.enChute || !(getTerritoire() == cible.getTerritoire()))
				{
					continue;
				}
				// Only guerriers closer than 600 units (truncated) count.
				if ((int)Vector3.Distance(transform.position, cible.transform.position) < 600)
				{
					// A group splits when it is big enough for its leader's kind: megatank or
					// tarentule with at least 1 member, manta, krabe or block with 2, frolion,
					// kankrelat or rampant with 3.
					if (((nom == "megatank" || nom == "tarentule") && nestedLG.Count >= 1) || ((nom == "manta" || nom == "krabe" || nom == "block") && nestedLG.Count >= 2) || ((nom == "frolion" || nom == "kankrelat" || nom == "rampant") && nestedLG.Count >= 3))
					{
						// With 3 or more members the first two leave and regroup as a pair, and
						// the pair's leader chases; e.g. a kankrelat with 3 members keeps 1 and
						// sends 2. Otherwise one member leaves alone.
						if (nestedLG.Count >= 3)
						{
							LyokoGuide premier = nestedLG[0];
							LyokoGuide second = nestedLG[1];
							Grouping.degrouper(premier);
							Grouping.degrouper(second);
							Grouping.grouper(premier, second);
							debugLyokoGuide("degroupage et regroupage réussi en 2/2");
							premier.ordonnerHarcelement(cible.nom);
						}
						else
						{
							LyokoGuide membre = nestedLG[0];
							Grouping.degrouper(membre);
							debugLyokoGuide("degroupage réussi! un monstre qui se trouvait dans un groupe attaquant ou défendant une tour s'est dégrouper pour attaquer un LG proche");
							membre.ordonnerHarcelement(cible.nom);
						}
					}
				}
				else
				{
					debugLyokoGuide("LG trop loin pour être harcelé par un défenseur ou attaqeur de tour qui se splitterait en deux");
				}
			}
		}
		// The last stage is for tower defenders that are standing still.
		if (!defendreTour || enDeplacement)
		{
			return;
		}
		// Collects eligible guerriers within 50 units of the defended tower; if aelita is among
		// them she becomes the only target.
		List<LyokoGuide> cibles = new List<LyokoGuide>();
		foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
		{
			if (guerrier.isVirt() && !guerrier.getGuide().paralysie && !guerrier.controleXana && !guerrier.isInconscient() && !guerrier.getGuide().en_combatEnCours && !guerrier.getGuide().enChute && getTerritoire() == guerrier.getGuide().getTerritoire() && !(Vector3.Distance(Tour.getByID(defendreTourIDuniv).transform.position, guerrier.getGuide().transform.position) > 50f))
			{
				if (guerrier.nom == "aelita")
				{
					cibles.Clear();
					cibles.Add(guerrier.getGuide());
					break;
				}
				cibles.Add(guerrier.getGuide());
			}
		}
		if (cibles.Count <= 0)
		{
			return;
		}
		// A target already chased by any guide in liste is skipped; otherwise this guide is
		// ordered to chase it.
		for (int j = 0; j < cibles.Count; j++)
		{
			bool dejaHarcele = false;
			foreach (LyokoGuide lg in liste)
			{
				if (lg.harcelerWhichLG == cibles[j].nom)
				{
					dejaHarcele = true;
					debugLyokoGuide("LG enought harcelement > pas besoin d'un groupe de défenseurs de tours qui se détacherait");
					break;
				}
			}
			if (!dejaHarcele)
			{
				ordonnerHarcelement(cibles[j]);
			}
		}
	}

	/// <summary>
	/// True when a tower was found within 25 units on the last tick.
	/// </summary>
	public bool hasTowerProximity()
	{
		return id_UNIV_tourEntrable != -1;
	}

	/// <summary>
	/// Per-tick work for one guide. Settled guides regenerate, fall or land, refresh super speed,
	/// track the nearest tower and nearby guides, and start or join battles. Every guide then
	/// updates harassment, the fall blip or moving state, and sea-level devirtualisation, and a
	/// non-monster following a guide crosses towers and territories toward it.
	/// </summary>
	public void updateTimer()
	{
		// Guides being created, destroyed or pooled skip the whole block.
		if (!enCreationDestruction && !recyclable && !enDestruction)
		{
			// Regeneration on each timer tick, none at difficulty 2. At difficulty 0 PV gains 5 up
			// to 100; at other levels only below 50, e.g. 48 becomes 53 and is clamped to 50.
			if (T_regainPV.incrementReach() && VarG.difficultyLEVEL != 2)
			{
				if (VarG.difficultyLEVEL == 0)
				{
					if (PV < 100)
					{
						PV += 5;
						if (hasComCarte())
						{
							ActionsComCarte.getByID(numero_Ca).AnimregainPV();
						}
						if (PV > 100)
						{
							PV = 100;
						}
					}
				}
				else if (PV < 50)
				{
					PV += 5;
					if (hasComCarte())
					{
						ActionsComCarte.getByID(numero_Ca).AnimregainPV();
					}
					if (PV > 50)
					{
						PV = 50;
					}
				}
			}
			// A vehicle turns gravity off only when both ground probes report 99999, i.e. no
			// ground found below.
			if (lgType == LgTypes.Overv)
			{
				if (rvoController.distanceSol == 99999f && rvoController.distanceSolDoubleCheck == 99999f)
				{
					rvoController.gravity = false;
				}
				else
				{
					rvoController.gravity = true;
				}
			}
			// Ground more than 3 units below a non-flying guide with gravity starts a fall;
			// otherwise ground within 0.2 units ends one.
			if (rvoController.distanceSolDoubleCheck > 3f && rvoController.gravity && !isInTransition() && !rvoController.vol)
			{
				confirmerChute();
			}
			else if (!enCreationDestruction && rvoController.distanceSol < 0.2f)
			{
				annulerChute();
			}
			// Only guerriers use the super-speed gauge.
			if (lgType == LgTypes.LyokoGuerrier && T_SuperVitesse.incrementReach())
			{
				upSuperVitesseValues();
			}
			if (listeEntitiesProx.Count > 0)
			{
				// Reverse loop so removing an entry does not shift unvisited ones.
				for (int i = listeEntitiesProx.Count - 1; i >= 0; i--)
				{
					if (listeEntitiesProx[i] && listeEntitiesProx[i].recyclable)
					{
						listeEntitiesProx.Remove(listeEntitiesProx[i]);
					}
				}
			}
			// The first tower within 25 units is kept; when none, both tower ids fall back to -1.
			bool tourProche = false;
			foreach (Tour tour in getTerritoire().listeTours)
			{
				if (Vector3.Distance(transform.position, tour.transform.position) < 25f)
				{
					id_UNIV_tourEntrable = tour.ID_universel;
					saveIDtourTemp = id_UNIV_tourEntrable;
					tourProche = true;
					break;
				}
			}
			if (!tourProche)
			{
				id_UNIV_tourEntrable = -1;
				saveIDtourTemp = -1;
			}
			// Proximity and battle checks run for free guides, vehicles and xana guides even when
			// nested.
			if (nestedIN == null || isVehicule() || camp == CampEnum.xana)
			{
				bool collisionMonstre = false;
				for (int i = 0; i < liste.Count; i++)
				{
					LyokoGuide autre = liste[i];
					// Self, pooled guides and guides on other territories are dropped from the
					// proximity list.
					if (!(this != autre) || autre.recyclable || !(autre.getTerritoire() == getTerritoire()))
					{
						listeEntitiesProx.Remove(autre);
						continue;
					}
					// Entry happens below 12 units and exit above 12, so a guide exactly at 12
					// stays listed once added.
					if (!listeEntitiesProx.Contains(autre) && Vector3.Distance(transform.position, autre.transform.position) < 12f)
					{
						listeEntitiesProx.Add(autre);
					}
					if (!listeEntitiesProx.Contains(autre))
					{
						continue;
					}
					if (Vector3.Distance(transform.position, autre.transform.position) <= 12f)
					{
						// Contact counts only between a non-xana guide and a free xana one while
						// this guide is not fighting.
						if (camp != CampEnum.xana && autre.camp == CampEnum.xana && !en_combatEnCours && !(autre.nestedIN != null))
						{
							// Contact inside an active battle zone (radius taken from the zone's
							// localScale.x) is ignored here; the join check below handles it.
							bool horsZoneCombat = true;
							foreach (ActionsCombat combat in ActionsCombat.liste)
							{
								if (!combat.recyclable && Vector3.Distance(transform.position, combat.graph.battleZone.transform.position) < combat.graph.battleZone.transform.localScale.x)
								{
									horsZoneCombat = false;
									break;
								}
							}
							if (horsZoneCombat)
							{
								collisionMonstre = true;
								collideWithMonster(autre);
							}
						}
					}
					else
					{
						listeEntitiesProx.Remove(autre);
					}
				}
				// Without a new contact, a guide standing in a battle zone joins that battle:
				// riders only if their vehicle is not in a tower or transition, a vehicle only if
				// its first passenger is not already fighting.
				if (!collisionMonstre && !en_combatEnCours && !InTour && !isInTransition() && !enChute)
				{
					bool peutRejoindre = false;
					if (_currentVehicule)
					{
						if (!_currentVehicule.InTour && !_currentVehicule.isInTransition())
						{
							peutRejoindre = true;
						}
					}
					else if (isVehicule() && nestedLG.Count > 0)
					{
						if (!nestedLG[0].en_combatEnCours)
						{
							peutRejoindre = true;
						}
					}
					else
					{
						peutRejoindre = true;
					}
					if (peutRejoindre)
					{
						foreach (ActionsCombat combat in ActionsCombat.liste)
						{
							if (!combat.recyclable && Vector3.Distance(transform.position, combat.graph.battleZone.transform.position) < combat.graph.battleZone.transform.localScale.x)
							{
								Debug.Log(nom + " en_combatEnCours " + en_combatEnCours);
								combat.graph.combatScene.addBattleGuide(this, true);
								break;
							}
						}
					}
				}
			}
		}
		// Harassment logic runs for free, idle xana guides even when the settled-guide block above
		// was skipped.
		if (camp == CampEnum.xana && !en_combatEnCours && nestedIN == null)
		{
			checkHarcelement();
		}
		if (T_chute.IsRunning())
		{
			if (lgType == LgTypes.LyokoGuerrier)
			{
				// A ray from 50 above reaching 200 down on the fixed map layers finds ground; the
				// blip shows only when nothing is below.
				if (Physics.Raycast(gameObject.transform.position + Vector3.up * 50f, Vector3.down, 200f, LayerMask.GetMask("territoireVmap", "terrainFix")))
				{
					if (chuteBlipFX.activeSelf)
					{
						chuteBlipFX.SetActive(false);
					}
				}
				else if (!chuteBlipFX.activeSelf)
				{
					chuteBlipFX.SetActive(true);
				}
			}
		}
		else if (!isInTransition())
		{
			// Moving means a target exists, is not reached, and the guide is more than 3 units
			// from rvoController.lastPosition.
			if (AI.TargetReached || AI.target == null || !(Vector3.Distance(graph.transform.localPosition, rvoController.lastPosition) > 3f))
			{
				enDeplacement = false;
			}
			else
			{
				enDeplacement = true;
			}
		}
		// Falling guides and all vehicles are checked against the sea level of their territory.
		if (T_chute.IsRunning() || lgType == LgTypes.Overv)
		{
			if (base.transform.localPosition.y < getTerritoire().mer.transform.localPosition.y)
			{
				Debug.Log("transform.localPosition.y " + transform.localPosition.y);
				Debug.Log("territoire.mer.transform.localPosition.y " + getTerritoire().mer.transform.localPosition.y);
				rvoController.gravity = false;
				Debug.Log("lyokoGuide > dévirtualisation par Chute" + graph.gameObject.layer);
				ChuteFX.create(base.transform.localPosition, getTerritoire(), graph.gameObject.layer);
				// Guerriers go through devirtR(true) because devirtualiser rejects them unless
				// confirmed; others devirtualise directly.
				if (lgType == LgTypes.LyokoGuerrier)
				{
					devirtR(true);
				}
				else
				{
					devirtualiser();
				}
			}
		}
		// A non-monster with a guide as objective follows it across towers and territories.
		if (!en_combatEnCours && objectif != null && lgType != LgTypes.Monstre && nestedIN == null && objectif.elementType == ElementTypes.LyokoGuide)
		{
			LyokoGuide guideObjectif = objectif.GetComponent<LyokoGuide>();
			if (!guideObjectif.enDestruction && !guideObjectif.recyclable)
			{
				// For a target on another virtual territory, the route is tower 0 or tower 9 whose
				// passage leads to that territory; with neither, the objective is dropped.
				// listeTours needs at least ten entries for this.
				if (getTerritoire().tType == TypesTerritoire.virtuel && guideObjectif.getTerritoire() != getTerritoire() && guideObjectif.getTerritoire().tType == TypesTerritoire.virtuel)
				{
					if (!objectifAlternatif)
					{
						if (getTerritoire().listeTours[0].getPassageNom() == guideObjectif.getTerritoire().Nom)
						{
							setObjectif(getTerritoire().listeTours[0], true);
						}
						else if (getTerritoire().listeTours[9].getPassageNom() == guideObjectif.getTerritoire().Nom)
						{
							setObjectif(getTerritoire().listeTours[9], true);
						}
						else
						{
							deleteObjectif();
						}
					}
				}
				else if (objectifAlternatif)
				{
					deleteObjectifAlternatif(true);
				}
				// Leave the tower unless the target is in the same tower on the same territory.
				if (InTour && !objectifAlternatif && (guideObjectif.getTerritoire() != getTerritoire() || !guideObjectif.InTour || guideObjectif.id_UNIV_tourEntrable != id_UNIV_tourEntrable))
				{
					sortir_tour();
					Debug.Log("objectif " + objectif.nom);
				}
				// Enter the nearby tower when the target is inside that same tower.
				if (guideObjectif.getTerritoire() == getTerritoire() && guideObjectif.InTour && !InTour && guideObjectif.id_UNIV_tourEntrable == id_UNIV_tourEntrable && !isInTransition())
				{
					stopMove(false);
					entrer_tour();
				}
			}
			else
			{
				deleteObjectif();
			}
			// Reaching the alternate tower, or already being inside it, leads to entering it, then
			// once inside to changing territory and restoring the main objective.
			if (objectifAlternatif != null && objectifAlternatif.elementType == ElementTypes.Tour)
			{
				Tour tourAlternative = objectifAlternatif.GetComponent<Tour>();
				if (AI.TargetReached || (InTour && tourAlternative.ID_universel == id_UNIV_tourEntrable))
				{
					Debug.Log(nom + " targetReached " + ((objectif != null) ? objectif.nom : string.Empty));
					if (objectifAlternatif)
					{
						Debug.Log(nom + " targetAlternatifReached " + objectifAlternatif.nom);
					}
					if (!isInTransition())
					{
						if (InTour)
						{
							changerTerritoire();
							deleteObjectifAlternatif(true);
						}
						else
						{
							stopMove(false);
							entrer_tour();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Any lgTransition other than nothing blocks falls, contacts and new moves.
	/// </summary>
	public bool isInTransition()
	{
		return lgTransition != LgTransitions.nothing;
	}

	/// <summary>
	/// Resolves contact between this guide and a xana guide. Nobody in a tower, transition, fall,
	/// creation, transporter or Skidbladnir, at 0 PV or paralysed takes part. A vehicle fights only
	/// with passengers; guerriers meet meduse and gardien through their special powers and other
	/// monsters through a normal battle.
	/// </summary>
	private void collideWithMonster(LyokoGuide lgTest)
	{
		Debug.Log("*****************" + nom + " collideWithMonster " + lgTest.nom);
		if (lgTest.en_combatEnCours || InTour || enCreationDestruction || isInTransition() || inTransporteur || inSkidbladnir || PV <= 0 || enChute || paralysie || lgTest.InTour || lgTest.enChute || lgTest.enCreationDestruction || lgTest.isInTransition() || lgTest.nestedIN != null)
		{
			return;
		}
		// An empty vehicle ignores the contact.
		if (lgType == LgTypes.Overv)
		{
			if (nestedLG.Count > 0)
			{
				ActionsCombat.battleCollide(this, lgTest);
			}
		}
		else
		{
			if (lgType != LgTypes.LyokoGuerrier || LyokoGuerrier.getByName(nom).isInconscient())
			{
				return;
			}
			// Meduse acts only when its power timer is stopped and it controls nobody.
			if (lgTest.nom == "meduse" && !VarG.meduseFonction.T_utilisePouvoir.IsRunning() && VarG.meduseFonction.LGunderControl == null)
			{
				// clone_aelita destroys meduse and ends the clone; a rider only dismounts;
				// otherwise meduse takes control.
				if (nom == "clone_aelita")
				{
					lgTest.devirtualiser();
					ActionsF.clonageLG.endClone(false);
				}
				else if (_currentVehicule)
				{
					descendre_vehicule();
				}
				else
				{
					// Power mode by priority: territory destruction by xanatification gives 1,
					// forced memory theft 0, forced xanatification 1, aelita without a fatal
					// devirtualisation 0, anyone else 1.
					if (Camps.xana.detruireTerritoire_Par_Xanatification)
					{
						VarG.meduseFonction.modePouvoir = 1;
						if (nom != "aelita" && getTerritoire() != VarG.carthage)
						{
							debugLyokoGuide("aucun lyokoguerrier n'est controlable pour détruire le territoire");
							debugLyokoGuide(">>la méduse xanatifie donc dans le seul but d'envoyer les lyokoguerriers attaquer le territoire");
						}
					}
					else if (VarG.meduseFonction.forceVolMemoireAdn)
					{
						VarG.meduseFonction.modePouvoir = 0;
					}
					else if (VarG.meduseFonction.forceXanatification)
					{
						VarG.meduseFonction.modePouvoir = 1;
					}
					else if (nom == "aelita" && !VarG.aelita.hasDevirtMortelle())
					{
						VarG.meduseFonction.modePouvoir = 0;
					}
					else
					{
						VarG.meduseFonction.modePouvoir = 1;
					}
					VarG.meduseFonction.setLGcontrol(this);
				}
			}
			else if (lgTest.nom == "gardien")
			{
				if (lgTest.en_combatEnCours)
				{
					return;
				}
				// Against gardien: clone_aelita destroys it while it holds aelita; an idle gardien
				// captures any guerrier except the clone after it dismounts; aelita destroys a
				// gardien holding someone else.
				if (nom == "clone_aelita" && VarG.gardienFonction.utilisePouvoir && VarG.gardienFonction.LGunderControl == VarG.aelita)
				{
					lgTest.devirtualiser();
					ActionsF.clonageLG.endClone(false);
				}
				else if (!VarG.gardienFonction.utilisePouvoir && nom != "clone_aelita")
				{
					descendre_vehicule();
					VarG.gardienFonction.setLGcontrol(this);
				}
				if (nom == "aelita" && VarG.gardienFonction.utilisePouvoir && VarG.gardienFonction.LGunderControl != VarG.aelita)
				{
					lgTest.devirtualiser();
				}
			}
			else if (nom == "clone_aelita")
			{
				debugLyokoGuide("clone_aelita ne peut survivre à un ennemi de type non-meduse, destruction immediate", nom);
				ActionsF.clonageLG.endClone(false);
			}
			else
			{
				// A normal fight; meduse's power is stopped first, and a guerrier whose ADN state
				// is 1 cannot fight meduse.
				LyokoGuerrier lyokoGuerrier = LyokoGuerrier.getByName(nom);
				if (lgTest.nom == "meduse")
				{
					VarG.meduseFonction.stopperPouvoir();
				}
				if (lyokoGuerrier.get_ADN_state() == 1 && lgTest.nom == "meduse")
				{
					debugLyokoGuide(nom + " ne peut s'engager en combat avec meduse car est confus");
				}
				else
				{
					Debug.Log(lgTest.nom + " n'est pas en chute et se fait donc attaquer : en chute : " + lgTest.enChute);
					ActionsCombat.battleCollide(this, lgTest);
				}
			}
		}
	}

	public float getSuperVitesseJauge()
	{
		return superVitesseJauge;
	}

	/// <summary>
	/// Clamps only the lower bound to 0; callers clamp to 100 themselves.
	/// </summary>
	public void set_superVitesse(float valeur)
	{
		superVitesseJauge = valeur;
		if (superVitesseJauge <= 0f)
		{
			superVitesseJauge = 0f;
		}
	}

	/// <summary>
	/// Applied on each super-speed timer tick. A rider takes the vehicle's reference speed and
	/// refills the gauge by 5 in a tower or 1 outside. On foot, speed is gauge * 0.07 + 7 (100
	/// gives 14, 0 gives 7); moving drains 1 per tick, standing refills 3 in a tower or 1 outside,
	/// clamped to 0..100.
	/// </summary>
	public void upSuperVitesseValues()
	{
		if (_currentVehicule)
		{
			AI.speed = RefLyokoLife.get(_currentVehicule.nom).vitesse;
			AI.turningSpeed = RefLyokoLife.get(_currentVehicule.nom).vitesse;
			if (superVitesseJauge < 100f)
			{
				if (InTour)
				{
					superVitesseJauge += 5f;
				}
				else
				{
					superVitesseJauge += 1f;
				}
				if (superVitesseJauge > 100f)
				{
					set_superVitesse(100f);
				}
			}
		}
		else
		{
			AI.speed = superVitesseJauge * 0.07f + 7f;
			AI.turningSpeed = superVitesseJauge * 0.07f + 7f;
			if (enDeplacement)
			{
				if (superVitesseJauge > 0f)
				{
					superVitesseJauge -= 1f;
				}
				if (superVitesseJauge < 0f)
				{
					set_superVitesse(0f);
				}
			}
			else if (superVitesseJauge < 100f)
			{
				if (InTour)
				{
					superVitesseJauge += 3f;
				}
				else
				{
					superVitesseJauge += 1f;
				}
				if (superVitesseJauge > 100f)
				{
					set_superVitesse(100f);
				}
			}
		}
	}

	public bool isAtSkid()
	{
		return ATskid;
	}

	public bool isAt_interfaceCarthage()
	{
		return AT_interfaceCarthage;
	}

	public bool isAtClef()
	{
		return ATclef;
	}

	public bool isAtLimite()
	{
		return INlimite;
	}

	/// <summary>
	/// Stores the form; in a battle the first battle guide named clone_polymorphe is refreshed,
	/// which needs currentCombatScene set.
	/// </summary>
	public void polymorpher(string nomPolymorphat)
	{
		polymorphisme = nomPolymorphat;
		if (en_combatEnCours)
		{
			foreach (BattleGuide battleGuide in currentCombatScene.AllBattleGuides)
			{
				if (battleGuide.nom == "clone_polymorphe")
				{
					battleGuide.cg.polymorpher();
					break;
				}
			}
		}
	}

	public void activerClef()
	{
	}

	/// <summary>
	/// Damage applies only while PV &gt; 0. Reaching 0 devirtualises guerriers through devirtR and
	/// other non-vehicles directly; a vehicle stays at 0 PV. E.g. PV 30 with damage 45 gives -15,
	/// clamped to 0, then devirtualisation.
	/// </summary>
	public void recevoirDegats(int tauxDegats)
	{
		if (PV > 0)
		{
			PV -= tauxDegats;
			if (PV <= 0)
			{
				PV = 0;
				if (!isVehicule())
				{
					if (lgType == LgTypes.LyokoGuerrier)
					{
						devirtR();
					}
					else
					{
						devirtualiser();
					}
				}
			}
			if (hasComCarte())
			{
				ActionsComCarte.getByID(numero_Ca).AnimpertePV();
			}
		}
		else
		{
			PV = 0;
		}
	}

	/// <summary>
	/// Paralysis halts movement and clears the target; a guerrier held by gardien is also capped at
	/// 50 PV. Turning it off does not restart movement.
	/// </summary>
	public void paralyser(bool onOFF)
	{
		paralysie = onOFF;
		if (paralysie)
		{
			if (lgType == LgTypes.LyokoGuerrier && VarG.gardienFonction.utilisePouvoir && VarG.gardienFonction.LGunderControl == LyokoGuerrier.getByName(nom) && PV > 50)
			{
				PV = 50;
			}
			stopMove();
		}
	}

	public bool vehiculePossible(string a)
	{
		return false;
	}

	/// <summary>
	/// startMove resumes movement only for free guides.
	/// </summary>
	public void annulerChute()
	{
		if (enChute)
		{
			if (lgType == LgTypes.LyokoGuerrier)
			{
				chuteBlipFX.SetActive(false);
			}
			T_chute.Stop();
			enChute = false;
			startMove();
		}
	}

	/// <summary>
	/// Vehicles never fall. The objective line is cleared if the camera follows this guide, and
	/// movement stops with the target cleared.
	/// </summary>
	public void confirmerChute()
	{
		if (!enChute && lgType != LgTypes.Overv)
		{
			if (ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget == this)
			{
				GameScene.objectiveLine.SetNull();
			}
			stopMove();
			enChute = true;
			enDeplacement = false;
			T_chute.Start();
		}
	}

	public void deleteGraph_vehicule()
	{
	}

	public void changerPassagerEnConducteur()
	{
		verifApparence();
	}

	/// <summary>
	/// The first name in the vehicle's user list is the driver; every other user is a passenger.
	/// </summary>
	public bool isConducteur()
	{
		if (_currentVehicule && _currentVehiculeAction.utilisateurListe.Count > 0 && _currentVehiculeAction.utilisateurListe[0] == nom)
		{
			return true;
		}
		return false;
	}

	public bool isPassager()
	{
		if (_currentVehicule && _currentVehiculeAction.utilisateurListe.Count > 0 && _currentVehiculeAction.utilisateurListe[0] != nom)
		{
			return true;
		}
		return false;
	}

	public bool isVehicule()
	{
		return Overvehicule.isOvervehicule(nom);
	}

	public string identifier_VehiculeMontable_Nom()
	{
		return string.Empty;
	}

	public bool hasMoreThan2Passager()
	{
		return false;
	}

	/// <summary>
	/// Reads _currentVehiculeAction without a null check, so it needs a vehicle guide or a rider.
	/// </summary>
	public bool hasPassager()
	{
		if (_currentVehiculeAction.utilisateurListe.Count > 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Enters a battle once: freezes super speed and movement, saves both objectives, disables RVO
	/// and, unless nested, moves the guide over 2 s to a slot in the battle zone. A returned slot
	/// of (9999, 9999, 9999) means no slot, and the guide stays where it is.
	/// </summary>
	public void engager_combat(CombatScene CS)
	{
		if (en_combatEnCours)
		{
			return;
		}
		T_SuperVitesse.Stop();
		en_combatEnCours = true;
		debugLyokoGuide(nom + " engageCombat");
		currentCombatScene = CS;
		stopMove();
		if (_currentVehicule && !_currentVehicule.en_combatEnCours)
		{
			_currentVehicule.stopMove();
		}
		autoSet_EndReachDistance();
		// Saved as [objectif, objectifAlternatif] for terminer_combat to restore.
		objectiveSaveBeforeBattle = new List<LyokoElement>();
		objectiveSaveBeforeBattle.Add(objectif);
		objectiveSaveBeforeBattle.Add(objectifAlternatif);
		rvoController.enabled = false;
		Vector3 crd = CS.actionCombat.graph.battleZone.getCrdToMove(rvoController.vol);
		if (nestedIN == null && crd != new Vector3(9999f, 9999f, 9999f))
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, crd, 2f, false), new TweenCallback(opposantsLookAt));
		}
	}

	/// <summary>
	/// Runs when the move into the battle zone ends. Resetting lastPosition keeps updateTimer from
	/// counting the tween as movement, then the first free opponent turns to face this guide.
	/// </summary>
	private void opposantsLookAt()
	{
		rvoController.lastPosition = base.transform.localPosition;
		if (en_combatEnCours)
		{
			foreach (BattleGuide opposant in currentCombatScene.battleG_Opposants)
			{
				if (opposant.doExists() && !opposant.linkedGuide.nestedIN)
				{
					opposant.linkedGuide.lookAt(this);
					break;
				}
			}
		}
	}

	private void lookAt(LyokoGuide t)
	{
		if (t.nestedIN)
		{
			base.transform.rotation = Quaternion.LookRotation(t.nestedIN.transform.position - base.transform.position);
		}
		else
		{
			base.transform.rotation = Quaternion.LookRotation(t.transform.position - base.transform.position);
		}
		// Dropping the x and z quaternion components leaves only a turn about the vertical axis.
		base.transform.rotation = new Quaternion(0f, base.transform.rotation.y, 0f, base.transform.rotation.w);
	}

	/// <summary>
	/// Ends the battle state only for the same life (matching idUnique) of a guide not being built
	/// or destroyed. It restores RVO, super speed and both saved objectives, main first, then
	/// re-runs harassment.
	/// </summary>
	public void terminer_combat(int test_idUnique)
	{
		// devirtualiser sets enCreationDestruction before calling this, so the call has no effect
		// there.
		if (!recyclable && !enCreationDestruction && idUnique == test_idUnique)
		{
			enableRVO();
			debugLyokoGuide(nom + " a fini son combat");
			autoSet_EndReachDistance();
			T_SuperVitesse.Start();
			set_superVitesse(100f);
			attendsBattleTurn = true;
			isAttacking = false;
			en_combatEnCours = false;
			ModeDefense = false;
			currentCombatScene = null;
			blocageATT = 0;
			if (objectiveSaveBeforeBattle.Count >= 1 && objectiveSaveBeforeBattle[0])
			{
				setObjectif(objectiveSaveBeforeBattle[0]);
			}
			if (objectiveSaveBeforeBattle.Count >= 2 && objectiveSaveBeforeBattle[1])
			{
				setObjectif(objectiveSaveBeforeBattle[1], true);
			}
			objectiveSaveBeforeBattle.Clear();
			checkHarcelement();
		}
	}

	/// <summary>
	/// Uses the alternate objective if set, else the main one: a tower gives 10, a guide gives 3 in
	/// battle or 5 otherwise, and any other element type leaves the value unchanged. With no
	/// objective it is 5.
	/// </summary>
	public void autoSet_EndReachDistance()
	{
		LyokoElement lyokoElement = null;
		if (objectifAlternatif != null)
		{
			lyokoElement = objectifAlternatif;
		}
		else if (objectif != null)
		{
			lyokoElement = objectif;
		}
		if (lyokoElement != null)
		{
			if (lyokoElement.elementType == ElementTypes.Tour)
			{
				AI.endReachedDistance = 10f;
			}
			if (en_combatEnCours)
			{
				if (lyokoElement.elementType == ElementTypes.LyokoGuide)
				{
					AI.endReachedDistance = 3f;
				}
			}
			else if (lyokoElement.elementType == ElementTypes.LyokoGuide)
			{
				AI.endReachedDistance = 5f;
			}
		}
		else
		{
			AI.endReachedDistance = 5f;
		}
	}

	/// <summary>
	/// Ends the battle for the current life of this guide.
	/// </summary>
	public void shutdown()
	{
		terminer_combat(idUnique);
	}

	/// <summary>
	/// Marks the guerrier as devirtualising. Only a fall does more: in mission mode it ends the
	/// game, otherwise it logs an anomaly, lists the guerrier as lost and calls setInDevirt.
	/// </summary>
	public void devirtR(bool fromChute = false)
	{
		T_chute.Stop();
		devirtR_Started = true;
		debugLyokoGuide("DevirtR");
		if (fromChute)
		{
			if (VarG.ModeMission)
			{
				GameScene.gameOver(MSG.getWord("lgPerdu"), true, false);
			}
			else
			{
				ActionsAnomalie.executionMultiple("lgPerdu");
				MSG.aff("lgPerdu");
				VarG.perdusliste.Add(nom);
				// devirtR_Started was just set, so this holds for every guerrier.
				if (devirtR_Started && lgType == LgTypes.LyokoGuerrier)
				{
					LyokoGuerrier.getByName(nom).setInDevirt(false, false, false, false);
				}
			}
		}
	}

	/// <summary>
	/// Gives this guide its turn and brings its com card forward with the battle menu.
	/// </summary>
	public void startBattleTurn()
	{
		attendsBattleTurn = false;
		if (hasComCarte())
		{
			int idCarte = ActionsComCarte.identifier(nom);
			ActionsComCarte.getByID(idCarte).pushFront();
			ActionsComCarte.getByID(idCarte).AFFbattleMenu();
		}
	}

	/// <summary>
	/// Removes the guide from play and returns it to the pool. Guerriers are refused unless
	/// confirmForLyokoGuerrier is true, but the aelita visual and UHD removal before that check run
	/// anyway. Otherwise it saves guerrier PV and AP, ungroups, fades out, releases camera, card
	/// and monster powers, clears every field and moves the guide from liste to listeRecyclable.
	/// </summary>
	public void devirtualiser(bool confirmForLyokoGuerrier = false)
	{
		if (nom == "aelita")
		{
			ActionsF.visuelUHD.setVisual(false, false, true);
		}
		RefLyokoLife refLyokoLife = RefLyokoLife.get(nom);
		if (refLyokoLife.UHD != null)
		{
			refLyokoLife.remove3D_UHD();
		}
		debugLyokoGuide("call_devirtualisation");
		enDestruction = true;
		if (LyokoGuerrier.isLyokoGuerrier(nom) && !confirmForLyokoGuerrier)
		{
			Debug.LogError("devirtualisation appelée direct par un LG impossible. Passe par une fonction de type devirtR(); ou LyokoGuerrierName.setInDevirt(false, false, false);");
		}
		else
		{
			// PV and AP are saved before being zeroed below.
			if (LyokoGuerrier.isLyokoGuerrier(nom))
			{
				LyokoGuerrier.getByName(nom).lastSavedPV = PV;
				LyokoGuerrier.getByName(nom).lastSavedAP = AP;
			}
			if (diffVirtInfo_lastVirt == this)
			{
				diffVirtInfo_lastVirt = null;
			}
			if (isSelected())
			{
				ActionsF.carteVirtuelle.camStrategicRTS.EndFollow();
			}
			if (isVehicule())
			{
				ActionsOvervehicule.getByName(nom).dematerSuite();
			}
			// Ungrouping happens before the fade-out so members are no longer nested in this
			// guide.
			Grouping.degrouper(this);
			enCreationDestruction = true;
			T_SuperVitesse.Stop();
			T_regainPV.Stop();
			listeEntitiesProx.Clear();
			// An inactive object cannot start a coroutine, so it is hidden directly instead.
			if (base.gameObject.activeSelf)
			{
				StartCoroutine("CoroutineAnimDisparition");
			}
			else
			{
				Debug.LogError("on a contourner un truc et la devirt se produit deux fois, ce n'est pas normal");
				base.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				base.gameObject.SetActive(false);
				rvoController.gravity = false;
			}
			debugLyokoGuide("devirtualisation " + nom);
			annulerChute();
			set_superVitesse(100f);
			ActionsF.carteVirtuelle.stopCentrageFor(base.gameObject);
			if (hasComCarte())
			{
				ActionsComCarte.getByID(ActionsComCarte.identifier(nom)).fermer();
			}
			else
			{
				Debug.Log(nom + " has no com card to close");
			}
			// If meduse was controlling this guerrier, its power is reset.
			if (VarG.meduseFonction.LGunderControl != null && VarG.meduseFonction.LGunderControl == LyokoGuerrier.getByName(nom))
			{
				VarG.meduseFonction.RAZ(false);
			}
			if (nom == "meduse")
			{
				VarG.meduseFonction.RAZ(false);
			}
			else if (nom == "gardien")
			{
				VarG.gardienFonction.RAZ(false);
			}
			else if (nom == "kolosse")
			{
				VarG.kolosseFonction.RAZ(false);
			}
			else if (nom == "kalamar")
			{
				VarG.kalamarFonction.RAZ(false);
			}
			else if (nom == "odd")
			{
				ActionsF.flecheLaser.appel_1_fois_par_virt = false;
			}
			// Every battle scene drops this guide.
			foreach (CombatScene scene in CombatScene.liste)
			{
				scene.fixRemove(this);
			}
			polymorphisme = string.Empty;
			paralysie = false;
			terminer_combat(idUnique);
			enDeplacement = false;
			lgTransition = LgTransitions.nothing;
			// Name and territory are cleared, so lookups by name no longer find this guide.
			nom = string.Empty;
			pposition = null;
			setTerritoire(null);
			isRetrievingData = false;
			attendsBattleTurn = true;
			deleteObjectif();
			deleteObjectifAlternatif();
			objectiveSaveBeforeBattle.Clear();
			inTransporteur = false;
			inSkidbladnir = false;
			enChute = false;
			isAttacking = false;
			camp = CampEnum.neutre;
			numero_Ca = -1;
			ModeDefense = false;
			InTour = false;
			UpTour = false;
			blocageATT = 0;
			PV = 0;
			AP = 0;
			unitésEnPlus = false;
			attaquerTour = false;
			defendreTour = false;
			attaquerCoeur = false;
			harcelerWhichLG = string.Empty;
			stopAttaqueTour();
			defendreTourIDuniv = -1;
			id_UNIV_tourEntrable = -1;
			stopHarcelement();
			currentCombatScene = null;
			devirtR_Started = false;
			_currentVehiculeAction = null;
			_currentVehicule = null;
			en_combatEnCours = false;
			// Leaves liste before joining the pool; the flags are cleared last, once the guide is
			// fully pooled.
			liste.Remove(this);
			base.name = "lyokoguide_recyclable";
			listeRecyclable.Add(this);
			recyclable = true;
			enDestruction = false;
			enCreationDestruction = false;
		}
	}

	/// <summary>
	/// Boards the vehicle held in objectif. Not possible from a tower or during a transition, nor
	/// when the vehicle has more than one user, nor while another guide is still boarding it.
	/// </summary>
	public void monter_vehicule()
	{
		if (InTour)
		{
			MSG.aff("impomonterVehicule_carTour");
		}
		else if (!isInTransition())
		{
			LyokoGuide vehicule = objectif.GetComponent<LyokoGuide>();
			Debug.Log(nom + " tente de monter sur " + vehicule.nom);
			if (ActionsOvervehicule.getByName(vehicule.nom).utilisateurListe.Count <= 1)
			{
				bool montageEnCours = false;
				for (int i = 0; i < liste.Count; i++)
				{
					LyokoGuide autre = liste[i];
					if (autre != this && autre.lgTransition == LgTransitions.vehicule && autre._currentVehicule == vehicule && ActionsOvervehicule.getByName(vehicule.nom).utilisateurListe.Count > 0)
					{
						montageEnCours = true;
						break;
					}
				}
				if (!montageEnCours)
				{
					monter_vehiculeSuite();
				}
			}
			else
			{
				Debug.Log("trop d'utilisateurs");
			}
		}
		else
		{
			MSG.aff("impomonterVehicule_carBougeTour");
		}
	}

	/// <summary>
	/// Registers as a vehicle user first, then moves onto the vehicle over 1 s with gravity and RVO
	/// off.
	/// </summary>
	private void monter_vehiculeSuite()
	{
		annulerChute();
		_currentVehicule = (LyokoGuide)objectif;
		_currentVehiculeAction = ActionsOvervehicule.getByName(_currentVehicule.nom);
		Debug.Log(nom + " MONTE SUR" + _currentVehicule.nom);
		enDeplacement = true;
		lgTransition = LgTransitions.vehicule;
		rvoController.gravity = false;
		rvoController.enabled = false;
		_currentVehiculeAction.addLG(nom);
		// The boarding state is cleared only when the tween completes, in monter_vehiculeEnd.
		TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, _currentVehicule.transform.localPosition, 1f, false), new TweenCallback(monter_vehiculeEnd));
	}

	/// <summary>
	/// Groups the rider under the vehicle and clears its objective. A passenger also clears any
	/// objective of the driver or of the vehicle that points at it, then the line and point fade
	/// out.
	/// </summary>
	private void monter_vehiculeEnd()
	{
		Grouping.grouper(_currentVehicule, this);
		setObjectif(null);
		if (isPassager())
		{
			Debug.Log(nom + "isPASSAGER - let's kill conductor objective");
			LyokoGuide conducteur = getByName(_currentVehiculeAction.getConducteur());
			if (conducteur.objectifAlternatif == this)
			{
				conducteur.setObjectif(null, true);
			}
			if (conducteur.objectif == this)
			{
				conducteur.setObjectif();
			}
			if (conducteur._currentVehicule.objectifAlternatif == this)
			{
				conducteur._currentVehicule.setObjectif(null, true);
			}
			if (conducteur._currentVehicule.objectif == this)
			{
				conducteur._currentVehicule.setObjectif();
			}
		}
		ShortcutExtensions.DOLocalRotate(graph.transform, Vector3.zero, 1f, RotateMode.Fast);
		graph.transform.rotation = Quaternion.Euler(Vector3.zero);
		ShortcutExtensions.DOFade(lineR.material, 0f, 1f);
		ShortcutExtensions43.DOFade(Mpoint.GetComponent<SpriteRenderer>(), 0f, 1f);
		enDeplacement = false;
		lgTransition = LgTransitions.nothing;
	}

	/// <summary>
	/// Dismounts unless pooled, not riding, or still boarding. The rider takes the vehicle's
	/// objective, enters the tower directly if the vehicle is in one, leaves the group and user
	/// list, and either finishes at once or after a short hop.
	/// </summary>
	public void descendre_vehicule(bool direct = false)
	{
		if (!recyclable && _currentVehicule && lgTransition != LgTransitions.vehicule)
		{
			rvoController.enabled = false;
			Mcarte.transform.SetParent(base.transform);
			// Read from the vehicle before _currentVehicule is cleared below.
			setObjectif(_currentVehicule.objectif);
			bool tourD = false;
			if (_currentVehicule.InTour)
			{
				Debug.Log("descendreVehiculeWasInTour");
				id_UNIV_tourEntrable = _currentVehicule.id_UNIV_tourEntrable;
				entrer_tour(true);
				tourD = true;
			}
			else
			{
				lgTransition = LgTransitions.vehicule;
			}
			if (InTour || tourD)
			{
				ShortcutExtensions.DOFade(lineR.material, 1f, 1f);
			}
			else
			{
				ShortcutExtensions.DOFade(lineR.material, 1f, 1f);
				ShortcutExtensions43.DOFade(Mpoint.GetComponent<SpriteRenderer>(), 1f, 1f);
			}
			enDeplacement = true;
			rvoController.resetLastPosAfterTransition = true;
			Grouping.degrouper(this);
			_currentVehiculeAction.removeLG(nom);
			_currentVehiculeAction = null;
			_currentVehicule = null;
			// Falls, tower transitions, tower exits and direct calls finish at once with no hop.
			if (enChute || lgTransition == LgTransitions.tour || lgTransition == LgTransitions.tourUp || tourD || direct)
			{
				descendre_vehiculeEnd(tourD);
			}
			else
			{
				// The hop goes to a random integer offset in -2..1 on x and z over 0.2 s.
				TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, graph.transform.localPosition + new Vector3(Random.Range(-2, 2), 0f, Random.Range(-2, 2)), 0.2f, false), new TweenCallback(() => descendre_vehiculeEnd(tourD)));
			}
		}
	}

	/// <summary>
	/// Restarts physics after dismounting; the card goes back to its usual place only outside
	/// towers.
	/// </summary>
	private void descendre_vehiculeEnd(bool inTower = false)
	{
		rvoController.lastPosition = base.transform.localPosition;
		enDeplacement = false;
		if (lgTransition == LgTransitions.vehicule)
		{
			lgTransition = LgTransitions.nothing;
		}
		if (!inTower)
		{
			Mcarte.setBackOriginalPos2();
		}
		enableRVO();
		rvoController.gravity = true;
	}

	/// <summary>
	/// Rises inside the current tower when not already up or moving. A vehicle needs a driver, who
	/// dismounts first; anyone else dismounts if riding. A territory being destroyed blocks the
	/// rise, with a message unless direct.
	/// </summary>
	public void monter_tour(bool direct = false)
	{
		if (InTour && !UpTour && !isInTransition())
		{
			if (!getTerritoire().isInDestruction)
			{
				if (isVehicule())
				{
					if (_currentVehiculeAction.getConducteur() != null)
					{
						getByName(_currentVehiculeAction.getConducteur()).descendre_vehicule(true);
						monter_tourSuite(direct);
					}
				}
				else
				{
					descendre_vehicule(true);
					monter_tourSuite(direct);
				}
			}
			else if (!direct)
			{
				MSG.aff("impoInDestruct");
			}
		}
	}

	/// <summary>
	/// Moves 10 units above the tower centre, almost instantly when direct and over 1 s otherwise,
	/// then sets UpTour.
	/// </summary>
	private void monter_tourSuite(bool direct = false)
	{
		Debug.Log("monterTourSuite direct: " + direct);
		lgTransition = LgTransitions.tourUp;
		if (direct)
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).transform.localPosition + Vector3.up * 10f, 0.01f, false), new TweenCallback(monter_tourEnd));
		}
		else
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).transform.localPosition + Vector3.up * 10f, 1f, false), new TweenCallback(monter_tourEnd));
		}
	}

	private void monter_tourEnd()
	{
		lgTransition = LgTransitions.nothing;
		UpTour = true;
	}

	/// <summary>
	/// Only from the raised position, back down to the tower centre.
	/// </summary>
	public void descendre_tour(bool direct = false)
	{
		if (InTour && UpTour && !isInTransition())
		{
			descendre_tourSuite(direct);
		}
	}

	private void descendre_tourSuite(bool direct = false)
	{
		Debug.Log("descendreTourSuite direct: " + direct);
		lgTransition = LgTransitions.tourUp;
		if (direct)
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).transform.localPosition, 0.01f, false), new TweenCallback(descendre_tourEnd));
		}
		else
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).transform.localPosition, 1f, false), new TweenCallback(descendre_tourEnd));
		}
	}

	private void descendre_tourEnd()
	{
		lgTransition = LgTransitions.nothing;
		UpTour = false;
	}

	/// <summary>
	/// Enters the tower at id_UNIV_tourEntrable. A manual entry first drops an objective that is a
	/// guide or this tower. The call is refused when already inside, when moving without direct, or
	/// on a territory being destroyed. A xana-activated tower admits only aelita or the vehicle
	/// carrying her, and in that case aelita enters.
	/// </summary>
	public void entrer_tour(bool direct = false, bool manual = false)
	{
		if (manual && objectif != null)
		{
			if (objectif.elementType == ElementTypes.LyokoGuide)
			{
				deleteObjectif();
			}
			if (objectif == Tour.getByID(id_UNIV_tourEntrable))
			{
				deleteObjectif();
			}
		}
		if (InTour || (enDeplacement && !direct))
		{
			return;
		}
		if (getTerritoire().isInDestruction)
		{
			if (!direct && !manual)
			{
				MSG.aff("impoInDestruct");
			}
		}
		else if (Tour.getByID(id_UNIV_tourEntrable).activation == "xana")
		{
			if (nom == "aelita")
			{
				descendre_vehicule(true);
				entrer_tourSuite(direct);
			}
			else if (isVehicule() && VarG.aelita.isVirt() && VarG.aelita.getGuide()._currentVehicule == this)
			{
				VarG.aelita.getGuide().descendre_vehicule(true);
				VarG.aelita.getGuide().entrer_tourSuite(direct);
			}
			else if (!manual)
			{
				MSG.aff("aelitaException");
			}
		}
		else
		{
			entrer_tourSuite(direct);
		}
	}

	/// <summary>
	/// Disables collider, pathing and gravity and stops the fade-in. Clearing enCreationDestruction
	/// lets updateTimer resume even if the fade-in was interrupted. It then fades the point and
	/// line and moves to the tower centre.
	/// </summary>
	private void entrer_tourSuite(bool direct = false)
	{
		Debug.Log("entrerTourSuite direct: " + direct);
		enDeplacement = true;
		lgTransition = LgTransitions.tour;
		triggerCollider.enabled = false;
		AI.enabled = false;
		rvoController.gravity = false;
		StopCoroutine("CoroutineAnimApparition");
		enCreationDestruction = false;
		ShortcutExtensions43.DOFade(Mpoint.GetComponent<SpriteRenderer>(), 0f, 1f);
		Mcarte.setPosInsideTower(0.6f, 0, true);
		// The line fades from full colour to the same colour at alpha 0 over 0.4 s.
		Color32 color = currentLineColor;
		color.a = 0;
		Color2 couleursDebut = new Color2(currentLineColor, currentLineColor);
		Color2 couleursFin = new Color2(currentLineColor, color);
		ShortcutExtensions.DOColor(lineR, couleursDebut, couleursFin, 0.4f);
		if (direct)
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).transform.localPosition, 0.01f, false), new TweenCallback(entrer_tourEnd));
		}
		else
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).transform.localPosition, 1f, false), new TweenCallback(entrer_tourEnd));
		}
	}

	/// <summary>
	/// Completes the entry: RVO stays off, the com card switches to its secondary actions menu, and
	/// PV regeneration starts; for a vehicle each passenger also becomes InTour with regeneration.
	/// </summary>
	private void entrer_tourEnd()
	{
		rvoController.enabled = false;
		if (hasComCarte())
		{
			ActionsComCarte.getByID(numero_Ca).chosenSMenu = SecondaryMenu.actions;
			ActionsComCarte.getByID(numero_Ca).graph.menuPrincipal.desaffichage(false);
			ActionsComCarte.getByID(numero_Ca).graph.menuSecondaire.affichage(false);
		}
		Color color = Mcarte.GetComponent<SpriteRenderer>().color;
		color.a = 1f;
		Mcarte.GetComponent<SpriteRenderer>().color = color;
		enDeplacement = false;
		lgTransition = LgTransitions.nothing;
		InTour = true;
		T_regainPV.Start();
		if (isVehicule())
		{
			foreach (LyokoGuide membre in nestedLG)
			{
				membre.InTour = true;
				membre.T_regainPV.Start();
			}
		}
	}

	/// <summary>
	/// Leaves the tower: restores collider, pathing and gravity, stops regeneration for itself and
	/// any passengers, and moves over 1 s to the tower's exit point.
	/// </summary>
	public void sortir_tour(bool direct = false, bool manual = false)
	{
		if (manual && objectif != null && objectif.elementType == ElementTypes.LyokoGuide)
		{
			deleteObjectif();
		}
		rvoController.enabled = false;
		// Kept so sortir_tourEnd can restore the tower id once the exit move completes.
		saveIDtourTemp = id_UNIV_tourEntrable;
		isRetrievingData = false;
		enDeplacement = true;
		lgTransition = LgTransitions.tour;
		InTour = false;
		T_regainPV.Stop();
		if (isVehicule())
		{
			foreach (LyokoGuide membre in nestedLG)
			{
				membre.InTour = false;
				membre.T_regainPV.Stop();
			}
		}
		triggerCollider.enabled = true;
		AI.enabled = true;
		rvoController.gravity = true;
		ShortcutExtensions43.DOFade(Mpoint.GetComponent<SpriteRenderer>(), 1f, 1f);
		Debug.Log(nom + " sort de la tour");
		Mcarte.setBackOriginalPos2();
		Color2 couleurs = new Color2(currentLineColor, currentLineColor);
		ShortcutExtensions.DOColor(lineR, couleurs, couleurs, 0.4f);
		TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).getCrdToGoOut(), 1f, false), new TweenCallback(sortir_tourEnd));
	}

	/// <summary>
	/// Finishes the exit: lastPosition is reset so the move does not count as walking, then RVO and
	/// the main card menu come back.
	/// </summary>
	private void sortir_tourEnd()
	{
		rvoController.lastPosition = base.transform.localPosition;
		enableRVO();
		if (hasComCarte())
		{
			ActionsComCarte.getByID(numero_Ca).graph.menuSecondaire.desaffichage(false);
			ActionsComCarte.getByID(numero_Ca).graph.menuPrincipal.affichage(false);
		}
		enDeplacement = false;
		lgTransition = LgTransitions.nothing;
		id_UNIV_tourEntrable = saveIDtourTemp;
	}

	/// <summary>
	/// Brings a guide back to the map surface. It casts upward from 4 units below each
	/// BackToSurfaceTargetConfig offset, then downward from 400 above, snapping the first hit to
	/// the nearest A* node. With no hit it uses the Carthage interface or the exit of the nearest
	/// tower not activated by xana. If none is found, the target stays Vector3.zero.
	/// </summary>
	public void remonter_surface(bool direct = false)
	{
		deleteObjectif();
		lgTransition = LgTransitions.surface;
		enDeplacement = true;
		triggerCollider.enabled = false;
		AI.enabled = false;
		rvoController.enabled = false;
		Vector3 targetPos = Vector3.zero;
		RaycastHit hitInfo = default(RaycastHit);
		bool surfaceNonTrouvee = true;
		foreach (Vector3 offset in BackToSurfaceTargetConfig.offsetList)
		{
			if (Physics.Raycast(base.gameObject.transform.position + offset + Vector3.down * 4f, Vector3.up, out hitInfo, 500f, LayerMask.GetMask("territoireVmap", "terrainSurvol")))
			{
				Debug.DrawLine(base.gameObject.transform.position + offset + Vector3.down * 4f, hitInfo.point, Color.green, 10f);
				surfaceNonTrouvee = false;
				targetPos = (Vector3)AstarPath.active.GetNearest(hitInfo.point).node.position;
				Debug.Log("SURFACE HIT POINT from BELOW " + targetPos);
				break;
			}
			Debug.DrawLine(base.gameObject.transform.position + offset + Vector3.down * 4f, Vector3.up * 500f, Color.red, 7f);
		}
		if (surfaceNonTrouvee)
		{
			foreach (Vector3 offset in BackToSurfaceTargetConfig.offsetList)
			{
				if (Physics.Raycast(gameObject.transform.position + offset + Vector3.up * 400f, Vector3.down, out hitInfo, 400f, LayerMask.GetMask("territoireVmap", "terrainSurvol")))
				{
					Debug.DrawLine(gameObject.transform.position + offset + Vector3.up * 400f, hitInfo.point, Color.green, 10f);
					surfaceNonTrouvee = false;
					targetPos = (Vector3)AstarPath.active.GetNearest(hitInfo.point).node.position;
					Debug.Log("SURFACE HIT POINT from ABOVE" + targetPos);
					break;
				}
				Debug.DrawLine(gameObject.transform.position + offset + Vector3.up * 400f, Vector3.down * 400f, Color.magenta, 7f);
			}
		}
		Tour tour = null;
		if (surfaceNonTrouvee)
		{
			if (getTerritoire() == VarG.carthage)
			{
				targetPos = new Vector3(VarG.carthage.getEmplacementByName("interface").transform.position.x, VarG.carthage.getEmplacementByName("interface").transform.position.y, VarG.carthage.getEmplacementByName("interface").transform.position.z);
			}
			else
			{
				// Only towers not activated by xana are candidates; the closest one wins.
				foreach (Tour tourCandidate in getTerritoire().listeTours)
				{
					if (!tourCandidate.isActivatedBy("xana"))
					{
						if (tour == null)
						{
							tour = tourCandidate;
						}
						else if (Vector3.Distance(transform.position, tourCandidate.transform.position) < Vector3.Distance(transform.position, tour.transform.position))
						{
							tour = tourCandidate;
						}
					}
				}
				if (tour != null)
				{
					targetPos = getTerritoire().transform.TransformPoint(tour.getCrdToGoOut());
				}
				else
				{
					Debug.LogWarning("aucuneTourTrouvée pour remonter à la surface!!");
				}
			}
		}
		// Direct calls teleport at once; otherwise the guide fades out and rises 10 units over 2 s
		// first.
		if (direct)
		{
			remonter_surfaceEnd(direct, targetPos);
		}
		else
		{
			ShortcutExtensions43.DOFade(Mpoint.GetComponent<SpriteRenderer>(), 0f, 1f);
			Debug.Log(nom + " remonte à la surface");
			Color32 color = currentLineColor;
			color.a = 0;
			Color2 couleursDebut = new Color2(currentLineColor, currentLineColor);
			Color2 couleursFin = new Color2(currentLineColor, color);
			ShortcutExtensions.DOColor(lineR, couleursDebut, couleursFin, 0.4f);
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, base.transform.localPosition + new Vector3(0f, 10f, 0f), 2f, false), new TweenCallback(() => remonter_surfaceEnd(direct, targetPos)));
		}
	}

	/// <summary>
	/// Restores physics and teleports to the surface point, which is skipped while riding;
	/// non-direct calls fade the point and line back in.
	/// </summary>
	public void remonter_surfaceEnd(bool direct, Vector3 posTarget)
	{
		rvoController.lastPosition = base.transform.localPosition;
		triggerCollider.enabled = true;
		AI.enabled = true;
		enDeplacement = false;
		rvoController.gravity = true;
		enableRVO();
		lgTransition = LgTransitions.nothing;
		if (!_currentVehicule)
		{
			rvoController.Teleport(posTarget);
		}
		if (!direct)
		{
			ShortcutExtensions43.DOFade(Mpoint.GetComponent<SpriteRenderer>(), 1f, 1f);
			Mcarte.setBackOriginalPos2();
			Color32 color = currentLineColor;
			color.a = 0;
			Color2 couleursDebut = new Color2(color, color);
			Color2 couleursFin = new Color2(currentLineColor, currentLineColor);
			ShortcutExtensions.DOColor(lineR, couleursDebut, couleursFin, 0.4f);
		}
		Debug.Log(nom + " est remonté à la surface");
	}

	/// <summary>
	/// Starts a territory change through the current tower: sinks 10 units below it over 2 s, or
	/// goes to its centre in 0.1 s when direct, with collider, pathing, gravity and RVO off, then
	/// continues in changerTerritoireSuite.
	/// </summary>
	public void changerTerritoire(bool direct = false, bool manual = false, bool utiliseTunnel = false)
	{
		if (manual && objectif != null && objectif.elementType == ElementTypes.LyokoGuide)
		{
			deleteObjectif();
		}
		lgTransition = LgTransitions.territoire;
		enDeplacement = true;
		triggerCollider.enabled = false;
		AI.enabled = false;
		rvoController.gravity = false;
		rvoController.enabled = false;
		isRetrievingData = false;
		if (direct)
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).transform.localPosition, 0.1f, false), new TweenCallback(() => changerTerritoireSuite(direct, utiliseTunnel)));
		}
		else
		{
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, Tour.getByID(id_UNIV_tourEntrable).transform.localPosition + new Vector3(0f, -10f, 0f), 2f, false), new TweenCallback(() => changerTerritoireSuite(direct, utiliseTunnel)));
		}
	}

	/// <summary>
	/// Switches the guide to the destination territory. The tunnel path sets the territory only;
	/// the passage path also reparents, changes layer and teleports to the passage, 10 units lower
	/// unless direct, then rises over 2 s. A followed jeremie guide recentres the map, and other
	/// camps show a lost-track message.
	/// </summary>
	public void changerTerritoireSuite(bool direct = false, bool utiliseTunnel = false)
	{
		bool etaitSuivi = false;
		if (ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget == transform)
		{
			ActionsF.carteVirtuelle.stopCentrage();
			etaitSuivi = true;
		}
		Tour t = Tour.getByID(id_UNIV_tourEntrable);
		debugLyokoGuide("changementTerritoirepart1 tourOrigine" + t.ID_universel);
		if (utiliseTunnel)
		{
			debugLyokoGuide("changementTerritoirepart2 tunnel vers ", ActionsF.carthageElementZoom.tunnelChoix.Nom);
			setTerritoire(ActionsF.carthageElementZoom.tunnelChoix);
		}
		else
		{
			setTerritoire(t.getPassage().getTerritoire());
			debugLyokoGuide("changementTerritoirepart2 :" + t.getPassage().getTerritoire().Nom);
			rvoController.enabled = false;
			graph.transform.SetParent(getTerritoire().graph.transform);
			graph.layer = getTerritoire().graph.layer;
			Debug.Log("tourOrigine.getPassage().transform.localPosition" + t.getPassage().transform.localPosition);
			if (direct)
			{
				rvoController.Teleport(t.getPassage().transform.position);
			}
			else
			{
				rvoController.Teleport(t.getPassage().transform.position + new Vector3(0f, -10f, 0f));
			}
		}
		if (etaitSuivi)
		{
			if (camp == CampEnum.jeremie)
			{
				ActionsF.carteVirtuelle.locstart(CRDManager.c(nom));
			}
			else
			{
				MSG.aff("trackLost");
			}
		}
		if (direct)
		{
			changerTerritoireEnd();
		}
		else
		{
			Debug.Log("this.graph.transform.localPosition" + graph.transform.localPosition);
			TweenSettingsExtensions.OnComplete<Tweener>(ShortcutExtensions.DOLocalMove(graph.transform, t.getPassage().transform.localPosition, 2f, false), new TweenCallback(changerTerritoireEnd));
		}
	}

	/// <summary>
	/// Restores physics after a territory change.
	/// </summary>
	public void changerTerritoireEnd()
	{
		rvoController.lastPosition = base.transform.localPosition;
		triggerCollider.enabled = true;
		AI.enabled = true;
		rvoController.gravity = true;
		enableRVO();
		lgTransition = LgTransitions.nothing;
	}

	public void agir_interface()
	{
		debugLyokoGuide("AGIT AVEC INTERFACE");
	}

	public void attente_ascenceur()
	{
		debugLyokoGuide("AGIT AVEC ascenceur");
	}

	/// <summary>
	/// Runs a tower command for the tower at id_UNIV_tourEntrable; a tower that reports isKo
	/// refuses all commands. recupDonnees starts data retrieval; codeEarth launches matAelita only
	/// on a lyoko-activated tower; codeLyoko deactivates a xana tower; destroySector needs
	/// detruireTerritoirePossible and a territory Id of at most 3, then destroys it and leaves the
	/// tower.
	/// </summary>
	public void agirTour(ActionTour code)
	{
		Tour tour = Tour.getByID(id_UNIV_tourEntrable);
		if (tour.isKo())
		{
			MSG.aff("agirTourImpoIsKo");
			return;
		}
		// This test stands apart from the chain below, which has no case for recupDonnees.
		if (code == ActionTour.recupDonnees)
		{
			Debug.Log("willRetrieveData");
			isRetrievingData = true;
			if (ActionsF.transition.etat != 1)
			{
				ActionsF.transition.execution(true);
			}
		}
		if (code == ActionTour.codeEarth)
		{
			isRetrievingData = false;
			if (tour.activation == "lyoko")
			{
				ActionsF.matAelita.lancer();
			}
			else if (tour.activation == "xana")
			{
				MSG.aff2(MSG.getWord("indispo") + ":" + MSG.getWord("tour") + " " + MSG.getWord("activ"));
			}
			else if (tour.activation == "jeremie")
			{
				MSG.aff2(MSG.getWord("indispo") + ":" + MSG.getWord("tour") + " " + MSG.getWord("activ"));
			}
			else if (tour.activation == "hopper")
			{
				MSG.aff2(MSG.getWord("indispo") + ":" + MSG.getWord("tour") + " " + MSG.getWord("activ"));
			}
		}
		else if (code == ActionTour.codeLyoko)
		{
			isRetrievingData = false;
			// Deactivating a xana tower is logged to analytics outside the editor, then the tower
			// is switched to lyoko.
			if (tour.activation == "xana")
			{
				MSG.aff2(nom + " " + MSG.getWord("adesactiver"));
				if (!Application.isEditor)
				{
					Dictionary<string, object> eventData = new Dictionary<string, object>();
					eventData.Add("tour_sector", (tour.ID_de_secteur + 1).ToString() + "_" + tour.getTerritoire().Nom);
					eventData.Add("territoire", tour.getTerritoire().Nom);
					eventData.Add("par", camp.ToString());
					Analytics.CustomEvent("desactivationTour", eventData);
				}
				tour.desactiver("lyoko");
			}
			else if (tour.activation == "jeremie")
			{
				MSG.aff2(nom + " " + MSG.getWord("empecheXana"));
			}
		}
		else if (code == ActionTour.destroySector && LyokoGuerrier.detruireTerritoirePossible && getTerritoire().Id <= 3)
		{
			// The territory is destroyed through this tower, then the guide exits.
			isRetrievingData = false;
			tour.getTerritoire().detruire(false, tour);
			sortir_tour();
		}
	}

	/// <summary>
	/// Refreshes numero_Ca before answering, so the index always matches the current card list.
	/// </summary>
	public bool hasComCarte()
	{
		maj_NumeroCAudio();
		return numero_Ca != -1;
	}

	public override void OnMouseDownRaycast()
	{
		ActionsF.carteVirtuelle.centrer(this);
	}

	/// <summary>
	/// Chooses the map colours by priority: a xana-controlled guerrier is purple; the xana camp is
	/// red, with clone_polymorphe showing its form's symbol; clone_aelita and aelita are yellow;
	/// vehicles blue; hopper white; jeremie and everyone else green.
	/// </summary>
	public void verifApparence()
	{
		if (lgType == LgTypes.LyokoGuerrier && LyokoGuerrier.getByName(nom).controleXana)
		{
			SetApparence("purple_1", "purple", "purple", "symbole_" + nom);
		}
		else if (camp == CampEnum.xana)
		{
			if (nom == "clone_polymorphe")
			{
				SetApparence("red_1", "red", "red", "symbole_" + polymorphisme);
			}
			else
			{
				// Counts guides with the same name in the group, itself included, plus one: a
				// kankrelat leader with two kankrelat members gets red_3, and so does each member.
				int nbMemeNom = 1;
				if (nestedIN)
				{
					foreach (LyokoGuide membre in nestedIN.nestedLG)
					{
						if (membre.nom == nom)
						{
							nbMemeNom++;
						}
					}
				}
				else if (nestedLG.Count > 0)
				{
					foreach (LyokoGuide membre in nestedLG)
					{
						if (membre.nom == nom)
						{
							nbMemeNom++;
						}
					}
				}
				SetApparence("red_" + nbMemeNom, "xana", "red", "symbole_" + nom);
			}
		}
		else if (nom == "clone_aelita")
		{
			SetApparence("yellow_1", "yellow", "yellow", "symbole_clone");
		}
		else if (nom == "aelita")
		{
			SetApparence("yellow_1", "yellow", "yellow", "symbole_aelita");
		}
		else if (Overvehicule.isOvervehicule(nom))
		{
			SetApparence("blue_1", "blue", "blue", "symbole_" + nom);
		}
		else if (nom == "hopper")
		{
			SetApparence("white_1", "white", "white", "symbole_hopper");
		}
		else if (nom == "jeremie")
		{
			SetApparence("green_1", "green", "green", "symbole_hopper");
		}
		else
		{
			SetApparence("green_1", "green", "green", "symbole_" + nom);
		}
	}

	/// <summary>
	/// Sets card background, symbol and point sprites, then the line colour; an unknown colour name
	/// falls back to blue. Inside a tower the line end is made transparent. currentLineColor is
	/// what later tower fades start from.
	/// </summary>
	private void SetApparence(string bgColor, string point, string lineColor, string symboleName)
	{
		Mcarte.gameObject.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartes_sp, bgColor);
		if (symboleName == string.Empty)
		{
			McarteSYMB.SetActive(false);
		}
		else
		{
			McarteSYMB.SetActive(true);
			McarteSYMB.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartes_sp, symboleName);
		}
		Mpoint.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartesPoints_sp, "MiniCartePoint_" + point);
		if (lineColor == "red")
		{
			baseColor = GameScene.colorParameters.LGuideColorRed;
		}
		else if (lineColor == "yellow")
		{
			baseColor = GameScene.colorParameters.LGuideColorYellow;
		}
		else if (lineColor == "green")
		{
			baseColor = GameScene.colorParameters.LGuideColorGreen;
		}
		else if (lineColor == "purple")
		{
			baseColor = GameScene.colorParameters.LGuideColorPurple;
		}
		else if (lineColor == "white")
		{
			baseColor = GameScene.colorParameters.LGuideColorWhite;
		}
		else
		{
			baseColor = GameScene.colorParameters.LGuideColorBlue;
		}
		sameWithAlpha = baseColor;
		if (InTour)
		{
			sameWithAlpha.a = 0;
		}
		lineR.SetColors(baseColor, sameWithAlpha);
		currentLineColor = baseColor;
	}

	/// <summary>
	/// Keeps AI.target when deleteTarget is false, so movement can resume toward it.
	/// </summary>
	public void stopMove(bool deleteTarget = true)
	{
		enDeplacement = false;
		if (deleteTarget)
		{
			AI.target = null;
		}
		AI.canMove = false;
		rvoController.locked = true;
	}

	/// <summary>
	/// Nested guides never move on their own.
	/// </summary>
	public void startMove()
	{
		if (nestedIN == null)
		{
			AI.canMove = true;
			enDeplacement = true;
			rvoController.locked = false;
		}
	}

	public void maj_NumeroCAudio()
	{
		numero_Ca = identifier_CAudio();
	}

	/// <summary>
	/// Only named guerriers have a card; the first card whose nom matches wins, -1 otherwise.
	/// </summary>
	public int identifier_CAudio()
	{
		int result = -1;
		if (nom != string.Empty && lgType == LgTypes.LyokoGuerrier)
		{
			for (int i = 0; i < ActionsComCarte.liste.Count; i++)
			{
				if (nom == ActionsComCarte.getByID(i).nom)
				{
					result = i;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 999, not -1, when no guide has the name.
	/// </summary>
	public static int identifierGuide(string nomLG)
	{
		int result = 999;
		for (int i = 0; i < liste.Count; i++)
		{
			if (getByID(i).nom == nomLG)
			{
				result = i;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// First guide in liste with that name, or null.
	/// </summary>
	public static LyokoGuide getByName(string nomLG)
	{
		LyokoGuide result = null;
		foreach (LyokoGuide lg in liste)
		{
			if (lg.nom == nomLG)
			{
				result = lg;
				break;
			}
		}
		return result;
	}

	public void attaquerTourLoop()
	{
	}

	public void stopAttaqueTour()
	{
		attaquerTour = false;
		attaquerTourIDuniv = -1;
	}

	public void stopDefenseTour()
	{
		defendreTour = false;
		defendreTourIDuniv = -1;
	}

	/// <summary>
	/// Switches from any tower task to chasing this guide; ignored while nested.
	/// </summary>
	public void ordonnerHarcelement(LyokoGuide lg_a_harceler)
	{
		if (!isMeduseGardienOccuper() && nestedIN == null)
		{
			debugLyokoGuide("s'est fait ordonné d'harceler" + lg_a_harceler);
			stopAttaqueTour();
			stopDefenseTour();
			harcelerWhichLG = lg_a_harceler.nom;
			setObjectif(lg_a_harceler);
		}
	}

	/// <summary>
	/// An unknown name leaves harcelerWhichLG set but gives setObjectif a null, which deletes the
	/// objective.
	/// </summary>
	public void ordonnerHarcelement(string lg_a_harceler)
	{
		if (!isMeduseGardienOccuper() && nestedIN == null)
		{
			debugLyokoGuide("s'est fait ordonné d'harceler" + lg_a_harceler);
			stopAttaqueTour();
			stopDefenseTour();
			harcelerWhichLG = lg_a_harceler;
			setObjectif(getByName(lg_a_harceler));
		}
	}

	/// <summary>
	/// Always false, so the order methods that test it depend only on nestedIN.
	/// </summary>
	public bool isMeduseGardienOccuper()
	{
		return false;
	}

	public void ordonnerAttaqueCoeur()
	{
		if (!isMeduseGardienOccuper() && nestedIN == null)
		{
			stopHarcelement();
			attaquerCoeur = true;
		}
	}

	/// <summary>
	/// Replaces chasing and attacking with defence of the tower and heads to it; checkHarcelement
	/// uses defendreTourIDuniv for its 50-unit radius.
	/// </summary>
	public void ordonnerDefenseTour(int numTour_IDuniv)
	{
		if (!isMeduseGardienOccuper() && nestedIN == null)
		{
			debugLyokoGuide(nom + "s'est fait ordonné de defendre la tour" + (numTour_IDuniv + 1));
			stopHarcelement();
			stopAttaqueTour();
			defendreTourIDuniv = numTour_IDuniv;
			defendreTour = true;
			setObjectif(Tour.getByID(numTour_IDuniv));
		}
	}

	public void ordonnerAttaqueTour(int numTour_IDuniv)
	{
		if (!isMeduseGardienOccuper() && nestedIN == null)
		{
			stopHarcelement();
			stopDefenseTour();
			attaquerTourIDuniv = numTour_IDuniv;
			attaquerTour = true;
			setObjectif(Tour.getByID(numTour_IDuniv));
		}
	}

	public bool isLG_accessibleInCarthage(LyokoGuide lgHeros)
	{
		return true;
	}

	public void stopHarcelement()
	{
		harcelerWhichLG = string.Empty;
	}

	public void getInTransporteur()
	{
		descendre_vehicule();
		inTransporteur = true;
		maj_NumeroCAudio();
	}

	public void getOutTransporteur(Territoire territoireTRP)
	{
		debugLyokoGuide("getOutTransporteur");
		inTransporteur = false;
		setTerritoire(territoireTRP);
		maj_NumeroCAudio();
		ActionsF.carteVirtuelle.locstart(CRDManager.c(territoireTRP.Nom));
		ActionsF.carteVirtuelle.majAff_lyokoG();
	}

	/// <summary>
	/// Lists other fighters of the same battle except vehicles. Camp: xana with opposite, or
	/// jeremie without it, gives jeremie; every other case, neutre included, gives xana.
	/// </summary>
	public static List<LyokoGuide> GetAllFighters_FromIdenticBattle(LyokoGuide fightingLG, bool opposite)
	{
		List<LyokoGuide> list = new List<LyokoGuide>();
		if (fightingLG.currentCombatScene)
		{
			CampEnum campEnum = CampEnum.xana;
			campEnum = ((fightingLG.camp == CampEnum.xana && opposite) || (fightingLG.camp == CampEnum.jeremie && !opposite) ? CampEnum.jeremie : CampEnum.xana);
			foreach (BattleGuide allBattleGuide in fightingLG.currentCombatScene.AllBattleGuides)
			{
				if (allBattleGuide.doExists() && allBattleGuide.camp == campEnum && allBattleGuide.linkedGuide != fightingLG && !Overvehicule.isOvervehicule(allBattleGuide.nom))
				{
					list.Add(allBattleGuide.linkedGuide);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Lists guides on territoreSearched of a given type, excluding thisLGuide. With noSameGroup
	/// and thisLGuide grouped, it also skips its nestedIN, any guide with the same nestedIN value
	/// and members of its nestedLG; thisLGuide must then be non-null.
	/// </summary>
	public static List<LyokoGuide> GetAllLgIn(Territoire territoireSearched = null, LgTypes ofType = LgTypes.LyokoGuerrier, LyokoGuide thisLGuide = null, bool noSameGroup = false)
	{
		List<LyokoGuide> list = new List<LyokoGuide>();
		foreach (LyokoGuide lg in liste)
		{
			if (lg == thisLGuide)
			{
				continue;
			}
			if (noSameGroup && (thisLGuide.nestedIN || thisLGuide.nestedLG.Count > 0))
			{
				if (thisLGuide.nestedIN != lg && thisLGuide.nestedIN != lg.nestedIN)
				{
					bool memeGroupe = false;
					foreach (LyokoGuide membre in thisLGuide.nestedLG)
					{
						if (membre == lg)
						{
							memeGroupe = true;
						}
					}
					if (!memeGroupe && lg.getTerritoire() == territoireSearched && lg.lgType == ofType)
					{
						list.Add(lg);
					}
				}
				continue;
			}
			if (lg.getTerritoire() == territoireSearched && lg != thisLGuide && lg.lgType == ofType)
			{
				list.Add(lg);
			}
		}
		return list;
	}

	/// <summary>
	/// Each leader counts as itself plus its members, so a leader with two nested guides adds 3;
	/// nested guides are counted only through their leader.
	/// </summary>
	public static int getTotalLG_AttaquantDefendantTours(Territoire tSearch, CampEnum side)
	{
		int total = 0;
		foreach (LyokoGuide lg in liste)
		{
			if (lg.nestedIN == null && !lg.recyclable && (lg.attaquerTour || lg.defendreTour) && lg.getTerritoire() == tSearch && lg.camp == side)
			{
				total = total + 1 + lg.nestedLG.Count;
			}
		}
		return total;
	}

	public static int getTotalLG_AttaquantCoeur(int numTour, LgTypes lgT, CampEnum side)
	{
		int total = 0;
		foreach (LyokoGuide lg in liste)
		{
			if (lg.nestedIN == null && !lg.recyclable && lg.lgType == lgT && lg.attaquerCoeur && lg.camp == side)
			{
				total = total + 1 + lg.nestedLG.Count;
			}
		}
		return total;
	}

	public static int getTotalLG_AttaquantTour(int numTour, LgTypes lgT, CampEnum side)
	{
		int total = 0;
		foreach (LyokoGuide lg in liste)
		{
			if (lg.nestedIN == null && !lg.recyclable && lg.lgType == lgT && lg.attaquerTour && lg.attaquerTourIDuniv == numTour && lg.camp == side)
			{
				total = total + 1 + lg.nestedLG.Count;
			}
		}
		return total;
	}

	public static int getTotalLG_DefendantTour(int numTour, LgTypes lgT, CampEnum side)
	{
		int total = 0;
		foreach (LyokoGuide lg in liste)
		{
			if (lg.nestedIN == null && !lg.recyclable && lg.lgType == lgT && lg.defendreTour && lg.defendreTourIDuniv == numTour && lg.camp == side)
			{
				total = total + 1 + lg.nestedLG.Count;
			}
		}
		return total;
	}

	public static int getTotalLGtype_OnSector(Territoire tSearch, LgTypes lgT)
	{
		int total = 0;
		foreach (LyokoGuide lg in liste)
		{
			if (lg.nestedIN == null && !lg.recyclable && lg.lgType == lgT && lg.getTerritoire() == tSearch)
			{
				total = total + 1 + lg.nestedLG.Count;
			}
		}
		return total;
	}

	public List<LyokoGuide> GetAllLgProx(LgTypes ofType)
	{
		List<LyokoGuide> list = new List<LyokoGuide>();
		foreach (LyokoGuide lg in listeEntitiesProx)
		{
			if (lg != this && lg.lgType == ofType && !lg.recyclable)
			{
				list.Add(lg);
			}
		}
		return list;
	}

	/// <summary>
	/// True only if AP covers the attack cost at the current difficulty and the guide is in battle;
	/// then the attack type is recorded on the scene. E.g. AP 5 and cost 3 passes.
	/// </summary>
	public bool verifierAP(int typeAttaque)
	{
		int aPcost_byIndex = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_byIndex(typeAttaque);
		if (AP - aPcost_byIndex >= 0)
		{
			if (en_combatEnCours)
			{
				currentCombatScene.typeCombatSelection = typeAttaque;
				return true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Only guerriers with a com card and fewer than 8 AP gain points, capped at 8; e.g. 7 + 3
	/// gives 8.
	/// </summary>
	public void ajouterAP(int nbAP)
	{
		if (lgType == LgTypes.LyokoGuerrier && hasComCarte() && AP < 8)
		{
			AP += nbAP;
			if (AP > 8)
			{
				AP = 8;
			}
			ActionsComCarte.getByID(numero_Ca).AnimregainAP();
		}
	}

	/// <summary>
	/// No floor: AP can go negative if called without verifierAP.
	/// </summary>
	public void soustraireAP(int typeAttaque)
	{
		int aPcost_byIndex = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_byIndex(typeAttaque);
		AP -= aPcost_byIndex;
	}

	/// <summary>
	/// True when the name is in VarG.devirtliste, the name is empty (a pooled guide), or devirtR
	/// has started.
	/// </summary>
	public bool verif_Devirt()
	{
		bool result = false;
		for (int i = 0; i < VarG.devirtliste.Count; i++)
		{
			if (VarG.devirtliste[i] == nom)
			{
				result = true;
				break;
			}
		}
		if (!result && nom == string.Empty)
		{
			result = true;
		}
		if (devirtR_Started)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// True when the nearby tower is in the active tower list.
	/// </summary>
	public bool tourActiveProche()
	{
		bool result = false;
		foreach (Tour tour in Tour.getListeToursActives())
		{
			if (id_UNIV_tourEntrable == tour.ID_universel)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// A non-null target is ignored while nested. A pooled guide is refused as a target, which
	/// clears the alternate or deletes the main objective. A valid target becomes the path target
	/// and movement starts. A null target clears the alternate or deletes the main objective.
	/// </summary>
	public void setObjectif(LyokoElement cible = null, bool alternatif = false)
	{
		if (cible != null)
		{
			if (nestedIN == null)
			{
				bool cibleValide = false;
				if (cible.GetComponent<LyokoGuide>())
				{
					if (!cible.GetComponent<LyokoGuide>().recyclable)
					{
						cibleValide = true;
					}
				}
				else
				{
					cibleValide = true;
				}
				if (cibleValide)
				{
					if (alternatif)
					{
						objectifAlternatif = cible;
					}
					else
					{
						objectif = cible;
					}
					if (cible)
					{
						AI.target = cible.gameObject.transform;
					}
					else
					{
						AI.target = null;
					}
					// Movement starts only after AI.target is set, and reach distance is
					// recomputed for the new target.
					startMove();
					autoSet_EndReachDistance();
				}
				else if (alternatif)
				{
					objectifAlternatif = null;
				}
				else
				{
					deleteObjectif();
				}
			}
		}
		else if (alternatif)
		{
			objectifAlternatif = null;
		}
		else
		{
			deleteObjectif();
		}
	}

	/// <summary>
	/// Movement stops and the path target is cleared only if there was an objective.
	/// </summary>
	public void deleteObjectif()
	{
		if (objectif != null)
		{
			objectif = null;
			stopMove();
		}
	}

	/// <summary>
	/// With getBackOriginalObjectif the main objective is re-targeted; otherwise the main objective
	/// is deleted as well.
	/// </summary>
	private void deleteObjectifAlternatif(bool getBackOriginalObjectif = false)
	{
		if (objectifAlternatif != null)
		{
			objectifAlternatif = null;
		}
		if (getBackOriginalObjectif)
		{
			setObjectif(objectif);
		}
		else
		{
			deleteObjectif();
		}
	}

	public bool msgAffichable()
	{
		return false;
	}

	public bool isInVouteCeleste()
	{
		return false;
	}

	public bool isAfterLabyrinthe()
	{
		return false;
	}

	public bool isInCouloirs()
	{
		return false;
	}

	public bool isInCoeur()
	{
		return false;
	}

	public bool isInArena()
	{
		return false;
	}

	public bool isDevantTunnel()
	{
		return false;
	}

	public bool isInZoneForVehicle()
	{
		return false;
	}

	public bool isInZoneForManta()
	{
		return false;
	}

	public bool testHitMur(Collider a)
	{
		return false;
	}

	public bool isInLabyrinthe(bool sansClef = false)
	{
		return false;
	}

	public bool isNextToInterface()
	{
		return false;
	}

	private void suiteHead(string a)
	{
	}

	private void sentAvancement()
	{
	}
}
