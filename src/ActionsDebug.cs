/*
 * Debug window that rebuilds a text dump when updateTimers runs while the window is open and
 * visible. The dump shows both energy levels, the time scale and pause, the VarG lists, every
 * scanner and the active towers. hideDEBUG and unhideDEBUG only switch the text object, so the
 * window stays open and visible carries over to later openings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// --------------------------------------------------------------
// Panneau de debug : etat des listes, de l'energie et des tours (F6 le cache / le montre)
// UK : the debug panel: state of the lists, energy and towers (F6 hides / shows it)
// --------------------------------------------------------------

public class ActionsDebug : ActionsF {
	public FDebugPrefab graph;
	/// <summary>
	/// Kept across openings: onOpenStarted applies it to the text object.
	/// </summary>
	public bool visible = true;

	public ActionsDebug(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FDebugPrefab>();
		graph.texte.text = string.Empty;
	}

	public override void onOpenStarted() {
		graph.texte.gameObject.SetActive(visible);
		updateTimers();
	}

	public void hideDEBUG() {
		visible = false;
		graph.texte.gameObject.SetActive(false);
	}

	public void unhideDEBUG() {
		visible = true;
		graph.texte.gameObject.SetActive(true);
		updateTimers();
	}

	public override void updateTimers() {
		// Skipped while closed or hidden, so nothing is built then. unhideDEBUG refreshes straight
		// away so the text is not stale.
		if (etat != 0 && visible) {
			string t = "energie jeremie " + Camps.jeremie.energieMANAGER.tauxACTUEL + " / xana " + Camps.xana.energieMANAGER.tauxACTUEL + "\n";
			t += "timeScale " + Time.timeScale + "  pause " + VarG.modePause + "\n";
			// An empty list prints as its label followed by nothing.
			t += "transf " + string.Join(",", VarG.transfertliste.ToArray()) + "\n";
			t += "scann " + string.Join(",", VarG.scannliste.ToArray()) + "\n";
			t += "virt " + string.Join(",", VarG.virtliste.ToArray()) + "\n";
			t += "devirt " + string.Join(",", VarG.devirtliste.ToArray()) + "\n";
			t += "frontiere " + string.Join(",", VarG.frontiereliste.ToArray()) + "\n";
			t += "perdus " + string.Join(",", VarG.perdusliste.ToArray()) + "\n";
			foreach (Scanner s in Scanner.liste) {
				// " off" is added only for scanners that are not activable.
				t += "scanner" + s.id + " etat " + s.etat + " " + s.id_int + " " + s.puissance + "%" + (s.activable ? "" : " off") + "\n";
			}
			foreach (Tour tour in Tour.getListeToursActives()) {
				t += "tour " + tour.ID_universel + " " + tour.activation + " hp " + tour.hp + "\n";
			}
			graph.texte.text = t;
		}
	}
}
