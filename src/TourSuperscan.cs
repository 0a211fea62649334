/*
 * Animates a tower indicator made of two stacked effect meshes plus an outlined model. On a colour
 * change, one mesh slides out of the middle height while the other slides in carrying the new
 * tint, and end settles them back. If the colour has not changed, end runs at once. Blips flash
 * the outline and pulse both meshes to blipColor, then back to the upcoming colour.
 */
using UnityEngine;
using DG.Tweening;

public class TourSuperscan : MonoBehaviour {
	public float nX;
	public float nZ;
	
	public GameObject FxNew;
	public GameObject FxCurrent;
	public GameObject Modele;
	
	public Animator rotater;
	
	public Color32 newCC;
	public Color32 currentCC;
	public Color32 blipColor;
	
	// Use this for initialization
	void Start () {
		// nX and nZ are taken from FxNew's starting position so that every later move changes only
		// the height.
		rotater.speed = 0.5f;
		nX = FxNew.transform.localPosition.x;
		nZ = FxNew.transform.localPosition.z;
	}
	
	public void setUpcomingColor(Color32 c){
		newCC = c;
	}
	
	public void animDesactivation(){
		// Color32.Equals compares all four channels, so a matching colour skips the slide and goes
		// straight to end.
		if(!currentCC.Equals(newCC)){
			// FxNew comes down from upY to midY while FxCurrent sinks from midY to downY, both
			// over one second.
			FxNew.transform.localPosition = new Vector3(nX,upY,nZ);
			FxCurrent.transform.localPosition = new Vector3(nX,midY,nZ);
			FxNew.GetComponent<MeshRenderer>().material.SetColor("_TintColor", newCC);
			FxCurrent.transform.DOLocalMoveY(downY, 1f);
			FxNew.transform.DOLocalMoveY(midY, 1f).OnComplete(end);
		}else{
			end();
		}
	}
	
	public void contourCligne(){
		// Six yoyo loops of 0.15 s each, toward an outline of 0.2, give three flashes.
		Modele.GetComponent<MeshRenderer>().material.DOFloat(0.2f, "_Outline" ,0.15f).SetEase(Ease.InOutBounce).SetLoops (6,LoopType.Yoyo);
	}
	
	public void blipRegulier(){
		// The blip only plays while the tower shown by superscan is not activated by "lyoko".
		if(!Tour.getByID(ActionsF.superscan.IDUniv_tour_aff).isActivatedBy("lyoko")){
			ActionsF.superscan.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonSuperscanBip);
			Modele.GetComponent<MeshRenderer>().material.DOFloat(0.2f, "_Outline" ,0.2f).SetEase(Ease.InOutBounce);
			FxCurrent.GetComponent<MeshRenderer>().material.DOColor(blipColor,"_TintColor", 0.2f).SetEase(Ease.InOutBounce);
			// When this tween completes, endblip fades the outline back to 0 and both tints to
			// newCC.
			FxNew.GetComponent<MeshRenderer>().material.DOColor(blipColor,"_TintColor", 0.2f).SetEase(Ease.InOutBounce).OnComplete(endblip);
		}
	}
	
	public void endblip(){
		Modele.GetComponent<MeshRenderer>().material.DOFloat( 0 , "_Outline" ,0.2f).SetEase(Ease.InOutBounce);
		FxCurrent.GetComponent<MeshRenderer>().material.DOColor(newCC,"_TintColor", 0.2f).SetEase(Ease.InOutBounce);
		FxNew.GetComponent<MeshRenderer>().material.DOColor(newCC,"_TintColor", 0.2f).SetEase(Ease.InOutBounce);
	}
	
	public void animActivation(){
		if(!currentCC.Equals(newCC)){
			// This is the reverse of deactivation: FxCurrent rises from midY to upY while FxNew
			// rises from downY to midY.
			FxCurrent.transform.localPosition = new Vector3(nX,midY,nZ);
			FxNew.transform.localPosition = new Vector3(nX,downY,nZ);
			FxNew.GetComponent<MeshRenderer>().material.SetColor("_TintColor", newCC);
			FxCurrent.transform.DOLocalMoveY(upY, 1f);
			FxNew.transform.DOLocalMoveY(midY, 1f).OnComplete(end);
			ActionsF.superscan.remplissageImmediatHP(1);
		}else{
			end();
		}
	}
	
	/// <summary>
	/// Leaves FxCurrent in the middle with the new tint and parks FxNew at downY, ready for the
	/// next transition, then refreshes the superscan info.
	/// </summary>
	public void end(){
		FxCurrent.GetComponent<MeshRenderer>().material.SetColor("_TintColor", newCC);
		FxCurrent.transform.localPosition = new Vector3(nX,midY,nZ);
		FxNew.transform.localPosition = new Vector3(nX,downY,nZ);
		ActionsF.superscan.MAJ_info();
	}
	
	/// <summary>
	/// Gives both meshes the neutral tower colour and the resting positions that end uses, without
	/// refreshing the superscan info.
	/// </summary>
	public void Raz(){
		FxNew.GetComponent<MeshRenderer>().material.SetColor("_TintColor", Camps.neutre.towerColorSuperscan);
		FxCurrent.GetComponent<MeshRenderer>().material.SetColor("_TintColor", Camps.neutre.towerColorSuperscan);
		FxCurrent.transform.localPosition = new Vector3(nX,midY,nZ);
		FxNew.transform.localPosition = new Vector3(nX,downY,nZ);
	}
	
	/// <summary>
	/// The three heights are 33.1, 10.5 and -12. downY is an int and converts to float in the
	/// Vector3 and tween calls.
	/// </summary>
	public static float upY = 33.1f;
	public static float midY = 10.5f;
	public static int downY = -12;
}
