/*
 * Toolbar button whose behaviour is chosen by its GameObject name. MajName writes a label for that
 * name, some translated through MSG, and Clic plays a click sound and runs the matching action:
 * pause menu, fullscreen, search, screenshot, terminal or one of eight F-key shortcut slots. A
 * name outside that list gets no label and only the sound.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UpperButton : MonoBehaviour
{
    public Text texte;

    /// <summary>
    /// Each shortcutN button shows the nom of FKeyCommandes' FN command at the time of the call; an
    /// unknown name leaves the text unchanged.
    /// </summary>
    public void MajName()
    {
        string name = base.name;
        if (name != null)
        {
            if (name == "menu")
            {
                this.texte.text = "menu";
                return;
            }
            if (name == "fullscreen")
            {
                this.texte.text = MSG.getWord("fullscreen") + " on/off";
                return;
            }
            if (name == "search")
            {
                this.texte.text = MSG.getWord("search");
                return;
            }
            if (name == "sound")
            {
                this.texte.text = "sound on/off";
                return;
            }
            if (name == "screen")
            {
                this.texte.text = MSG.getWord("screenshot");
                return;
            }
            if (name == "terminal")
            {
                this.texte.text = "terminal";
                return;
            }
            if (name == "shortcut1")
            {
                this.texte.text = FKeyCommandes.F1command.nom;
                return;
            }
            if (name == "shortcut2")
            {
                this.texte.text = FKeyCommandes.F2command.nom;
                return;
            }
            if (name == "shortcut3")
            {
                this.texte.text = FKeyCommandes.F3command.nom;
                return;
            }
            if (name == "shortcut4")
            {
                this.texte.text = FKeyCommandes.F4command.nom;
                return;
            }
            if (name == "shortcut5")
            {
                this.texte.text = FKeyCommandes.F5command.nom;
                return;
            }
            if (name == "shortcut6")
            {
                this.texte.text = FKeyCommandes.F6command.nom;
                return;
            }
            if (name == "shortcut7")
            {
                this.texte.text = FKeyCommandes.F7command.nom;
                return;
            }
            if (name == "shortcut8")
            {
                this.texte.text = FKeyCommandes.F8command.nom;
                return;
            }
        }
    }

    /// <summary>
    /// The screenshot button gets its own sound; every other name, known or not, plays the common
    /// toolbar sound before the dispatch.
    /// </summary>
    public void Clic()
    {
        if (base.name == "screen")
        {
            BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonTakeScreenshot);
        }
        else
        {
            BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonUpperButton);
        }
        string name = base.name;
        if (name != null)
        {

            if (name == "menu")
            {
                GameScene.enablePause();
                return;
            }
            if (name == "fullscreen")
            {
                GameScene.fullscreenChange();
                return;
            }
            if (name == "search")
            {
                ActionsF.kiwi.execution(true);
                return;
            }
            if (name == "screen")
            {
                // Builds a timestamp from the local short date, short time and seconds in the
                // current culture's format, then swaps characters that do not belong in file
                // names. Underscores become dashes first, so the only underscores left come from
                // the slash and colon replacements, and spaces and commas are dropped.
                string horodatage = DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString() + DateTime.Now.Second.ToString();
                // The seconds follow the time with no separator, so a short time ending in :05
                // with 7 seconds ends in _057 after the colon swap.
                horodatage = horodatage.Replace("_", "-");
                horodatage = horodatage.Replace("/", "_");
                horodatage = horodatage.Replace(":", "_");
                horodatage = horodatage.Replace(" ", string.Empty);
                horodatage = horodatage.Replace(",", string.Empty);
                Debug.Log("toTime" + horodatage);
                // The file goes under VarG.screenshotPath with the version number in its name, and
                // filtreScreenshot is activated right after the capture request.
                Application.CaptureScreenshot(Path.Combine(VarG.screenshotPath, "IFSCL" + VarG.numeroversion.ToString() + "_" + horodatage + ".png"));
                GameScene.filtreScreenshot.SetActive(true);
                return;
            }
            if (name == "terminal")
            {
                ActionsF.commandes.execution(true);
                return;
            }
            if (name == "shortcut1")
            {
                // Shortcut buttons pass the bound command's name rather than the slot number, so
                // CallFShortcut receives the command currently assigned to that slot.
                ActionsF.commandes.CallFShortcut(FKeyCommandes.F1command.nom);
                return;
            }
            if (name == "shortcut2")
            {
                ActionsF.commandes.CallFShortcut(FKeyCommandes.F2command.nom);
                return;
            }
            if (name == "shortcut3")
            {
                ActionsF.commandes.CallFShortcut(FKeyCommandes.F3command.nom);
                return;
            }
            if (name == "shortcut4")
            {
                ActionsF.commandes.CallFShortcut(FKeyCommandes.F4command.nom);
                return;
            }
            if (name == "shortcut5")
            {
                ActionsF.commandes.CallFShortcut(FKeyCommandes.F5command.nom);
                return;
            }
            if (name == "shortcut6")
            {
                ActionsF.commandes.CallFShortcut(FKeyCommandes.F6command.nom);
                return;
            }
            if (name == "shortcut7")
            {
                ActionsF.commandes.CallFShortcut(FKeyCommandes.F7command.nom);
                return;
            }
            if (name == "shortcut8")
            {
                ActionsF.commandes.CallFShortcut(FKeyCommandes.F8command.nom);
                return;
            }
        }
    }
}
