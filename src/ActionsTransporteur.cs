/*
 * Transporteur window: initialisation only fetches its FTransporteurPrefab component.
 * majAffichageTerritoires hides every territory held in graphTerritoiresLISTE and then walks
 * VarG.MV_lyoko.listeTerritoires. majDot calls isInTransporteur on each warrior in
 * Transporteur.lgToSurface and Transporteur.lgToCarthage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActionsTransporteur : ActionsF {

    public FTransporteurPrefab graph;
    public bool autoFermeture;

    List<Territoire> graphTerritoiresLISTE = new List<Territoire>();

    public ActionsTransporteur(string REFfcp="", float crdX=0,  float crdY=0,string Nfenetre="unnamed",bool LYOKOCONNECTneed=false, int sizeX=0, int sizeY=0):base(REFfcp,crdX,crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY){

    }

    public override void initialisation(FContentPrefab fenetreGameObject ){

        graph = fenetreGameObject.GetComponent<FTransporteurPrefab>();
    }

    public void majAffichageTerritoires()
    {
        // The held territories are deactivated before the Lyoko list is walked.
        foreach (Territoire t in graphTerritoiresLISTE)
        {
            t.gameObject.SetActive(false);
        }

        foreach (Territoire t in VarG.MV_lyoko.listeTerritoires)
        {
            if (!t.getIndispo() && t.Nom == "carthage")
                continue;
        }
    }

    public void majDot()
    {
        foreach (LyokoGuerrier lg in Transporteur.lgToSurface)
        {
            lg.isInTransporteur();
        }
        // Both destination lists are walked, surface list first.
        foreach (LyokoGuerrier lg in Transporteur.lgToCarthage)
        {
            lg.isInTransporteur();
        }
    }

    public void endAnim()
    {
    }

    public int getdestinationCoords(Territoire destination, int XorY)
    {
        return 0;
    }

    public void envoyer(Territoire origine, Territoire destination, bool isThereMoreToCarthage)
    {
    }
}
