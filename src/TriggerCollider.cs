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
			float b1 = Vector3.Distance(ActionsF.carteVirtuelle.camStrategic.transform.position, this.transform.position);
			float b2 = b1*0.1f;if(b2<0.6f){b2=0.6f;}if(b2>3){b2=3;}
			this.transform.localScale = new Vector3(b2,b2,1f);
		}
	}
}
