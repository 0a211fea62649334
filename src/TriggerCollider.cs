/*
 * Passes raycast mouse down, up, over and exit calls to a linked LyokoElement. For LyokoGuide
 * elements, once GameScene.initEnd is set, it also rescales itself every frame by its distance
 * from the strategic camera.
 */
using UnityEngine;

public class TriggerCollider : MonoBehaviour {
	public LyokoElement linkedLyokoElement;
	
	public virtual void OnMouseDownRaycast()
    {
    	linkedLyokoElement.OnMouseDownRaycast();
    }

    public virtual void OnMouseUpRaycast()
    {
        linkedLyokoElement.OnMouseUpRaycast();
    }
	
	public virtual void OnMouseOverRaycast()
    {
        linkedLyokoElement.OnMouseOverRaycast();
    }
	
	public virtual void OnMouseExitRaycast()
    {
        linkedLyokoElement.OnMouseExitRaycast();
    }
	
	public void Update () {
		if(GameScene.initEnd == true && linkedLyokoElement.elementType==ElementTypes.LyokoGuide){
			float distance = Vector3.Distance(ActionsF.carteVirtuelle.camStrategic.transform.position, this.transform.position);
			// The scale is a tenth of the distance, clamped to 0.6–3. For example, 20 units gives
			// 2, 4 units gives 0.6, and 50 units gives 3. Z always stays 1.
			float echelle = distance*0.1f;if(echelle<0.6f){echelle=0.6f;}if(echelle>3){echelle=3;}
			this.transform.localScale = new Vector3(echelle,echelle,1f);
		}
	}
}
