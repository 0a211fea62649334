using System.Collections.Generic;
using UnityEngine;

// Les décalages essayés autour d'un guide tombé sous la surface pour retrouver le sol au-dessus de lui :
// sa verticale, puis des cercles de 10 en 10 unités.
public static class BackToSurfaceTargetConfig
{
	public static List<Vector3> offsetList = creerListe();

	private static List<Vector3> creerListe()
	{
		List<Vector3> liste = new List<Vector3>();
		liste.Add(Vector3.zero);
		for (int cercle = 1; cercle <= 5; cercle++)
		{
			for (int i = 0; i < 8; i++)
			{
				float angle = i * (float)System.Math.PI / 4f;
				liste.Add(new Vector3((float)System.Math.Round(System.Math.Cos(angle) * 10f * cercle), 0f, (float)System.Math.Round(System.Math.Sin(angle) * 10f * cercle)));
			}
		}
		return liste;
	}
}
