/*
 * Holds the game's settings as static LevelPreference fields, plus the F-key shortcut strings and
 * a total count of games played. The settings can be reset to their defaults and saved, or filled
 * in from lists read out of XML. When the current scene is MenuScene or GameScene, loaded values
 * are then pushed into the game's systems. The load step writes values by their position in
 * LevelPreference.liste, not by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SavedPreferences {

	public static LevelPreference quality = new LevelPreference("quality", 3, 1, false);
	public static LevelPreference motionBlur = new LevelPreference("motionBlur", 1, 0, false);
	public static LevelPreference camSensibility = new LevelPreference("camSensibility", 3, 2, false);
	public static LevelPreference langageID = new LevelPreference("langageID", 4, 0, false);
	public static LevelPreference chosenOperator = new LevelPreference("chosenOperator", 4, 5, false);

	public static LevelPreference autoConnexionLyoko = new LevelPreference("autoConnexionLyoko" ,1, 1, false);
	public static LevelPreference autoConnexionCoeurVirtuel = new LevelPreference("autoConnexionCoeurVirtuel", 1, 0, false);
	public static LevelPreference lyokoOnStartup = new LevelPreference("lyokoOnStartup", 1, 1, false);
	public static LevelPreference garageSkidOnStartup = new LevelPreference("garageSkidOnStartup", 1, 0, false);
	public static LevelPreference skidbladnirOnStartup = new LevelPreference("skidbladnirOnStartup", 1, 0, false);
	
	public static LevelPreference costumesSeason123 = new LevelPreference("costumesSeason123", 1, 1, false);
	
	public static LevelPreference williamXana = new LevelPreference("williamXana", 1, 0, false);
	public static LevelPreference franzHopperAlive = new LevelPreference("franzHopperAlive", 1, 0, false);
	public static LevelPreference aelitaOnLyoko = new LevelPreference("aelitaOnLyoko", 1, 0, false);
	public static LevelPreference kadicTrouble = new LevelPreference("kadicTrouble", 1, 0, false);
	
	public static LevelPreference xanaAttackOnStartup = new LevelPreference("xanaAttackOnStartup", 1, 0, false);
	public static LevelPreference xanaInitiativeLevel = new LevelPreference("xanaInitiativeLevel", 3, 2, true);
	public static LevelPreference xanaReactivityLevel = new LevelPreference("xanaReactivityLevel", 3, 2, true);
	public static LevelPreference xanaMonsterQuantity = new LevelPreference("xanaMonsterQuantity", 3, 2, true);
	public static LevelPreference xanaAdnAttacks = new LevelPreference("xanaAdnAttacks", 3, 0, true);
	public static LevelPreference xanaEarthAttacks = new LevelPreference("xanaEarthAttacks", 3, 2, true);
	public static LevelPreference xanaSectorAttacks = new LevelPreference("xanaSectorAttacks", 3, 0, true);
	public static LevelPreference xanaCoreAttacks = new LevelPreference("xanaCoreAttacks", 3, 0, true);
	public static LevelPreference xanaSkidbladnirAttacks = new LevelPreference("xanaSkidbladnirAttacks", 3, 0, true);
	
	public static LevelPreference xanaScyphozoaUse = new LevelPreference("xanaScyphozoaUse", 3, 0, true);
	public static LevelPreference xanaGuardianUse = new LevelPreference("xanaGuardianUse", 3, 0, true);
	public static LevelPreference xanaPolymorphUse = new LevelPreference("xanaPolymorphUse", 3, 0, true);
	public static LevelPreference xanaKolossusUse = new LevelPreference("xanaKolossusUse", 3, 0, true);
	public static LevelPreference xanaReplikaQuantity = new LevelPreference("xanaReplikaQuantity", 3, 0, true);
	
	public static LevelPreference superComputerBGNoise = new LevelPreference("superComputerBGNoise", 1, 1, false);
	public static LevelPreference difficultyLevel = new LevelPreference("difficultyLevel", 2, 1, false);
	public static LevelPreference firstlaunchFinished = new LevelPreference("firstlaunchFinished", 1, 0, false);
	
	public static LevelPreference tutoOnboardingFinished = new LevelPreference("tutoOnboardingFinished", 1, 0, false);
	public static LevelPreference tutoCommandsFinished = new LevelPreference("tutoCommandsFinished", 1, 0, false);
	public static LevelPreference tutoCamMapFinished = new LevelPreference("tutoCamMapFinished", 1, 0, false);
	public static LevelPreference tutoOldCommandsFinished = new LevelPreference("tutoOldCommandsFinished", 1, 0, false);
	
	/// <summary>
	/// After a reset this holds one empty string per FKeyCommandes entry; after a load it holds the
	/// loaded strings in order and is passed to FKeyCommandes.chargerCommandes.
	/// </summary>
	public static List <string> shortcutFliste = new List<string>();
	
	/// <summary>
	/// Set on load to the saved total plus the games counted in VarG since then.
	/// </summary>
	public static int totalGamesPlayed = 0;

    /// <summary>
    /// Calls resetValue on every preference in LevelPreference.liste, blanks every F-key command
    /// name, then saves through XMLHandler so the stored file matches the defaults. It leaves
    /// totalGamesPlayed as it is.
    /// </summary>
    public static void resetToDefault(){
		foreach(LevelPreference levelPref in LevelPreference.liste){
			levelPref.resetValue();
		}
		
		// Clearing first keeps the list one-to-one with FKeyCommandes.liste, since the loop
		// appends one blank name per command.
		shortcutFliste.Clear();
		for(int i = 0; i < FKeyCommandes.liste.Count; i++){
			FKeyCommandes.liste[i].nom = string.Empty;
			shortcutFliste.Add(FKeyCommandes.liste[i].nom);
		}
		
		Debug.Log ("preferences have been reset to their original values");
		XMLHandler.sauvegarderPreferences();
	}

	/// <summary>
	/// listeINT is matched to LevelPreference.liste by index. Extra integers are ignored, and
	/// preferences past the end of listeINT keep their current values. For example, 30 integers
	/// against 33 preferences leave the last three unchanged.
	/// </summary>
	public static void chargerValuesFromXML(List <int> listeINT, List <string> listeSTRING, int LOADtotalGamesPlayed){
		shortcutFliste.Clear();
		for(int i = 0; i < listeINT.Count; i++){
			if(i < LevelPreference.liste.Count){
				LevelPreference.liste[i].currentValue = listeINT[i];
			}
		}
		// Every loaded shortcut string is appended in order, even if there are more or fewer
		// strings than F-key commands.
		for(int i = 0; i < listeSTRING.Count; i++){
			shortcutFliste.Add(listeSTRING[i].ToString());
		}
		FKeyCommandes.chargerCommandes(shortcutFliste);
		// For example, a saved total of 10 plus 2 games counted this session gives 12. The counter
		// is then zeroed so a later load does not add those 2 again.
		totalGamesPlayed = LOADtotalGamesPlayed + VarG.gamePlayedcount;
		VarG.gamePlayedcount = 0;
		// langageID.currentValue must be a valid index into VarG.langagesListe.
		VarG.langage = VarG.langagesListe[langageID.currentValue];

		// In any other scene the values are only stored, and nothing is applied to game objects.
		if(Application.loadedLevelName == "MenuScene" || Application.loadedLevelName == "GameScene")
			{chargeInGameScene();}
	}

    /// <summary>
    /// Copies preferences into game state, turning on/off preferences into booleans through toBool.
    /// Quality goes the other way: the engine's current quality level is read back into the
    /// preference instead of being applied.
    /// </summary>
    public static void chargeInGameScene(){
		Debug.Log ("chargement des préférences dans le jeu _ currentScene: " + Application.loadedLevelName);
		LyokoGuerrier.codeTerreObligatoire = aelitaOnLyoko.toBool();
		ActionsF.connexionLyoko.autoConnexion = autoConnexionLyoko.toBool();
		ActionsF.connexionCoeurVirtuel.autoConnexion = autoConnexionCoeurVirtuel.toBool();
		VarG.difficultyLEVEL = difficultyLevel.currentValue;
		quality.currentValue = QualitySettings.GetQualityLevel();
		BanqueSonore.checkSuperC_noise();
	}
	
	public static void transferToPreferences(){
	}
}
