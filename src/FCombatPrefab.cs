using UnityEngine;
using UnityEngine.UI;

public class FCombatPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public RawImage rawImage;
    public RawImage rawImageCartes;
    public CombatScene combatScene;
    public BattleZone battleZone;
    public Button buttonFinish;
    public Button buttonPause;

    /// <summary>
    /// Builds one combat from three prefabs, each named with nID so several combats can coexist;
    /// nID 2 gives "combatScene2".
    /// </summary>
    public void initialisation(ActionsCombat AC, int nID)
    {
		//init avec ID
		GameObject CSPrefab = Instantiate(Resources.Load("Autres/CombatScenePrefab")) as GameObject;
		GameObject BZPrefab = Instantiate(Resources.Load("Autres/BattleZonePrefab")) as GameObject;
		GameObject PVCamPrefab = Instantiate(Resources.Load("Autres/PIVOT_CamCombatPrefab")) as GameObject;
        
		//Add the prefabs to layers
		CSPrefab.transform.SetParent( GameScene.combatScenesContainer.transform );
		BZPrefab.transform.SetParent( GameScene.stage3D.transform );
		PVCamPrefab.transform.SetParent( GameScene.stage3D.transform );

		//Change the prefabs names
		CSPrefab.name = "combatScene" + nID;
		BZPrefab.name = "battleZone" + nID;
		PVCamPrefab.name = "battlePivotCam" + nID;

        //Init the combat scene class (which contains the battle objects)
        this.combatScene =  CSPrefab.GetComponent<CombatScene>();
        this.battleZone = BZPrefab.GetComponent<BattleZone>();
        this.battleZone.AC = AC;

        //Disable the objects
		CSPrefab.SetActive(false);
        BZPrefab.SetActive(false);
        PVCamPrefab.SetActive(false);

        // GetComponent still finds PivotCam on the inactive camera object.
        this.combatScene.init(AC, PVCamPrefab.GetComponent<PivotCam>() );
    }

    public void finishBattle()
    {
        //Everybody de-virtualizes
        foreach (BattleGuide ag in this.combatScene.XanaBattleGuides)
        {
            // Only guides that still exist are devirtualized, each with false.
            if( ag.doExists() )
            {
                ag.linkedGuide.devirtualiser(false);
            }
        }
    }

    public void pauseAllTimers()
    {
        // Toggles, so each call flips between paused and running.
        this.combatScene.timersPaused = !this.combatScene.timersPaused;
    }
}
