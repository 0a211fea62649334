/*
 * Controls the materialization window. lancer starts the model test animation, finAnimModele plays
 * the main animation from its start, and terminer reports success or failure. On success it sends
 * an analytics event outside the editor, shows the green icon, starts devirtualization through the
 * transition window and marks Aelita with setInDevirt. Both closing hooks ask the CD reader to
 * clear its selection, so the reader does not keep this program selected after the window is gone.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ActionsMatAelita : ActionsF {
	public FMatAelitaPrefab graph;
	public bool terminerCheckMission;

	public ActionsMatAelita(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}


	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FMatAelitaPrefab>();
		// Cleared on every initialisation and set by every call to terminer, whatever the outcome.
		terminerCheckMission = false;
		graph.blocModele.speed = 0f;
		graph.MainAnim.speed = 0f;
	}

	public override void onOpenStarted() {
		graph.blocModele.Play("matAelitaBlocAnm", -1, 0f);
		graph.blocModele.speed = 0f;
		graph.MainAnim.Play("matAelitaAnm", -1, 0f);
		graph.MainAnim.speed = 0f;
		graph.carreauxSept.Raz(false);
	}

	public override void onCloseStarted() {
		// Clears the reader selection as soon as closing starts.
		ActionsF.lecteurCD.switchprogramme(ProgramsTypes.nothing);
	}

	public override void onCloseFinished() {
		// Clears the selection again only if this program is still the selected one.
		if (ActionsF.lecteurCD.programSelected==ProgramsTypes.mataelita) ActionsF.lecteurCD.switchprogramme(ProgramsTypes.nothing);
	}

	public void playSonPasse() {

	}

	public void playSonMiniPasse() {

	}

	public void lancer() {
		// States 0 and 3 refuse the test. In other states, a bloc animator speed of 1 means a test
		// is already running.
		if (etat==0||etat==3){
			MSG.aff("devImpoAelita");
		}
		else if (graph.blocModele.speed != 1f) {
			graph.blocModele.speed = 1f;
			graph.blocModele.Play("matAelitaBlocAnm", -1, 0f);
			ActionsF.matAelita.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonMaterAelitaTest);
		}
		else {
			MSG.aff("testDejaCommencer");
		}
	}


	public void finAnimModele() {
		graph.MainAnim.Play("matAelitaAnm", -1, 0f);
		graph.MainAnim.speed = 1f;
	}

	public void terminer() {
		terminerCheckMission = true;
		// Failure happens if Aelita is not virtualized, is in ADN state 3, is not in a tower, or
		// rides a vehicle that is not in a tower. Any one of these shows the red anomaly icon.
		if (!VarG.aelita.isVirt() || VarG.aelita.get_ADN_state() == 3 || (VarG.aelita.isVirt() && !VarG.aelita.getGuide().InTour) || (VarG.aelita.isVirt() && VarG.aelita.getGuide()._currentVehicule != null && !VarG.aelita.getGuide()._currentVehicule.InTour)) {
			if (VarG.aelita.isVirt() && VarG.aelita.getGuide()._currentVehicule!=null)Debug.Log("IN"+VarG.aelita.getGuide()._currentVehicule.InTour);
			graph.IconResult.sprite = GameScene.bigIconRedAnomaly;
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonMaterAelitaEchec);
		}
		else {
			// Aelita is virtualized and in a tower here, so the guide's enterable tower ID can be
			// resolved.
			Tour AelitaInTour = Tour.getByID(VarG.aelita.getGuide().id_UNIV_tourEntrable);
			if (!AelitaInTour.passage) {
				graph.IconResult.sprite = GameScene.bigIconRedAnomaly;
				audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonMaterAelitaEchec);
			}
			else {
				if (!Application.isEditor) {
					string eventName = "codeTerre";
					var eventData = new Dictionary<string, object>();
					// The sector index is sent 1-based: ID_de_secteur 0 becomes "1_" followed by
					// the territory name.
					eventData.Add("tour_sector", (AelitaInTour.ID_de_secteur+1).ToString()+"_"+ AelitaInTour.getTerritoire().Nom);
					eventData.Add("territoire", AelitaInTour.getTerritoire().Nom);
					UnityEngine.Analytics.Analytics.CustomEvent(eventName, eventData);
				}

				graph.IconResult.sprite = GameScene.bigIconGreenPlus;
				audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonMaterAelitaReussite);
				//fin mission
				ActionsF.transition.commencer_devirt();
				VarG.aelita.setInDevirt(false, true, false, false);
				//fin mission


			}
		}
	}
}
