/*
 * Runs a reboot sequence that can be used once until razRVLP resets it. lancer marks the reboot as
 * running, sets the reboot pause flag, hides the cursor and drops focus. It then chains fades on
 * filtreR: 1 s to black, a 2 s hold, and 2 s back. At black, the use is spent, XANA-controlled
 * virtualized warriors are xanatified, window audio is muted and the Lyoko connection is cut. When
 * the screen clears, volume and connection return and execution(true) runs. Closing clears the CD
 * selection, plays a glitch and gives focus back to the commands window.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ActionsReboot : ActionsF {
	public FRebootPrefab graph;
	public bool utilisationDejaFaite;
	private bool running;
	public bool dispo = true;
	private float savedVolume = 1f;

	public ActionsReboot(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FRebootPrefab>();
		razRVLP();
	}
	/// <summary>
	/// Makes the reboot usable again and clears running; initialisation also calls this.
	/// </summary>
	public void razRVLP() {
		utilisationDejaFaite = false;
		running = false;
	}
	public override void onCloseFinished() {
		GameScene.animCamGlitch();
		BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonRebootDistorsion);
		running = false;
		Cursor.visible = true;
		GameScene.switchFocusTo(ActionsF.commandes);
	}

	public override void onCloseStarted() {
		ActionsF.lecteurCD.switchprogramme(ProgramsTypes.nothing);
	}
	/// <summary>
	/// The CD reader reads this right after lancer to decide whether the reboot program stays
	/// selected.
	/// </summary>
	public bool isRunning() {
		return running;
	}
	public override void onOpenStarted() {
		// Playing at speed 1 and then setting speed 0 holds the animation on its first frame until
		// opening finishes.
		graph.MainAnm.speed=1f;
		graph.MainAnm.Play("RebootAnm",-1,0f);
		graph.MainAnm.speed=0f;
	}

	public override void onOpenFinished() {
		graph.MainAnm.speed=1f;
		audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonRebootCharge);
	}
	
	public void lancer() {
		Debug.Log("LANCER");
		if (!utilisationDejaFaite) {
			Debug.Log("LANCERsuite");
			running = true;
			BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonRebootShutdown);
			VarG.modePauseRebootRVLP = true;
			Cursor.visible = false;
			GameScene.filtreR.gameObject.SetActive(true);
			GameScene.filtreR.color = Color.black;
			// Opacity is set to 0 at once so the 1 s fade always starts from transparent black.
			GameScene.filtreR.DOFade(0f, 0f);
			GameScene.filtreR.DOFade(1f, 1f).OnComplete(onBlackScreen);
			GameScene.switchFocusTo(null);
		}
		else {
			// A second attempt only triggers the rebootImpoTime anomaly.
			ActionsAnomalie.executionMultiple("rebootImpoTime");
		}
	}

	public void onBlackScreen() {
		utilisationDejaFaite = true;
		foreach (LyokoGuerrier lg in LyokoGuerrier.liste) {
			if (lg.isVirt()&&lg.controleXana) {
				lg.xanatifier(true);
			}
		}
		// The current window volume is saved before it is set to -80, and onBlackDisappearEnd
		// restores it.
		BanqueSonore.Instance.mainAudioMixer.GetFloat("VolumeFenetres", out savedVolume);
		BanqueSonore.Instance.mainAudioMixer.SetFloat("VolumeFenetres", -80f);
		ActionsF.connexionLyoko.connexionFromReboot(false);
		// Fading to opacity 1 when it is already 1 acts as a 2 s wait.
		GameScene.filtreR.DOFade(1f, 2f).OnComplete(onWaitEnd);
	}

	public void onWaitEnd() {
		BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonRebootRelance);
		GameScene.filtreR.DOFade(0f, 2f).OnComplete(onBlackDisappearEnd);
	}

	public void onBlackDisappearEnd() {
		BanqueSonore.Instance.mainAudioMixer.SetFloat("VolumeFenetres", savedVolume);
		GameScene.filtreR.gameObject.SetActive(false);
		ActionsF.connexionLyoko.connexionFromReboot(true);
		VarG.modePauseRebootRVLP = false;
		execution(true);
	}
}
