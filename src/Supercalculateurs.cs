using System.Collections.Generic;

// Les supercalculateurs du monde (France, Amazonie...), dans l'ordre de leur création ; chacun porte
// les dégâts que lui font les spectres de XANA, de 0 à 100.
public class Supercalculateurs
{
	public static List<Supercalculateurs> liste = new List<Supercalculateurs>();

	public string nom;

	public int seuilDegats;

	public Supercalculateurs(string NOM)
	{
		nom = NOM;
		liste.Add(this);
	}

	public static Supercalculateurs getSC(int numero)
	{
		return liste[numero];
	}

	public void subirDegats(int degats)
	{
		seuilDegats += degats;
		if (seuilDegats > 100)
		{
			seuilDegats = 100;
		}
	}

	public static void razALL()
	{
		foreach (Supercalculateurs sc in liste)
		{
			sc.seuilDegats = 0;
		}
	}
}
