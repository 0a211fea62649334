/*
 * Fills the help pages each time the window opens. Every page first gets the blank sprite. A
 * sprite named help_ followed by VarG.langage, a dash and the page's one-based index then replaces
 * it.
 */
using UnityEngine;

// --------------------------------------------------------------	
// Help Window	
// Gerer la fenêtre d'Aide	
// UK : Manage the Help window	
// --------------------------------------------------------------	

public class ActionsHelp : ActionsF
{

    public FHelpPrefab graph;
    public bool init;
    public int pageActuelle = 1;

    public ActionsHelp(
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
        graph = fenetreGameObject.GetComponent<FHelpPrefab>();
    }

    public override void onOpenStarted()
    {
        int a = 0;
        foreach (UnityEngine.UI.Image page in graph.pages)
        {
            // Incremented before use, so the first page looks for the suffix -1. With langage fr,
            // the second page matches help_fr-2; with no match the page stays blank.
            a++;
            page.sprite = graph.spriteBlank;
            foreach (Sprite sprite in graph.spritePages)
            {
                if (sprite.name == "help_" + VarG.langage + "-" + a)
                {
                    page.sprite = sprite;
                }
            }
        }
    }

    public override void onOpenFinished()
    {

    }

}
