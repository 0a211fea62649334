/*
 * Keeps one selection flag per scanner widget and applies the player's choices to the shared
 * Scanner list. initialisation builds the flags parallel to graph.scannersListe, and the selection
 * methods change them only while the window's etat is 1 or 2. selectionAction then powers or cuts
 * each selected scanner, and majApparencesScanners redraws every widget whose index exists in both
 * lists. The two lookups return 99 when no scanner matches, and the bar methods start or freeze
 * the virtualisation bar and its three circle animations.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// --------------------------------------------------------------
// Fenetre des scanners : alimentation, selection et jauges des trois scanners
// UK : the scanners window: power, selection and gauges of the three scanners
// --------------------------------------------------------------

public class ActionsScanners : ActionsF {
	public FScannersPrefab graph;
	public List<bool> selection = new List<bool>();

	public ActionsScanners(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FScannersPrefab>();
		selection.Clear();
		// One false flag is added per widget, so selection indices match graph.scannersListe
		// indices.
		foreach (ScannerObject so in graph.scannersListe) {
			selection.Add(false);
			so.barre_virt.gameObject.SetActive(false);
			so.barre_green.gameObject.SetActive(false);
		}
	}

	public override void onOpenStarted() {
		majApparencesScanners(true);
	}

	public override void raz() {
		for (int i = 0; i < selection.Count; i++) {
			selection[i] = false;
			killBarreVirt(i);
		}
		majApparencesScanners(true);
	}

	// renvoie le numero du premier scanner alimente et vide, 99 si aucun
	public int return_scannerlibre() {
		foreach (Scanner s in Scanner.liste) {
			// A scanner counts only if it is activable and its id_int is empty; the first in list
			// order wins.
			if (s.activable && s.id_int == string.Empty) {
				return s.id;
			}
		}
		return 99;
	}

	// renvoie le numero du scanner qui contient ce lyokoguerrier, 99 si aucun
	public int return_scannerid(string nomLG) {
		foreach (Scanner s in Scanner.liste) {
			if (s.id_int == nomLG) {
				return s.id;
			}
		}
		return 99;
	}

	public void majApparencesScanners(bool direct) {
		// Bounded by both lists, so a widget without a matching scanner, or a scanner without a
		// widget, is skipped.
		for (int i = 0; i < graph.scannersListe.Count && i < Scanner.liste.Count; i++) {
			ScannerObject so = graph.scannersListe[i];
			Scanner s = Scanner.getScanner(i);
			so.SetMatchingScanner(i);
			// The cover box shows while the scanner is not activable; the green bar shows only
			// when its etat is 1.
			so.box.SetActive(!s.activable);
			so.fxSelection.gameObject.SetActive(selection[i]);
			so.barre_green.gameObject.SetActive(s.etat == 1);
			so.UpdateJauges(direct);
		}
	}

	public void animerscannerpower(int id, bool direct) {
		if (id < graph.scannersListe.Count && id < Scanner.liste.Count) {
			ScannerObject so = graph.scannersListe[id];
			so.SetMatchingScanner(id);
			so.barre_green.gameObject.SetActive(Scanner.getScanner(id).etat == 1);
			so.UpdateJauges(direct);
		}
	}

	public void animerBarreVirtDevirt(int id) {
		if (id < graph.scannersListe.Count) {
			ScannerObject so = graph.scannersListe[id];
			so.barre_green.gameObject.SetActive(false);
			so.barre_virt.gameObject.SetActive(true);
			so.barre_virt.Play("barreVirtAnm", -1, 0f);
			so.cercleanim0.speed = 1f;
			so.cercleanim1.speed = 1f;
			so.cercleanim2.speed = 1f;
		}
	}

	public void killBarreVirt(int id) {
		if (id < graph.scannersListe.Count) {
			ScannerObject so = graph.scannersListe[id];
			so.barre_virt.gameObject.SetActive(false);
			so.barre_green.gameObject.SetActive(false);
			so.cercleanim0.speed = 0f;
			so.cercleanim1.speed = 0f;
			so.cercleanim2.speed = 0f;
		}
	}

	// numero : 1 a 3 ; sans forcer, la selection s'inverse
	public void selectionner(int numero, bool forcer) {
		// numero 1 maps to index 0; a number outside the list is ignored without sound.
		int i = numero - 1;
		if (etat != 1 && etat != 2) {
			GameScene.gProcedures.msg_pas_init_sansNom();
		}
		else if (i >= 0 && i < selection.Count) {
			// forcer always selects; otherwise the flag flips.
			selection[i] = forcer || !selection[i];
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonScannerSELECT);
			majApparencesScanners(false);
		}
	}

	public void selectionnerALL() {
		if (etat != 1 && etat != 2) {
			GameScene.gProcedures.msg_pas_init_sansNom();
		}
		else {
			// If every flag is set, all are cleared; otherwise all are set, so [true, false, true]
			// becomes all true.
			bool tous = !selection.Contains(false);
			for (int i = 0; i < selection.Count; i++) {
				selection[i] = !tous;
			}
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonScannerSELECT);
			majApparencesScanners(false);
		}
	}

	// alimente (true) ou coupe (false) les scanners selectionnes
	public void selectionAction(bool alimenter) {
		if (etat != 1 && etat != 2) {
			GameScene.gProcedures.msg_pas_init_sansNom();
		}
		else if (!selection.Contains(true)) {
			MSG.aff2(MSG.getWord("selection") + " " + MSG.getWord("indispo"));
		}
		else {
			for (int i = 0; i < selection.Count && i < Scanner.liste.Count; i++) {
				if (selection[i]) {
					if (alimenter) {
						Scanner.getScanner(i).brancher(false);
					}
					else {
						Scanner.getScanner(i).debrancher(false);
					}
				}
			}
			majApparencesScanners(false);
		}
	}
}
