/*
 * Spectre window: maj writes a spectre's name, state, power and its supercomputer's damage
 * threshold into the text and sets the gauge from that threshold. Opening docks the gauge bar on
 * the bottom bar and loops the spectre animation, and annuler plays the end clip and sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsXanaTerrestre : ActionsF {


	public FXanaTerrestrePrefab graph;
	

	public ActionsXanaTerrestre(string REFfcp="", float crdX=0,  float crdY=0,string Nfenetre="unnamed",bool LYOKOCONNECTneed=false, int sizeX=0, int sizeY=0):base(REFfcp,crdX,crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY){
		
	}

	public override void initialisation(FContentPrefab fenetreGameObject ){
						
		graph = fenetreGameObject.GetComponent<FXanaTerrestrePrefab>();
	}

	/*
	 * DONNEES et ESTHETIQUE du Spectre
	 */

	//change les donnees 
	public void maj(SpectreDeTour sp){
		graph.TXT.text = sp.GetNom()+"\n"+
						 MSG.getWord("etatSpectre")+" : "+sp.GetEtatNom()+"\n"+
						 MSG.getWord("puissanceSpectre")+" : "+sp.puissance+"\n"+
						 MSG.getWord("seuilDegats")+" : "+sp.supercalculateurLink.seuilDegats;
        // Dividing by 100f gives a float fill: a seuilDegats of 40 gives 0.4.
        graph.sbcharge.fillAmount = sp.supercalculateurLink.seuilDegats / 100f;
    }

	public override void onOpenStarted()
    {
        graph.sbbarre.transform.SetParent(GetBarreBasse().transform, true);
        if (isTailleReduite())
        {
            graph.sbbarre.transform.localScale = new Vector3(1, 0.65f, 1);
        }
        else
        {
            graph.sbbarre.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        graph.sbbarre.transform.localPosition = new Vector3(graph.sbbarre.transform.localPosition.x, -8, 1);

        // On open the gauge reads supercomputer 0 rather than a spectre's own link.
        graph.sbcharge.fillAmount = Supercalculateurs.getSC(0).seuilDegats / 100f;
        graph.anim.Play("xana_spectreAnmLoop");
    }

    public override void onCloseFinished()
    {
        graph.anim.Play("xana_spectreAnmLoop");
    }

    public void annuler(){
		
		// The end clip and sound play only when etat is 1 or 2.
		if(etat == 1 || etat == 2){
			graph.anim.Play("xana_spectreAnmEnd");

			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonSpectreEnd);	
		}
	}
	
	


}
