/*
 * Manages the inhibitor window for a tower. SETtour_ID_de_secteur and SETterritoire store the
 * tower's sector number and territory name. initialisation sets etape to 0 once per instance
 * through the init flag. onOpenFinished calls toutBloquer and, when etape is no longer 0, shows
 * the inhibiteurs_crack already-initialized message; timerHandlerD closes the window.
 */
using UnityEngine;
using System.Collections.Generic;

// --------------------------------------------------------------	
// Inhibiteurs Window	
// Gerer la fenêtre d'Inhibiteurs	
// UK : Manage the Inhibitors window	
// --------------------------------------------------------------		

public class ActionsInhibiteurs : ActionsF
{

    public FInhibiteursPrefab graph;

    public List<GameObject> listeBlocs = new List<GameObject>();
    public List<GameObject> listeClefs = new List<GameObject>();

    public int tour_ID_de_secteur;

    public string tour_secteur = string.Empty;

    public bool init;




    public ActionsInhibiteurs(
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
        graph = fenetreGameObject.GetComponent<FInhibiteursPrefab>();

        // Only the first call sets etape to 0; later calls to initialisation keep whatever value
        // etape has reached.
        if (!init)
        {
            etape = 0;
            init = true;
        }
    }

    public override void onOpenFinished()
    {

        // toutBloquer runs on every opening, before the etape check.
        toutBloquer();
        if (etape == 0)
        {
        }
        else
        {
            GameScene.gProcedures.inhibiteurs_crack.msg_deja_init();
        }

    }

    public override void onCloseFinished()
    {
    }

    public void toutBloquer()
    {

    }
    public void toutDebloquer_part1()
    {

    }
    public void SETtour_ID_de_secteur(int a)//SET
    {
        tour_ID_de_secteur = a;
    }
    public void SETterritoire(string a)
    {
        tour_secteur = a;
    }
    public void toutDebloquer_part2()
    {

    }


    private void timerHandlerD()
    {
        fermer();
    }

    private void activerBloc(GameObject mc)
    {
    }

    private void activerClef(GameObject mc)
    {
    }

    private void desactiverClef(GameObject mc)
    {
    }

    private void desactiverBloc(GameObject mc)
    {
    }

}
