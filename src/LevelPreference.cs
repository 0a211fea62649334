using System.Collections.Generic;

/// <summary>
/// Une préférence enregistrée dans preferences.xml : un niveau de 0 à maxValue.
/// Chaque préférence créée s'ajoute à liste, dans l'ordre de création.
/// </summary>
public class LevelPreference
{
	public static List<LevelPreference> liste = new List<LevelPreference>();

	public string nom;
	public int currentValue;
	public int maxValue;
	public int defaultValue;
	// vrai quand le niveau 0 veut dire "aucun" (niveaux de XANA), faux quand 0 est déjà le premier niveau
	public bool zeroEstAucun;

	public LevelPreference(string nom, int maxValue, int defaultValue, bool zeroEstAucun)
	{
		this.nom = nom;
		this.maxValue = maxValue;
		this.defaultValue = defaultValue;
		this.zeroEstAucun = zeroEstAucun;
		currentValue = defaultValue;
		liste.Add(this);
	}

	// passe au niveau suivant, et revient à 0 après le dernier
	public void Increase()
	{
		if (currentValue < maxValue)
		{
			currentValue++;
		}
		else
		{
			currentValue = 0;
		}
	}

	public void resetValue()
	{
		currentValue = defaultValue;
	}

	public bool toBool()
	{
		return currentValue > 0;
	}

	// la valeur traduite, à afficher : oui/non pour un choix oui-non, sinon le nom du niveau
	public string toLevelValue(bool feminine)
	{
		string mot;
		if (maxValue == 1)
		{
			mot = currentValue == 1 ? "oui" : "non";
		}
		else if (zeroEstAucun)
		{
			mot = "niveau" + currentValue;
		}
		else
		{
			mot = "niveau" + (currentValue + 1);
		}
		if (feminine)
		{
			mot += "F";
		}
		return MSG.getWord(mot);
	}
}
