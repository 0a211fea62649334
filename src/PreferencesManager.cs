using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

/// <summary>
/// Lit et écrit preferences.xml : &lt;Contenu&gt;&lt;Content&gt;&lt;Config&gt;...&lt;/Config&gt;&lt;/Content&gt;&lt;/Contenu&gt;,
/// chaque Config tenant une balise par préférence, par touche F et pour totalGamesPlayed.
/// </summary>
public class PreferencesManager
{
	public List<Config> Content = new List<Config>();

	public class Config
	{
		// les balises de la Config, dans leur ordre : nom -> texte
		public Dictionary<string, string> valeurs = new Dictionary<string, string>();
		public int totalGamesPlayed;

		// les valeurs des préférences, dans l'ordre de LevelPreference.liste
		public List<int> getIntList()
		{
			// les préférences de SavedPreferences ne s'inscrivent dans la liste qu'au premier usage de la classe
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SavedPreferences).TypeHandle);
			List<int> res = new List<int>();
			foreach (LevelPreference l in LevelPreference.liste)
			{
				string texte;
				int valeur;
				if (valeurs.TryGetValue(l.nom, out texte) && int.TryParse(texte, out valeur))
				{
					res.Add(valeur);
				}
				else
				{
					res.Add(l.currentValue);
				}
			}
			return res;
		}

		// les commandes des touches F, dans l'ordre de FKeyCommandes.liste
		public List<string> getStringList()
		{
			List<string> res = new List<string>();
			foreach (FKeyCommandes c in FKeyCommandes.liste)
			{
				string texte;
				if (valeurs.TryGetValue(c.name, out texte))
				{
					res.Add(texte);
				}
				else
				{
					res.Add(c.nom);
				}
			}
			return res;
		}
	}

	public static PreferencesManager Load(string chemin)
	{
		return LoadFromText(File.ReadAllText(chemin));
	}

	public static PreferencesManager LoadFromText(string texte)
	{
		PreferencesManager pm = new PreferencesManager();
		XElement racine = XElement.Parse(texte);
		foreach (XElement config in racine.Element("Content").Elements("Config"))
		{
			Config c = new Config();
			foreach (XElement balise in config.Elements())
			{
				c.valeurs[balise.Name.LocalName] = balise.Value;
			}
			string total;
			if (c.valeurs.TryGetValue("totalGamesPlayed", out total))
			{
				int.TryParse(total, out c.totalGamesPlayed);
			}
			pm.Content.Add(c);
		}
		return pm;
	}

	public void Save(string chemin)
	{
		XElement content = new XElement("Content");
		foreach (Config c in Content)
		{
			XElement config = new XElement("Config");
			foreach (KeyValuePair<string, string> v in c.valeurs)
			{
				config.Add(new XElement(v.Key, v.Value));
			}
			content.Add(config);
		}
		new XElement("Contenu", content).Save(chemin);
	}
}
