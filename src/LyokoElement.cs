using UnityEngine;

// Un élément posé sur un territoire de Lyoko (guide, tour, zone de combat, cible) que la carte virtuelle
// peut survoler, sélectionner et suivre.
public class LyokoElement : MonoBehaviour
{
	public static class Guide_Camp
	{
		public const CampEnum XANA = CampEnum.xana;
	}

	public string nom = string.Empty;

	public string nomTraduit = string.Empty;

	public ElementTypes elementType;

	[HideInInspector]
	public Territoire territoire;

	private bool mouseOver;

	public Territoire getTerritoire()
	{
		return territoire;
	}

	public void setTerritoire(Territoire t)
	{
		territoire = t;
	}

	// sélectionné : la caméra stratégique de la carte virtuelle le suit
	public bool isSelected()
	{
		return ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget == transform;
	}

	public bool hasMouseOver()
	{
		return mouseOver;
	}

	public virtual void OnMouseDownRaycast()
	{
		ActionsF.carteVirtuelle.centrer(this);
	}

	public virtual void OnMouseUpRaycast()
	{
	}

	public virtual void OnMouseOverRaycast()
	{
		mouseOver = true;
		ActionsF.carteVirtuelle.affichageCible(this);
	}

	public virtual void OnMouseExitRaycast()
	{
		mouseOver = false;
		ActionsF.carteVirtuelle.desaffichageCible(this);
	}

	// quitte le territoire affiché : plus aucun de ses éléments n'est survolé ni suivi
	public static void DeselectAll(Territoire t)
	{
		if (t == null)
		{
			return;
		}
		foreach (LyokoElement e in t.graph.GetComponentsInChildren<LyokoElement>(true))
		{
			if (e.mouseOver)
			{
				e.mouseOver = false;
				ActionsF.carteVirtuelle.desaffichageCible(e);
			}
			if (e.isSelected())
			{
				ActionsF.carteVirtuelle.camStrategicRTS.EndFollow();
			}
		}
	}
}
