/*
 * Controls the laser-arrow recharge window. Its animator is GameScene.flecheLaserAnm, assigned
 * into graph in place of the prefab's own. initialisation hides that animator, onOpenStarted shows
 * it and plays the charge clip from the start, and onCloseFinished hides it again. execution opens
 * the window when etat is 0, VarG.odd.isVirt() is true and appel_1_fois_par_virt is still false,
 * setting the flag as it does.
 */
using UnityEngine;

// --------------------------------------------------------------	
// Fleche-laser Window	
// Gerer la fenêtre de Fleche-laser	
// UK : Manage the Laser-Arrow window	
// --------------------------------------------------------------		

public class ActionsFlecheLaser : ActionsF
{

    public FFlechelaserPrefab graph;
    public int avancement;
    /// <summary>
    /// Set to true by execution when it opens the window. While it stays true, each later execution
    /// with etat 0 only shows the one-recharge message.
    /// </summary>
    public bool appel_1_fois_par_virt;

    public ActionsFlecheLaser(
                                 string REFfcp = "",
                                 float crdX = 0.0f,
                                 float crdY = 0.0f,
                                 string Nfenetre = "unnamed",
                                 bool LYOKOCONNECTneed = false,
                                 int sizeX = 0,
                                 int sizeY = 0
                                 ) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {

    }


    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FFlechelaserPrefab>();
        graph.anim = GameScene.flecheLaserAnm;
        graph.anim.gameObject.SetActive(false);
    }

    public override void onOpenStarted()
    {
        graph.anim.gameObject.SetActive(true);
        graph.anim.Play("flecheLaserCharge", -1, 0.0f);
    }

    public override void onCloseFinished()
    {
        graph.anim.gameObject.SetActive(false);
    }

    public override void execution(bool withErrorMessage = true)
    {
        if (etat == 0)
        {
            // The virtualization check comes first, so when odd is not virtualized the flag is
            // left untouched.
            if (VarG.odd.isVirt())
            {
                if (appel_1_fois_par_virt == false)
                {
                    appel_1_fois_par_virt = true;
                    ActionsF.flecheLaser.ouvrir();
                }
                else
                {
                    MSG.aff("uneSeuleRechargeFleches");
                }
            }
            else
            {
                MSG.aff2("Odd " + MSG.getWord("pasVirt"));
            }
        }
        else
        {
            // Any etat other than 0 reports the window as already open.
            MSG.affDEJAouvert(MSG.getWord("flecheLaserNOM"));
        }
    }

}
