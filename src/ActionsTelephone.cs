using UnityEngine;
using UnityEngine.UI;

// --------------------------------------------------------------
// Telephone : ou en sont les lyokoguerriers sur Terre (trajet vers l'usine, voix qui les bloquent)
// UK : the phone: where the lyoko warriors are on Earth (way to the factory, voices holding them)
// --------------------------------------------------------------

public class ActionsTelephone : ActionsF {
	public FTelephonePrefab graph;
	private string texteStatut = string.Empty;
	private string texteMvoix = string.Empty;

	public ActionsTelephone(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FTelephonePrefab>();
		graph.texteInfo.text = string.Empty;
		graph.antenne.SetActive(false);
	}

	public override void onOpenStarted() {
		MAJtextesMvoix();
		MAJphone();
	}

	// le lyokoguerrier suivi par le telephone
	private LyokoGuerrier lgSuivi() {
		return LyokoGuerrier.getByName(VarG.telephoneindic);
	}

	public void MAJphone() {
		if (etat != 0) {
			LyokoGuerrier lg = lgSuivi();
			graph.antenne.SetActive(lg != null);
			if (lg == null) {
				texteStatut = string.Empty;
			}
			else {
				string statut;
				if (lg.isVirt()) {
					statut = MSG.getWord("virtV");
				}
				else if (lg.isTransf() || lg.isScann()) {
					statut = MSG.getWord("transferV");
				}
				else if (lg.getBloqueur() != null || lg.blocageBus) {
					statut = MSG.getWord("isIndispo");
				}
				else if (lg.get_temps_arriv() > 0) {
					statut = lg.retourneUsine ? MSG.getWord("isEnRoute") : MSG.getWord("isIndispo");
				}
				else {
					statut = MSG.getWord("arriveUsine");
				}
				texteStatut = lg.nom + " (" + lg.telephoneNum + ") " + statut;
			}
			majTexte();
			MAJstatJauge();
		}
	}

	// jauge du trajet vers l'usine du lyokoguerrier suivi (le trajet part de 100)
	public void MAJstatJauge() {
		if (etat != 0) {
			LyokoGuerrier lg = lgSuivi();
			float rempli = 0f;
			if (lg != null && lg.retourneUsine) {
				rempli = Mathf.Clamp01(1f - lg.get_temps_arriv() / 100f);
			}
			graph.jaugeArrive.transform.localScale = new Vector3(rempli, 1f, 1f);
		}
	}

	// les voix qui retiennent les lyokoguerriers sur Terre
	public void MAJtextesMvoix() {
		texteMvoix = string.Empty;
		foreach (LyokoGuerrier lg in LyokoGuerrier.liste) {
			if (lg.getBloqueur() != null) {
				texteMvoix += lg.nom + " : " + lg.getBloqueur().getNom() + "\n";
			}
		}
		if (etat != 0) {
			majTexte();
		}
	}

	private void majTexte() {
		graph.texteInfo.text = texteStatut + "\n" + texteMvoix;
	}

	// un lyokoguerrier vient d'etre mis en transfert : le telephone le suit
	public void verif_isInTransition(string nomLG) {
		VarG.telephoneindic = nomLG;
		MAJphone();
	}

	public void arreteranims() {
		graph.antenne.SetActive(false);
		graph.jaugeArrive.transform.localScale = new Vector3(0f, 1f, 1f);
		audioSourceFenetre.Stop();
	}

	// minimise : plus de son ; remis en grand : on reaffiche
	public void reduireAgrandir_checkSound() {
		if (isMinimized()) {
			audioSourceFenetre.Stop();
		}
		else {
			MAJtextesMvoix();
			MAJphone();
		}
	}
}
