using UnityEngine;
using UnityEngine.UI;

// jauge de QTE d'un bouton de la carte com : le curseur va et vient, le clic est bon quand il est dans la zone
public class JaugeQTE : MonoBehaviour
{
	public Image curseur;//son remplissage montre la position du curseur
	public float vitesse = 1f;//allers-retours par seconde
	public float zoneDebut = 0.8f;
	public float zoneFin = 1f;

	private float temps = 0f;
	private float position = 0f;

	void OnEnable()
	{
		temps = 0f;
		position = 0f;
	}

	void Update()
	{
		temps += Time.deltaTime;
		float t = (temps * vitesse * 2f) % 2f;
		if (t <= 1f)
		{
			position = t;
		}
		else
		{
			position = 2f - t;
		}
		curseur.fillAmount = position;
	}

	public bool isGood()
	{
		return position >= zoneDebut && position <= zoneFin;
	}
}
