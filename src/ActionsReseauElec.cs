/*
 * Tracks an electric charge counter, decompte, from 0 to 100, along with the universal ID of the
 * tower that started it (-1 for none). onTick raises the counter and onTickDecharge lowers it.
 * Both do nothing while VarG.modePause is set, and both end with update. update asks the city map
 * to run verif_Red_centrale.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ActionsReseauElec : ActionsF {
	public int tour_IDuniversel_activante = -1;
	public FReseauElecPrefab graph;
	public int decompte;

	public ActionsReseauElec(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}
	

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FReseauElecPrefab>();
	}

	public override void onCloseFinished() {
	}

	public override void onOpenStarted() {
		update();
	}

	public void activerCharge(int tour_IDuniversel) {
		tour_IDuniversel_activante = tour_IDuniversel;
		Debug.Log("TOURchargeElectrique " + tour_IDuniversel_activante);
	}

	/// <summary>
	/// Matches only the exact ID stored by activerCharge; with no activator stored, only -1
	/// matches.
	/// </summary>
	public bool isThisTheActivator(int tour_IDuniversel) {//retourne true si le controleur est celui qui avait lance le controle.
		if (tour_IDuniversel_activante == tour_IDuniversel) return true;
		return false;
	}

	public override void raz() {
		decompte = 0;
		tour_IDuniversel_activante = -1;
	}

	public void desactiverCharge() {
		tour_IDuniversel_activante = -1;
	}
	public void onTickDecharge() {
		if (!VarG.modePause) {
			// For example, decompte 2 drops to 1, and the next tick sees 1, sets it to 0 and
			// closes the window.
			if (decompte <= 1) {
				decompte = 0;
				fermer();
			}
			else {
				decompte--;
				if (etat == 1 || etat == 2) {
					if (isVisible()) {

					}
				}
			}
			update();
		}
	}

	public void onTick() {
		if (!VarG.modePause) {
			// For example, decompte 98 rises to 99, and the next tick pins it at 100. In mission
			// mode that ends the game; outside missions it only clears the activator, and the
			// counter stays at 100.
			if (decompte >= 99) {
				decompte = 100;
				if (VarG.ModeMission)
				{
					GameScene.gameOver(MSG.getWord("gameOver_explosion"), true, false);
				}
				else
					desactiverCharge();
				
			}
			else {
				decompte++;
				if (etat == 1 || etat == 2) {
					if (isVisible()) {

					}
				}
			}
			update();
		}
	}

	public void update() {
		majTXT();
		ActionsF.carteVille.verif_Red_centrale();
	}

	public void majTXT() {
	}
}
