using UnityEngine;
using UnityEngine.UI;

// --------------------------------------------------------------
// Graphique energie : l'energie restante de Jeremie par blocs et ce qui la consomme
// UK : the energy chart: Jeremie's remaining energy by blocks and what uses it
// --------------------------------------------------------------

public class ActionsEnergieStat : ActionsF {
	public FEnergieStatPrefab graph;
	public static int tailleBloc = 1000;

	public ActionsEnergieStat(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FEnergieStatPrefab>();
		// un bloc par tranche d'energie : sa croix apparait quand l'energie n'atteint pas la tranche
		graph.blocEnergie0.initialiser(0, 0);
		graph.blocEnergie1.initialiser(tailleBloc, tailleBloc);
		graph.blocEnergie2.initialiser(tailleBloc * 2, tailleBloc * 2);
		graph.blocEnergieUse.initialiser(0, 0);
	}

	public override void onOpenStarted() {
		majEnergieAff();
	}

	public void majEnergieAff() {
		if (etat != 0) {
			int restante = Camps.jeremie.energieMANAGER.tauxACTUEL;
			string texteRestante = MSG.getWord("energieRestante") + " : " + restante;
			graph.blocEnergie0.nomsLISTEtxt.text = texteRestante;
			graph.blocEnergie1.nomsLISTEtxt.text = texteRestante;
			graph.blocEnergie2.nomsLISTEtxt.text = texteRestante;

			string consommateurs = string.Empty;
			foreach (EnergieNeeder eN in EnergieNeeder.liste) {
				int taux = eN.listeTAUX[1];
				if (taux > 0) {
					consommateurs += eN.getName() + " : " + taux + "\n";
				}
			}
			graph.blocEnergieUse.nomsLISTEtxt.text = consommateurs;

			graph.blocEnergie0.MAJaffCroixVerif();
			graph.blocEnergie1.MAJaffCroixVerif();
			graph.blocEnergie2.MAJaffCroixVerif();
			graph.blocEnergieUse.MAJaffCroixVerif();
		}
	}
}
