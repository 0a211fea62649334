/*
 * Places a target effect on a LyokoElement and restarts its animation. After endAnim runs for a
 * LyokoGuide target, it shows a blinking loop while that guide is not falling and hides while it
 * is falling.
 */
using UnityEngine;
using DG.Tweening;

public class TargetFX : LyokoElement {
	public Animator MainAnim;
	public LyokoElement targetType;
	public bool afterAnim;
	bool isAnimated;
	
	public void FX_at(LyokoElement e){
		afterAnim = false;
		isAnimated = false;
		this.GetComponent<MeshRenderer>().enabled = true;
		this.GetComponent<Animator>().enabled = true;
		
		targetType=e;
		
		// Parenting makes the effect follow the target, and the local offset puts it 0.5 above the
		// target's origin.
		gameObject.transform.SetParent(e.transform);
		gameObject.transform.localPosition = new Vector3(0,0.5f,0);
		// Layer -1 and normalised time 0 restart the state from its first frame.
		MainAnim.Play("FXtargetAnm",-1,0);
	}

//en cours d'anim
	public void endAnim(){
		if(targetType!=null && targetType.elementType==ElementTypes.LyokoGuide){
			gameObject.transform.localPosition = new Vector3(0,0.1f,0);
			afterAnim=true;
		}
	}

	
	public void Update(){
		if(afterAnim==true){
			// isAnimated makes each branch run once per change of enChute rather than every frame.
			if(isAnimated==false && targetType.GetComponent<LyokoGuide>().enChute==false){
				MainAnim.Play("FXblipLife");
				this.GetComponent<MeshRenderer>().enabled = true;
				this.GetComponent<Animator>().enabled = true;
				isAnimated=true;
			}
			if(isAnimated==true && targetType.GetComponent<LyokoGuide>().enChute==true){
				this.GetComponent<Animator>().enabled = false;
				this.GetComponent<MeshRenderer>().enabled = false;
				isAnimated=false;
			}
		}
	}
}
