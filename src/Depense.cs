/*
 * A named energy expense with upkeep and bonus values; every constructed instance appends itself
 * to liste.
 */
using System.Collections.Generic;

public class Depense {

	public int bonus;
	public int maintien;
	public string nom = string.Empty;

	public Depense(int MAINTI = 0, string NOM = "", int BONUS = 0)
	{
		bonus = BONUS;
		maintien = MAINTI;
		nom = NOM;

		liste.Add (this);
	}

	public static List<Depense> liste = new List<Depense>();
}
