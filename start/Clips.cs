// The animation events of the game's clips, as its Animator controllers would hold them: for each
// state that the code plays and whose end a method of a script on the same object handles, the
// method the clip calls and when (1 = the clip's end).
using System.Reflection;
using UnityEngine;

public static class Clips
{
    public static void RegisterAll()
    {
        // transition window: the scan's animation of the transparent lyoko warrior
        Animator.RegisterEvent("TransLG_scan", 1f, "EndAnimScan");
        // battles: the "versus" sign and the battle texts
        Animator.RegisterEvent("versusAppear", 1f, "endAnimAppear");
        Animator.RegisterEvent("versusDisappear", 1f, "endAnimDisappear");
        Animator.RegisterEvent("battleTxtAppear", 1f, "endAnimAppear");
        Animator.RegisterEvent("battleTxtDisappear", 1f, "endAnimDisappear");
        // the padlock: its clip lasts the time the window blocks the interface
        Animator.RegisterClip("cadenasAnm", ActionsCadenas.dureeBlocage);
        Animator.RegisterEvent("cadenasAnm", 1f, "setCanCloseTrue");
        // the code console's opening
        Animator.RegisterEvent("consoleCodeAnm", 1f, "startingCodeIntro");
        // the scanners' air conditioning switched on or off
        Animator.RegisterEvent("climScOn", 1f, "animEnd");
        Animator.RegisterEvent("climScOff", 1f, "animEnd");
        // windows that close themselves when their animation ends
        Animator.RegisterEvent("RebootAnm", 1f, "callAnmEndReboot");
        Animator.RegisterEvent("xanaCodeAnm", 1f, "callEndAnim");
        Animator.RegisterEvent("xana_spectreAnmEnd", 1f, "callClosure");
        // Aelita's materialisation test: the model's clip, then the window's
        Animator.RegisterEvent("matAelitaBlocAnm", 1f, "toWindow", "finAnimModele");
        Animator.RegisterEvent("matAelitaAnm", 1f, "terminer");
        // an overvehicle's materialisation
        Animator.RegisterEvent("overvCompleteAnm", 1f, "anmOverVehicleEnd");
        // an overvehicle's 3-D model appears then stands (the controller goes on to idle); its
        // disappearance, played from idle, ends the dematerialisation
        foreach (string overv in new[] { "overbike", "overboard", "overwing" })
        {
            Animator.RegisterEvent(overv + "UHDappear", 1f, "goOn", overv + "UHDidle");
            Animator.RegisterEvent(overv + "UHDdisappear", 1f, "toWindow", "endAnimDemater");
        }
        // the scan card of a devirtualisation without the transition window
        Animator.RegisterEvent("carteGraphVirt_devirt", 1f, "onEndDevirt");
        Animator.RegisterEvent("carteGraphVirt_appearReverse", 1f, "onEndDisappear");
        // the transition window's background (VirtFond hands these on to the window): the
        // virtualisation, the devirtualisation, a sector's view appearing or leaving (both end
        // showing the chosen sector), and set
        Animator.RegisterEvent("virtFondEarthLyoko_anm", 1f, "endAnimVirt");
        Animator.RegisterEvent("virtFondLyokoEarth_anm", 1f, "endAnimDevirt");
        Animator.RegisterEvent("virtFondLyokoSectorStart_anm", 1f, "changeSectorByAnim");
        Animator.RegisterEvent("virtFondLyokoSectorSetReverse_anm", 1f, "changeSectorByAnim");
        Animator.RegisterEvent("virtFondLyokoSectorSet_anm", 1f, "endChangeSector");
        // the virtual map's locator
        Animator.RegisterEvent("locatorBigBarConfirm", 1f, "locEnded");
    }
}

// Beside an Animator whose clips' events are for a window's logic (an ActionsX, which a clip
// cannot call): hands each on to the window, the one the object is in or the named overvehicle's;
// and goes on to the state that follows a clip, as the Animator controller does.
public class ClipToWindow : MonoBehaviour
{
    public string overvehicule = "";

    void toWindow(string method)
    {
        ActionsF window = overvehicule != "" ? ActionsOvervehicule.getByName(overvehicule) : GetComponentInParent<Fenetre>().actionLink;
        window.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(window, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    void goOn(string state)
    {
        GetComponent<Animator>().Play(state);
    }
}
