using UnityEngine;

// --------------------------------------------------------------
// Clonage (programme du lecteur CD) : cree un clone d'Aelita la ou elle est sur Lyoko
// UK : cloning (CD player program): makes a clone of Aelita where she stands on Lyoko
// --------------------------------------------------------------

public class ActionsClonageLG : ActionsF {
	public FClonageLGPrefab graph;
	public LyokoGuide clone;
	public EnergieNeeder energieProfile;

	public ActionsClonageLG(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FClonageLGPrefab>();
		energieProfile = new EnergieNeeder(DepensesEnergetiques.iaClone.nom, 0, string.Empty);
	}

	public override void onOpenFinished() {
		if (clone == null) {
			if (!VarG.aelita.isVirt()) {
				MSG.aff2("aelita " + MSG.getWord("pasVirt"));
			}
			else if (Camps.jeremie.energieMANAGER.sendTo(energieProfile, DepensesEnergetiques.iaClone.maintien)) {
				clone = LyokoGuide.create("clone_aelita", CRDManager.c(VarG.aelita), 0, true);
				audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonClonageConfirm);
			}
		}
	}

	public override void onCloseStarted() {
		endClone(true);
		if (ActionsF.lecteurCD.programSelected == ProgramsTypes.cloneaelita) {
			ActionsF.lecteurCD.switchprogramme(ProgramsTypes.nothing);
		}
	}

	// le clone disparait (detruit sur Lyoko ou programme arrete)
	public void endClone(bool avecMessage) {
		if (clone != null) {
			LyokoGuide c = clone;
			clone = null;
			energieProfile.rendreEnergie(true, true);
			if (!c.enDestruction && !c.recyclable) {
				c.devirtualiser(false);
			}
			if (avecMessage) {
				MSG.aff2(MSG.getWord("Mdemater") + " clone aelita");
			}
		}
		if (etat == 1 || etat == 2) {
			fermer();
		}
	}

	public override void raz() {
		clone = null;
		energieProfile.rendreEnergie(true, true);
	}
}
