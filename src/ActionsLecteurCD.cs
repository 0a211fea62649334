/*
 * Drives the CD program reader, which keeps at most one program (materialization, cloning, reboot
 * or firewall) in programSelected. The cdprog procedure is initialised when opening finishes and
 * terminated when closing finishes, and closing first runs desactivation. switchprogramme is the
 * entry point for choosing programs. It refuses to act while cdprog is inactive, closes the
 * current program before another one starts, and starts the disc and bar animations only if a
 * program is still selected afterwards. Every step puts a status line in front of cdText, so the
 * newest message is at the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsLecteurCD : ActionsF {
	public FLecteurCDPrefab graph;
	public ProgramsTypes programSelected;
	public ActionsLecteurCD(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FLecteurCDPrefab>();
		// Links this window to the cdprog procedure held by GameScene.gProcedures.
		procedureLink = GameScene.gProcedures.cdprog;
	}

	public override void onOpenStarted() {
		programSelected = ProgramsTypes.nothing;
		// Playing at normalized time 1 with speed 0 freezes the disc on its last frame, while the
		// bar below is frozen on its first frame.
		graph.cdTournant.Play("cdTourneAnm", -1, 1f);
		graph.cdTournant.speed = 0f;
		graph.cdBarre.Play("cdBarreAnm", -1, 0f); ;
		graph.cdBarre.speed = 0f;
		graph.cdFondAppli.GetComponent<Image>().sprite = graph.fond1;
		graph.cdBlocBleu.SetActive(false);
		graph.cdOnde.SetActive(false);
		// The new line is put before the existing text, so the log reads newest first.
		graph.cdText.text = ".............................................................. " +
							"LOADING CD PROGRAMS LOADER...............................................................\n" +
							graph.cdText.text;
	}

	public override void onOpenFinished() {
		GameScene.gProcedures.cdprog.initialiser();
	}

	public override void onCloseStarted() {
		desactivation();
	}

	public override void onCloseFinished() {
		GameScene.gProcedures.cdprog.terminer();
	}

	public void activation() {
		// Both animations restart from frame 0 at normal speed; switchprogramme calls this only
		// when a program stays selected.
		graph.cdTournant.Play("cdTourneAnm", -1, 0f);
		graph.cdTournant.speed = 1f;
		graph.cdBarre.Play("cdBarreAnm", -1, 0f); ;
		graph.cdBarre.speed = 1f;
	}

	public void desactivation() {
		// pt is nothing here, so switchprogramme takes its first branch and closes the current
		// program's window. If cdprog is inactive, that call only shows cdprog's not-initialised
		// message, but the display reset below still runs.
		switchprogramme(ProgramsTypes.nothing);
		graph.cdTournant.Play("cdTourneAnm", -1, 1f);
		graph.cdTournant.speed = 0f;
		// The bar keeps playing from frame 0 while the disc stays frozen.
		graph.cdBarre.speed = 1;
		graph.cdBarre.Play("cdBarreAnm", -1, 0f); ;
		graph.cdFondAppli.GetComponent<Image>().sprite = graph.fond1;
		graph.cdBlocBleu.SetActive(false);
		graph.cdOnde.SetActive(false);
		graph.cdText.text = ".............................................................. " +
							"DESACTIVATING PROGRAM...............................................................\n" +
							graph.cdText.text;
	}

	public void affichePasAssezEnergie() {
	}

	public void switchprogramme(ProgramsTypes pt = ProgramsTypes.nothing) {
		if (GameScene.gProcedures.cdprog.etat) {
			// Passing nothing, or the program already selected, closes the current program's
			// window and then stores pt. For example, with mataelita selected,
			// switchprogramme(nothing) closes matAelita and leaves nothing selected.
			if (programSelected == pt || pt == ProgramsTypes.nothing) {
				switch (programSelected) {
					case ProgramsTypes.mataelita:
						ActionsF.matAelita.fermer();
						break;
					case ProgramsTypes.reboot:
						ActionsF.reboot.fermer();
						break;
 					case ProgramsTypes.cloneaelita:
 						ActionsF.clonageLG.fermer();
 						break;
					case ProgramsTypes.firewall:
						ActionsF.cadenas.fermer();
						break;
				}
				graph.cdText.text = ".............................................................. " +
									"PROGRAM SWITCH: NULL...............................................................\n" +
									graph.cdText.text;
				programSelected = pt;
			}
			else {
				// Recursing with nothing always takes the first branch above, so the old program
				// is closed before the new one is stored.
				if (programSelected != ProgramsTypes.nothing) {//the program running is closed first
					switchprogramme(ProgramsTypes.nothing);
				}
				programSelected = pt;
				if (pt != ProgramsTypes.nothing) {//if new programm choosed
					switch (pt) {
						case ProgramsTypes.mataelita:
							graph.cdText.text = ".............................................................. " +
								"LOADING AELITA MATERIALIZATION PROGRAM...............................................................\n" +
								graph.cdText.text;
							ActionsF.matAelita.execution(true);
							break;
						case ProgramsTypes.cloneaelita:
							graph.cdText.text = ".............................................................. " +
								"LOADING LYOKOWARRIOR CLONING PROGRAM...............................................................\n" +
								graph.cdText.text;
							ActionsF.clonageLG.execution(true);
							break;
						case ProgramsTypes.reboot:
							// The reboot only starts if it is available and the rvlp procedure is
							// not active; otherwise a message explains the refusal.
							if (ActionsF.reboot.dispo) {
								graph.cdText.text = ".............................................................. " +
									"LOADING REBOOT ENHANCER PROGRAM...............................................................\n" +
									graph.cdText.text;
								if (GameScene.gProcedures.rvlp.isActivated()) {
									MSG.aff2(MSG.getWord("indispo") + ": " + MSG.getWord("procedure") + " " + MSG.getWName("rvlp") + " " + MSG.getWord("init"));
								}
								else {
									ActionsF.reboot.lancer();
								}
							}
							else {
 								MSG.aff("indispo");
							}
							// reboot.lancer only sets running on its first use, so a refused or
							// already-used reboot resets the selection to nothing.
							if (!ActionsF.reboot.isRunning()) {//not launched
								programSelected = ProgramsTypes.nothing;
							}
							break;
						case ProgramsTypes.firewall:
							graph.cdText.text = ".............................................................. " +
								"LOADING FIREWALL PROGRAM...............................................................\n" +
								graph.cdText.text;
							ActionsF.cadenas.execution(true);
							break;
					}
					// A refused reboot leaves nothing selected, so the animations stay stopped.
					if (programSelected != ProgramsTypes.nothing)
						activation();//rend les animations fluides

				}
				else {//else if desactive programm
					if (graph.cdFondAppli.GetComponent<Image>().sprite != graph.fond1) {
						graph.cdText.text = ".............................................................. " +
							"DESACTIVATE ALL PROGRAMS...............................................................\n " +
							graph.cdText.text;
						graph.cdFondAppli.GetComponent<Image>().sprite = graph.fond1;
					}
					desactivation();
				}
			}
		}
		else {
			// With cdprog inactive, nothing changes except for cdprog's not-initialised message.
			GameScene.gProcedures.cdprog.msg_pas_init();
		}
	}
}
