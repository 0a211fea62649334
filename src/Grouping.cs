using UnityEngine;

// Regroupe des guides : un membre se range dans son chef (nestedIN / nestedLG), se place sur lui et le suit ;
// un passager monte ainsi sur son véhicule, des monstres forment un groupe.
public static class Grouping
{
	public static void grouper(LyokoGuide chef, LyokoGuide membre)
	{
		// A guide with itself, or a member already in this chef, is left as it is.
		if (chef == membre || membre.nestedIN == chef)
		{
			return;
		}
		degrouperDeSonChef(membre);
		// Iterates over a copy because leaving empties membre.nestedLG. Its members move to chef,
		// so groups stay one level deep; chef, if among them, only leaves.
		foreach (LyokoGuide suiveur in membre.nestedLG.ToArray())
		{
			degrouperDeSonChef(suiveur);
			if (suiveur != chef)
			{
				ranger(chef, suiveur);
			}
		}
		ranger(chef, membre);
		chef.verifApparence();
		foreach (LyokoGuide lg in chef.nestedLG)
		{
			lg.verifApparence();
		}
	}

	// sort le guide de son groupe ; si c'est un chef, ses membres sont libérés
	public static void degrouper(LyokoGuide lg)
	{
		LyokoGuide chef = lg.nestedIN;
		degrouperDeSonChef(lg);
		foreach (LyokoGuide membre in lg.nestedLG.ToArray())
		{
			degrouperDeSonChef(membre);
			membre.verifApparence();
		}
		lg.verifApparence();
		if (chef != null)
		{
			chef.verifApparence();
			foreach (LyokoGuide membre in chef.nestedLG)
			{
				membre.verifApparence();
			}
		}
	}

	private static void ranger(LyokoGuide chef, LyokoGuide membre)
	{
		membre.stopMove();
		membre.rvoController.enabled = false;
		membre.nestedIN = chef;
		chef.nestedLG.Add(membre);
		membre.transform.SetParent(chef.transform, true);
		membre.transform.localPosition = Vector3.zero;
	}

	private static void degrouperDeSonChef(LyokoGuide membre)
	{
		LyokoGuide chef = membre.nestedIN;
		if (chef == null)
		{
			return;
		}
		chef.nestedLG.Remove(membre);
		membre.nestedIN = null;
		// Without a territory the transform stays under the former chef.
		if (membre.getTerritoire() != null)
		{
			membre.transform.SetParent(membre.getTerritoire().graph.transform, true);
		}
		membre.enableRVO();
	}
}
