/*
 * Shows or hides a UI panel by fill and position. affichage fills the Image to 1 and slides the
 * RectTransform from x 133 to x -77, and desaffichage does the reverse. Each is either tweened
 * with DOTween over ActionsComCarte.menuAnimSpeed or applied at once.
 */
using UnityEngine;
using DG.Tweening;

public class MenuSecondaire : MonoBehaviour {

	public void desaffichage(bool withAnim = true)
	{
	if(withAnim)
		{
		// Kept active while the tweens run; this branch never deactivates the object, even after
		// the fill reaches 0.
		this.gameObject.SetActive(true);

       
        this.GetComponent<UnityEngine.UI.Image>().DOFillAmount(0f, ActionsComCarte.menuAnimSpeed).SetEase(Ease.InOutSine);
		this.GetComponent<RectTransform>().DOAnchorPos(new Vector2(133f,-46f), ActionsComCarte.menuAnimSpeed, true).SetEase(Ease.InOutSine);

		}else{
			this.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
			this.gameObject.SetActive(false);
		}
	}

	public void affichage(bool withAnim = true)
	{
		this.gameObject.SetActive(true);
		if(withAnim)
		{
		this.GetComponent<RectTransform>().anchoredPosition = new Vector2(133f,-46f);
		this.GetComponent<UnityEngine.UI.Image>().DOFillAmount(1f, ActionsComCarte.menuAnimSpeed).SetEase(Ease.InOutSine);
		this.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-77f,-46f), ActionsComCarte.menuAnimSpeed, true).SetEase(Ease.InOutSine);
		}else{
			this.GetComponent<UnityEngine.UI.Image>().fillAmount = 1f;
			this.GetComponent<RectTransform>().anchoredPosition = new Vector2(-77f,-46f);
		}
		
	}

}
