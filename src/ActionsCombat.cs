/*
 * Runs a pool of battle windows. Each window keeps its index in the static liste and uses it to
 * pick its pair of render textures, and it is marked non-recyclable while a battle runs in it.
 * battleCollide decides whether two colliding guides join an existing battle or start a new one
 * through createNewBattle, which opens the first free window and starts the scene there. Opening a
 * window also opens a com card for each warrior involved, and endCurrentBattle closes it and
 * returns it to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionsCombat : ActionsF {
	public FCombatPrefab graph;

	/// <summary>
	/// False while a battle occupies this window; createNewBattle only takes windows where it is
	/// true.
	/// </summary>
	public bool recyclable = true;
	public int numero;
	static public List<ActionsCombat> liste = new List<ActionsCombat> ();
	/// <summary>
	/// Separates the first opening of a battle, which plays the title animation in slow stages,
	/// from later reopenings.
	/// </summary>
	public bool battleInitiated = false;

	public ActionsCombat (string REFfcp="", float crdX=0f, float crdY=0f, string Nfenetre="unnamed", bool LYOKOCONNECTneed=false, int sizeX=0, int sizeY=0):base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FCombatPrefab> ();
		// numero is this window's index in liste and also indexes the GameScene render texture
		// arrays, so those arrays need at least as many entries as windows.
		numero = liste.Count;
		liste.Add (this);
		graph.initialisation(this, numero);
		if (!VarG.debugVisible) {
			graph.buttonFinish.gameObject.SetActive (false);
			graph.buttonPause.gameObject.SetActive (false);
		} else {
			graph.buttonFinish.gameObject.SetActive (true);
			graph.buttonPause.gameObject.SetActive (true);
		}
	}
	public override void onOpenCall() {
		graph.combatScene.camCards.targetTexture = GameScene.targetTextureBattleCARDSCam [numero];
		graph.combatScene.camPivotObj.camN.targetTexture = GameScene.targetTextureBattleCam [numero];
        graph.rawImage.texture = GameScene.targetTextureBattleCam[numero];
        graph.rawImageCartes.texture = GameScene.targetTextureBattleCARDSCam[numero];

        // The title animation starts at 0.1 speed, rises to 0.5 when opening starts and to 1 when
        // it finishes, only for the first opening.
        if (!battleInitiated) {
			graph.combatScene.generalTxt.anim.speed = 0.1f;
		}
	}

	public override void onOpenStarted() {
		// activation caméra
		graph.combatScene.camCards.gameObject.SetActive(true);
		graph.combatScene.camPivotObj.gameObject.SetActive(true);
		if (!battleInitiated) {
			graph.combatScene.generalTxt.anim.speed = 0.5f;
		}
		graph.battleZone.showSign = false;

		// comCards
		List<LyokoGuide> lg_list = new List<LyokoGuide> ();
		// Warriors are gathered from existing battle guides and from the guides added on both
		// sides.
		foreach (BattleGuide bg in graph.combatScene.AllBattleGuides) {
			if (bg.doExists ()) {
				if (bg.lgType == LgTypes.LyokoGuerrier) {
					lg_list.Add (bg.linkedGuide);
				}
			}
		}
		foreach (LyokoGuide lg in graph.combatScene.JeremieGuides_rajout) {
			if (lg.lgType == LgTypes.LyokoGuerrier) {
				lg_list.Add (lg);
			}
		}
		foreach (LyokoGuide lg in graph.combatScene.XanaGuides_rajout) {
			if (lg.lgType == LgTypes.LyokoGuerrier) {
				lg_list.Add (lg);
			}
		}
		foreach (LyokoGuide lg in lg_list) {
			// Warriors under Xana control and those that already have a card are skipped; cards
			// open without an error message.
			if (!LyokoGuerrier.getByName (lg.nom).controleXana) {
				if (!lg.hasComCarte ()) {
					ActionsComCarte.openFor (lg.nom, false);
				}
			}
		}
	}
	public override void onOpenFinished() {
		graph.battleZone.showSign = true;
		if (!battleInitiated) {
			graph.combatScene.generalTxt.anim.speed = 1f;
		}
		battleInitiated = true;
	}

	/// <summary>
	/// Keeps the finish and pause buttons matching VarG.debugVisible every tick, touching them only
	/// when their state differs.
	/// </summary>
	public override void updateTimers() {
		if (VarG.debugVisible) {
			if (!graph.buttonFinish.gameObject.activeSelf) {
				graph.buttonFinish.gameObject.SetActive (true);
			}
			if (!graph.buttonPause.gameObject.activeSelf) {
				graph.buttonPause.gameObject.SetActive (true);
			}
		} else {
			if (graph.buttonFinish.gameObject.activeSelf) {
				graph.buttonFinish.gameObject.SetActive (false);
			}
			if (graph.buttonPause.gameObject.activeSelf) {
				graph.buttonPause.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Cameras are turned off and unbound from their textures so the pair can be reused by the next
	/// battle in this window.
	/// </summary>
	public override void onCloseFinished() {
		graph.combatScene.camCards.gameObject.SetActive(false);
		graph.combatScene.camPivotObj.gameObject.SetActive(false);
		graph.combatScene.camCards.targetTexture = null;
		graph.combatScene.camPivotObj.camN.targetTexture = null;
	}

	static public void battleCollide(LyokoGuide executant, LyokoGuide opposant) {
		Debug.Log ("BATTLECOLLIDE / executant:"+executant.nom+" opposant:"+opposant.nom);
		// A guide outside combat joins the other's battle, along with its vehicle when it drives
		// one; when both are already fighting nothing happens.
		if (executant.en_combatEnCours && !opposant.en_combatEnCours) {
			Debug.Log ("executant.en_combatEnCours && !opposant.en_combatEnCours");
			executant.getCurrentBattle ().addBattleGuide (opposant, true);
			if (opposant.isConducteur ()) {
				executant.getCurrentBattle ().addBattleGuide (opposant._currentVehicule, true);
			}
		} else if (opposant.en_combatEnCours && !executant.en_combatEnCours) {
			Debug.Log ("opposant.en_combatEnCours && !executant.en_combatEnCours");
			opposant.getCurrentBattle ().addBattleGuide (executant, true);
			if (executant.isConducteur ()) {
				opposant.getCurrentBattle ().addBattleGuide (executant._currentVehicule, true);
			}
		} else if (!(opposant.en_combatEnCours && executant.en_combatEnCours)) {
			Debug.Log ("nouveauCombat");
			createNewBattle (executant, opposant);
		}
	}
	static public void createNewBattle(LyokoGuide executant, LyokoGuide opposant) {
		// Takes the first window that is recyclable and has etat 0; if none is free, no battle
		// starts.
		foreach (ActionsCombat ac in ActionsCombat.liste) {
			if (ac.recyclable && ac.etat == 0) {
				ac.recyclable = false;
				ac.execution(true);
				ac.graph.combatScene.initNewBattle (executant, opposant);
				break;
			}
		}
	}
	public void endCurrentBattle() {
		// Does nothing before the first opening has finished, so a window cannot be returned to
		// the pool twice.
		if (battleInitiated) {
			recyclable = true;
			battleInitiated = false;
			fermer ();
		}
	}
}
