using UnityEngine;

// Le viseur de la carte virtuelle posé au-dessus de l'élément que la souris survole.
public class CibleOver : MonoBehaviour
{
	public GameObject visuel;
	public float hauteur = 2f;
	private LyokoElement cible;

	public void SetPoint(LyokoElement le)
	{
		cible = le;
		transform.position = le.transform.position + Vector3.up * hauteur;
		visuel.SetActive(true);
	}

	// retire le viseur s'il est sur cet élément (ou, sans élément, dans tous les cas)
	public void desaff(LyokoElement le)
	{
		if (le == null || le == cible)
		{
			cible = null;
			visuel.SetActive(false);
		}
	}

	void LateUpdate()
	{
		if (cible != null)
		{
			if (cible.gameObject.activeInHierarchy)
			{
				transform.position = cible.transform.position + Vector3.up * hauteur;
			}
			else
			{
				desaff(cible);
			}
		}
	}
}
