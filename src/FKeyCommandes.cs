using System.Collections.Generic;

/// <summary>
/// Les commandes attachées aux touches F1 à F10 (name : la touche, nom : la commande tapée quand on la presse).
/// Elles sont enregistrées dans preferences.xml.
/// </summary>
public class FKeyCommandes
{
	public static List<FKeyCommandes> liste = new List<FKeyCommandes>();

	public static FKeyCommandes F1command = new FKeyCommandes("F1");
	public static FKeyCommandes F2command = new FKeyCommandes("F2");
	public static FKeyCommandes F3command = new FKeyCommandes("F3");
	public static FKeyCommandes F4command = new FKeyCommandes("F4");
	public static FKeyCommandes F5command = new FKeyCommandes("F5");
	public static FKeyCommandes F6command = new FKeyCommandes("F6");
	public static FKeyCommandes F7command = new FKeyCommandes("F7");
	public static FKeyCommandes F8command = new FKeyCommandes("F8");
	public static FKeyCommandes F9command = new FKeyCommandes("F9");
	public static FKeyCommandes F10command = new FKeyCommandes("F10");

	public string name;
	public string nom = string.Empty;

	public FKeyCommandes(string name)
	{
		this.name = name;
		liste.Add(this);
	}

	// remet toutes les touches sans commande, avant de lire les préférences
	public static void initialisation()
	{
		foreach (FKeyCommandes c in liste)
		{
			c.nom = string.Empty;
		}
	}

	// les commandes lues dans les préférences, de F1 à F10
	public static void chargerCommandes(List<string> commandes)
	{
		for (int i = 0; i < commandes.Count && i < liste.Count; i++)
		{
			liste[i].nom = commandes[i];
		}
	}

	// attache une commande à la touche F(numero) et l'enregistre
	public static void SetValue(int numero, string commande)
	{
		liste[numero - 1].nom = commande;
		XMLHandler.sauvegarderPreferences();
	}
}
