/*
 * Holds one combatant's battle-time copy of a LyokoGuide and drives the tweens of its cg transform
 * during a fight. Instances form a reusable pool: getFreeBattleGuide hands out one that is
 * recyclable and not engaged, and assign copies the guide's stats into it and marks it in use. raz
 * or eliminer later return it to the pool. While assigned, PV, AP and the other stats change only
 * locally through the operate methods, until correpondanceAP_PV writes them back to the linked
 * guide. Most reads of linkedGuide are gated by doExists, so a guide that was recycled or
 * destroyed is ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;


public class BattleGuide
{
    public string nom = "BattleGuide recyclable";
    public string nomTraduit = "BattleGuide recyclable";
    public LyokoGuide linkedGuide;
    public int PV;
    public int AP;
    public CampEnum camp;
    public Transform originalTransform;
    public CarteGraph cg;
    public bool ModeDefense = false;
    /// <summary>
    /// Copied from the guide in assign. doExists compares it with the guide's current idUnique, so
    /// a guide object later reused for another unit no longer matches.
    /// </summary>
    public int idUnique;
    public LgTypes lgType;
    public int adnState;
    public float ATT;
    public float DEF;
    /// <summary>
    /// True while the slot is free. assign clears it and raz sets it back.
    /// </summary>
    public bool recyclable = true;
    public bool carteDevoilee = false;
    public string polymorphisme = "";
    /// <summary>
    /// Set by engager and cleared by desengager and raz. getFreeBattleGuide skips a slot that is
    /// still engaged, even when it is recyclable.
    /// </summary>
    public bool engagement = false;
    /// <summary>
    /// Set by the move methods that reparent the card to the scene. removeFromDuel uses it to know
    /// that the transform must be reparented back.
    /// </summary>
    public bool duel = false;
    public int indexOrder;
    public int blocageATT;
    public int paralysieReste;
    public int jeremieInvertValue = 1;//jeremie a +180deg, donc plutot que faire les calculs tous penches vers la droite, on utilise ce parametre pour inverser les calculs
    /// <summary>
    /// Three charge levels, each kept between 0 and 100 by augmenterChargement and copied to the
    /// linked guide by correpondanceAP_PV.
    /// </summary>
    public int[] chargementAtkSCS = new int[3];
    public int tourSupplementaires;
    /// <summary>
    /// When true, removeFromDuel reparents the card to the Jeremie container whatever its camp.
    /// </summary>
    public bool isOverV;
    /// <summary>
    /// Lowered in steps of 2 by decrementBattleTimer and floored at 0. It is shown on the gauge and
    /// passed to the guide's set_superVitesse.
    /// </summary>
    public int battleTimer = 100;
    public CombatScene CS;

    /// <summary>
    /// Sets up a free pool slot: resets cg, zeroes the counters and hides the object. It also
    /// stores the transform whose local position, scale and rotation the card returns to. The
    /// placeholder name marks the slot as free.
    /// </summary>
    public BattleGuide(CombatScene csN, CarteGraph ccg, Transform ORIGINAL_TRANSFORM)
    {
        CS = csN;
        cg = ccg;
        cg.raz();
        paralysieReste = 0;
        chargementAtkSCS[0] = 0;
        chargementAtkSCS[1] = 0;
        chargementAtkSCS[2] = 0;
        tourSupplementaires = 0;
        ccg.modeBackFace(true);
        cg.anim.enabled = false;
        cg.overLight.SetActive(false);
        originalTransform = ORIGINAL_TRANSFORM;
        cg.gameObject.SetActive(false);
        nom = "BattleGuide recyclable";
        nomTraduit = "BattleGuide recyclable";
        cg.name = "BattleGuide recyclable";
    }

    /// <summary>
    /// Pushes the current PV, AP and defence mode to cg and refreshes the gauge, but only while the
    /// linked guide is still valid.
    /// </summary>
    public void updateMaj()
    {
        if (doExists())
        {
            cg.maj(PV, AP, ModeDefense);
            updateMajTimerJauge();
        }
    }

    /// <summary>
    /// Raises the three charges toward 100. At 10 PV or less, all three jump to 100 at once.
    /// Otherwise slot 0 gains 50 and slots 1 and 2 gain 34, each capped at 100. Starting from 0,
    /// slot 0 goes 50 then 100, and slots 1 and 2 go 34, 68, then 100 because 102 is capped.
    /// </summary>
    public void augmenterChargement()
    {
        if (PV <= 10)
        {
            chargementAtkSCS[0] = 100;
            chargementAtkSCS[1] = 100;
            chargementAtkSCS[2] = 100;
        }
        else
        {
            if (chargementAtkSCS[0] + 50 > 100)
            {
                chargementAtkSCS[0] = 100;
            }
            else {
                chargementAtkSCS[0] += 50;
            }

            if (chargementAtkSCS[1] + 34 > 100)
            {
                chargementAtkSCS[1] = 100;
            }
            else {
                chargementAtkSCS[1] += 34;
            }

            if (chargementAtkSCS[2] + 34 > 100)
            {
                chargementAtkSCS[2] = 100;
            }
            else {
                chargementAtkSCS[2] += 34;
            }
        }  
    }

    /// <summary>
    /// Shows battleTimer on the gauge only while the guide exists and is not waiting for its battle
    /// turn. In every other case the gauge shows 100.
    /// </summary>
    public void updateMajTimerJauge()
    {
        if (doExists())
        {
            if (!linkedGuide.attendsBattleTurn)
            {
                cg.majJauge(battleTimer);
            }
            else {
                cg.majJauge(100);
            }          
        }
        else {
            cg.majJauge(100);
        }
    }

    /// <summary>
    /// Lowers the timer by 2 with a floor at 0, so 1 becomes 0 rather than -1. The new value then
    /// goes to the guide's set_superVitesse and to the gauge.
    /// </summary>
    public void decrementBattleTimer()
    {

        if (battleTimer - 2 >= 0)
        {
            battleTimer -= 2;
        }
        else {
            battleTimer = 0;
        }
        if (doExists())
        {
            linkedGuide.set_superVitesse(battleTimer);
        }
        updateMajTimerJauge();
    }

    /// <summary>
    /// Binds this slot to a guide and copies its stats into local fields, which then change
    /// independently until correpondanceAP_PV. A non-null lg is required, since its idUnique is
    /// read at once.
    /// </summary>
    public void assign(LyokoGuide lg = null)
    {
        recyclable = false;
        linkedGuide = lg;
        idUnique = lg.idUnique;
        nom = linkedGuide.nom;
        nomTraduit = linkedGuide.nomTraduit;
        // Only names known to LyokoGuerrier get a reference passed to cg.setLGref.
        if (LyokoGuerrier.isLyokoGuerrier(nom))
        {
            cg.setLGref(LyokoGuerrier.getByName(nom));
        }
        cg.name = "BattleGuide " + nom;
        PV = linkedGuide.PV;
        AP = linkedGuide.AP;
        blocageATT = linkedGuide.blocageATT;
        lgType = linkedGuide.lgType;
        camp = linkedGuide.camp;
        polymorphisme = linkedGuide.polymorphisme;
        ModeDefense = linkedGuide.ModeDefense;
        ATT = linkedGuide.ATT;
        DEF = linkedGuide.DEF;
        tourSupplementaires = 0;
        paralysieReste = 0;

        chargementAtkSCS[0] = 0;
        chargementAtkSCS[1] = 0;
        chargementAtkSCS[2] = 0;

        // Perso guides take their ADN state from the LyokoGuerrier with the same name. Every other
        // type uses 0.
        if (lg.lgType == LgTypes.Perso)
        {
            adnState = LyokoGuerrier.getByName(nom).get_ADN_state();
        }
        else {
            adnState = 0;
        }

        cg.setGuideRef(lg);
        // Xana cards use +1 and every other camp uses -1. The sign mirrors x positions and y
        // rotation angles in the tweens below.
        if (camp == CampEnum.xana)
        {
            jeremieInvertValue = 1;
        }
        else {
            jeremieInvertValue = -1;
        }

        cg.battleMaj(tourSupplementaires);     

        // Parks the card to the side at x = 70 or -70, depending on the sign, at its original
        // height. engager later tweens it to the original x.
        cg.transform.localPosition = new Vector3(70 * jeremieInvertValue, originalTransform.localPosition.y, 0);

        // Turns the card face down at once if it was revealed. tournerCarte does nothing when it
        // was not.
        tournerCarte(true);
    }

    /// <summary>
    /// Returns the first slot in list order that is recyclable and not engaged. When every slot is
    /// taken it logs a warning and returns null, which callers must handle.
    /// </summary>
    public static BattleGuide getFreeBattleGuide(List<BattleGuide> lBG)
    {
        BattleGuide toReturn = null;
        foreach (var bg in lBG)
        {
            if (bg.recyclable == true && !bg.engagement)
            {
                toReturn = bg;
                break;
            }
        }

        if (toReturn == null)
        {
            Debug.LogWarning("Bugs ->> TooMuchMonstersInBattle");
        }
        return toReturn;
    }

    /// <summary>
    /// End-of-battle reset: frees the slot, slides the card out and clears duel. Because raz runs
    /// first, the desengager tween uses the sign left from the last assign.
    /// </summary>
    public void razAfterBattle()
    {
        raz();
        desengager();
        duel = false;
    }

    /// <summary>
    /// Tells a still-valid guide that its combat is over, then frees the slot. Stats are not reset
    /// here, because assign overwrites them when the slot is reused.
    /// </summary>
    public void raz()//a faire à la fin d'un combat
    {
        if(doExists())
        {
            linkedGuide.terminer_combat(idUnique);
        }
        cg.raz();
        recyclable = true;

        // Cleared after terminer_combat, so doExists returns false from here on.
        linkedGuide = null;
        tourSupplementaires = 0;

        nom = "BattleGuide recyclable";
        nomTraduit = "BattleGuide recyclable";
        cg.name = "BattleGuide recyclable";
        engagement = false;
        //indexOrder Ne pas mettre 0 après un combat sinon gros port assurer aux joueus en PVP

    }

    /// <summary>
    /// Removes the unit from the fight. Unless duCombatUniquement is true, the unit is also
    /// devirtualised: Perso units through their LyokoGuerrier's setInDevirt, others through
    /// devirtualiser. A still-valid guide is then flagged as out of combat and detached from the
    /// scene. Finally, raz frees the slot and the card turns face down.
    /// </summary>
    public void eliminer(bool duCombatUniquement = false)
    {
        Debug.Log("eliminerFromBattle : " + nom);
        if(doExists())
        {
            if (duCombatUniquement == false)
            {
                if (lgType == LgTypes.Perso)
                {
                    LyokoGuerrier.getByName(nom).setInDevirt(false, false, false, false);
                }
                else {
                    linkedGuide.devirtualiser(false);
                }
            }
            linkedGuide.en_combatEnCours = false;
            linkedGuide.attendsBattleTurn = true;
            linkedGuide.currentCombatScene = null;
        }
        raz();
        tournerCarte(false);
    }

    /// <summary>
    /// True only while linkedGuide is set, not recycled, not being destroyed, and still carries the
    /// idUnique copied in assign.
    /// </summary>
    public bool doExists()
    {
        if (linkedGuide != null && linkedGuide.recyclable == false && linkedGuide.idUnique == idUnique && linkedGuide.enDestruction == false)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Marks the slot engaged and shows the card at its original scale. It then tweens x back to
    /// the original position and reveals the card with the animated flip when the tween ends.
    /// </summary>
    public void engager()
    {
        engagement = true;
        cg.transform.localScale = originalTransform.localScale;
        cg.gameObject.SetActive(true);
        cg.transform.DOLocalMoveX(originalTransform.transform.localPosition.x, CombatScene.vitesseTransition).OnComplete(delegate { devoilerCarte(false); });
    }

    /// <summary>
    /// Leaves any duel parent and clears the engaged flag. The card then slides to x = 60 or -60
    /// and flips face down when that tween ends.
    /// </summary>
    public void desengager()
    {
        removeFromDuel();
        engagement = false;
        cg.transform.DOLocalMoveX(60 * jeremieInvertValue, CombatScene.vitesseTransition).OnComplete(delegate { tournerCarte(true); });
    }

    public void effacer()
    {
        cg.gameObject.SetActive(false);
    }

    /// <summary>
    /// With immediat, the rotation snaps to identity and the card counts as revealed at once.
    /// Otherwise a y rotation to 360 times the sign plays, and carteDevoilee is set only in
    /// ENDdevoilerCarte, so it stays false during the tween.
    /// </summary>
    public void devoilerCarte(bool immediat=false)
    {
        if (immediat == true)
        {
            cg.transform.localRotation = Quaternion.identity;
            carteDevoilee = true;
        }
        else
        {
            cg.transform.DOLocalRotate(new Vector3(0, 360*jeremieInvertValue, 0), CombatScene.vitesseTransition).OnComplete(ENDdevoilerCarte);
            cg.flashDelayed(0);
        }
    }

    void ENDdevoilerCarte()
    {
        carteDevoilee = true;
    }

    /// <summary>
    /// Acts only when the card is revealed, so repeated calls play the sound only once.
    /// carteDevoilee is cleared before the rotation is applied, either directly or by a tween to
    /// 180 times the sign on y.
    /// </summary>
    public void tournerCarte(bool immediat=false)
    {
        if (carteDevoilee == true)
        { 
            CS.actionCombat.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCombatCarteTourne);
            carteDevoilee = false;
            if (immediat == true)
            {
                cg.transform.localRotation = new Quaternion(0, 180 * jeremieInvertValue, 0, 0);
            }
            else
            {
                cg.transform.DOLocalRotate(new Vector3(0, 180 * jeremieInvertValue, 0), CombatScene.vitesseTransition);
            }
        }
    }

    /// <summary>
    /// Undoes the reparenting done by the move methods, only while duel is true. isOverV is checked
    /// first, then the Xana camp. All other cards go to the Jeremie container.
    /// </summary>
    public void removeFromDuel()
    {
        if (duel == true)
        {
            duel = false;
            if (isOverV == true)
            {
                cg.transform.SetParent(CS.conteneurJeremieResize);
            }
            else if (camp == CampEnum.xana)
            {
                cg.transform.SetParent(CS.conteneurXanaResize);
            }
            else {
                cg.transform.SetParent(CS.conteneurJeremieResize);           
            }
        }
    }

    public void sacrificeFlash()
    {
        cg.sacrificeFlash();
    }

    public void sacrificeFlashEnd()
    {
        cg.sacrificeFlashEnd();
    }

    public void rotate360()
    {
        // FastBeyond360 makes the tween perform a full turn, rather than treating 360 degrees as
        // no change.
        cg.transform.DOLocalRotate(new Vector3(0, 360, 0), 1.5f, RotateMode.FastBeyond360).SetEase(Ease.InOutElastic); 
    }

    /// <summary>
    /// Leaves the duel parent first, then tweens position and scale back to the stored original.
    /// The rotation is restored only when retournement is false.
    /// </summary>
    public void moveBackToOriginalPos(bool retournement=false, bool retournementInverse=false)
    {
        Debug.Log(nom + " moveBackToOriginalPos");
        removeFromDuel();
        cg.transform.DOLocalMove(originalTransform.localPosition, CombatScene.vitesseTransition);
        cg.transform.DOScale(originalTransform.localScale, CombatScene.vitesseTransition);
        if (retournement == true)
        {
        }
        else
        {
            cg.transform.DORotate(originalTransform.rotation.eulerAngles, CombatScene.vitesseTransition);
        }      
    }

    /// <summary>
    /// Sets duel and, for the Jeremie and Hopper camps only, moves the card to the first combo
    /// anchor, or to the second one when secondaire is true.
    /// </summary>
    public void moveToCombo(bool secondaire=false)
    {
        Debug.Log("moveToCombo");
        duel = true;
        if (camp == CampEnum.jeremie || camp == CampEnum.hopper)
        {
            RectTransform posCombo = (!secondaire) ? CS.JeremiePosBigCombo1 : CS.JeremiePosBigCombo2;
            // Reparenting to the scene root comes before the tweens, which target world-space
            // positions. removeFromDuel later puts the card back under its container.
            cg.transform.SetParent(CS.transform);
            cg.transform.DOMove(posCombo.transform.position, CombatScene.vitesseTransition);
            cg.transform.DORotate(posCombo.transform.rotation.eulerAngles, CombatScene.vitesseTransition);
            cg.transform.DOScale(posCombo.transform.localScale, CombatScene.vitesseTransition);
        }
    }

    /// <summary>
    /// Same steps as moveToDuel, but targets the big centre anchor of the card's camp.
    /// </summary>
    public void moveToCenterItself()
    {
        Debug.Log("moveBackToCenterItself");
        duel = true;
        if (camp == CampEnum.xana)
        {
            cg.transform.SetParent(CS.transform);
            cg.transform.DOMove(CS.XanaPosBigCenter.transform.position, CombatScene.vitesseTransition);
            cg.transform.DORotate(CS.XanaPosBigCenter.transform.rotation.eulerAngles, CombatScene.vitesseTransition);
            cg.transform.DOScale(CS.XanaPosBigCenter.transform.localScale, CombatScene.vitesseTransition);
        }
        else if (camp == CampEnum.jeremie || camp == CampEnum.hopper)
        {
            cg.transform.SetParent(CS.transform);
            cg.transform.DOMove(CS.JeremiePosBigCenter.transform.position, CombatScene.vitesseTransition);
            cg.transform.DORotate(CS.JeremiePosBigCenter.transform.rotation.eulerAngles, CombatScene.vitesseTransition);
            cg.transform.DOScale(CS.JeremiePosBigCenter.transform.localScale, CombatScene.vitesseTransition);
        }
    }

    /// <summary>
    /// Sets duel and moves the card to its camp's big duel anchor. Xana uses its own anchor, while
    /// Jeremie and Hopper share one.
    /// </summary>
    public void moveToDuel()
    {
        Debug.Log("moveToDuel");
        duel = true;
        if (camp == CampEnum.xana)
        {
            cg.transform.SetParent(CS.transform);
            cg.transform.DOMove(CS.XanaPosBig.transform.position, CombatScene.vitesseTransition);
            cg.transform.DORotate(CS.XanaPosBig.transform.rotation.eulerAngles, CombatScene.vitesseTransition);
            cg.transform.DOScale(CS.XanaPosBig.transform.localScale, CombatScene.vitesseTransition);
        }
        else if (camp == CampEnum.jeremie || camp == CampEnum.hopper)
        {
            cg.transform.SetParent(CS.transform);
            cg.transform.DOMove(CS.JeremiePosBig.transform.position, CombatScene.vitesseTransition);
            cg.transform.DORotate(CS.JeremiePosBig.transform.rotation.eulerAngles, CombatScene.vitesseTransition);
            cg.transform.DOScale(CS.JeremiePosBig.transform.localScale, CombatScene.vitesseTransition);
        }
    }

    /// <summary>
    /// Adds a and clamps AP to 0..8. With AP at 6, +5 gives 8 and -9 gives 0.
    /// </summary>
    public void operateAP(int a)
    {
        if (AP + a > 8)
        {
            AP = 8;
        }
        else if (AP + a < 0)
        {
            AP = 0;
        }
        else {
            AP += a;
        }
    }

    /// <summary>
    /// Adds a with a lower bound of 0 only, so there is no upper cap.
    /// </summary>
    public void operateTourSupp(int a)
    {
        if (tourSupplementaires + a < 0)
        {
            tourSupplementaires = 0;
        }
        else {
            tourSupplementaires += a;
        }
    }

    /// <summary>
    /// Adds a with PV clamped to 0..100, then zeroes small leftovers. A critical result of 10 or
    /// less becomes 0, and any result of 4 or less becomes 0. With PV at 20, a = -12 leaves 8
    /// unless the hit is critical, and a = -16 gives 4, which becomes 0.
    /// </summary>
    public void operatePV(int a = 0, bool critical = false)
    {
        if (PV + a > 100)
        {
            PV = 100;
        }
        else if (PV + a <= 0)
        {
            PV = 0;
        }
        else {
            PV += a;
        }
        if (critical == true && PV <= 10)
        {
            PV = 0;
        }
        if (PV <= 4)
        {
            PV = 0;
        }
    }

    public void correpondanceAP_PV()//pour passer de PSE à BattleGuide et inversement
    {
        // The guide's old values must be compared before they are overwritten. A PV drop, a PV
        // gain or an AP gain turns on the matching cg object. Perso guides with a com card also
        // play the matching ActionsComCarte animation, including AP loss.
        if (doExists())
        {
            linkedGuide.blocageATT = blocageATT;
            if (linkedGuide.PV > PV)
            {
                cg.pertePV.SetActive(true);
            }
            else if (linkedGuide.PV < PV)
            {
                cg.regainPV.SetActive(true);
            }

            if (linkedGuide.AP > AP)
            {
            }
            else if (linkedGuide.AP < AP)
            {
                cg.regainAP.SetActive(true);
            }

            if (linkedGuide.lgType == LgTypes.Perso && linkedGuide.hasComCarte() == true)
            {
                if (linkedGuide.PV > PV)
                {
                    ActionsComCarte.getByID(linkedGuide.numero_Ca).AnimpertePV();
                }
                else if (linkedGuide.PV < PV)
                {
                    ActionsComCarte.getByID(linkedGuide.numero_Ca).AnimregainPV();
                }

                if (linkedGuide.AP > AP)
                {
                    ActionsComCarte.getByID(linkedGuide.numero_Ca).AnimperteAP();
                }
                else if (linkedGuide.AP < AP)
                {
                    ActionsComCarte.getByID(linkedGuide.numero_Ca).AnimregainAP();
                }
            }

            linkedGuide.PV = PV;
            linkedGuide.AP = AP;
            linkedGuide.blocageATT = blocageATT;
            linkedGuide.ModeDefense = ModeDefense;
            // The guide's chargementAtkSCS array must hold at least three entries for this CopyTo.
            chargementAtkSCS.CopyTo(linkedGuide.chargementAtkSCS, 0);
            cg.MAJ_modificateur(blocageATT);
            cg.battleMaj(tourSupplementaires);
        }
    }
}
