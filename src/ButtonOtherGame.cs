/*
 * Button that shows a translated label and, on click, shows the loading filter, leaves full screen
 * and opens its stored URL.
 */
using UnityEngine;

public class ButtonOtherGame : MonoBehaviour
{
	public UnityEngine.UI.Text texte;
	string lien;
	
	public void setTexte (string toTranslate, string newLink)
	{
		texte.text = MSG.getWord (toTranslate) + "_";
		lien = newLink;
	}
	
	public void OnPointerClick ()
	{
		MenuBase.filtreChargement.gameObject.SetActive (true);
		Screen.fullScreen = false;
		Application.OpenURL (lien);
	}
}
