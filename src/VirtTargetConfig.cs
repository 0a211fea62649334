using System.Collections.Generic;
using UnityEngine;

// Les décalages essayés, du plus proche au plus lointain, autour d'un point pour y trouver une place libre
// où virtualiser ou placer un combattant : le point lui-même, puis des cercles de 3 en 3 unités.
public static class VirtTargetConfig
{
	public static List<Vector3> offsetList = creerListe();

	private static List<Vector3> creerListe()
	{
		List<Vector3> liste = new List<Vector3>();
		liste.Add(Vector3.zero);
		for (int cercle = 1; cercle <= 4; cercle++)
		{
			int nbPoints = 6 * cercle;
			for (int i = 0; i < nbPoints; i++)
			{
				float angle = i * (float)System.Math.PI * 2f / nbPoints;
				liste.Add(new Vector3((float)System.Math.Round(System.Math.Cos(angle) * 3f * cercle), 0f, (float)System.Math.Round(System.Math.Sin(angle) * 3f * cercle)));
			}
		}
		return liste;
	}
}
