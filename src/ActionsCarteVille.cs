/*
 * Runs the city-map window. It has toggles for the power-grid and chemical-plant overlays, a phone
 * search over the Lyoko warriors, and a zoom level held between 1 and zoomMax. Every command first
 * goes through ouverte, which allows it only while the window is open or opening.
 * verif_Red_centrale copies whether the power-grid window reports an activating tower, and it
 * beeps when the plant turns red.
 */
using UnityEngine;

// --------------------------------------------------------------
// Carte de la ville : reseau electrique (centrale en alerte), usine chimique, telephones, zoom
// UK : the city map: power grid (power plant on alert), chemical plant, phones, zoom
// --------------------------------------------------------------

public class ActionsCarteVille : ActionsF {
	public FCarteVillePrefab graph;
	public bool reseauAffiche;
	public bool chimicalAffiche;
	public bool centraleRouge;
	/// <summary>
	/// Reset to 1 on each opening. With zoomMax 3, a third zoomer still reports x3.
	/// </summary>
	public int niveauZoom = 1;
	public static int zoomMax = 3;

	public ActionsCarteVille(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FCarteVillePrefab>();
	}

	public override void onOpenStarted() {
		niveauZoom = 1;
		verif_Red_centrale();
	}

	private bool ouverte() {
		if (etat == 1 || etat == 2) {
			return true;
		}
		// When closed or closing, the command is refused and a not-initialised message is shown.
		GameScene.gProcedures.msg_pas_init_sansNom();
		return false;
	}

	public void aff_reseau() {
		if (ouverte()) {
			reseauAffiche = !reseauAffiche;
			MSG.aff2(MSG.getWName("carte ville") + " : " + MSG.getWName("réseau électrique") + " " + MSG.getWord(reseauAffiche ? "activ" : "desactiv"));
			verif_Red_centrale();
		}
	}

	public void afficher_Chimical() {
		if (ouverte()) {
			chimicalAffiche = !chimicalAffiche;
			MSG.aff2(MSG.getWName("carte ville") + " : " + MSG.getWord("usineChimique") + " " + MSG.getWord(chimicalAffiche ? "activ" : "desactiv"));
		}
	}

	// les telephones des lyokoguerriers qui sont sur Terre
	public void recherche_telephones() {
		if (ouverte()) {
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCityMapPhoneStart);
			foreach (LyokoGuerrier lg in LyokoGuerrier.liste) {
				// Skips warriors with an empty number and those virtualised, being scanned or
				// being transferred.
				if (lg.telephoneNum != string.Empty && !lg.isVirt() && !lg.isScann() && !lg.isTransf()) {
					MSG.aff2(lg.nom + " : " + lg.telephoneNum);
				}
			}
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonCityMapPhoneFound);
		}
	}

	public void zoomer() {
		if (ouverte()) {
			if (niveauZoom < zoomMax) {
				niveauZoom++;
			}
			MSG.aff2(MSG.getWName("carte ville") + " : zoom x" + niveauZoom);
		}
	}

	public void dezoomer() {
		if (ouverte()) {
			if (niveauZoom > 1) {
				niveauZoom--;
			}
			MSG.aff2(MSG.getWName("carte ville") + " : zoom x" + niveauZoom);
		}
	}

	// la centrale passe au rouge quand une tour a lance une charge sur le reseau electrique
	public void verif_Red_centrale() {
		// A tour_IDuniversel_activante of -1 is read as no activating tower.
		bool rouge = ActionsF.reseauElectrique.tour_IDuniversel_activante != -1;
		// Beeps only on the change from normal to red, and only when the window is not closed and
		// the grid is shown. centraleRouge is updated either way, so showing the grid during an
		// existing alert does not beep.
		if (rouge && !centraleRouge && etat != 0 && reseauAffiche) {
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.bipReseauElectrique);
		}
		centraleRouge = rouge;
	}
}
