/*
 * Runs a turn-based card duel between a Jeremie side, a Xana side and OverV cards. init builds one
 * CarteGraph card and BattleGuide per placeholder slot, and initNewBattle queues the two opening
 * guides, plus the guides nested in them, into the _rajout lists. Each round goes prepareNewTurn,
 * then UpdateNbGuides, which gives queued guides free cards and rescales the containers, then
 * STEP2_UpdatePresenceGuides. updateTimer then polls T_waitAnims until the cards are revealed and
 * calls launchNewTurn, which picks the next attacker. Targets come from the player
 * (targetFromComCard), from the countdown timeout (targetFromIA) or from the Xana AI
 * (targetRandom), and tourEtape0 to tourEtape3 stage, resolve and clear the action before
 * prepareNewTurn runs again. The static updateTimers must be called regularly, and razDuCombat
 * resets the shared per-turn state, from afterResultAnim or when launchNewTurn finds no attacker.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// There is one instance per combat view. Each instance registers itself in the static liste, which
/// drives updateTimers and also stacks the instances vertically.
/// </summary>
public class CombatScene : MonoBehaviour
{

    public bool recyclable = true;
    /// <summary>
    /// Only cleared by razDuCombat within this class.
    /// </summary>
    public bool vagueMonstresRameutés;

    /// <summary>
    /// Set true in tourEtape2 once damage has been applied. Set false again when launchNewTurn
    /// finds a valid attacker, and in razDuCombat.
    /// </summary>
    public bool finDeTourActive = false;
    public bool attenteRaz = false;
    /// <summary>
    /// Also decides how cards slide in tourEtape0, skips the knockout sweep in tourEtape2 and hides
    /// the versus image.
    /// </summary>
    public bool ciblageAmi = false; //TRUE si la cible de l'action est allié

    /// <summary>
    /// These are the parents of the generated cards for each side. STEP1_rescale scales them and
    /// moves them vertically to fit the number of active cards.
    /// </summary>
    public RectTransform conteneurJeremieResize;
    public RectTransform conteneurXanaResize;
    public RectTransform conteneurOverVResize;

    /// <summary>
    /// init sets linkedCS on each of these four texts to this scene and hides them until they are
    /// needed.
    /// </summary>
    public VersusTXT versusTxt;
    public BattleTXT attackTxt;
    public BattleTXT generalTxt;
    public BattleTXT criticTxt;

    /// <summary>
    /// Their horizontal positions are where several cards slide when they are hit or helped at once
    /// in tourEtape0. init hides their images.
    /// </summary>
    public RectTransform JeremiePosBig;
    public RectTransform XanaPosBig;

    public RectTransform JeremiePosBigCombo1;
    public RectTransform JeremiePosBigCombo2;
    public RectTransform JeremiePosBigCenter;
    public RectTransform XanaPosBigCenter;

    /// <summary>
    /// These are placeholder transforms laid out in the scene. init copies each one's local scale
    /// and position onto a new card and then hides its image, so the number of placeholders fixes
    /// how many cards a side can hold.
    /// </summary>
    public List<Transform> CartesPosJeremie;
    public List<Transform> CartesPosXana;
    public List<Transform> CartesPosOverV;

    /// <summary>
    /// Filled by init in the same order as the placeholders.
    /// </summary>
    public List<CarteGraph> CartesGraphJeremie;
    public List<CarteGraph> CartesGraphXana;
    public List<CarteGraph> CartesGraphOverV;

    /// <summary>
    /// Holds one BattleGuide per card slot. They are created once in init and reused across
    /// battles, and indexOrder is the slot's position in its side's list.
    /// </summary>
    public List<BattleGuide> JeremieBattleGuides = new List<BattleGuide>();
    public List<BattleGuide> XanaBattleGuides = new List<BattleGuide>();
    public List<BattleGuide> OverVBattleGuides = new List<BattleGuide>();
    /// <summary>
    /// Holds every slot of all three sides: Jeremie first, then Xana, then OverV. Most per-frame
    /// checks iterate this list.
    /// </summary>
    public List<BattleGuide> AllBattleGuides = new List<BattleGuide>();

    /// <summary>
    /// Queues of guides that have joined the fight but have no card yet. UpdateNbGuides drains them
    /// into free BattleGuides, and updateTimer checks whether they are empty to choose between
    /// starting a turn and running another placement round.
    /// </summary>
    public List<LyokoGuide> JeremieGuides_rajout = new List<LyokoGuide>();
    public List<LyokoGuide> XanaGuides_rajout = new List<LyokoGuide>();
    public List<LyokoGuide> OverVGuides_rajout = new List<LyokoGuide>();

    /// <summary>
    /// Only ever assigned JeremieBattleGuides or XanaBattleGuides by reference, so the code tests
    /// which side attacks with == against those lists. Before an instance's first battle it is a
    /// separate empty list.
    /// </summary>
    public List<BattleGuide> battleG_Attaquants = new List<BattleGuide>();
    public List<BattleGuide> battleG_Opposants = new List<BattleGuide>();
    /// <summary>
    /// Holds the cards hit by the current action. targetEnemies and targetEverybody make it the
    /// same list object as battleG_potentialEnemyTarget, and launchNewTurn gives it a fresh list
    /// every turn.
    /// </summary>
    public List<BattleGuide> battleG_Target = new List<BattleGuide>();
    /// <summary>
    /// Rebuilt in launchNewTurn. Enemy targets are the existing opponents; ally targets are the
    /// existing attackers other than the current one.
    /// </summary>
    public List<BattleGuide> battleG_potentialEnemyTarget = new List<BattleGuide>();
    public List<BattleGuide> battleG_potentialAllyTarget = new List<BattleGuide>();

    /// <summary>
    /// Cards found at 0 PV or less in tourEtape2, all gathered before any of them is eliminated.
    /// </summary>
    public List<BattleGuide> waitFor2_5 = new List<BattleGuide>();

    public PivotCam camPivotObj;
    public Camera camCards;

    /// <summary>
    /// Kind of action for the current turn, also used as an index into the coefficient table and
    /// attack names in tourEtape1. The values are 0 normal, 1 powerful, 2 massive, 3 special, 4
    /// combo with an ally card, and 5 action on an ally with a sacrifice.
    /// </summary>
    public int typeCombatSelection = 0;

    /// <summary>
    /// Index of the current attacker in battleG_Attaquants. The value -1 makes the next search
    /// start at the first slot.
    /// </summary>
    public int idAttaquant = -1;
    public BattleGuide currentBattleGuide;
    public bool combatEnCours = false;
    /// <summary>
    /// Incremented at each side switch in launchNewTurn. tourEtape0 compares it with a
    /// per-difficulty threshold before Xana can hit vehicles.
    /// </summary>
    public int tourCompletTotal = 0;

    /// <summary>
    /// Highest active card counts seen this battle for each side. Starting at -1 makes the first
    /// UpdateNbGuides rescale both containers; after that a container is rescaled only when its
    /// count grows.
    /// </summary>
    private int savedBGactives_X = -1;
    private int savedBGactives_J = -1;
    private int savedBGactives_O = -1;

    /// <summary>
    /// True until the first tourEtape3. While it is true, container rescaling takes no time.
    /// </summary>
    private bool firstTurnOfBattle = true;

    /// <summary>
    /// Turn countdown for Jeremie-side attackers; each tick it reaches calls timergo.
    /// </summary>
    private MainTimer T_tourDeJeu = new MainTimer(1);
    /// <summary>
    /// Started by STEP2_UpdatePresenceGuides. updateTimer polls it until every card in
    /// waitForEndAnm has been revealed.
    /// </summary>
    private MainTimer T_waitAnims = new MainTimer(1);
    private MainTimer T_waitRetournement = new MainTimer(2);

    private float rescaleSpeed;

    /// <summary>
    /// Captured in init. launchNewTurn restores the attack text to this position after tourEtape0
    /// may have shifted it down.
    /// </summary>
    private Vector3 attackTxt_basePos = new Vector3();

    /// <summary>
    /// Cards whose reveal must finish before the next turn starts. STEP2_UpdatePresenceGuides
    /// clears it and refills it with the cards it engages.
    /// </summary>
    public List<BattleGuide> waitForEndAnm = new List<BattleGuide>();

    /// <summary>
    /// Scratch counters that each isBattleFinished call rewrites for the Xana and Jeremie sides.
    /// </summary>
    private int verifFIN_x;
    private int verifFIN_j;
    private int verifFIN_o;

    public bool debugCombatV = true;

    /// <summary>
    /// Duration in seconds of the card slide tweens in tourEtape0.
    /// </summary>
    static public float vitesseTransition = 0.4f;

    public ActionsCombat actionCombat;

    /// <summary>
    /// Every initialised scene, in init order. It feeds updateTimers and each new instance's
    /// vertical offset.
    /// </summary>
    static public List<CombatScene> liste = new List<CombatScene>();

    /// <summary>
    /// Set by a critical choice from the player. It adds 5 damage per target in tourEtape1 and is
    /// cleared at every launchNewTurn.
    /// </summary>
    private bool canBeCritical = false;
    /// <summary>
    /// Set only by Ulrich's special in targetFromIA. It makes tourEtape1 paralyse the target
    /// instead of damaging it.
    /// </summary>
    private bool toParalyze = false;

    /// <summary>
    /// While true, timergo leaves the turn countdown frozen; VarG.modePause has the same effect.
    /// </summary>
    public bool timersPaused = false;
    /// <summary>
    /// Partner card of a combo (type 4). It follows the attacker to the combo spot, pays the same
    /// AP cost and moves back with it. Cleared at every launchNewTurn.
    /// </summary>
    public BattleGuide currentBattleGuideCombo;
    /// <summary>
    /// Must run once before any battle. It registers the scene, links and hides the four texts,
    /// then builds one card and BattleGuide per placeholder for Jeremie, Xana and OverV, in that
    /// order.
    /// </summary>
    public void init(ActionsCombat AC, PivotCam pivotCam)
    {
        liste.Add(this);
        actionCombat = AC;
        camPivotObj = pivotCam;
        attackTxt_basePos = attackTxt.transform.localPosition;
        versusTxt.linkedCS = this;
        attackTxt.linkedCS = this;
        generalTxt.linkedCS = this;
        criticTxt.linkedCS = this;

        versusTxt.gameObject.SetActive(false);
        attackTxt.gameObject.SetActive(false);
        generalTxt.gameObject.SetActive(false);
        criticTxt.gameObject.SetActive(false);

        // Uses the count taken after registration. The first instance sits at y 200, the second at
        // y 400, and every instance sits far along z.
        gameObject.transform.localPosition = new Vector3(0f, liste.Count * 200f, 6000f);

        JeremiePosBig.GetComponent<UnityEngine.UI.Image>().enabled = false;
        XanaPosBig.GetComponent<UnityEngine.UI.Image>().enabled = false;

        // Each placeholder gets a new card from the Autres/CarteGraph resource. The card is
        // parented to its side's container, so the container's scaling also applies to the card.
        for (int i = 0; i < CartesPosJeremie.Count; i++)
        {
            GameObject carte = Instantiate(Resources.Load("Autres/CarteGraph")) as GameObject;

            carte.name = "CG_carteJeremie_" + i;

            carte.transform.SetParent(conteneurJeremieResize);
            carte.transform.localScale = CartesPosJeremie[i].localScale;
            carte.transform.localPosition = CartesPosJeremie[i].localPosition;

            CartesGraphJeremie.Add(carte.GetComponent<CarteGraph>());



            // indexOrder is read before the Add, so it equals the slot index i.
            BattleGuide bg = new BattleGuide(this, carte.GetComponent<CarteGraph>(), CartesPosJeremie[i]);
            bg.indexOrder = JeremieBattleGuides.Count;
            JeremieBattleGuides.Add(bg);
            AllBattleGuides.Add(bg);

        }
        for (int i = 0; i < CartesPosXana.Count; i++)
        {
            GameObject carte = Instantiate(Resources.Load("Autres/CarteGraph")) as GameObject;

            carte.name = "CG_carteXana_" + i;

            carte.transform.SetParent(conteneurXanaResize);
            carte.transform.localScale = CartesPosXana[i].localScale;
            carte.transform.localPosition = CartesPosXana[i].localPosition;


            CartesGraphXana.Add(carte.GetComponent<CarteGraph>());

            BattleGuide bg = new BattleGuide(this, carte.GetComponent<CarteGraph>(), CartesPosXana[i]);
            bg.indexOrder = XanaBattleGuides.Count;
            XanaBattleGuides.Add(bg);
            AllBattleGuides.Add(bg);

        }
        for (int i = 0; i < CartesPosOverV.Count; i++)
        {
            GameObject carte = Instantiate(Resources.Load("Autres/CarteGraph")) as GameObject;

            carte.name = "CG_carteOverv_" + i;

            carte.transform.SetParent(conteneurOverVResize);
            carte.transform.localScale = CartesPosOverV[i].localScale;
            carte.transform.localPosition = CartesPosOverV[i].localPosition;


            CartesGraphOverV.Add(carte.GetComponent<CarteGraph>());

            BattleGuide bg = new BattleGuide(this, carte.GetComponent<CarteGraph>(), CartesPosOverV[i]);
            // Only the OverV slots are marked isOverV.
            bg.isOverV = true;
            bg.indexOrder = OverVBattleGuides.Count;
            OverVBattleGuides.Add(bg);
            AllBattleGuides.Add(bg);

        }


        // Placeholders are hidden only after the cards have been built from them. Their transforms
        // stay as anchors, passed to each BattleGuide.
        for (int j = 0; j < CartesPosJeremie.Count; j++)
        {
            CartesPosJeremie[j].gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        for (int j = 0; j < CartesPosXana.Count; j++)
        {
            CartesPosXana[j].gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        for (int j = 0; j < CartesPosOverV.Count; j++)
        {
            CartesPosOverV[j].gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
    }

    /// <summary>
    /// Starts a battle between two guides. It resets all per-battle state and every card, prepares
    /// the battle zone and camera, and queues both guides. It does not call prepareNewTurn itself.
    /// </summary>
    public void initNewBattle(LyokoGuide executant, LyokoGuide opposant)
    {
        if (debugCombatV) Debug.Log("INITnewBattle");

        XanaGuides_rajout.Clear();
        JeremieGuides_rajout.Clear();
        OverVGuides_rajout.Clear();

        versusTxt.gameObject.SetActive(false);
        attackTxt.gameObject.SetActive(false);
        generalTxt.gameObject.SetActive(false);
        criticTxt.gameObject.SetActive(false);

        firstTurnOfBattle = true;
        tourCompletTotal = 0;
        attackTxt.TXT.text = string.Empty;
        generalTxt.TXT.text = string.Empty;
        criticTxt.TXT.text = string.Empty;
        savedBGactives_X = -1;
        savedBGactives_J = -1;
        savedBGactives_O = -1;
        // Wiping every card here leaves the slots used in an earlier battle free for
        // getFreeBattleGuide.
        foreach (BattleGuide bg in AllBattleGuides) bg.effacer();

        actionCombat.graph.battleZone.init(executant, opposant);



        // Places the camera pivot 20 units below the battle zone.
        camPivotObj.transform.position = actionCombat.graph.battleZone.transform.position - new Vector3(0f, 20f, 0f);
        camPivotObj.gameObject.SetActive(true);
        combatEnCours = true;
        gameObject.SetActive(true);

        // With -1, the next search in launchNewTurn starts at the first slot of whichever side
        // battleG_Attaquants points at.
        idAttaquant = -1;
        // Both guides only enter the queues here; they receive cards later, in UpdateNbGuides.
        addBattleGuide(executant);
        addBattleGuide(opposant);

        generalTxt.aff(BattletxtType.combat);

    }


    /// <summary>
    /// Queues a guide by type first and side second, so an OverV guide goes to the OverV queue
    /// whatever its camp. It then engages the guide and recurses into nestedLG, so a leader brings
    /// its whole group along. A guide already in combat only produces a warning, and a guide of
    /// neither camp is engaged but not queued.
    /// </summary>
    public void addBattleGuide(LyokoGuide guide = null, bool meneur = true)
    {
        if (guide.en_combatEnCours == false)
        {
            Debug.Log("addBattleGuide : " + guide.nom);
            if (guide.lgType == LgTypes.Overv)
            {
                OverVGuides_rajout.Add(guide);
            }
            else
            {
                if (guide.camp == CampEnum.xana)
                {
                    XanaGuides_rajout.Add(guide);
                }
                else
                {
                    if (guide.camp == CampEnum.jeremie)
                    {
                        JeremieGuides_rajout.Add(guide);
                    }
                }
            }

            guide.engager_combat(this);

            // A guide that is both nested in another guide and leading its own group is logged as
            // an error, but it is still processed.
            if (guide.nestedIN != null && guide.nestedLG.Count > 0)
            {
                Debug.LogError("erreur, un LG est à la fois meneur ET dans un groupe");
            }

            foreach (LyokoGuide lg in guide.nestedLG)
            {
                addBattleGuide(lg);
            } 


        }
        else
        {
            Debug.LogWarning("cette fonction ne devrait pas être appellée une seconde fois, il y a eu une erreur");
        }
    }

    /// <summary>
    /// Counts the slots that hold an existing guide or are still flagged as engaged. For example,
    /// two live cards plus one engaged card whose guide vanished give 3.
    /// </summary>
    public int GetBattleGuides_Actives(List<BattleGuide> bgL)
    {
        int nbres = 0;
        foreach (BattleGuide bg in bgL)
        {
            if (bg.doExists() || bg.engagement)
            {
                nbres += 1;
            }
        }
        return nbres;
    }
    /// <summary>
    /// Gives each queued guide a free card of its own side and empties the queues. It then grows
    /// the containers to fit the new active counts.
    /// </summary>
    public void UpdateNbGuides()
    {
        if (debugCombatV) Debug.Log("UpdateNbGuides - JeremieGuides_rajout.Count: " + JeremieGuides_rajout.Count);
        if (debugCombatV) Debug.Log("UpdateNbGuides - XanaGuides_rajout.Count: " + XanaGuides_rajout.Count);
        if (debugCombatV) Debug.Log("UpdateNbGuides - OverVGuides_rajout.Count: " + OverVGuides_rajout.Count);

        foreach (LyokoGuide lg in JeremieGuides_rajout)
        {
            BattleGuide bg = BattleGuide.getFreeBattleGuide(JeremieBattleGuides);
            waitForEndAnm.Add(bg);
            bg.assign(lg);
        }
        foreach (LyokoGuide lg in XanaGuides_rajout)
        {
            BattleGuide bg = BattleGuide.getFreeBattleGuide(XanaBattleGuides);
            waitForEndAnm.Add(bg);
            bg.assign(lg);
        }
        foreach (LyokoGuide lg in OverVGuides_rajout)
        {
            BattleGuide bg = BattleGuide.getFreeBattleGuide(OverVBattleGuides);
            waitForEndAnm.Add(bg);
            bg.assign(lg);
        }

        XanaGuides_rajout.Clear();
        JeremieGuides_rajout.Clear();
        OverVGuides_rajout.Clear();

        // The OverV count is only recorded; OverV has no rescale here. It acts as a floor for the
        // Jeremie scale, so 2 Jeremie cards alongside 3 OverV cards rescale the Jeremie container
        // as for 3.
        if (GetBattleGuides_Actives(OverVBattleGuides) > savedBGactives_O)
        {
            savedBGactives_O = GetBattleGuides_Actives(OverVBattleGuides);
        }

        //JEREMIE
        if (GetBattleGuides_Actives(JeremieBattleGuides) > savedBGactives_J)
        {
            savedBGactives_J = GetBattleGuides_Actives(JeremieBattleGuides);
            if (savedBGactives_O > savedBGactives_J)
            {
                savedBGactives_J = savedBGactives_O;
            }
            // The Jeremie rescale never chains onward. Only the Xana branch leads to
            // STEP2_UpdatePresenceGuides, either after its tween or directly.
            STEP1_rescale(savedBGactives_J, conteneurJeremieResize, false);
        }

        //XANA
        if (GetBattleGuides_Actives(XanaBattleGuides) > savedBGactives_X)
        {
            savedBGactives_X = GetBattleGuides_Actives(XanaBattleGuides);
            STEP1_rescale(savedBGactives_X, conteneurXanaResize, true);

        }
        else
        {
            // When the Xana count did not grow, the presence update runs at once instead of after
            // the tween.
            STEP2_UpdatePresenceGuides();
        }
    }
    /// <summary>
    /// Scales and raises a side's container for lbgCount cards. The target height is local y 100
    /// for 0 or 1 card, 180 for 2 and 240 for more. Example: 3 cards after the first turn scale to
    /// 1.65 over 1 second and move over 0.5 seconds; on a battle's first turn both durations are 0.
    /// When suivre is true, STEP2_UpdatePresenceGuides runs when the scale tween completes.
    /// </summary>
    public void STEP1_rescale(int lbgCount, RectTransform conteneur = null, bool suivre = false)
    {
        if (debugCombatV) Debug.Log(conteneur.name + " lbgCount : " + lbgCount);

        if (firstTurnOfBattle)
        {
            rescaleSpeed = 0f;
        }
        else
        {
            rescaleSpeed = 1f;
        }

        float scaleX = 0f;
        switch (lbgCount)
        {
            case 0: scaleX = 2f; break;
            case 1: scaleX = 2f; break;
            case 2: scaleX = 1.8f; break;
            case 3: scaleX = 1.65f; break;
            case 4: scaleX = 1.25f; break;
            case 5: scaleX = 1.0f; break;
            case 6: scaleX = 0.85f; break;
        }

        switch (lbgCount)
        {
            case 0: conteneur.transform.DOLocalMoveY(100f, rescaleSpeed / 2f); break;
            case 1: conteneur.transform.DOLocalMoveY(100f, rescaleSpeed / 2f); break;
            case 2: conteneur.transform.DOLocalMoveY(180f, rescaleSpeed / 2f); break;
            default: conteneur.transform.DOLocalMoveY(240f, rescaleSpeed / 2f); break;
        }

        if (suivre)
        {
            conteneur.transform.DOScale(scaleX, rescaleSpeed).OnComplete(STEP2_UpdatePresenceGuides);
        }
        else
        {
            conteneur.transform.DOScale(scaleX, rescaleSpeed);
        }

    }



    /// <summary>
    /// Engages every card that holds a guide but is not engaged yet. Clearing waitForEndAnm first
    /// means only the cards engaged here are waited on. T_waitAnims then lets updateTimer poll for
    /// their reveals.
    /// </summary>
    public void STEP2_UpdatePresenceGuides()
    {

        waitForEndAnm.Clear();

        foreach (BattleGuide bg in AllBattleGuides)
        {
            if (bg.engagement == false)
            {
                if (bg.doExists())
                {
                    waitForEndAnm.Add(bg);
                    bg.engager();
                }
            }
        }

        T_waitAnims.Start();
    }

    /// <summary>
    /// Must be called from outside at a regular rate. Scenes without a running combat are skipped.
    /// </summary>
    public static void updateTimers()
    {
        foreach (CombatScene cs in liste)
        {
            if (cs.combatEnCours == true) cs.updateTimer();
        }
    }
    /// <summary>
    /// Does one pass of work for a running scene. It waits for card reveals and then starts a turn,
    /// ticks the countdown and updates every card. During the player's countdown it also removes
    /// vanished or falling guides and checks whether the battle has ended.
    /// </summary>
    private void updateTimer()
    {
        if (T_waitAnims.incrementReach())
        {
            // If waitForEndAnm is empty, ok stays true and the turn proceeds on the first tick
            // reached.
            bool ok = true;
            foreach (BattleGuide bg in waitForEndAnm)
            {
                if (bg.carteDevoilee == false) ok = false;
            }
            if (ok)
            {
                T_waitAnims.Stop();
                ok = false;
                // Guides that joined while cards were being revealed send control back through
                // prepareNewTurn, so they get cards before anyone acts.
                if (JeremieGuides_rajout.Count == 0 && XanaGuides_rajout.Count == 0 && OverVGuides_rajout.Count == 0)
                {
                    launchNewTurn();
                }
                else
                {
                    prepareNewTurn();
                }
            }
        }
        if (T_tourDeJeu.incrementReach()) timergo();

        // Every card gets updateMaj on each call, whether or not a timer ticked.
        foreach (BattleGuide bg in AllBattleGuides)
        {
            bg.updateMaj();
        }




        //START - VÉRIFICATLON FIN COMBAT
        bool bgCURRENTreset = false;
        // These end-of-battle checks run only while the player's turn countdown is running.
        if (T_tourDeJeu.IsRunning())
        {
            foreach (BattleGuide bg in AllBattleGuides)
            {
                if (bg.engagement)
                {
                    // An engaged card whose guide is gone is removed with the falling flag false.
                    if (bg.doExists() == false)
                    {
                        Debug.Log("battle guide repéré n'ayant plus de guide, mais étant encore engagé, on le delete");

                        if (currentBattleGuide == bg) bgCURRENTreset = true;

                        bg.eliminer(false);
                    }
                    else
                    {
                        // A falling guide that is not in creation or destruction first takes the
                        // cards of all its nested guides with it, then its own card is eliminated.
                        if (bg.linkedGuide.enChute && bg.linkedGuide.enCreationDestruction == false)
                        {
                            foreach (LyokoGuide lg in bg.linkedGuide.nestedLG)
                            {
                                foreach (BattleGuide bg2 in AllBattleGuides)
                                {
                                    if (bg2.doExists())
                                    {
                                        if (bg2.linkedGuide == lg)
                                        {
                                            if (currentBattleGuide == bg2) bgCURRENTreset = true;
                                            bg2.eliminer(true);
                                        }
                                    }
                                }
                            }
                            if (currentBattleGuide == bg) bgCURRENTreset = true;

                            bg.eliminer(true);
                        }
                    }
                }
            }

            // AttaqueXana tells moveBackToOriginalPos which side was attacking.
            bool AttaqueXana = false;
            if (battleG_Attaquants == XanaBattleGuides) AttaqueXana = true;

            // isBattleFinished also shows the result text. The attacker and any combo partner
            // return to their slots and the countdown stops; no new turn is started from here.
            if (isBattleFinished())
            {
                if (currentBattleGuideCombo != null) currentBattleGuideCombo.moveBackToOriginalPos(true, AttaqueXana);

                currentBattleGuide.moveBackToOriginalPos(true, AttaqueXana);
                T_tourDeJeu.Stop();
            }
            else
            {
                // If the current attacker's card was removed mid-turn, its turn is dropped and
                // tourEtape3 moves on to the next one.
                if (bgCURRENTreset)
                {
                    T_tourDeJeu.Stop();
                    if (currentBattleGuideCombo != null) currentBattleGuideCombo.moveBackToOriginalPos(true, AttaqueXana);

                    currentBattleGuide.moveBackToOriginalPos(true, AttaqueXana);

                    tourEtape3();
                }
            }
        }
        //END - VÉRIFICATLON FIN COMBAT
    }

    /// <summary>
    /// Each tick lowers the current attacker's battleTimer, which launchNewTurn sets to 100. At 0
    /// the countdown stops and targetFromIA picks targets for the type the player currently has
    /// selected.
    /// </summary>
    private void timergo()
    {
        if (VarG.modePause == false && timersPaused == false)
        {
            currentBattleGuide.decrementBattleTimer();
            if (currentBattleGuide.battleTimer <= 0)
            {
                T_tourDeJeu.Stop();
                targetFromIA();
            }
        }
    }

    /// <summary>
    /// Starts a placement round. It is reached from tourEtape3, and from updateTimer when guides
    /// are still queued after the reveals.
    /// </summary>
    public void prepareNewTurn()
    {
        if (debugCombatV) Debug.Log("PrepareNewTurn");

        UpdateNbGuides();

    }
    /// <summary>
    /// Picks the next attacker and builds the target candidate lists. It then hands control either
    /// to the Xana AI or to the player's countdown.
    /// </summary>
    public void launchNewTurn()
    {
        canBeCritical = false;
        currentBattleGuideCombo = null;

        if (debugCombatV) Debug.Log("LaunchNewTurn");

        attackTxt.transform.localPosition = attackTxt_basePos;

        battleG_Target.Clear();
        // Clearing first also empties any battleG_potentialEnemyTarget shared through
        // targetEnemies or targetEverybody; the new list then breaks that link.
        battleG_Target = new List<BattleGuide>();
        battleG_potentialEnemyTarget.Clear();
        battleG_potentialAllyTarget.Clear();
        // Bounds the search by the combined Jeremie and Xana slot counts. Only rejected candidates
        // count toward it, not side switches. If the limit runs out, validity stays false and the
        // battle is reset.
        int turnsLimite = JeremieBattleGuides.Count + XanaBattleGuides.Count;
        int turnsPassed = 0;
        bool validity = false;
        bool repeatTurn = false;



        toParalyze = false;
        ciblageAmi = false;

        Debug.Log("idAttaquant " + idAttaquant);

        // An attacker with extra turns left plays again at once and spends one of them. A
        // sacrifice gives 2, for example. Once they are used up, the normal rotation resumes from
        // the same index.
        if (idAttaquant != -1 && battleG_Attaquants != null && battleG_Attaquants.Count > 0 && battleG_Attaquants[idAttaquant] != null && battleG_Attaquants[idAttaquant].doExists() && battleG_Attaquants[idAttaquant].tourSupplementaires > 0)
        {
            currentBattleGuide = battleG_Attaquants[idAttaquant];
            currentBattleGuide.operateTourSupp(-1);
            actionCombat.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCombatTourSupp);
            validity = true;
        }
        else
        {
            while (turnsPassed < turnsLimite && validity == false)
            {
                // When the index reaches the end of the current side's list, the sides swap and
                // the search restarts at -1. In an instance's first battle, battleG_Attaquants is
                // still its empty initial list, which fails this test, so the Jeremie side attacks
                // first.
                if (battleG_Attaquants != null && battleG_Opposants != null && idAttaquant < battleG_Attaquants.Count - 1)
                {

                    idAttaquant++;



                    currentBattleGuide = battleG_Attaquants[idAttaquant];
                    // Skips empty slots, the card named meduse, cards at 0 PV or less and falling
                    // guides.
                    if (currentBattleGuide.doExists() && currentBattleGuide.nom != "meduse" && currentBattleGuide.PV > 0 && currentBattleGuide.linkedGuide.enChute == false)
                    {

                        // Paralysis (blocageATT 6) counts down each time the card comes up. From
                        // the 3 set in tourEtape1, the card skips two turns and acts again on the
                        // third.
                        if (currentBattleGuide.blocageATT == 6)
                        {
                            currentBattleGuide.paralysieReste--;
                            if (currentBattleGuide.paralysieReste <= 0)
                            {
                                Debug.Log("n'est plus paralysé!");

                                currentBattleGuide.blocageATT = 0;
                                currentBattleGuide.correpondanceAP_PV();


                            }
                        }


                        // Any other nonzero blocageATT, such as the 2 or 4 set in tourEtape1,
                        // makes the card lose its turn without any countdown here.
                        if (currentBattleGuide.blocageATT == 0)
                        {
                            validity = true;
                        }
                        else turnsPassed += 1;
                    }
                    else turnsPassed += 1;
                }
                else
                {
                    if (battleG_Attaquants == JeremieBattleGuides)
                    {
                        battleG_Attaquants = XanaBattleGuides;
                        battleG_Opposants = JeremieBattleGuides;
                    }
                    else
                    {
                        battleG_Attaquants = JeremieBattleGuides;
                        battleG_Opposants = XanaBattleGuides;
                    }
                    idAttaquant = -1;
                    repeatTurn = true;
                }
            }
        }

        string nomsAttaquantsActifs = string.Empty;

        foreach (BattleGuide bg in battleG_Attaquants)
        {
            if (bg.doExists())
            {
                nomsAttaquantsActifs += bg.nom + " ";
            }
        }

        // After a side switch, the new attacking side leaves defense mode and one more complete
        // turn is counted.
        if (repeatTurn == true)
        {
            foreach (BattleGuide bg in battleG_Attaquants)
            {
                bg.ModeDefense = false;
                bg.correpondanceAP_PV();
            }
            tourCompletTotal += 1;
        }

        currentBattleGuide.augmenterChargement();

        currentBattleGuide.correpondanceAP_PV();

        Debug.Log("currentBattleGuidecharge0 " + currentBattleGuide.chargementAtkSCS[0]);
        Debug.Log("currentBattleGuidecharge1 " + currentBattleGuide.chargementAtkSCS[1]);

        if (debugCombatV) Debug.Log("listeAttaquants: " + nomsAttaquantsActifs);

        if (validity)
        {
            foreach (BattleGuide bg in AllBattleGuides)
            {
                // Every card whose recyclable flag is false gets its guide marked as waiting. Then
                // only the current attacker's guide starts its turn.
                if (bg.recyclable == false) bg.linkedGuide.attendsBattleTurn = true;
            }
            currentBattleGuide.linkedGuide.startBattleTurn();
            if (debugCombatV) Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>TOUR de " + currentBattleGuide.nom + "-(idAttaquant:" + idAttaquant);

            majModificateurs();


            typeCombatSelection = 0;

            MSG.aff2(MSG.getWord("debutCombat") + " " + currentBattleGuide.nomTraduit);
            actionCombat.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCombatCarteEngagement);

            // Jeremie attackers wait at the centre for the player's choice; Xana attackers go
            // straight to the duel spot.
            if (battleG_Attaquants == JeremieBattleGuides)
            {
                currentBattleGuide.moveToCenterItself();
            }
            else
            {
                currentBattleGuide.moveToDuel();
            }


            foreach (BattleGuide bg in battleG_Opposants)
            {
                if (bg.doExists())
                {
                    battleG_potentialEnemyTarget.Add(bg);
                }
            }

            foreach (BattleGuide bg in battleG_Attaquants)
            {
                if (bg.doExists() && bg != currentBattleGuide)
                {
                    battleG_potentialAllyTarget.Add(bg);
                }
            }

            finDeTourActive = false;

            Debug.Log("Suite " + battleG_Target.Count);
            // Xana acts at once through the AI. Jeremie gets a 100-point countdown whose tick
            // speed comes from the difficulty table.
            if (battleG_Attaquants == XanaBattleGuides)
            {
                targetRandom();
                tourEtape0();
            }
            else
            {
                float timerSpeed = VarG.difficultyVitesseTimers[VarG.difficultyLEVEL];
                currentBattleGuide.battleTimer = 100;
                T_tourDeJeu.setSpeed(Mathf.FloorToInt(timerSpeed));
                T_tourDeJeu.Start();
            }
        }
        else
        {
            // If no valid attacker is found within the search limit, the battle ends.
            razDuCombat();
        }
    }


    /// <summary>
    /// Receives the player's choice for the selected action type. isCritical turns on the +5 damage
    /// bonus for this turn. The method goes straight to tourEtape0 afterwards.
    /// </summary>
    public void targetFromComCard(BattleGuide bg, bool isCritical)
    {
        if (debugCombatV) Debug.Log("targetFromComCard");
        if (isCritical) canBeCritical = true;
        if (typeCombatSelection == 4)
        {
            currentBattleGuideCombo = bg;
            // The combo targets are every existing opponent whose name matches the monster named
            // by the attacker's combo with this partner. That can be zero, one or several cards.
            string nomDeComboRecherché = RefLyokoLife.get(currentBattleGuide.nom).getComboByName(currentBattleGuideCombo.nom).nomMonstre;

            foreach (BattleGuide bg2 in battleG_Opposants)
            {
                if (bg2.doExists())
                {
                    if (bg2.nom == nomDeComboRecherché)
                    {
                        battleG_Target.Add(bg2);
                    }
                }
            }

            currentBattleGuide.moveToCombo(false);
            currentBattleGuideCombo.moveToCombo(true);
        }
        else
        {
            // Type 5 targets the chosen ally.
            if (typeCombatSelection == 5)
            {
                battleG_Target.Add(bg);
                ciblageAmi = true;
            }
            else
            {
                battleG_Target.Add(bg);
            }
        }

        tourEtape0();
    }

    /// <summary>
    /// Chooses targets when the player's countdown runs out, based on the selected type. Types
    /// outside 0 to 3 add no target.
    /// </summary>
    public void targetFromIA()
    {
        if (debugCombatV) Debug.Log("targetFromIA " + typeCombatSelection);
        switch (typeCombatSelection)
        {
            //normal
            case 0: targetRandom(); break;
            //puissant
            case 1: targetMostPowerful(); break;
            //ciblage massif
            case 2: targetEverybody(); break;
            //autres attaques
            case 3:

                // Type 3 depends on the attacker's name. Yumi gives AP to allies, Aelita and Odd
                // act on themselves, Ulrich paralyses the strongest enemy and William hits all
                // enemies; any other name adds no target.
                if (currentBattleGuide.nom == "yumi")     //YUMI DONNE AP AUX ALLIES
                {
                    targetAllies();
                }
                else
                {
                    if (currentBattleGuide.nom == "aelita" || currentBattleGuide.nom == "odd")     //AELITA/ODD engage 360 + défense
                    {
                        targetItself();
                    }
                    else
                    {
                        if (currentBattleGuide.nom == "ulrich")     //ULRICH paralyse
                        {
                            toParalyze = true;
                            targetMostPowerful();
                        }
                        else
                        {
                            if (currentBattleGuide.nom == "william")     //WILLIAM fusiorebours
                            {
                                targetEnemies();
                            }
                        }
                    }
                }
                // A Jeremie-side warrior gets its special attack reset once it has used type 3
                // this way.
                if (battleG_Attaquants == JeremieBattleGuides && currentBattleGuide.lgType == LgTypes.Guerrier)
                {
                    LyokoGuerrier.getByName(currentBattleGuide.nom).razAttaqueSpeciale();
                }
                break;
        }

        tourEtape0();
    }



    /// <summary>
    /// Adds no target; the action works on the attacker alone and counts as friendly.
    /// </summary>
    private void targetItself()
    {
        if (debugCombatV) Debug.Log(">>>>>>>targetItself");
        ciblageAmi = true;
    }
    /// <summary>
    /// Takes every existing ally other than the attacker, leaving out OverV cards.
    /// </summary>
    private void targetAllies()
    {
        if (debugCombatV) Debug.Log(">>>>>>>targetAllAllies" + battleG_Target.Count);
        foreach (BattleGuide b in battleG_potentialAllyTarget)
        {
            if (b.doExists() == true && b.lgType != LgTypes.Overv && b != currentBattleGuide)
            {
                battleG_Target.Add(b);
            }
        }
        ciblageAmi = true;
    }

    /// <summary>
    /// Shares the potential enemy list object instead of building a new one.
    /// </summary>
    private void targetEnemies()
    {
        ciblageAmi = false;
        if (debugCombatV) Debug.Log(">>>>>>>targetAllEnemies");
        battleG_Target = battleG_potentialEnemyTarget;
    }

    /// <summary>
    /// Also sets typeCombatSelection to 2, so tourEtape1 applies the massive coefficient and the
    /// per-enemy AP cost.
    /// </summary>
    public void targetEverybody()
    {
        ciblageAmi = false;
        typeCombatSelection = 2;
        if (debugCombatV) Debug.Log(">>>>>>>targetEverybody");
        battleG_Target = battleG_potentialEnemyTarget;
    }

    /// <summary>
    /// Picks the enemy with the highest ATT and keeps the earliest one on a tie. It needs at least
    /// one potential enemy.
    /// </summary>
    private void targetMostPowerful()
    {
        if (debugCombatV) Debug.Log(">>>>>>>targetMostPowerful");
        BattleGuide plusPuissant = battleG_potentialEnemyTarget[0];
        foreach (BattleGuide bg in battleG_potentialEnemyTarget)
        {
            if (bg.ATT > plusPuissant.ATT) plusPuissant = bg;
        }
        battleG_Target.Add(plusPuissant);
    }

    /// <summary>
    /// Example: 1 ally plus the attacker makes 2, which is below 3 enemies, so with 40 PV this
    /// returns true.
    /// </summary>
    private bool needPowerfulAttack()
    {
        if (battleG_potentialAllyTarget.Count + 1 < battleG_potentialEnemyTarget.Count && currentBattleGuide.PV < 50)
        {
            return true;
        }
        else return false;
    }

    /// <summary>
    /// True when the attacker has at most one ally, faces 3 or more enemies, has 15 PV or less, and
    /// its guide is not named kankrelat.
    /// </summary>
    private bool needMassiveAttack()
    {
        if (battleG_potentialAllyTarget.Count + 1 <= 2 && battleG_potentialEnemyTarget.Count >= 3 && currentBattleGuide.PV <= 15 && currentBattleGuide.linkedGuide.name != "kankrelat")
        {
            return true;
        }
        else return false;
    }
    private void targetRandom()
    {
        Debug.Log(">>>>>>>targetRandom");
        if (battleG_potentialEnemyTarget.Count == 0)
        {
            Debug.LogError("targetRandomError, on n'a pas d'ennemi à cibler!");
        }
        // With a single enemy, that enemy is the target and typeCombatSelection is left unchanged.
        if (battleG_potentialEnemyTarget.Count == 1)
        {
            battleG_Target.Add(battleG_potentialEnemyTarget[0]);
        }
        else
        {

            int id = 0;

            // Only the Xana side tries stronger actions, each one only if verifierAP with 2 or 3
            // passes; otherwise it picks a uniformly random enemy with the normal type. Random
            // picks for the Jeremie side keep the selected type.
            if (battleG_Attaquants == XanaBattleGuides)
            {
                if (needPowerfulAttack() && currentBattleGuide.linkedGuide.verifierAP(2))
                {
                    typeCombatSelection = 1;
                    targetMostPowerful();
                }
                else
                {
                    if (needMassiveAttack() && currentBattleGuide.linkedGuide.verifierAP(3))
                    {
                        typeCombatSelection = 2;
                        targetEverybody();
                    }
                    else
                    {
                        id = Random.Range(0, battleG_potentialEnemyTarget.Count);
                        if (debugCombatV) Debug.Log("targetRandom : cible choisie : " + id);
                        battleG_Target.Add(battleG_potentialEnemyTarget[id]);
                        typeCombatSelection = 0;
                    }
                }
            }
            else
            {
                id = Random.Range(0, battleG_potentialEnemyTarget.Count);
                if (debugCombatV) Debug.Log("targetRandom : cible choisie : " + id);
                battleG_Target.Add(battleG_potentialEnemyTarget[id]);
            }
        }
    }

    /////NOUVEAU COMBAT /////// 

    public void tourEtape0()
    {
        // Starts resolving the chosen action. It stops the countdown and may move a Xana hit onto
        // a vehicle. It then slides cards into place, plays special effects, empties the used
        // charge slot and shows the versus banner.
        T_tourDeJeu.Stop();
        if (debugCombatV) Debug.Log("TOUR_Etape0");




        // Friendly actions show the attack text 90 units lower; launchNewTurn puts it back.
        if (typeCombatSelection == 5 || (typeCombatSelection == 3 && (currentBattleGuide.nom == "aelita" || currentBattleGuide.nom == "odd" || currentBattleGuide.nom == "yumi")))
        {
            attackTxt.transform.localPosition = attackTxt_basePos + new Vector3(0f, -90f, 0f);
        }

        // Once more complete turns than the difficulty threshold have passed, a vehicle can take
        // the hit. This applies when Xana attacks a single target riding one: Random.Range(0, 10)
        // returning 6 to 9 moves the hit to the vehicle's OverV card, 4 chances in 10.
        if (tourCompletTotal > VarG.completeTurnBeforeAtkVehicule[VarG.difficultyLEVEL])
        {
            if (battleG_Target.Count == 1 && battleG_Attaquants == XanaBattleGuides && battleG_Target[0].linkedGuide._currentVehicule != null)
            {
                foreach (BattleGuide o in OverVBattleGuides)
                {
                    if (o.linkedGuide == battleG_Target[0].linkedGuide._currentVehicule)
                    {
                        Debug.Log("tentative de touché aléatoire du vehicule de " + battleG_Target[0].nom);
                        if (Random.Range(0, 10) > 5)
                        {
                            battleG_Target[0] = o;
                            Debug.Log("touché aléatoire du " + o.nom + " de " + battleG_Target[0].nom + " confirmé!");
                        }
                        break;
                    }
                }
            }
        }
        currentBattleGuide.linkedGuide.isAttacking = true;
        // When there are several targets, each slides horizontally to the big position of the side
        // it is pushed toward. A single enemy target goes to the duel spot instead, and a single
        // ally target stays where it is.
        for (int i = 0; i < battleG_Target.Count; i++)
        {
            //bg1 va au milieu && bg2 bouge
            BattleGuide bg2 = battleG_Target[i];

            if (ciblageAmi == true)
            {
                if (battleG_Target.Count > 1)
                {
                    if (battleG_Attaquants == JeremieBattleGuides)
                    {
                        bg2.cg.transform.DOMoveX(JeremiePosBig.position.x, vitesseTransition);
                    }
                    else
                    {
                        if (battleG_Attaquants == XanaBattleGuides)
                        {
                            bg2.cg.transform.DOMoveX(XanaPosBig.position.x, vitesseTransition);
                        }
                    }
                }
            }
            else
            {
                if (battleG_Attaquants == JeremieBattleGuides) currentBattleGuide.moveToDuel();

                if (battleG_Target.Count > 1)
                {
                    if (battleG_Attaquants == JeremieBattleGuides)
                    {
                        bg2.cg.transform.DOMoveX(XanaPosBig.position.x, vitesseTransition);
                    }
                    else
                    {
                        if (battleG_Attaquants == XanaBattleGuides)
                        {
                            bg2.cg.transform.DOMoveX(JeremiePosBig.position.x, vitesseTransition);
                        }
                    }
                }
                else
                {
                    bg2.moveToDuel();
                }
            }

            actionCombat.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCombatCarteEngagement);
        }

        if (typeCombatSelection == 3)
        {
            if (currentBattleGuide.nom == "aelita" || currentBattleGuide.nom == "odd")
            {
                currentBattleGuide.rotate360();
                actionCombat.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCombatCarteTourne360);
            }
        }
        if (typeCombatSelection == 5)
        {
            currentBattleGuide.sacrificeFlash();
            actionCombat.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCombatSacrifice);
        }

        // Type 3 empties charge slot 0; types 4 and 5 empty slot 1.
        if (typeCombatSelection == 3)
        {
            currentBattleGuide.chargementAtkSCS[0] = 0;
        }
        if (typeCombatSelection == 4)
        {
            currentBattleGuide.chargementAtkSCS[1] = 0;
        }
        if (typeCombatSelection == 5)
        {
            currentBattleGuide.chargementAtkSCS[1] = 0;
        }

        // The versus image shows for attacks and stays hidden for friendly actions.
        versusTxt.GetComponent<UnityEngine.UI.Image>().enabled = true;
        if (ciblageAmi == true)
        {
            versusTxt.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        versusTxt.gameObject.SetActive(true);
        versusTxt.anim.Play("versusAppear");
    }

    /// <summary>
    /// Applies the action to each target: damage from the coefficient formula, then status effects,
    /// extra turns and polymorphism. It then charges the AP cost and displays the attack name.
    /// </summary>
    public void tourEtape1()
    {
        if (debugCombatV) Debug.Log("TOUR_Etape1");

        List<float> typeModificateur = new List<float>();

        // One coefficient per typeCombatSelection from 0 to 5: 50, 100, 50, 0, 100, 0. With a
        // coefficient of 0, special actions deal no damage through the formula.
        typeModificateur.AddMany(50f, 100f, 50f, 0, 100f, 0);

        float coeff = typeModificateur[typeCombatSelection];

        // Aelita's and Odd's specials put them in defense mode, and Aelita also heals 10 PV.
        if (typeCombatSelection == 3)
        {
            if (currentBattleGuide.nom == "aelita" || currentBattleGuide.nom == "odd")
            {
                currentBattleGuide.ModeDefense = true;
                if (currentBattleGuide.nom == "aelita")
                {
                    currentBattleGuide.operatePV(10);
                }
            }
        }

        currentBattleGuide.correpondanceAP_PV();
        if (currentBattleGuideCombo != null)
        {
            currentBattleGuideCombo.correpondanceAP_PV();
        }

        majModificateurs();

        float result = 0f;
        foreach (BattleGuide bg in battleG_Target)
        {
            BattleGuide bgTouche = bg;
            // An Odd defending against Xana sends the hit back at the attacker: bgTouche becomes
            // the attacker while bg stays Odd.
            if (bg.ModeDefense == true)
            {
                if (bg.nom == "odd" && battleG_Attaquants == XanaBattleGuides)
                {
                    bgTouche = currentBattleGuide;
                }
            }
            // Worked example: a normal attack with ATT 20 against DEF 10 gives 50 × 20 / 10 = 100.
            // A defending target divides that by 3 (33.3), adnState 1 divides it by 1.5 (22.2), a
            // critical adds 5 (27.2), and the floor gives 27. A defending Aelita takes 0, and a
            // defending Odd uses ATT / 1.5 without DEF.
            if (toParalyze == false && typeCombatSelection != 5)
            {
                result = coeff * currentBattleGuide.ATT / bg.DEF;
                if (bg.ModeDefense == true)
                {
                    if (bg.nom == "aelita")
                    {
                        result = 0;
                    }
                    else
                    {
                        if (bg.nom == "odd")
                        {
                            result = coeff * currentBattleGuide.ATT / 1.5f; ;
                        }
                        else
                        {
                            result /= 3f;
                        }
                    }
                }
                if (bg.adnState == 1)
                {
                    result /= 1.5f;
                }
                if (canBeCritical)
                {
                    result += 5f;
                }
                result = Mathf.FloorToInt(result);

                if (result > 0)
                {
                    // OverV cards ignore the amount. Any positive hit sets PV to 50, or to 0 if it
                    // is already 50, so a card at 100 takes two hits.
                    if (bgTouche.lgType == LgTypes.Overv)
                    {
                        if (bgTouche.PV == 50)
                        {
                            bgTouche.PV = 0;
                        }
                        else
                        {
                            bgTouche.PV = 50;
                        }
                    }
                    else
                    {
                        // Damage sent back by a defending Odd is halved before it reaches the
                        // attacker.
                        if (bg.ModeDefense == true && bg.nom == "odd")
                        {
                            bgTouche.operatePV(-Mathf.FloorToInt(result / 2f));
                        }
                        else
                        {
                            bgTouche.operatePV(Mathf.FloorToInt(-result));
                        }

                        // The critical text distinguishes a finishing blow from bonus damage on a
                        // card that survives.
                        if (bgTouche.PV <= 0)
                        {
                            if (canBeCritical)
                            {
                                criticTxt.aff(BattletxtType.critic, MSG.getWord("coupCritique"));
                            }
                        }
                        else
                        {
                            if (canBeCritical)
                            {
                                criticTxt.aff(BattletxtType.critic, MSG.getWord("bonusDegats"));
                            }
                        }
                    }
                }
            }

            // For Ulrich's special, paralysis replaces damage; the 3 is the countdown that
            // launchNewTurn uses.
            if (toParalyze == true)
            {
                bg.blocageATT = 6;  // 6 = PARALYSIE
                bg.paralysieReste = 3;
            }

            if (typeCombatSelection == 3 && currentBattleGuide.nom == "block")
            {
                Debug.Log("mine d'huile!");
                bg.blocageATT = 4;  // 4 = MINED'HUILE
            }

            if (typeCombatSelection == 3 && currentBattleGuide.nom == "william" && currentBattleGuide.camp == CampEnum.xana)
            {
                Debug.Log("william a empeche l 'ir_decontamination!");
                bg.blocageATT = 2;
            }

            if (typeCombatSelection == 3 && currentBattleGuide.nom == "yumi")
            {
                Debug.Log("GAIN AP POUR " + bg.nom);
                bg.operateAP(2);
            }

            // Each target of a type 5 action gets 2 extra turns, which launchNewTurn spends before
            // the normal rotation.
            if (typeCombatSelection == 5)
            {
                bg.operateTourSupp(2);
            }
            /////////// POLYMORPHISM ////////////
            if (bgTouche.nom == "clone_polymorphe" && bgTouche.PV <= 20 && bgTouche.AP >= VarG.coutPolymorphage[VarG.difficultyLEVEL])
            {
                // A hit card named clone_polymorphe with 20 PV or less and enough AP transforms. A
                // clone that was hit takes the attacker's form; a clone that hit a defending Odd
                // and got the damage back takes Odd's form. It then pays 4 AP and goes back to 100
                // PV.
                Debug.Log("LE GUIDE SE POLYMORPHE!");

                if (bg.nom == "clone_polymorphe")
                {
                    bg.linkedGuide.polymorpher(currentBattleGuide.nom);
                }
                else
                {
                    if (currentBattleGuide.nom == "clone_polymorphe")
                    {
                        if (bg.ModeDefense == true && bg.nom == "odd")
                        {
                            currentBattleGuide.linkedGuide.polymorpher(bg.nom);
                        }
                        else
                        {
                            Debug.LogWarning("SHOULDN'T HAPPEN");
                        }
                    }
                }

                bgTouche.operateAP(-4);
                bgTouche.PV = 100;
            }
            /////////// POLYMORPHISM ////////////
            bgTouche.correpondanceAP_PV();
            Debug.Log(" target " + bg.nom + " n'a plus que " + bg.PV + " PV");
        }
        Debug.Log("typeCombatSelection " + typeCombatSelection + " // new AP for " + currentBattleGuide.nom + " : " + currentBattleGuide.AP);
        // Normal attacks are free. Other types pay the difficulty cost, except massive, which
        // costs one AP per potential enemy, so 3 enemies cost 3. A combo partner pays the same
        // amount.
        if (typeCombatSelection != 0)
        {
            int cout = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_byIndex(typeCombatSelection);
            if (typeCombatSelection == 2)
            {
                cout = battleG_potentialEnemyTarget.Count;
            }
            currentBattleGuide.operateAP(-cout);
            if (currentBattleGuideCombo != null)
            {
                currentBattleGuideCombo.operateAP(-cout);
            }
        }
        currentBattleGuide.correpondanceAP_PV();
        if (currentBattleGuideCombo != null)
        {
            currentBattleGuideCombo.correpondanceAP_PV();
        }
        // A polymorphed clone shows the attack name of the form it has taken.
        if (currentBattleGuide.nom == "clone_polymorphe")
        {
            attackTxt.aff(BattletxtType.attackName, RefLyokoLife.get(currentBattleGuide.polymorphisme).attaquesListe[typeCombatSelection]);
        }
        else
        {
            attackTxt.aff(BattletxtType.attackName, RefLyokoLife.get(currentBattleGuide.nom).attaquesListe[typeCombatSelection]);
        }

    }

    /// <summary>
    /// Runs after the attack is shown. It marks the end of turn as active, removes knocked-out
    /// cards and goes straight on to tourEtape2_5.
    /// </summary>
    public void tourEtape2()
    {
        if (debugCombatV) Debug.Log("TOUR_Etape2");
        Debug.Log("battleG_Target.Count: " + battleG_Target.Count);


        finDeTourActive = true;

        waitFor2_5.Clear();
        // Friendly actions skip this knockout sweep. Otherwise every existing card on either side
        // with 0 PV or less is gathered, the attacker included, before any of them is eliminated.
        if (ciblageAmi == false)
        {
            foreach (BattleGuide bg in AllBattleGuides)
            {
                if (bg.doExists() && bg.PV <= 0)
                {
                    waitFor2_5.Add(bg);
                }
            }
        }
        if (waitFor2_5.Count >= 1)
        {
            foreach (BattleGuide bg in waitFor2_5)
            {
                bg.eliminer(false);      //DISPARITION GUIDE 
            }
        }
        tourEtape2_5();
    }

    /// <summary>
    /// Returns the attacker, combo partner and targets to their slots and hides the banners. It
    /// does not call tourEtape3 itself.
    /// </summary>
    public void tourEtape2_5()
    {
        if (debugCombatV) Debug.Log("TOUR_Etape2_5");

        if (currentBattleGuide.doExists())
        {
            currentBattleGuide.linkedGuide.isAttacking = false;
            currentBattleGuide.linkedGuide.attendsBattleTurn = true;
        }

        actionCombat.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCombatCarteDesengagement);

        foreach (BattleGuide bg in battleG_Target)
        {
            bg.removeFromDuel();

            // Knocked-out targets go back with the first flag set. The second flag is true when
            // the opponents are the Jeremie side, which means Xana attacked.
            if (bg.PV <= 0)
            {
                if (battleG_Opposants == JeremieBattleGuides)    //ATTAQUANTS EST XANA FORCEMNENT
                {
                    bg.moveBackToOriginalPos(true, true);
                }
                else
                {
                    bg.moveBackToOriginalPos(true, false);

                }

            }
            else
            {
                bg.moveBackToOriginalPos(false, false);
            }
        }
        bool AttaqueXana = false;
        if (battleG_Attaquants == XanaBattleGuides) AttaqueXana = true;

        if (currentBattleGuide.PV <= 0)
        {
            currentBattleGuide.moveBackToOriginalPos(true, AttaqueXana);
        }
        else
        {
            currentBattleGuide.moveBackToOriginalPos(false, AttaqueXana);
        }

        if (currentBattleGuideCombo != null)
        {
            if (currentBattleGuideCombo.PV <= 0)
            {
                currentBattleGuideCombo.moveBackToOriginalPos(true, AttaqueXana);
            }
            else
            {
                currentBattleGuideCombo.moveBackToOriginalPos(false, AttaqueXana);
            }
        }

        if (ciblageAmi == true)
        {
            versusTxt.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        else
        {
            versusTxt.GetComponent<UnityEngine.UI.Image>().enabled = true;
        }

        attackTxt.GetComponent<Animator>().Play("battleTxtDisappear");
        if (criticTxt.gameObject.activeSelf == true)
        {
            criticTxt.GetComponent<Animator>().Play("battleTxtDisappear");
        }
        versusTxt.anim.Play("versusDisappear");

        // A sacrifice removes the acting card once its flash has ended.
        if (typeCombatSelection == 5)
        {
            currentBattleGuide.sacrificeFlashEnd();
            currentBattleGuide.eliminer(false);
        }
    }

    /// <summary>
    /// Finishes a turn and, unless the battle is over, starts the next placement round through
    /// prepareNewTurn.
    /// </summary>
    public void tourEtape3()
    {
        if (debugCombatV) Debug.Log("TOUR_etape3");

        // From here on, container rescales take time instead of happening at once.
        firstTurnOfBattle = false;

        if (isBattleFinished() == false)
        {
            if (currentBattleGuide.doExists())
            {
                currentBattleGuide.linkedGuide.set_superVitesse(100f);
            }
            prepareNewTurn();
        }
    }

    public void afterResultAnim()
    {
        razDuCombat();
    }
    /// <summary>
    /// Counts existing cards on the Jeremie and Xana sides only, so OverV cards alone do not keep a
    /// battle going. If either side is empty, it shows the result and returns true: 0 Xana against
    /// 2 Jeremie shows victoire, and both empty shows egalite. Every call that finds the end shows
    /// the text again.
    /// </summary>
    bool isBattleFinished()
    {
        bool combatOver = false;

        verifFIN_x = 0;
        verifFIN_j = 0;

        foreach (BattleGuide bg in XanaBattleGuides)
        {
            if (bg.doExists())
            {
                verifFIN_x += 1;
            }
        }


        foreach (BattleGuide bg in JeremieBattleGuides)
        {
            if (bg.doExists())
            {
                verifFIN_j += 1;
            }
        }

        if (verifFIN_x == 0 || verifFIN_j == 0)
        {
            combatOver = true;
            generalTxt.gameObject.SetActive(true);
            if (verifFIN_x == 0 && verifFIN_j == 0)
            {
                generalTxt.aff(BattletxtType.egalite);
            }
            else
            {
                if (verifFIN_x == 0)
                {
                    generalTxt.aff(BattletxtType.victoire);
                }
                else
                {
                    if (verifFIN_j == 0)
                    {
                        generalTxt.aff(BattletxtType.defaite);
                    }
                }
            }
        }
        return combatOver;
    }


    /// <summary>
    /// Cleans up only while a combat is running, but always calls actionCombat.endCurrentBattle, so
    /// a repeat call only repeats that step. Queued guides that never got a card end their combat
    /// one by one, if they are not recyclable, not being destroyed and still marked in combat.
    /// Guides with cards go through razAfterBattle.
    /// </summary>
    public void razDuCombat()
    {
        if (debugCombatV) Debug.Log("RAZcombat");

        if (combatEnCours == true)
        {
            foreach (BattleGuide bg in AllBattleGuides)
            {
                bg.razAfterBattle();
            }

            foreach (LyokoGuide lg in XanaGuides_rajout)
            {
                if (lg.recyclable == false && lg.enDestruction == false && lg.en_combatEnCours == true)
                {
                    lg.terminer_combat(lg.idUnique);
                }
            }
            foreach (LyokoGuide lg in JeremieGuides_rajout)
            {
                if (lg.recyclable == false && lg.enDestruction == false && lg.en_combatEnCours == true)
                {
                    lg.terminer_combat(lg.idUnique);
                }
            }
            foreach (LyokoGuide lg in OverVGuides_rajout)
            {
                if (lg.recyclable == false && lg.enDestruction == false && lg.en_combatEnCours == true)
                {
                    lg.terminer_combat(lg.idUnique);
                }
            }

            combatEnCours = false;
            T_waitRetournement.Stop();
            T_waitAnims.Stop();
            T_tourDeJeu.Stop();
            battleG_Target.Clear();
            battleG_potentialAllyTarget.Clear();
            battleG_potentialEnemyTarget.Clear();
            XanaGuides_rajout.Clear();
            JeremieGuides_rajout.Clear();
            OverVGuides_rajout.Clear();
            currentBattleGuide = null;
            idAttaquant = -1;
            vagueMonstresRameutés = false;
            finDeTourActive = false;
            ciblageAmi = false;

            // Both cameras are switched off together with the scene object, so nothing of this
            // combat view stays visible after the reset.
            camPivotObj.gameObject.SetActive(false);

            camCards.gameObject.SetActive(false);

            actionCombat.graph.battleZone.raz();

            gameObject.SetActive(false);
        }

        actionCombat.endCurrentBattle();

    }

    public void majModificateurs()
    {
    }
    /////////COMBAT/////////

    private bool isThereOverV_inBattle()
    {
        bool overVPresent = false;
        foreach (BattleGuide bg in AllBattleGuides)
        {
            if (bg.lgType == LgTypes.Overv)
            {
                overVPresent = true;
                break;
            }
        }
        return overVPresent;
    }

    ///FIX REMOVE///
    public void fixRemove(LyokoGuide lg)
    {
        // Takes the guide out of whichever queue holds it. The break right after each Remove
        // leaves the foreach before its enumerator sees the changed list.
        foreach (LyokoGuide lg2 in JeremieGuides_rajout)
        {
            if (lg == lg2)
            {
                JeremieGuides_rajout.Remove(lg);
                break;
            }
        }
        foreach (LyokoGuide lg2 in XanaGuides_rajout)
        {
            if (lg == lg2)
            {
                XanaGuides_rajout.Remove(lg);
                break;
            }
        }
        foreach (LyokoGuide lg2 in OverVGuides_rajout)
        {
            if (lg == lg2)
            {
                OverVGuides_rajout.Remove(lg);
                break;
            }
        }
    }
}
