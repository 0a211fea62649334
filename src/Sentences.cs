/*
 * Holds the game's sentence table as one dictionary of English text and hands out its entries
 * wrapped in a TextRow. A caller goes through the shared Instance, calls GetRow with a key, then
 * asks the returned row for a language. TextRow only answers "en", so any other language gives an
 * empty string from the row. The dictionary is filled once, when Instance is built during type
 * initialization, and nothing in this class changes it afterwards.
 */
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// Les phrases du jeu (clé -> texte anglais, $ pour un retour à la ligne), lues par MSG.getSentence.
	/// Les autres langues sont vides : MSG se rabat alors sur l'anglais.
	/// </summary>
	public class Sentences
	{
		/// <summary>
		/// Built when the class is first used; since the table is an instance field, each new
		/// Sentences builds its own copy, and reassigning this public, non-readonly field changes
		/// what every later reader of Instance gets.
		/// </summary>
		public static Sentences Instance = new Sentences();

		/// <summary>
		/// The collection initializer calls Add, so a duplicate key throws ArgumentException while
		/// Instance is being built and the whole type fails to initialize. Keys use the default
		/// case-sensitive comparer, so "tutoVmap0" and "tutovmap0" are different keys. Numbered
		/// keys form runs starting at 0, such as tutoVmap0 to tutoVmap5, and description keys end
		/// in DESCR.
		/// </summary>
		private Dictionary<string, string> en = new Dictionary<string, string>
		{
			{ "commandesintro", "Type a command and press Enter.$Examples: aelita.scan, transf, virt, devirt, vmap, superscan.$Type help for the full list." },
			{ "tutoOnboarding0", "Hi, I'm Jeremie. From this supercomputer we fight XANA, the program that lives inside Lyoko." },
			{ "tutoOnboarding1", "When XANA activates a tower, the superscan finds it. Then I send the others to Lyoko to deactivate it." },
			{ "tutoOnboarding2", "The buttons at the top of the screen give you the menu, the fullscreen switch, the search, a screenshot and the terminal." },
			{ "tutoCommandes0", "Everything goes through the command console: type a command, then press Enter." },
			{ "tutoCommandes1", "To send a warrior to Lyoko: scan them with name.scan (e.g. aelita.scan), choose the sector with sector, then virtualize with virt." },
			{ "tutoCommandes2", "To bring them back, type devirt. To open the transfer bar, type transf." },
			{ "tutoCommandes3", "You can tie a command to a function key: f.1.aelita.scan puts aelita.scan on F1." },
			{ "tutoVmap0", "This is the virtual map: it shows Lyoko's sectors, the towers and everyone on them." },
			{ "tutoVmap1", "Drag to move the camera, and use the wheel to zoom in and out." },
			{ "tutoVmap2", "Click a warrior to open their com card and give them orders." },
			{ "tutoVmap3", "The com card lets them move, fight, ride an overvehicle or enter a tower." },
			{ "tutoVmap4", "Red towers are activated by XANA. Get Aelita inside one to deactivate it." },
			{ "tutoVmap5", "Watch out for the monsters: if a warrior loses all their life points, they are devirtualized." },
			{ "tutoOldCommandes0", "That command comes from an older version of the supercomputer." },
			{ "tutoOldCommandes1", "Scanning is now done warrior by warrior: name.scan, for example odd.scan." },
			{ "tutoOldCommandes2", "Transfers open with transf, and virtualization starts with virt." },
			{ "tutoOldCommandes3", "Type help to see every command of this version." },
			{ "doctorwhoDESCR", "A fan game set in the world of Doctor Who.$Travel through time and space aboard the TARDIS." },
			{ "lyokowandererDESCR", "A fan game set on Lyoko.$Explore the sectors freely as a Lyoko warrior." },
			{ "authorDESCR", "Visit the author's site" },
			{ "titreDESCR", "IFSCL: the Code Lyoko supercomputer simulator" },
			{ "creditsDESCR", "Show the credits" },
			{ "campaignmodeDESCR", "Follow the story mission by mission" },
			{ "customgameDESCR", "Set up your own game: Lyoko, the warriors and XANA" },
			{ "quickgameDESCR", "Start right away with the default settings" },
			{ "autoconnexionLyokoDESCR", "Connect the supercomputer to Lyoko as soon as the game starts" },
			{ "autoconnexionCvDESCR", "Connect to Lyoko's core as soon as the game starts" },
			{ "lyokoOnStartupDESCR", "Lyoko is running when the game starts" },
			{ "garageSkidOnStartupDESCR", "The Skidbladnir garage exists when the game starts" },
			{ "skidbladnirOnStartupDESCR", "The Skidbladnir is materialized when the game starts" },
			{ "costumesDESCR", "Choose the warriors' outfits on Lyoko" },
			{ "williamXanaDESCR", "William starts under XANA's control" },
			{ "franzHopperAliveDESCR", "Franz Hopper is still alive on Lyoko" },
			{ "aelitaOnLyokoDESCR", "Aelita starts virtualized and bound to Lyoko" },
			{ "kadicTroubleDESCR", "XANA's attacks also disturb life at Kadic" },
			{ "xanaAttackOnStartupDESCR", "XANA activates a tower as soon as the game starts" },
			{ "initiativeDESCR", "How often XANA launches attacks" },
			{ "reactivityDESCR", "How fast XANA answers your actions" },
			{ "xanaDnaAttacksDESCR", "How often XANA attacks the warriors' DNA" },
			{ "xanaEarthAttacksDESCR", "How often XANA attacks on Earth" },
			{ "xanaSectorAttacksDESCR", "How often XANA attacks Lyoko's sectors" },
			{ "xanaCoreAttacksDESCR", "How often XANA attacks Lyoko's core" },
			{ "xanaSkidbladnirAttacksDESCR", "How often XANA attacks the Skidbladnir" },
			{ "xanaScyphozoaUseDESCR", "How often XANA sends the Scyphozoa" },
			{ "xanaGuardianUseDESCR", "How often XANA traps warriors in a Guardian" },
			{ "xanaPolymorphUseDESCR", "How often XANA sends polymorphic clones" },
			{ "xanaKolossusUseDESCR", "How often XANA sends the Kolossus" },
			{ "xanaReplikaQuantityDESCR", "How many replikas XANA builds" },
			{ "motionBlurDESCR", "Blur fast camera moves" },
			{ "screenFolderDESCR", "Open the folder where screenshots are saved" },
			{ "resetAllDESCR", "Put every setting back to its default value" },
		};

		/// <summary>
		/// Each call builds a new TextRow and caches nothing, so two calls with the same key give
		/// two distinct objects holding the same text. A null key makes the dictionary lookup throw
		/// ArgumentNullException instead of returning null.
		/// </summary>
		public TextRow GetRow(string cle)
		{
			string texte;
			// TryGetValue finds and reads the entry in a single lookup, without a separate
			// ContainsKey check.
			if (en.TryGetValue(cle, out texte))
			{
				// For example, GetRow("creditsDESCR") returns a row whose GetStringData("en") is
				// "Show the credits" and whose GetStringData for any other language is empty.
				return new TextRow(texte);
			}
			// An unknown key gives null rather than an empty row, so callers must check for null
			// before calling GetStringData.
			return null;
		}
	}
}
