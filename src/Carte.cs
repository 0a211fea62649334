/*
 * Drives the on-screen game card. A CarteGraph shows one warrior (LGref) or guide (GUIDEref) with
 * a coloured background, a portrait, PV and AP sprites, a timer gauge, a defense badge, an
 * extra-turns counter and a modifier label. Sprites are looked up by name in sheets held on
 * GameScene. setLGref or setGuideRef picks the background and portrait first. maj, battleMaj,
 * majJauge and MAJ_modificateur then refresh the stats, and battleMaj reads back the background
 * sprite name that setFond wrote. Cards in BarreTransfert.cartes are layered by
 * indexInBarreTransf, and turnLight tweens give the turn and sacrifice flashes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using Edelweiss.Coroutine;

/// <summary>
/// Empty component with no fields or behaviour of its own.
/// </summary>
public class AnnexeAnimretournée : MonoBehaviour{}

public class CarteGraph : MonoBehaviour
{
    public EffetPolymorphie effetPolymorphe;
    public ModificateurColors modificateur;

    public Image carteJeuPortrait;
    public Image DEF, PV, AP;
    public Image timerJauge;
    public Text timerTxt;

    public LyokoGuerrier LGref;
    public LyokoGuide GUIDEref;

    /// <summary>
    /// Gauge colour that setToGrey(false) puts back on timerJauge.
    /// </summary>
    public static Color superVGaugeColor = new Color(1f, 0.770f, 0.28f );

    public int indexInBarreTransf;
    public Animator anim;

    public Image turnLight;
    /// <summary>
    /// Last id given to MAJ_modificateur, so a repeated call with the same id does not rewrite the
    /// label and colour.
    /// </summary>
    private int currentModifieur;
    /// <summary>
    /// Switches the card to its blue variant; Awake and maj skip all their work when it is set.
    /// </summary>
    public bool isCarteDechargement;
    public GameObject overLight;
    public Text modificateurNameTXT;


    public GameObject regainAP;
    public GameObject regainPV;
    public GameObject pertePV;
    public GameObject perteAP;


    public GameObject backFace;
    public GameObject defense;
    public GameObject compteurToursSupp;

    /// <summary>
    /// A card with isCarteDechargement set skips this whole method, including the Animator lookup,
    /// so anim stays whatever the inspector gave it.
    /// </summary>
    public void Awake()
    {
        if (!isCarteDechargement)
        {
            anim = GetComponent<Animator>();

            if (defense)defense.SetActive(false);
            if (compteurToursSupp)compteurToursSupp.SetActive(false);

            effetPolymorphe.gameObject.SetActive(false);
            modificateur.gameObject.SetActive(false);

            // Only regainAP is checked, so the other three objects must be assigned whenever
            // regainAP is.
            if (regainAP)
            {
                regainAP.SetActive(false);
                regainPV.SetActive(false);
                pertePV.SetActive(false);
                perteAP.SetActive(false);
            }
        }
    }

    public void setTopTransf()
    {
        // Cards without a warrior never report themselves to BarreTransfert.
        if (LGref != null)
            BarreTransfert.carteIsOnTopTransf(this);
    }

    public void callNextCard()
    {
        BarreTransfert.callNextCard(indexInBarreTransf);
    }

    /// <summary>
    /// Layers the strip around this card, since later UI siblings draw on top. For index 3, cards 2
    /// and 4 move to the end, cards 1 and 5 move to the front, and then card 3 is moved last so it
    /// covers both neighbours.
    /// </summary>
    public void setInFront()
    {
        foreach (CarteGraph c in BarreTransfert.cartes)
        {
            if (c.indexInBarreTransf == indexInBarreTransf + 1 || c.indexInBarreTransf == indexInBarreTransf - 1)
                c.transform.SetAsLastSibling();
            else
            if (c.indexInBarreTransf == indexInBarreTransf + 2 || c.indexInBarreTransf == indexInBarreTransf - 2)
                c.transform.SetAsFirstSibling();

        }
        transform.SetAsLastSibling();
    }


    public void PointerClick()
    {
        if (LGref == null) return;
        // Exact, case-sensitive match on "FR" picks the shortcut prefix; any other value uses the
        // "vmap." prefix.
        if (VarG.langage == "FR")
            ActionsF.commandes.CallFShortcut("cartev." + LGref.nom);
        else
            ActionsF.commandes.CallFShortcut("vmap." + LGref.nom);
    }

    public void disableClick()
    {
        overLight.SetActive(false);
    }


    public void setGuideRef(LyokoGuide newGUIDE)
    {
        GUIDEref = newGUIDE;

        // XANA guides get the red background and all others the yellow one.
        if (GUIDEref.camp == LyokoGuide.Guide_Camp.XANA)
            setFond("rouge");
        else
            setFond("jaune");

        if (LyokoGuerrier.isLyokoGuerrier(GUIDEref.nom))
            setVisuel(LyokoGuerrier.getByName(GUIDEref.nom).getCostumeName());
        else
        {
            // A XANA guide with a numbered portrait ("nom1") in the sheet gets a random variant.
            // Random.Range(1, 3) on ints excludes the upper bound, so the suffix is 1 or 2.
            if (GUIDEref.camp == LyokoGuide.Guide_Camp.XANA &&SpriteSheet.doExists(GameScene.carteJeuPortrait_sp, GUIDEref.nom + "1"))
            {
                setVisuel(GUIDEref.nom + UnityEngine.Random.Range(1, 3));
            }
            else
                setVisuel(GUIDEref.nom);
        }
        // Back face sprite name is built from the guide name, except for the polymorph clone,
        // which uses a shared sprite.
        if (GUIDEref.nom == "clone_polymorphe")
            backFace.GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.carteJeuBF_sp, "carteJeuBF_clone");
        else
            backFace.GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.carteJeuBF_sp, "carteJeuBF_" + GUIDEref.nom);
    }

    public void setLGref(LyokoGuerrier LG)
    {
        LGref = LG;

        // A null warrior shows the unknown portrait, in yellow normally or blue on an unloading
        // card.
        if (LGref == null)
        {
            if (!isCarteDechargement)
            {
                setFond("jaune");
                setVisuel("inconnu");
            }
            else
            {
                setFond("bleu");
                setVisuel("bleu_inconnu");
            }
            
        }
        else if (!isCarteDechargement)
        {
            // Warriors under XANA control use the "xana_" portrait variant on red.
            if (LGref.controleXana)
            {
                setVisuel("xana_" + LGref.getCostumeName());
                setFond("rouge");
            }
            else
            {
                setVisuel(LGref.getCostumeName());
                setFond("jaune");
            }
        }
        else
        {
            setVisuel("bleu_" + LGref.getCostumeName());
            setFond("bleu");
        }
    }

    void setFond(string colorName)
    {
        GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.carteJeuFond_sp, "CarteJeuFond_" + colorName);
    }

    public void polymorphAnmCall()
    {
        setVisuel("");
    }

    /// <summary>
    /// While the guide has a polymorphisme name, portraitName is ignored and the clone portrait of
    /// that warrior's costume is shown. polymorphAnmCall depends on this branch to refresh the
    /// portrait.
    /// </summary>
    void setVisuel(string portraitName = "")
    {
        if (GUIDEref && GUIDEref.polymorphisme != "")
        {
            carteJeuPortrait.GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.carteJeuPortrait_sp, "clone_polymorphe_" + LyokoGuerrier.getByName(GUIDEref.polymorphisme).getCostumeName());
        }
        else
            carteJeuPortrait.GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.carteJeuPortrait_sp, portraitName);
    }

    /// <summary>
    /// true greys the material, PV, AP, portrait and background, and needs LGref set for the
    /// portrait name. false only restores the gauge colour and leaves the other grey parts in
    /// place.
    /// </summary>
    public void setToGrey(bool confirm)
    {
		Debug.Log("SETtoGREY" + confirm);
        
        if (confirm)
        {
            GetComponent<Image>().material = GameScene.greyMaterial;

            PV.sprite = SpriteSheet.getByName(GameScene.carteJeuAPPV_sp, "AP_PV_AnimBitmap_33");
            AP.sprite = SpriteSheet.getByName(GameScene.carteJeuAPPV_sp, "AP_PV_AnimBitmap_32");
            setVisuel("gris_" + LGref.getCostumeName());
            timerJauge.color = Color.grey;
            setFond("gris");
        }
        else
            timerJauge.color = superVGaugeColor;
    }


    public void raz()
    {
        // Full 100 PV, 8 AP, defense off, and modifier id 1, which hides the modifier.
        maj(100, 8, false);
        MAJ_modificateur(1);
    }

    /// <summary>
    /// value is taken on a 0–100 scale. For 42.7 the gauge fills to 0.427 and the text reads "42".
    /// </summary>
    public void majJauge(float value)
    {
        timerJauge.fillAmount = value / 100;
        timerTxt.text = "" + Mathf.FloorToInt(value);
    }
    public void maj(int PVV = 100, int APP = 8, bool ModeDef = false)
    {
        if (!isCarteDechargement)
        {

            // PV frame is PVV / 5 + 9 in integer division, so 100 → 29, 52 → 19 and 0 → 9. The AP
            // frame number equals APP, so 8 AP uses frame 8.
            PV.sprite = SpriteSheet.getByName(GameScene.carteJeuAPPV_sp, "AP_PV_AnimBitmap_" + ((PVV / 5) + 9));
            AP.sprite = SpriteSheet.getByName(GameScene.carteJeuAPPV_sp, "AP_PV_AnimBitmap_" + (APP));

            // The badge is only touched when its state changes. Only aelita and odd get a colour
            // on activation; other warriors keep whatever colour the badge already had.
            if (defense != null)
                if (defense.activeSelf != ModeDef)
                {
                    defense.SetActive(ModeDef);
                    if (ModeDef && LGref != null)
                    {
                        if (LGref.nom == "aelita")
                            defense.GetComponent<Image>().color = Color.blue;
                        else if (LGref.nom == "odd")
                            defense.GetComponent<Image>().color = Color.magenta;

                    }
                }
        }
    }
    public void battleMaj(int toursSupp)
    {
        if (compteurToursSupp != null)
        {
            // Zero or negative hides the counter.
            if (toursSupp <= 0)
            {
                if (compteurToursSupp.activeSelf) compteurToursSupp.SetActive(false);
            }
            else
            {
                if (!compteurToursSupp.activeSelf) compteurToursSupp.SetActive(true);
                // Counter colour follows the background sprite name set by setFond. Blue or grey
                // backgrounds match neither test and leave the counter sprite unchanged.
                if (GetComponent<Image>().sprite.name == "CarteJeuFond_jaune")
                    compteurToursSupp.GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.carteJeuCompteurTours_sp, "carteJeuCompteur_" + toursSupp + "_jaune");
                if (GetComponent<Image>().sprite.name == "CarteJeuFond_rouge")
                    compteurToursSupp.GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.carteJeuCompteurTours_sp, "carteJeuCompteur_" + toursSupp + "_rouge");



            }
        }
    }

    public void polymorpher()
    {
        Debug.Log("EFFET POLYMORPHE SUR CARTEGRAPH");
        effetPolymorphe.Call();
        ActionsF.carteVirtuelle.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonPolymorphAudioClip);
    }

    public void modeBackFace(bool a)
    {
        backFace.SetActive(a);
    }

    public void MAJ_modificateur(int modifieurID = 1)
    {
        if (modificateur != null)
        {
            // Id 1 means no modifier and hides the label.
            if (modifieurID == 1)
            {
                if (modificateur.gameObject.activeSelf)
                    modificateur.gameObject.SetActive(false);
            }
            else 
            if(!modificateur.gameObject.activeSelf || currentModifieur != modifieurID)
            {
                modificateur.gameObject.SetActive(true);
                modificateurNameTXT.text = LyokoGuerrier.get_ADN_stateName(modifieurID);
                modificateur.GetComponent<Image>().color = modificateur.GetNColor(modifieurID);
            }
        }
        // Recorded even when modificateur is missing or nothing was redrawn.
        currentModifieur = modifieurID;
    }
    public void flashDelayed(float delayT)
    {
        // Alpha is set to 0 at once before activating, so the light never appears at its old
        // alpha. After delayT it fades in over 0.4 s, and endFlash then fades it out and
        // deactivates it.
        turnLight.DOFade(0,0);
        turnLight.gameObject.SetActive(true);
        turnLight.DOFade(1, .4f).SetEase(Ease.Linear).OnComplete(endFlash).SetDelay(delayT);
    }

    public void sacrificeFlash()
    {
        turnLight.DOFade(0, 0);
        turnLight.gameObject.SetActive(true);
        // Unlike flashDelayed, this has no OnComplete, so the light stays lit until
        // sacrificeFlashEnd runs.
        turnLight.DOFade(1, .8f).SetEase(Ease.Linear);
    }
    public void sacrificeFlashEnd()
    {
        endFlash();
    }

    public void endFlash()
    {
        // Fades out over 0.3 s, then killLight deactivates the object.
        turnLight.DOFade(0, .3f).SetEase(Ease.Linear).OnComplete(killLight);
    }
    
    public void killLight()
    {
        turnLight.gameObject.SetActive(false);
    }



}
