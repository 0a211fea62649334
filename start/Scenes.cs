// The scenes of the game, as Unity would load them: only the root objects that the scripts find
// by name or take from the scene, with the components and lists they expect. The scripts' other
// serialized fields get the stand-in's placeholders.
using System;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void RegisterAll()
    {
        SceneSetups.Register("MenuScene", MenuScene);
        SceneSetups.Register("GameScene", GameScene_);
        // No script of the game runs in the results scene.
        SceneSetups.Register("Results", () => { });
    }

    static void MenuScene()
    {
        Root("VarG", typeof(VarG));
        Root("BanqueSonore", typeof(BanqueSonore));
        Root("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
        // The menu's buttons: the ids that MenuBase.MenuButtonAction answers (0 to 12 for the
        // lists of settings, 20 to 26 for the buttons common to all menus).
        Menu("MenuBase", 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 20, 21, 22, 23, 24, 25, 26);
    }

    static void GameScene_()
    {
        Root("VarG", typeof(VarG));
        Root("BanqueSonore", typeof(BanqueSonore));
        Root("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));

        GameObject stage = Root("stage", typeof(RectTransform), typeof(ColorParameters), typeof(OptimizationManager), typeof(GameScene));
        GameScene gs = stage.GetComponent<GameScene>();
        // The pause menu: the ids of MenuBaseModes.pause and of the options it opens.
        gs.menuPause = Menu("menuPause", 0, 1, 2, 3, 4, 5, 6, 22).GetComponent<MenuBase>();
        gs.menuPause.transform.SetParent(stage.transform, false);
        gs.mainCam.gameObject.AddComponent<CameraPupitreSwitch>();
        // The three scanners of the room; a battle camera and its cards' camera per combat
        // window (one per lyoko warrior that can fight, as the com cards).
        gs.scanographes3D_LOAD = new List<Scanographe3D>();
        gs.targetTextureBattleCamLOAD = new List<RenderTexture>();
        gs.targetTextureBattleCARDSCamLOAD = new List<RenderTexture>();
        for (int i = 0; i < 3; i++)
        {
            gs.scanographes3D_LOAD.Add(Root("scanographe" + i, typeof(Animator), typeof(Scanographe3D)).GetComponent<Scanographe3D>());
        }
        for (int i = 0; i < 5; i++)
        {
            gs.targetTextureBattleCamLOAD.Add(new RenderTexture { name = "RT_battle" + i });
            gs.targetTextureBattleCARDSCamLOAD.Add(new RenderTexture { name = "RT_battleCards" + i });
        }

        Root("fenetresContainer", typeof(RectTransform));
        Root("BackgroundInGame", typeof(Image), typeof(FondInterface));
        Root("InterfaceBoutonsHaut", typeof(CanvasGroup), typeof(InterfaceBoutonsHaut));
        Root("ObjectiveLineLoad", typeof(ObjectiveLine));
        Root("lyoko3D", typeof(Lyoko3D));
        Root("TimerSlider", typeof(RectTransform));
        Root("BarreTransfert", typeof(Barretransfgraph));
        Root("journalJeremie3D", typeof(Jeremie3D));
        Root("transLG", typeof(Animator), typeof(TransLG));
        Root("RTCam_LG_virtComplete", typeof(Camera));
        Root("RTCam_LG_virt", typeof(Camera));
        Root("RTCam_LyokoMap", typeof(Camera), typeof(H_camera));
        Root("SeparatedSectorElements");
        Root("3D_sectorMeshSeparated", typeof(MeshFilter), typeof(MeshRenderer));
        Root("FXtarget", typeof(TargetFX));
        Root("RTCam_Strategic", typeof(Camera), typeof(RtsCamera), typeof(RtsCameraMouse));
        Root("PositionCamPanorama", typeof(Camera));
        Root("RTCam_Locator", typeof(Camera));
        Root("TargetCRD");
        Root("CibleOver", typeof(CibleOver));
        Root("GetTerritoireMontagne", typeof(Territoire));
        Root("GetTerritoireDesert", typeof(Territoire));
        Root("GetTerritoireForet", typeof(Territoire));
        Root("GetTerritoireBanquise", typeof(Territoire));
        Root("GetTerritoireCarthage", typeof(Territoire));
        Root("A*Pathfinding", typeof(AstarPath), typeof(TileHandlerHelper));

        TransitionPrefab();
    }

    // What the transition window's prefab holds in its lists (placeholders leave lists empty):
    // the nine cases (five lyoko warriors, then sectors, devirt, diffvirt, virt), a camera and a
    // gauge per scanner, a view per sector of Lyoko, and the sectors' meshes named "3D_<sector>".
    static void TransitionPrefab()
    {
        FTransitionPrefab f = Resources.Load<FTransitionPrefab>("FenetresPrefabs/FTransitionPrefab");
        if (f.transfcases != null)
        {
            return;
        }
        f.transfcases = new List<TransfCase>();
        for (int i = 0; i < 9; i++)
        {
            TransfCase c = Child(f.gameObject, "transfCase" + i, typeof(TransfCase)).GetComponent<TransfCase>();
            c.num = i;
            f.transfcases.Add(c);
        }
        f.camListe = new List<GameObject>();
        f.scanJaugesListe = new List<Animator>();
        for (int i = 0; i < 3; i++)
        {
            f.camListe.Add(Child(f.gameObject, "scanCam" + i, typeof(Image), typeof(Animator)));
            f.scanJaugesListe.Add(Child(f.gameObject, "scanJauge" + i, typeof(Animator)).GetComponent<Animator>());
        }
        f.camSectorListe = new List<GameObject>();
        f.camSectorInsideListe = new List<GameObject>();
        f.sectorMeshFilterListe = new List<MeshFilter>();
        foreach (string sector in new[] { "montagne", "desert", "foret", "banquise", "carthage" })
        {
            GameObject cam = Child(f.gameObject, "camSector_" + sector);
            f.camSectorListe.Add(cam);
            f.camSectorInsideListe.Add(Child(cam, "camSectorInside_" + sector, typeof(RawImage)));
            MeshFilter mesh = Child(f.gameObject, "3D_" + sector, typeof(MeshFilter)).GetComponent<MeshFilter>();
            mesh.sharedMesh = new Mesh { name = "3D_" + sector };
            f.sectorMeshFilterListe.Add(mesh);
        }
    }

    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    // A MenuBase with its ButtonLines, named "line<id>", each a Text and a Button whose click
    // goes to the ButtonLine.
    static GameObject Menu(string name, params int[] ids)
    {
        GameObject menu = Root(name, typeof(RectTransform), typeof(MenuBase));
        MenuBase mb = menu.GetComponent<MenuBase>();
        foreach (int id in ids)
        {
            GameObject line = new GameObject("line" + id, typeof(Text), typeof(Button), typeof(ButtonLine));
            line.transform.SetParent(menu.transform, false);
            ButtonLine bl = line.GetComponent<ButtonLine>();
            line.GetComponent<Button>().onClick.AddListener(bl.OnPointerClick);
            mb.listeButtonLines.Add(bl);
        }
        return menu;
    }

    static GameObject Root(string name, params Type[] components)
    {
        return new GameObject(name, components);
    }
}
