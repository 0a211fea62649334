// What the game's prefabs hold beyond their script and its placeholders, as Unity's prefab assets
// would: the lists the scripts index or go through, filled with children carrying the components
// the code takes from them, and the components the code takes with GetComponent on a field's
// object. Registered in Resources.prefabSetups under the last part of the prefab's path.
using System;
using System.Collections.Generic;
using Pathfinding;
using Pathfinding.RVO;
using UnityEngine;
using UnityEngine.UI;

public static class Prefabs
{
    public static void RegisterAll()
    {
        Resources.prefabSetups["FTransitionPrefab"] = TransitionPrefab;
        Resources.prefabSetups["FScannersPrefab"] = ScannersPrefab;
        Resources.prefabSetups["FOvervehiculePrefab"] = OvervehiculePrefab;
        Resources.prefabSetups["FComCartePrefab"] = ComCartePrefab;
        Resources.prefabSetups["FCarteVirtuellePrefab"] = CarteVirtuellePrefab;
        Resources.prefabSetups["FHelpPrefab"] = HelpPrefab;
        Resources.prefabSetups["FKiwiPrefab"] = KiwiPrefab;
        Resources.prefabSetups["FKadikeonPrefab"] = KadikeonPrefab;
        // The superscan's button that locates the shown tower on the virtual map.
        Resources.prefabSetups["FSuperscanPrefab"] = go => Scenes.Wire(Child(go, "locateButton"), go.GetComponent<FSuperscanPrefab>(), "callLocateButton");
        Resources.prefabSetups["Fenetre"] = FenetrePrefab;
        foreach (string overv in new[] { "overbike", "overboard", "overwing" })
        {
            Resources.prefabSetups[overv + "_UHD"] = go => OvervehiculeUHD(go, overv);
        }
        Resources.prefabSetups["CombatScenePrefab"] = CombatScenePrefab;
        Resources.prefabSetups["PIVOT_CamCombatPrefab"] = go => go.AddComponent<PivotCam>();
        // The journal's button to the next page.
        Resources.prefabSetups["FJournalJeremiePrefab"] = go =>
        {
            FJournalJeremiePrefab f = go.GetComponent<FJournalJeremiePrefab>();
            Scenes.Wire(f.confirmButton, f, "clicConfirmButton");
            // the quit panel holds its question and its Yes and No buttons, each with its word
            GameObject yes = Child(f.panelQuit, "quitYes"), no = Child(f.panelQuit, "quitNo");
            Scenes.Wire(yes, f, "quitYes");
            Scenes.Wire(no, f, "quitNo");
            f.panelQuitAskTXT.transform.SetParent(f.panelQuit.transform, false);
            f.panelQuitYesTXT.transform.SetParent(yes.transform, false);
            f.panelQuitNoTXT.transform.SetParent(no.transform, false);
        };
        // Windows whose clip's events go to their content script: the Animator that plays the
        // clip is on the script's own object.
        Resources.prefabSetups["FCadenasPrefab"] = go => go.GetComponent<FCadenasPrefab>().mainAnm = Own(go);
        Resources.prefabSetups["FConsoleCodePrefab"] = go => go.GetComponent<FConsoleCodePrefab>().mainAnm = Own(go);
        Resources.prefabSetups["FClimScPrefab"] = go => go.GetComponent<FClimScPrefab>().mainAnim = Own(go);
        Resources.prefabSetups["FRebootPrefab"] = go => go.GetComponent<FRebootPrefab>().MainAnm = Own(go);
        Resources.prefabSetups["FXanaCodePrefab"] = go => go.GetComponent<FXanaCodePrefab>().anm = Own(go);
        Resources.prefabSetups["FXanaTerrestrePrefab"] = go => go.GetComponent<FXanaTerrestrePrefab>().anim = Own(go);
        Resources.prefabSetups["FMatAelitaPrefab"] = MatAelitaPrefab;
        Resources.prefabSetups["FCarteScannPrefab"] = go => go.GetComponent<FCarteScannPrefab>().anim = Own(go);
        // A serialized list is empty in Unity, never null: a guide clears this one even if it never
        // fought. The virtual map's camera follows a guide it centres on (FollowOnClick). The
        // pathfinding's mover and agent are on the guide's own object, so the guide is what walks.
        Resources.prefabSetups["LyokoGuidePrefab"] = go =>
        {
            LyokoGuide lg = go.GetComponent<LyokoGuide>();
            lg.objectiveSaveBeforeBattle = new List<LyokoElement>();
            go.AddComponent<FollowOnClick>();
            lg.AI = go.AddComponent<AIPath>();
            lg.rvoController = go.AddComponent<RVOController>();
        };
    }

    // The window's frame: at the left of its top bar, the buttons that minimise it and reduce its
    // size, the cross at its right; at the right of its bottom bar, the buttons that move it one
    // place up or down among the windows.
    static void FenetrePrefab(GameObject go)
    {
        Fenetre f = go.GetComponent<Fenetre>();
        Scenes.Wire(Child(f.barreh, "bhg_btn01"), f, "bhg_btn01");
        Scenes.Wire(Child(f.barreh, "bhg_btn02"), f, "bhg_btn02");
        Scenes.Wire(Child(f.barreh, "bhd_btn02"), f, "bhd_btn02");
        Scenes.Wire(Child(f.barreb, "bbd_btn01"), f, "bbd_btn01");
        Scenes.Wire(Child(f.barreb, "bbd_btn02"), f, "bbd_btn02");
    }

    // Aelita's materialisation test: the window's clip calls its content script; the model's clip
    // ends at the test's window (ActionsMatAelita.finAnimModele).
    static void MatAelitaPrefab(GameObject go)
    {
        FMatAelitaPrefab f = go.GetComponent<FMatAelitaPrefab>();
        f.MainAnim = Own(go);
        f.blocModele.gameObject.AddComponent<ClipToWindow>();
    }

    // An overvehicle's 3-D model: its clips go on to its window (ActionsOvervehicule).
    static void OvervehiculeUHD(GameObject go, string overvehicule)
    {
        Own(go);
        go.AddComponent<ClipToWindow>().overvehicule = overvehicule;
    }

    // The transition window: its nine cases (five lyoko warriors, then sectors, devirt, diffvirt,
    // virt), each showing its content when clicked, a camera and a gauge per scanner, a view per
    // sector of Lyoko (the view's inside in it), and a mesh filter per sector, named
    // "3D_<sector>" as the code looks it up.
    static void TransitionPrefab(GameObject go)
    {
        FTransitionPrefab f = go.GetComponent<FTransitionPrefab>();
        // the background's clips call VirtFond, which hands their events on to the window
        Own(f.virtFond.gameObject);
        f.transfcases = new List<TransfCase>();
        for (int i = 0; i < 9; i++)
        {
            TransfCase c = Child(go, "transfCase" + i, typeof(Image), typeof(TransfCase)).GetComponent<TransfCase>();
            c.num = i;
            Scenes.Wire(c.gameObject, c, "caseNumberVirt");
            f.transfcases.Add(c);
        }
        f.camListe = new List<GameObject>();
        f.scanJaugesListe = new List<Animator>();
        for (int i = 0; i < 3; i++)
        {
            f.camListe.Add(Child(go, "scanCam" + i, typeof(Image), typeof(Animator)));
            f.scanJaugesListe.Add(Child(go, "scanJauge" + i, typeof(Animator)).GetComponent<Animator>());
        }
        f.camSectorListe = new List<GameObject>();
        f.camSectorInsideListe = new List<GameObject>();
        f.sectorMeshFilterListe = new List<MeshFilter>();
        foreach (string sector in new[] { "montagne", "desert", "foret", "banquise", "carthage" })
        {
            GameObject cam = Child(go, "camSector_" + sector);
            f.camSectorListe.Add(cam);
            f.camSectorInsideListe.Add(Child(cam, "camSectorInside_" + sector, typeof(RawImage)));
            f.sectorMeshFilterListe.Add(Child(go, "3D_" + sector, typeof(MeshFilter)).GetComponent<MeshFilter>());
        }
    }

    // The scanners window: the display of each of the three scanners.
    static void ScannersPrefab(GameObject go)
    {
        FScannersPrefab f = go.GetComponent<FScannersPrefab>();
        f.scannersListe = new List<ScannerObject>();
        for (int i = 0; i < 3; i++)
        {
            f.scannersListe.Add(Child(go, "scanner" + i, typeof(ScannerObject)).GetComponent<ScannerObject>());
        }
    }

    // The overvehicle window's animation tells its window (an animation event) through the
    // CurrentActionLink beside its Animator.
    static void OvervehiculePrefab(GameObject go)
    {
        FOvervehiculePrefab f = go.GetComponent<FOvervehiculePrefab>();
        f.overvAnm.gameObject.AddComponent<CurrentActionLink>();
        // the materialisation's clip calls the window's content script
        f.overvMainAnm = Own(go);
    }

    // The com card's three menus, each of its kind, with its buttons numbered in order: six
    // attacks or orders in the main menu, up to six targets or actions in the secondary one, and
    // in the places' menu one a place of the largest sector (its ten towers and its limit).
    static void ComCartePrefab(GameObject go)
    {
        FComCartePrefab f = go.GetComponent<FComCartePrefab>();
        Buttons(f.menuPrincipal, TypeMenu.principale, 6);
        Buttons(f.menuSecondaire, TypeMenu.secondaire, 6);
        Buttons(f.menuSecondaireD, TypeMenu.secondaireD, 11);
    }

    static void Buttons(MenuCom menu, TypeMenu type, int count)
    {
        menu.typeM = type;
        for (int i = 0; i < count; i++)
        {
            BtnCom b = Child(menu.gameObject, "btn" + i, typeof(BtnCom)).GetComponent<BtnCom>();
            b.index = i;
            // the button's click and its cross's, as set on the prefab
            Scenes.Wire(b.btn, b, "Btn");
            Scenes.Wire(b.cross, b, "CrossBtn");
            menu.btnList.Add(b);
        }
    }

    // The virtual map's content carries an OverCheck (ActionsCarteVirtuelle takes it); its
    // locator's confirming clip calls the locator.
    static void CarteVirtuellePrefab(GameObject go)
    {
        go.AddComponent<OverCheck>();
        RawLocator loc = go.GetComponent<FCarteVirtuellePrefab>().rawLocator;
        loc.animBigBar = Own(loc.gameObject);
    }

    // The help window: its three pages and their pictures in each language, blank, named
    // "help_<language>-<page>" as the code looks them up.
    static void HelpPrefab(GameObject go)
    {
        FHelpPrefab f = go.GetComponent<FHelpPrefab>();
        f.pages = new List<Image>();
        f.spritePages = new List<Sprite>();
        for (int i = 1; i <= 3; i++)
        {
            f.pages.Add(Child(go, "page" + i, typeof(Image)).GetComponent<Image>());
            foreach (string langage in new[] { "en", "fr", "it", "es", "pl" })
            {
                f.spritePages.Add(new Sprite { name = "help_" + langage + "-" + i });
            }
        }
    }

    // The kiwi window: a button per link, named after the link it opens.
    static void KiwiPrefab(GameObject go)
    {
        FKiwiPrefab f = go.GetComponent<FKiwiPrefab>();
        foreach (string link in new[] { "help", "news", "progressionlog", "forumfr", "fb", "ask", "bugreport", "videos", "faq" })
        {
            ButtonHelp b = Child(go, link, typeof(ButtonHelp)).GetComponent<ButtonHelp>();
            Scenes.Wire(b.gameObject, b, "OnHelpButtonClick");
            f.listeBTN.Add(b);
        }
    }

    // Kadikeon's four buttons, named as BtnAction tells them apart.
    static void KadikeonPrefab(GameObject go)
    {
        for (int i = 0; i < 4; i++)
        {
            BtnAction b = Child(go, "kadikeon_btn" + i, typeof(BtnAction)).GetComponent<BtnAction>();
            Scenes.Wire(b.gameObject, b, "Btn");
        }
    }

    // A battle's scene: the places of the cards, six for Jeremie's side and six for XANA's (as
    // many as a side's frame is scaled for), three for the overvehicles, each with the Image the
    // code hides; the cards made on them go in the CartesGraph lists (empty, as Unity gives a
    // serialized list).
    static void CombatScenePrefab(GameObject go)
    {
        CombatScene cs = go.GetComponent<CombatScene>();
        cs.CartesPosJeremie = Places(cs.conteneurJeremieResize, "CartePosJeremie", 6);
        cs.CartesPosXana = Places(cs.conteneurXanaResize, "CartePosXana", 6);
        cs.CartesPosOverV = Places(cs.conteneurOverVResize, "CartePosOverV", 3);
        cs.CartesGraphJeremie = new List<CarteGraph>();
        cs.CartesGraphXana = new List<CarteGraph>();
        cs.CartesGraphOverV = new List<CarteGraph>();
        // the battle texts' clips call their own scripts
        cs.versusTxt.anim = Own(cs.versusTxt.gameObject);
        foreach (BattleTXT t in new[] { cs.attackTxt, cs.generalTxt, cs.criticTxt })
        {
            t.anim = Own(t.gameObject);
        }
    }

    static List<Transform> Places(Transform parent, string name, int count)
    {
        List<Transform> places = new List<Transform>();
        for (int i = 0; i < count; i++)
        {
            places.Add(Child(parent.gameObject, name + i, typeof(Image)).transform);
        }
        return places;
    }

    // The Animator of the object (added if it has none), whose clips' events reach its scripts.
    static Animator Own(GameObject go)
    {
        Animator a = go.GetComponent<Animator>();
        return a != null ? a : go.AddComponent<Animator>();
    }

    // A child of the prefab; its components are added once it is in the prefab, so that they do
    // not wake up (only the copies that Instantiate puts in the scene do).
    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }
}
