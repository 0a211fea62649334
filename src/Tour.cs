/*
 * Models one tower on a territory map. initialisation registers it in the static list liste so its
 * universal ID equals its index, and the static helpers search that list by camp, sector or ID.
 * Control moves through testPriseDeControle, which compares the energy profile's dominant and
 * minor camps and may call activer; desactiver hands the tower to a camp, by default the neutral
 * "lyoko". Damage that empties hp also deactivates it and starts the regeneration timer, which
 * advances only for towers in listeDispo. Activation, deactivation and full regeneration end in
 * majGraph, which tweens the material colour and refreshes the minimap marker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Analytics;

public class Tour : LyokoElement
{
    /// <summary>
    /// Hit points: subirDegats clamps them at 0, and regenere adds one per reached timer increment
    /// and caps them at hpMax.
    /// </summary>
    public int hp = 100;
    public static int hpMax = 100;
    /// <summary>
    /// Name of the camp holding the tower; "lyoko" is the neutral value that desactiver defaults to
    /// and that isThereActive and getListeToursActives treat as not active.
    /// </summary>
    public string activation = "lyoko";
    public int Numero_de_Monde;
    public int Numero_de_Supercalculateur;
    /// <summary>
    /// Territory ID given to initialisation, used with Territoire.getByID and Territoire.getNom to
    /// reach the tower's territory.
    /// </summary>
    public int type_secteur;
    /// <summary>
    /// Position of this tower in Tour.liste, taken from the list count during initialisation, which
    /// lets getByID index the list directly.
    /// </summary>
    public int ID_universel;
    /// <summary>
    /// Zero-based index of the tower within its territory; sectors 0 and 9 are the passage ends
    /// that getPassage links to neighbouring territories.
    /// </summary>
    public int ID_de_secteur;
    public string positiond;
    public bool passage;
    public GameObject zoneVirt;
    /// <summary>
    /// Its local x scale is the radius used by isInNoVirt; the object is enabled while xana holds
    /// the tower and disabled otherwise.
    /// </summary>
    public GameObject zoneNoVirtDistance;
    public Animator FxNoVirt;
    public EnergieNeeder energieProfile;
    public bool blipPriseDeControle;
    public SpectreDeTour spectre;
    public bool inhbiteursActifs = true;
    /// <summary>
    /// Records whether the FxNoVirt start animation is showing, so zoneNoVirtAFF plays the start
    /// and end clips only when the state actually changes.
    /// </summary>
    public bool fxAff;
    public GameObject longDistanceTrigger;
    public MiniCarteTour miniCarteT;

    /// <summary>
    /// While this timer runs, isKo reports the tower as down; updateTimer calls regenere each time
    /// the timer reports an increment reached.
    /// </summary>
    public MainTimer timerRegeneration = new MainTimer(900);
    /// <summary>
    /// True while the tower is unavailable: recreate clears it and adds the tower to listeDispo,
    /// detruire sets it and removes it, and raz copies it from the territory.
    /// </summary>
    private bool indispo = true;
    [HideInInspector]
    public TourUHD graphUHD;

    public static List<Tour> liste = new List<Tour>();
    /// <summary>
    /// Available towers; updateTimers advances regeneration only for towers in this list.
    /// </summary>
    public static List<Tour> listeDispo = new List<Tour>();
    /// <summary>
    /// Reset to 0 whenever a camp takes the tower in activer.
    /// </summary>
    public int turnsBefore_Redefending;

    /// <summary>
    /// Sets up a freshly placed tower and registers it, returning this so the call can be chained.
    /// It must run before any lookup by ID, because ID_universel is the list count at the time of
    /// the call.
    /// </summary>
    public Tour initialisation(int idTerritoire, int idDeTerritoire, string campNOM)
    {
        elementType = ElementTypes.Tour;
        this.miniCarteT.line.gameObject.SetActive(true);
        this.spectre = new SpectreDeTour(this);
        // Names use the one-based sector number, so sector 0 becomes "tour1".
        name = "tour" + (idDeTerritoire + 1).ToString();
        this.nomTraduit = MSG.getWord("tour") + " " + (idDeTerritoire + 1).ToString();
        this.type_secteur = idTerritoire;
        this.setTerritoire(Territoire.getByID(idTerritoire));
        this.ID_de_secteur = idDeTerritoire;
        this.activation = campNOM;
        this.inhbiteursActifs = true;
        // Only sectors 0 and 9 are passages, and never on territory 4: sector 9 of territory 2
        // gets passage true, while sector 9 of territory 4 and sector 3 of any territory get
        // false.
        if ((this.ID_de_secteur != 0 && this.ID_de_secteur != 9) || this.type_secteur == 4)
        {
            this.passage = false;
        }
        else
        {
            this.passage = true;
        }
        this.FxNoVirt.gameObject.SetActive(false);
        // The count is read before the Add, so the first tower gets 0 and every ID matches its
        // index in liste.
        this.ID_universel = Tour.liste.Count;
        Tour.liste.Add(this);
        // The energy profile is keyed by the universal ID, so it can only be built once that ID
        // exists.
        this.energieProfile = new EnergieNeeder("tour", this.ID_universel, string.Empty);
        this.miniCarteT.SetTour(this);
        // Applies the starting colour with no tween, since withAnim false gives a duration of 0.
        this.majGraph(false);
        // Both shader spots are placed at the tower's height, the parent's local y plus the
        // tower's own local y.
        GetComponent<MeshRenderer>().material.SetVector("_centralspot", new Vector4(1f, transform.parent.transform.localPosition.y + this.transform.localPosition.y, 1f, 1f));
        GetComponent<MeshRenderer>().material.SetVector("_centralspot2", new Vector4(1f, transform.parent.transform.localPosition.y + this.transform.localPosition.y, 1f, 1f));

        return this;
    }

    public override void OnMouseDownRaycast()
    {
        // A click on the tower the strategic camera already follows shows it in the superscan
        // unless it is the tower already displayed; every click then centres the map on it.
        if(ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget == this.transform && this.ID_universel != ActionsF.superscan.IDUniv_tour_aff)
        {
            ActionsF.superscan.afficherTour(ID_universel);
        }
        ActionsF.carteVirtuelle.centrer(this);
    }

    public override void OnMouseOverRaycast()
    {
        base.OnMouseOverRaycast();
        // Hovering shows the minimap marker; leaving the tower does not hide it here.
        this.miniCarteT.gameObject.SetActive(true);
    }

    public override void OnMouseExitRaycast()
    {
        base.OnMouseExitRaycast();
    }

    /// <summary>
    /// Collision is a fixed 4-unit world-space radius around the tower: a point 3.9 units away
    /// collides, one 4.1 units away does not.
    /// </summary>
    public bool isCollidingWith(Vector3 position)
    {
        if (Vector3.Distance(transform.position, position) <= 4f)
        {
            return true;
        }
        return false;
    }

    public bool isCollidingWith(Transform target)
    {
        if (Vector3.Distance(transform.position, target.position) <= 4f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The radius is the no-virt zone's local x scale, so rescaling that object changes the tested
    /// distance; the point must be in world space.
    /// </summary>
    public bool isInNoVirt(Vector3 positionNoLocal)
    {
        if (Vector3.Distance(transform.position, positionNoLocal) <= this.zoneNoVirtDistance.transform.localScale.x)
        {
            return true;
        }
        return false;
    }

    public bool isInNoVirt(Transform target)
    {
        if (Vector3.Distance(transform.position, target.position) <= this.zoneNoVirtDistance.transform.localScale.x)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finds a landing spot near zoneVirt for a virtualisation. Each offset from
    /// VirtTargetConfig.offsetList is tried in order, a ray is cast down from 5 units above onto
    /// the territory or overflown terrain layers, and the first hit far enough from every blocking
    /// guide is returned in territory-local coordinates. When no offset yields a free spot the
    /// result stays Vector3.zero.
    /// </summary>
    public Vector3 getCrdToVirt()
    {
        Vector3 position = this.zoneVirt.transform.position;
        Vector3 result = Vector3.zero;
        RaycastHit raycastHit;
        bool placeFree = true;
        using (List<Vector3>.Enumerator enumerator = VirtTargetConfig.offsetList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Vector3 offset = enumerator.Current;

                // The ray starts 5 units above the offset point and reaches 50 units down, so
                // ground up to 45 units below zoneVirt can be found.
                if (Physics.Raycast(position + offset + Vector3.up * 5f, Vector3.down, out raycastHit, 50f, LayerMask.GetMask(new string[]
                {
                    "territoireVmap",
                    "terrainSurvol"
                })))
                {
                    Debug.DrawLine(position + offset + Vector3.up * 5f, raycastHit.point, Color.green, 10f);
                    // Reset for each offset so a guide that blocked an earlier candidate does not
                    // count against this one.
                    placeFree = true;
                    using (List<LyokoGuide>.Enumerator enumerator2 = LyokoGuide.liste.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            LyokoGuide guide = enumerator2.Current;

                            // Only guides that are not recyclable and stand on this tower's
                            // territory can block a spot.
                            if (!guide.recyclable && guide.getTerritoire() == this.getTerritoire())
                            {
                                // Distances are truncated to int before the comparison, so a guide
                                // 2.9 units away counts as 2 and does not block, while one 1.9
                                // units away counts as 1 and does.
                                if ((int)Vector3.Distance(raycastHit.point, guide.transform.position) < 2)
                                {
                                    placeFree = false;
                                    break;
                                }
                                // The hit point is also checked shifted by LyokoGuide.virtOffset
                                // in both directions, so a guide near either shifted point blocks
                                // the spot too.
                                if ((int)Vector3.Distance(raycastHit.point - LyokoGuide.virtOffset, guide.transform.position) < 2)
                                {
                                    placeFree = false;
                                    break;
                                }
                                if ((int)Vector3.Distance(raycastHit.point + LyokoGuide.virtOffset, guide.transform.position) < 2)
                                {
                                    placeFree = false;
                                    break;
                                }
                            }
                        }
                    }
                    if (placeFree)
                    {
                        // The first free hit wins and ends the search; later offsets are never
                        // tried.
                        result = this.getTerritoire().transform.InverseTransformPoint(raycastHit.point);
                        break;
                    }
                    Debug.Log("confirmedFALSE");
                }
                else
                {
                    Debug.DrawLine(position + offset + Vector3.up * 5f, Vector3.down * 50f, Color.grey, 7f);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the tower's position relative to its parent, not in world space.
    /// </summary>
    public Vector3 getPosToVirt()
    {
        return transform.localPosition;
    }

    /// <summary>
    /// Picks a random exit point in an 8-unit square centred on zoneVirt's local position plus the
    /// tower's local position, floored to whole units; a centre x of 10.5 gives Range(6.5, 14.5),
    /// so x falls between 6 and 14. The height is the centre's y unchanged.
    /// </summary>
    public Vector3 getCrdToGoOut()
    {
        Vector3 centre = this.zoneVirt.transform.localPosition + gameObject.transform.localPosition;
        float x = Mathf.Floor(UnityEngine.Random.Range(centre.x - 4f, centre.x + 4f));
        float z = Mathf.Floor(UnityEngine.Random.Range(centre.z - 4f, centre.z + 4f));
        return new Vector3(x, centre.y, z);
    }

    /// <summary>
    /// Shows or hides the no-virtualisation effect; fxAff guards both branches, so repeating the
    /// same request replays nothing. Hiding plays the end clip but leaves the FxNoVirt object
    /// active.
    /// </summary>
    public void zoneNoVirtAFF(bool onOff = true)
    {
        if (onOff)
        {
            if (!this.fxAff)
            {
                this.fxAff = true;
                this.FxNoVirt.gameObject.SetActive(true);
                this.FxNoVirt.GetComponent<Animator>().Play("FxNoVirtanm", -1, 0f);
            }
        }
        else if (this.fxAff)
        {
            this.fxAff = false;
            this.FxNoVirt.GetComponent<Animator>().Play("FxNoVirtanmEnd", -1, 0f);
        }
    }

    /// <summary>
    /// Resets every tower, then empties liste unless fromRVLP is true, in which case the towers
    /// stay registered and their universal IDs keep indexing the list.
    /// </summary>
    public static void razAllTours(bool fromRVLP = false)
    {
        foreach (Tour t in Tour.liste)
        {
            t.raz();
        }
        if (!fromRVLP)
        {
            Tour.liste.Clear();
        }
    }

    public static void desactiverAll()
    {
        foreach (Tour t in Tour.liste)
        {
            t.desactiver("lyoko");
        }
    }

    /// <summary>
    /// Exact match on the camp name; with the default empty argument it is true only for a tower
    /// whose activation is the empty string.
    /// </summary>
    public bool isActivatedBy(string camp_particulier = "")
    {
        if (this.activation == camp_particulier)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Indexes liste directly, so an ID outside the list throws ArgumentOutOfRangeException.
    /// </summary>
    public static Tour getByID(int idUniv)
    {
        return Tour.liste[idUniv];
    }

    /// <summary>
    /// With an empty camp name this reports whether any tower is held by a camp other than "lyoko";
    /// otherwise whether any tower is held by exactly that camp.
    /// </summary>
    public static bool isThereActive(string camp_particulier = "")
    {
        bool result = false;
        foreach (Tour t in Tour.liste)
        {
            if (camp_particulier == string.Empty)
            {
                if (t.activation != "lyoko")
                {
                    result = true;
                    break;
                }
            }
            else if (t.activation == camp_particulier)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the universal ID of the first tower held by the given camp, or -1 when none is;
    /// unlike isThereActive, an empty name is matched literally.
    /// </summary>
    public static int returnActive(string camp_particulier = "")
    {
        int result = -1;
        foreach (Tour t in Tour.liste)
        {
            if (t.activation == camp_particulier)
            {
                result = t.ID_universel;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Sets blipPriseDeControle true only when the dominant and minor camps both have positive
    /// energy and one of them, checked dominant first, is named and differs from the current
    /// holder. Every branch then calls priseDeControle, so the flag never decides whether the
    /// takeover check runs.
    /// </summary>
    public void testPriseDeControle()
    {
        if (this.energieProfile.getCampMineur_energie() > 0 && this.energieProfile.getCampDominant_energie() > 0)
        {
            if (this.energieProfile.getCampDominant_name() != this.activation && this.energieProfile.getCampDominant_name() != string.Empty)
            {
                this.blipPriseDeControle = true;
                this.priseDeControle();
            }
            else if (this.energieProfile.getCampMineur_name() != this.activation && this.energieProfile.getCampMineur_name() != string.Empty)
            {
                this.blipPriseDeControle = true;
                this.priseDeControle();
            }
            else
            {
                this.blipPriseDeControle = false;
                this.priseDeControle();
            }
        }
        else
        {
            this.blipPriseDeControle = false;
            this.priseDeControle();
        }
    }

    public void blip()
    {
        if (this.blipPriseDeControle)
        {
        }
    }

    private void priseDeControle()
    {
        // The dominant camp takes the tower when it is not already the holder and its energy is at
        // least the minor camp's: 5 against 3 activates it, and so does a tie of 4 against 4.
        if (this.energieProfile.getCampDominant_name() != this.activation && this.energieProfile.getCampDominant_energie() >= this.energieProfile.getCampMineur_energie())
        {
            this.activer(this.energieProfile.getCampDominant_name());
        }
    }

    /// <summary>
    /// A tower counts as down while hp is 0 or less and for the whole time the regeneration timer
    /// runs, even once hp is above 0; the timer is stopped by regenere at hpMax and by raz.
    /// </summary>
    public bool isKo()
    {
        if (this.hp <= 0 || this.timerRegeneration.IsRunning())
        {
            return true;
        }
        return false;
    }

    public void lancerRegeneration()
    {
        this.timerRegeneration.Start();
    }

    public void stopperRegeneration()
    {
        this.timerRegeneration.Stop();
    }

    /// <summary>
    /// Towers outside listeDispo are not advanced, whatever state their timer is in.
    /// </summary>
    public static void updateTimers()
    {
        foreach (Tour t in Tour.listeDispo)
        {
            t.updateTimer();
        }
    }

    public void updateTimer()
    {
        if (this.timerRegeneration.incrementReach())
        {
            this.regenere();
        }
    }

    /// <summary>
    /// Adds one hp per reached increment unless the game is paused; starting from 0 with hpMax 100
    /// the tower needs 100 increments. At hpMax it stops the timer, clamps hp and recolours with
    /// the 2-second tween, which makes isKo false again.
    /// </summary>
    public void regenere()
    {
        if (!VarG.modePause)
        {
            this.hp++;
            if (this.hp >= Tour.hpMax)
            {
                this.stopperRegeneration();
                this.hp = Tour.hpMax;
                this.majGraph(true);
                Debug.Log("tour" + this.ID_universel + "regénérée au maximum");
            }
        }
    }

    /// <summary>
    /// Tweens the material's _Color to the down colour or to the holding camp's tower colour, over
    /// 2 seconds when animated and instantly otherwise, and gives the smoke particles of the
    /// optional detailed graphics the matching colour.
    /// </summary>
    public void majGraph(bool withAnim = false)
    {
        float duration = 0f;
        if (withAnim)
        {
            duration = 2f;
        }
        if (this.isKo())
        {
            this.gameObject.GetComponent<MeshRenderer>().material.DOColor(GameScene.colorParameters.towerKo, "_Color", duration);
            // graphUHD is hidden from the inspector and may be unset; Unity's object-to-bool
            // conversion skips this step when it is null or destroyed.
            if (this.graphUHD)
            {
                this.graphUHD.particlesSmoke.startColor = GameScene.colorParameters.towerSuperSKo;
            }
        }
        else
        {
            this.gameObject.GetComponent<MeshRenderer>().material.DOColor(Camps.getByName(this.activation).towerColor, "_Color", duration);
            if (this.graphUHD)
            {
                this.graphUHD.particlesSmoke.startColor = Camps.getByName(this.activation).towerColorSuperscan;
            }
        }
        this.miniCarteT.updateArt();
    }

    /// <summary>
    /// Public route to activer that skips the energy comparison made in priseDeControle.
    /// </summary>
    public void activerSpeedDebug(string acteur)
    {
        this.activer(acteur);
    }

    /// <summary>
    /// Hands the tower to a camp, applying the side effects each camp brings with it.
    /// </summary>
    private void activer(string acteur)
    {
        // Analytics events are sent only from built players, never in the editor, and never for
        // the neutral camp.
        if (!Application.isEditor && acteur != "lyoko")
        {
            string eventName = "activationTour";
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // The sector label joins the one-based sector and the territory name, so sector 0 of a
            // territory named X is reported as "1_X".
            dictionary.Add("tour_sector", (this.ID_de_secteur + 1).ToString() + "_" + this.getTerritoire().Nom);
            dictionary.Add("territoire", this.getTerritoire().Nom);
            dictionary.Add("par", acteur);
            Analytics.CustomEvent(eventName, dictionary);
        }
        Debug.Log((this.ID_de_secteur + 1).ToString() + "_" + this.getTerritoire().Id.ToString());
        if (acteur == "jeremie" && this.spectre != null)
        {
            this.spectre.raz();
        }
        // When xana takes the tower that the decryption journal is working on, the journal is
        // reset.
        if (ActionsF.journalDecrypt.tourDecryptage_IDuniv == this.ID_universel && acteur == "xana")
        {
            ActionsF.journalDecrypt.raz();
            if (VarG.ModeMission)
            {

            }
        }
        // Xana may hold only one tower at a time: when any tower is already hers, activation by
        // xana is refused with a message and this tower is returned to neutral instead.
        if (acteur == "xana" && Tour.isThereActive("xana"))
        {
            MSG.aff("xanadesactive");
            this.desactiver("lyoko");
        }
        else
        {
            this.turnsBefore_Redefending = 0;
            this.activation = acteur;
            Debug.Log("tour " + this.ID_universel + " activée par " + acteur);
            this.blipPriseDeControle = false;
            this.energieProfile.rendreEnergie(true, false);
            this.majGraph(true);

            if (ActionsF.superscan.autoSuperscann)
            {
                ActionsF.superscan.afficherTour(this.ID_universel);
            }
            // For xana the camp's activation hook runs and the no-virt zone is enabled; its visual
            // effect plays only if the camera follows this tower.
            if (acteur == "xana")
            {
                Camps.xana.actAtActivation(this);
                if (ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget == this.transform)
                {
                    this.zoneNoVirtAFF(true);
                }
                this.zoneNoVirtDistance.SetActive(true);
            }
        }
        this.miniCarteT.updateArt();
    }

    /// <summary>
    /// Gives a held tower to acteur, neutral by default, clearing its spectre and energy and
    /// alerting the superscan. A tower that is already neutral only has its no-virt zone hidden and
    /// its colour refreshed.
    /// </summary>
    public void desactiver(string acteur = "lyoko")
    {
        if (this.activation != "lyoko")
        {
            if (this.spectre != null)
            {
                this.spectre.raz();
            }
            // Xana losing the tower switches its no-virt effect off first, so it is restarted
            // cleanly if acteur is xana again.
            if (this.activation == "xana")
            {
                this.zoneNoVirtAFF(false);
                this.zoneNoVirtDistance.SetActive(false);
            }
            // With acteur "xana" the tower ends up held by xana with the no-virt zone shown; any
            // other acteur leaves the zone hidden.
            if (acteur == "xana")
            {
                if (ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget == this.transform)
                {
                    this.zoneNoVirtAFF(true);
                }
                this.zoneNoVirtDistance.SetActive(true);
            }
            else
            {
                this.zoneNoVirtDistance.SetActive(false);
            }
            this.energieProfile.rendreEnergie(true, true);
            this.activation = acteur;
            ActionsF.superscan.alertedesactivation(this.ID_universel);
            this.blipPriseDeControle = false;
            Debug.Log("DESACTIVE tour" + this.ID_universel);
            // If this tower is the one powering the electrical network's charge, that charge is
            // stopped along with the deactivation.
            if (ActionsF.reseauElectrique.isThisTheActivator(ID_universel))
            {
                ActionsF.reseauElectrique.desactiverCharge();
            }
        }
        else
        {
            this.zoneNoVirtDistance.SetActive(false);
        }
        this.majGraph(true);
    }

    /// <summary>
    /// Name of the territory that getPassage leads to; use it only on sector 0 or 9 towers, since
    /// getPassage returns null for the others.
    /// </summary>
    public string getPassageNom()
    {
        return Territoire.getNom(this.getPassage().type_secteur);
    }

    /// <summary>
    /// Subtracts the damage; at 0 or below hp is clamped to 0, the tower goes neutral, regeneration
    /// starts and every guide inside it is ejected. With hp 30 and damage 50 the tower ends at 0,
    /// not -20.
    /// </summary>
    public void subirDegats(int degats)
    {
        this.hp -= degats;
        if (this.hp <= 0)
        {
            this.hp = 0;
            this.desactiver("lyoko");
            this.lancerRegeneration();
            foreach (LyokoGuide guide in LyokoGuide.liste)
            {
                if (guide.InTour && guide.id_UNIV_tourEntrable == this.ID_universel)
                {
                    guide.sortir_tour(false, false);
                }
            }
        }
    }

    public void desactiverInhibiteurs()
    {
        this.inhbiteursActifs = false;
    }

    /// <summary>
    /// Linear search matching the sector ID and the territory by name; returns null when no tower
    /// matches.
    /// </summary>
    public static Tour getTourBy_IDsecteurterritoireName(uint IDDESECTEUR, string territoireNAME)
    {
        Tour result = null;
        foreach (Tour t in Tour.liste)
        {
            if (t.ID_de_secteur == IDDESECTEUR && Territoire.getNom(t.type_secteur) == territoireNAME)
            {
                result = t;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Builds a new list of towers held by any camp other than neutral, so changing it leaves liste
    /// untouched.
    /// </summary>
    public static List<Tour> getListeToursActives()
    {
        List<Tour> actives = new List<Tour>();
        foreach (Tour t in Tour.liste)
        {
            if (t.activation != "lyoko")
            {
                actives.Add(t);
            }
        }
        return actives;
    }

    /// <summary>
    /// Makes an unavailable tower available again: adds it to listeDispo and tweens the shader's
    /// _radius2 to 50 over 15 seconds from the tower's height. A second call while available does
    /// nothing, which keeps listeDispo free of duplicates.
    /// </summary>
    public void recreate()
    {
        if (this.indispo)
        {
            this.indispo = false;
            Tour.listeDispo.Add(this);
            GetComponent<MeshRenderer>().material.SetVector("_centralspot2", new Vector4(1f, transform.parent.transform.localPosition.y + this.transform.localPosition.y, 1f, 1f));
            GetComponent<MeshRenderer>().material.DOFloat(50f, "_radius2", 15f);
        }
    }

    public bool getIndispo()
    {
        return this.indispo;
    }

    /// <summary>
    /// Resets the tower, tweens _radius2 to 65 over 10 seconds, ejects the guides inside and
    /// removes it from listeDispo. raz copies indispo from the territory first, but it is forced to
    /// true afterwards.
    /// </summary>
    public void detruire()
    {
        this.raz();
        GetComponent<MeshRenderer>().material.SetVector("_centralspot2", new Vector4(1f, transform.parent.transform.localPosition.y + this.transform.localPosition.y, 1f, 1f));
        GetComponent<MeshRenderer>().material.DOFloat(65f, "_radius2", 10f);
        foreach (LyokoGuide guide in LyokoGuide.liste)
        {
            if (guide.InTour && guide.id_UNIV_tourEntrable == this.ID_universel)
            {
                guide.sortir_tour(false, false);
            }
        }
        this.indispo = true;
        Tour.listeDispo.Remove(this);
    }

    /// <summary>
    /// Delegates to the SpectreDeTour created in initialisation.
    /// </summary>
    public void creer_renforcer_Spectre(int campOrigine = 3)
    {
        this.spectre.creerRenforcer(campOrigine);
    }

    public Supercalculateurs getSupercalcuteur()
    {
        return Supercalculateurs.getSC(this.Numero_de_Supercalculateur);
    }

    /// <summary>
    /// Clears energy, hands the tower back to neutral, restores 100 hp and the inhibitors, stops
    /// regeneration and takes availability from the territory; energy is cleared before desactiver
    /// runs.
    /// </summary>
    public void raz()
    {
        this.energieProfile.raz();
        this.desactiver("lyoko");
        this.hp = 100;
        this.inhbiteursActifs = true;
        this.stopperRegeneration();
        this.indispo = this.territoire.getIndispo();
        this.blipPriseDeControle = false;
        if (this.spectre != null)
        {
            this.spectre.raz();
        }
    }

    public Territoire getTerritoire()
    {
        return Territoire.getByID(this.type_secteur);
    }

    /// <summary>
    /// Finds the tower a passage leads to. Sector 0 links to the next available territory, wrapping
    /// from last to first, and lands on its last tower; sector 9 links to the previous one,
    /// wrapping from first to last, and lands on its first tower. With available territories A, B
    /// and C and this tower at sector 0 of C, the result is A's last tower. With fewer than two
    /// available territories the tower's own territory is used, and sectors other than 0 and 9
    /// return null.
    /// </summary>
    public Tour getPassage()
    {
        int indexTerritoire = 0;
        List<Territoire> territoiresDispo = new List<Territoire>();
        Territoire territoire = null;
        Tour result = null;
        foreach (Territoire ter in VarG.MV_lyoko.listeTerritoires)
        {
            // Unavailable territories and carthage never take part in the ring of passages.
            if (!ter.getIndispo() && ter != VarG.carthage)
            {
                if (ter == this.getTerritoire())
                {
                    // The index is read before the Add, so it equals this territory's position in
                    // territoriesDispo.
                    indexTerritoire = territoiresDispo.Count;
                }
                territoiresDispo.Add(ter);
            }
        }
        if (territoiresDispo.Count > 1)
        {
            if (this.ID_de_secteur == 0)
            {
                if (indexTerritoire == territoiresDispo.Count - 1)
                {
                    territoire = territoiresDispo[0];
                }
                else
                {
                    territoire = territoiresDispo[indexTerritoire + 1];
                }
            }
            else if (this.ID_de_secteur == 9)
            {
                if (indexTerritoire == 0)
                {
                    territoire = territoiresDispo[territoiresDispo.Count - 1];
                }
                else
                {
                    territoire = territoiresDispo[indexTerritoire - 1];
                }
            }
        }
        else
        {
            territoire = this.getTerritoire();
        }
        if (this.ID_de_secteur == 0)
        {
            result = territoire.listeTours[territoire.listeTours.Count - 1];
        }
        else if (this.ID_de_secteur == 9)
        {
            result = territoire.listeTours[0];
        }
        return result;
    }
}
