using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// La toile d'énergie d'une fenêtre : pleine quand l'énergie est montée, vide quand elle est retirée.
public class Toile : MonoBehaviour
{
	public Image remplissage;
	public float duree = 1f;

	public void Complete(bool anime)
	{
		remplir(1f, anime);
	}

	public void Raz(bool anime)
	{
		remplir(0f, anime);
	}

	private void remplir(float valeur, bool anime)
	{
		remplissage.DOKill();
		if (anime)
		{
			remplissage.DOFillAmount(valeur, duree);
		}
		else
		{
			remplissage.fillAmount = valeur;
		}
	}
}
