// The scenes of the game, as Unity would load them: only the root objects that the scripts find
// by name or take from the scene, with the components and lists they expect. The scripts' other
// serialized fields get the stand-in's placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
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
        Lines(Root("MenuBase", typeof(RectTransform), typeof(MenuBase)).GetComponent<MenuBase>(),
            0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 20, 21, 22, 23, 24, 25, 26);
    }

    static void GameScene_()
    {
        Root("VarG", typeof(VarG));
        Root("BanqueSonore", typeof(BanqueSonore));
        Root("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));

        GameObject stage = Root("stage", typeof(RectTransform), typeof(ColorParameters), typeof(OptimizationManager), typeof(GameScene));
        GameScene gs = stage.GetComponent<GameScene>();
        // The pause menu: the ids of MenuBaseModes.pause and of the options it opens.
        Lines(gs.menuPause, 0, 1, 2, 3, 4, 5, 6, 22);
        gs.mainCam.gameObject.AddComponent<CameraPupitreSwitch>();
        // The loader's animation, whose events tell GameScene its steps.
        gs.chargeurLoad.AddComponent<ChargeurAnimation>();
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
        GameObject haut = Root("InterfaceBoutonsHaut", typeof(RectTransform), typeof(CanvasGroup), typeof(InterfaceBoutonsHaut));
        foreach (string button in new[] { "menu", "fullscreen", "search", "sound", "screen", "terminal",
            "shortcut1", "shortcut2", "shortcut3", "shortcut4", "shortcut5", "shortcut6", "shortcut7", "shortcut8" })
        {
            GameObject b = Child(haut, button, typeof(UpperButton));
            Wire(b, b.GetComponent<UpperButton>(), "Clic");
        }
        Root("ObjectiveLineLoad", typeof(RectTransform), typeof(ObjectiveLine));
        Root("lyoko3D", typeof(Lyoko3D));
        Root("TimerSlider", typeof(RectTransform));
        // The transfer bar, and its four buttons, which BtnTransf tells apart by their names.
        GameObject barre = Root("BarreTransfert", typeof(RectTransform), typeof(CanvasGroup), typeof(Barretransfgraph));
        foreach (string button in new[] { "barreTransfert_btn", "barreTransfert_btn1", "barreTransfert_btn2", "barreTransfert_btn3" })
        {
            GameObject b = Child(barre, button, typeof(BtnTransf));
            Wire(b, b.GetComponent<BtnTransf>(), "Activer");
        }
        Root("journalJeremie3D", typeof(Jeremie3D));
        // The superscan's 3-D tower, which its rawImage shows (ActionsSuperscan finds it by name):
        // the Animator that turns it, its two halos and its model are its placeholders.
        Root("TourSuperscan", typeof(TourSuperscan));
        Root("transLG", typeof(Animator), typeof(TransLG));
        Root("RTCam_LG_virtComplete", typeof(Camera));
        Root("RTCam_LG_virt", typeof(Camera));
        Root("RTCam_LyokoMap", typeof(Camera), typeof(H_camera));
        Root("SeparatedSectorElements");
        Root("3D_sectorMeshSeparated", typeof(MeshFilter), typeof(MeshRenderer));
        // The mark on what the virtual map centres on: shown by its renderer, played by its Animator.
        GameObject fx = Root("FXtarget", typeof(MeshRenderer), typeof(Animator), typeof(TargetFX));
        fx.GetComponent<TargetFX>().MainAnim = fx.GetComponent<Animator>();
        Root("RTCam_Strategic", typeof(Camera), typeof(RtsCamera), typeof(RtsCameraMouse));
        Root("PositionCamPanorama", typeof(Camera));
        Root("RTCam_Locator", typeof(Camera));
        Root("TargetCRD", typeof(LyokoElement));
        Root("CibleOver", typeof(CibleOver));
        // The sectors of Lyoko: ten towers each (one in Carthage, the 41st, Tour.getByID(40)),
        // found in this order by Territoire.initialisation, and the named places the code asks for.
        Territory("GetTerritoireMontagne", 10, "limite");
        Territory("GetTerritoireDesert", 10, "limite");
        Territory("GetTerritoireForet", 10, "limite");
        Territory("GetTerritoireBanquise", 10);
        Territory("GetTerritoireCarthage", 1, "arena", "interface", "frameInterface");
        Root("A*Pathfinding", typeof(AstarPath), typeof(TileHandlerHelper));
    }

    // A sector: its towers (a Tour, the MeshRenderer it colours, the FollowOnClick the virtual
    // map's camera takes when it centres on one) around its centre, apart
    // from each other, its places (plain LyokoElements named as the code looks them up), its
    // ground (the terrain's art is not here: a flat box, its top at the sector's height, on the
    // layer the game's rays look for the terrain on), and its digital sea below that ground.
    static void Territory(string name, int towers, params string[] places)
    {
        GameObject go = Root(name, typeof(Territoire));
        for (int i = 0; i < towers; i++)
        {
            GameObject tour = Child(go, "tour" + (i + 1), typeof(MeshRenderer), typeof(Tour), typeof(FollowOnClick));
            float angle = i * 2f * (float)Math.PI / towers;
            tour.transform.localPosition = towers == 1 ? Vector3.zero : new Vector3(150f * (float)Math.Cos(angle), 0f, 150f * (float)Math.Sin(angle));
        }
        for (int i = 0; i < places.Length; i++)
        {
            LyokoElement e = Child(go, places[i], typeof(LyokoElement)).GetComponent<LyokoElement>();
            e.transform.localPosition = new Vector3(-300f + 60f * i, 0f, 200f);
            if (places[i] == "limite")
            {
                e.elementType = ElementTypes.Limite;
            }
        }
        BoxCollider sol = Child(go, "sol", typeof(BoxCollider)).GetComponent<BoxCollider>();
        sol.gameObject.layer = LayerMask.NameToLayer("territoireVmap");
        sol.center = new Vector3(0f, -0.5f, 0f);
        sol.size = new Vector3(1000f, 1f, 1000f);
        go.GetComponent<Territoire>().mer.transform.localPosition = new Vector3(0f, -20f, 0f);
    }

    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    // A MenuBase's ButtonLines, named "line<id>", each a Text and a Button whose click goes to
    // the ButtonLine.
    static void Lines(MenuBase mb, params int[] ids)
    {
        foreach (int id in ids)
        {
            GameObject line = Child(mb.gameObject, "line" + id, typeof(Text), typeof(Button), typeof(ButtonLine));
            ButtonLine bl = line.GetComponent<ButtonLine>();
            Wire(line, bl, "OnPointerClick");
            mb.listeButtonLines.Add(bl);
        }
    }

    // A Button on the object whose click calls target.method(), as set in the editor.
    public static void Wire(GameObject go, MonoBehaviour target, string method)
    {
        if (go.GetComponent<Button>() == null)
        {
            go.AddComponent<Button>();
        }
        ClickCall call = go.AddComponent<ClickCall>();
        call.target = target;
        call.method = method;
    }

    static GameObject Root(string name, params Type[] components)
    {
        return new GameObject(name, components);
    }
}

// The animation of the game's loader (GameScene.chargeurLoad): the events of its clip call
// GameScene.callFromChargeurAnm with the steps 1 to 5 as it plays (the background lights up,
// the bars open, the upper buttons fade in, then the game begins).
public class ChargeurAnimation : MonoBehaviour
{
    static readonly float[] eventTimes = { 0.5f, 1.5f, 2.5f, 3f, 3.5f };
    float played;
    int next;

    void OnEnable()
    {
        played = 0f;
        next = 0;
    }

    void Update()
    {
        played += Time.deltaTime;
        while (next < eventTimes.Length && played >= eventTimes[next])
        {
            next++;
            GameScene.callFromChargeurAnm(next);
        }
    }
}

// What a Button's onClick holds when set in a scene or a prefab: a script and its method to call.
public class ClickCall : MonoBehaviour
{
    [HideInInspector]
    public MonoBehaviour target;
    [HideInInspector]
    public string method;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(Call);
    }

    void Call()
    {
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
            .Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
