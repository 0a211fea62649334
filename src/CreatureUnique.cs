using System.Collections.Generic;
using UnityEngine;

// Une créature de XANA dont une seule peut paraître par partie (méduse, gardien, kolosse...) : ses pouvoirs
// sont portés par la scène de jeu. uniqueCree dit qu'elle a déjà été créée ; razCompteur la rend de nouveau disponible.
public class CreatureUnique : MonoBehaviour
{
	public static List<CreatureUnique> liste = new List<CreatureUnique>();

	public bool uniqueCree;

	void Awake()
	{
		liste.Add(this);
	}

	void OnDestroy()
	{
		liste.Remove(this);
	}

	public void razCompteur()
	{
		uniqueCree = false;
	}

	// dévirtualise la créature de ce nom si elle est sur Lyoko
	protected void detruireGuide(string nomCreature)
	{
		LyokoGuide creature = LyokoGuide.getByName(nomCreature);
		if (creature != null && !creature.recyclable && !creature.enDestruction)
		{
			creature.devirtualiser();
		}
	}
}
