/*
 * Loads and saves preferences.xml under VarG.xmlPath. Loading first initialises FKeyCommandes,
 * creates the XML and screenshot folders, and reads the file only if it exists.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Edelweiss.Coroutine;

public class XMLHandler {


	public XMLHandler () {
		
	}

	public void LoadXML(string url){

	}

	public static void chargerPreferences(){
		// Runs before any file check, so command defaults exist even when no preferences file
		// does.
		FKeyCommandes.initialisation();
        if(!Directory.Exists(VarG.xmlPath)){
            Directory.CreateDirectory(VarG.xmlPath);
        }
		if(!Directory.Exists(VarG.screenshotPath)){
			Directory.CreateDirectory(VarG.screenshotPath);
		}
        if (File.Exists(Path.Combine(VarG.xmlPath, "preferences.xml")))	{
			PreferencesManager pm = PreferencesManager.Load(Path.Combine(VarG.xmlPath, "preferences.xml"));

			// Only the first Content entry is applied.
			SavedPreferences.chargerValuesFromXML(pm.Content[0].getIntList(), pm.Content[0].getStringList(), pm.Content[0].totalGamesPlayed);
        }
	}

	public static void sauvegarderPreferences(){
		string balises = "";
		foreach(LevelPreference l in LevelPreference.liste){
			// Each tag is prepended, so the final text lists entries in reverse order, and
			// totalGamesPlayed, added last, comes first.
			balises = "<" + l.nom + ">" + l.currentValue + "</" + l.nom + ">" + balises;
		}

		foreach(FKeyCommandes c in FKeyCommandes.liste){
			balises = "<" + c.name + ">" + c.nom + "</" + c.name + ">" + balises;
		}
		balises = "<totalGamesPlayed>" + SavedPreferences.totalGamesPlayed + "</totalGamesPlayed>" + balises;

		string contenu = "<Contenu><Content>" + "<Config>" + balises + "</Config>"+ "</Content></Contenu>";
		PreferencesManager pm = PreferencesManager.LoadFromText(contenu);
		// Creates the folder in case saving runs before chargerPreferences.
		if(!Directory.Exists(VarG.xmlPath)){
			Directory.CreateDirectory(VarG.xmlPath);
		}
		pm.Save(Path.Combine(VarG.xmlPath, "preferences.xml"));
	}

}
