/*
 * Builds the legend window. Initialisation refills six colour lists. The first entry of each list
 * is the group key and the remaining entries are the names shown under it. A legend bloc is then
 * created for each (key, name) pair. The lists are cleared first so that repeated initialisation
 * does not grow them. Opening puts the scroll content back at its starting height.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActionsLegend : ActionsF {
	public FLegendPrefab graph;
	public bool init;
	public int pageActuelle = 1;
	public System.Collections.Generic.List<LegendBloc> discoveredMC = new System.Collections.Generic.List<LegendBloc>();
	public List<List<string>> listeEnsemble = new List<List<string>>();
	public List<string> mcGreen = new List<string>();
	public List<string> mcBlue = new List<string>();
	public List<string> mcRed = new List<string>();
	public List<string> mcYellow = new List<string>();
	public List<string> mcPurple = new List<string>();
	public List<string> mcWhite = new List<string>();
	public ActionsLegend(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FLegendPrefab>();
		listeEnsemble.Clear();
		mcBlue.Clear();
		mcGreen.Clear();
		mcYellow.Clear();
		mcRed.Clear();
		mcPurple.Clear();
		mcWhite.Clear();
		mcBlue.AddMany("blue_1", "overbike", "overwing", "overboard", "transporteur", "skidbladnir", "navskid");
		mcGreen.AddMany("green_1", "odd", "ulrich", "yumi", "william");
		mcYellow.AddMany("yellow_1", "aelita", "clone_aelita");
		mcRed.AddMany("red_1", "aelita", "odd", "ulrich", "yumi", "william", "kankrelat", "block", "frolion", "megatank", "tarentule", "manta", "rampant", "meduse", "gardien", "krabe", "rekin", "kongre", "kolosse");
		mcPurple.AddMany("purple_1", "aelita", "odd", "ulrich", "yumi", "william");
		mcWhite.AddMany("white_1", "hopper", "manta_hopper", "rampant_hopper");
		// Blocs are created in this list order: green, yellow, red, purple, blue, white. Names
		// such as aelita appear in several groups and get one bloc per group.
		listeEnsemble.AddMany(mcGreen, mcYellow, mcRed, mcPurple, mcBlue, mcWhite);
		foreach (List<string> mc in listeEnsemble) {//création
			foreach (string name in mc) {
				// Skips the key entry by comparing values, so green produces 4 blocs (odd, ulrich,
				// yumi, william) and red produces 18.
				if (name != mc[0])
					graph.createLegendBloc(mc[0], name);
			}
		}
	}

	public override void onOpenStarted() {
		// Only y is reset; the current x is kept.
		graph.contentToScroll.transform.localPosition = new Vector2(graph.contentToScroll.transform.localPosition.x, -730);//debutant du scroll
	}

	public override void onOpenFinished() {

	}


}
