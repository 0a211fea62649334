using UnityEngine;

// La mini-carte d'une tour sur la carte virtuelle, aux couleurs du camp qui l'a activée.
public class MiniCarteTour : MiniCarte
{
	[HideInInspector]
	public Tour tour;

	public void SetTour(Tour t)
	{
		tour = t;
		linkedPoint = t;
		hasLinkedGuide = false;
		updateArt();
	}

	public void updateArt()
	{
		if (tour.isKo())
		{
			baseColor = GameScene.colorParameters.towerKo;
		}
		else
		{
			baseColor = Camps.getByName(tour.activation).towerColor;
		}
		sameWithAlpha = baseColor;
		sameWithAlpha.a = 0;
		line.SetColors(baseColor, sameWithAlpha);
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		Color couleur = baseColor;
		couleur.a = sr.color.a;
		sr.color = couleur;
	}
}
