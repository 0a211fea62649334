/*
 * Tracks pointer hover and press on a UI element. On the virtual map's collider, entering unlocks
 * camera control and sets the map cursor, and leaving relocks it and restores the default cursor.
 * A border drag locks camera control through a static flag until the drag ends.
 */
using UnityEngine;

public class OverCheck : MonoBehaviour {
	public bool isOver=false;
	static bool cursorCarte=false;

	bool isDown=false;

	public bool isCarteV_collider=false;
	public bool isCarteV_borders=false;
	public static bool dragBordersOfCarteV=false;
	public void OnPointerEnter()
	{
		isOver=true;
		// Skipped during a border drag or locate mode, so entering the map then does not unlock
		// the camera that OnBeginDrag locked.
		if(isCarteV_collider && !dragBordersOfCarteV && !ActionsF.carteVirtuelle.locateMode){
			ActionsF.carteVirtuelle.lockCamControl(false);
			Cursor.SetCursor(GameScene.cursorTextureCarte, Vector2.zero, CursorMode.Auto);
			cursorCarte=true;
			}
	}
	
	public void OnBeginDrag()
	{
		dragBordersOfCarteV=true;
		ActionsF.carteVirtuelle.lockCamControl(true);
	}
	
	public void OnEndDrag()
	{
		Cursor.lockState=CursorLockMode.None;
		dragBordersOfCarteV=false;
		if(ActionsF.carteVirtuelle.graph.rawLocator.isActiveAndEnabled) ActionsF.carteVirtuelle.lockCamControl(false);
		else ActionsF.carteVirtuelle.lockCamControl(true);
	}
	
	public void OnPointerExit()
	{
		isOver=false;
		if(isCarteV_collider)
		{
		ActionsF.carteVirtuelle.lockCamControl(true);
		Cursor.SetCursor(GameScene.cursorTextureDefault, Vector2.zero, CursorMode.Auto);
		cursorCarte=false;
		}
	}
	
	public void OnDrag()
	{
		isDown=true;
	}

	public void OnPointerDown()
	{
		isDown=true;
	}

	public void UpdateAfterLocMode()
	{
		
	}

	public void OnPointerUp()
	{
		isDown=false;
	}

}
