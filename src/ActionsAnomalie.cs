/*
 * Keeps a static registry of anomaly windows and opens one of them on demand. Each window joins
 * liste during initialisation and takes its index there as numero, which it hands to the prefab
 * timer when opening finishes; closing resets that timer. executionMultiple is gated by the static
 * activation flag. It opens the first registered window whose etat is 0 and shows a localized
 * message picked from the report code.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class ActionsAnomalie : ActionsF {
		
		public FAnomaliePrefab graph;
        public int numero;


        /// <summary>
        /// When false, executionMultiple still logs the call but opens nothing.
        /// </summary>
        static public bool activation = true;//determine si toutes les anomalies peuvent apparaitre

        static public List<ActionsAnomalie> liste = new List<ActionsAnomalie>();



	public ActionsAnomalie(string REFfcp="", float crdX=0,  float crdY=0,string Nfenetre="unnamed",bool LYOKOCONNECTneed=false, int sizeX=0, int sizeY=0):base(REFfcp,crdX,crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY){
		
	}

	
	override public void initialisation(FContentPrefab fenetreGameObject ){
		
		
		graph = fenetreGameObject as FAnomaliePrefab;

        // numero is read before Add, so it equals the window's index in liste: the first window
        // gets 0 and the third gets 2.
        numero = liste.Count;
        liste.Add(this);


	}

	//phase d'ouverture completement finiie
	public override void onOpenFinished(){
		graph.startTimer(numero);
	}

	public override void onCloseFinished(){
		graph.razTimer();
	
	}









	public void faireSon(){
		if (isVisible()) {
			
		}
	}


    //pour declencher la fenetre d'anomalie qui convient
    static public void executionMultiple(string rapport = "")
    {
        Debug.Log("anomalieCALLED " + rapport);

        if (activation)
        {
            for (int i = 0; i < liste.Count; i++)
            {
                // Windows are checked in registration order, and only one whose etat is 0 is
                // opened.
                if (liste[i].etat == 0)
                {
                    liste[i].ouvrir();

                    // Report codes are matched exactly and each one separately; an empty or
                    // unknown code opens the window with no message.
                    if (rapport == "erreurCrdVirt")
                    {
                        MSG.aff2(MSG.getWord("virtualization") + " " + MSG.getWord("ErreurCoord") + ": " + MSG.getWord("virtCible") + " " + MSG.getWord("indispo"));
                    }
                    if (rapport == "erreurSectorVirt")
                    {
                        MSG.aff2(MSG.getWord("virtualization") + " " + MSG.getWord("ErreurCoord") + ": " + MSG.getWord("territoire") + " " + MSG.getWord("indispo"));
                    }
                    if (rapport == "scannerFrontiere")
                    {
                        MSG.aff2(MSG.getWord("scanner") + " " + MSG.getWord("indispo") + ": " + MSG.getWord("lyokog") + " " + MSG.getWord("infront"));
                    }
                    if (rapport == "materCodeFrontiere")
                    {
                        MSG.aff2(MSG.getWord("materCode") + " " + MSG.getWord("indispo") + ": " + MSG.getWord("lyokog") + " " + MSG.getWord("infront"));
                    }
                    if (rapport == "adnFrontiere")
                    {
                        MSG.aff2(MSG.getWord("ImpoAdn") + ": " + MSG.getWord("lyokog") + " " + MSG.getWord("infront"));
                    }
                    if (rapport == "visuelAelitaImpo")
                    {
                        MSG.aff2(MSG.getWName("visuelAelita") + ": " + MSG.getWord("indispo") + ": " + MSG.getWord("visuelAelitaImpo"));
                    }
                    if (rapport == "noEnergyToRecup")
                    {
                        // This case passes the key itself to MSG.aff instead of building a
                        // sentence for aff2.
                        MSG.aff("noEnergyToRecup");
                    }


                    Debug.Log("ouvertureAnomalie " + rapport);



                    // Stopping here opens at most one window per call; if every window has a
                    // non-zero etat, nothing opens and no message appears.
                    break;//1 anomalie relevee, on stoppe
                }
            }
        }

    }


}
