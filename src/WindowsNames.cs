/*
 * Maps internal window names to English titles through one shared Instance. The dictionary is
 * private, so GetRow is the only way in: it looks the key up and wraps the title in a fresh
 * TextRow, which only answers for en. An unknown key gives null rather than an empty row.
 */
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// Les titres des fenêtres (nom interne de VarG.nf -> titre anglais), lus par MSG.getWName.
	/// Les autres langues sont vides : MSG se rabat alors sur l'anglais.
	/// </summary>
	public class WindowsNames
	{
		/// <summary>
		/// Created once, when the class is first used.
		/// </summary>
		public static WindowsNames Instance = new WindowsNames();

		/// <summary>
		/// Keys compare exactly, with case, accents, spaces and punctuation: the com 1 key ends
		/// with a space, so a lookup of com 1 without it finds nothing. Some titles repeat, as rvlp
		/// and retour vers le passé both give Return to the past, and the anomalie keys differ only
		/// by their dashes.
		/// </summary>
		private Dictionary<string, string> en = new Dictionary<string, string>
		{
			{ "console de commandes", "Command console" },
			{ "téléphone", "Phone" },
			{ "Immu's Room", "Immu's Room" },
			{ "transition", "Transition" },
			{ "scanners", "Scanners" },
			{ "retour vers le passé", "Return to the past" },
			{ "carte", "Map" },
			{ "superscan", "Superscan" },
			{ "coeur virtuel", "Virtual core" },
			{ "overwing", "overwing" },
			{ "overbike", "overbike" },
			{ "overboard", "overboard" },
			{ "reboot", "Reboot" },
			{ "carte de scann", "Scan card" },
			{ "com 1 ", "Com 1" },
			{ "com 2", "Com 2" },
			{ "com 3", "Com 3" },
			{ "com 4", "Com 4" },
			{ "com 5", "Com 5" },
			{ "localisateur", "Locator" },
			{ "climatisation sc", "Supercomputer cooling" },
			{ "lecteur cd", "CD drive" },
			{ "création de lyoko", "Lyoko creation" },
			{ "console de code", "Code console" },
			{ "caméras", "Cameras" },
			{ "aide", "Help" },
			{ "kadikeon", "Kadikeon" },
			{ "materialisation aelita", "Aelita materialization" },
			{ "journal video", "Video journal" },
			{ "monte charge", "Elevator" },
			{ "inhibiteurs", "Inhibitors" },
			{ "web spirale", "Spiral web" },
			{ "rechargement fleche laser", "Laser arrow reload" },
			{ "transporteur", "Transporter" },
			{ "memoire lyoko guerrier", "Lyoko warrior memory" },
			{ "debug", "Debug" },
			{ "réseau électrique", "Power grid" },
			{ "carte ville", "City map" },
			{ "?xana?", "?XANA?" },
			{ "scannVirtuel", "Virtual scan" },
			{ "gestion adn", "DNA management" },
			{ "journal decrypt", "Journal decryption" },
			{ "journal hopper", "Hopper's journal" },
			{ "contrôle satellite", "Satellite control" },
			{ "analyse spatiale", "Space analysis" },
			{ "crypto smasher", "Crypto smasher" },
			{ "virt différée 1", "Delayed virtualization 1" },
			{ "virt différée 2", "Delayed virtualization 2" },
			{ "virt différée 3", "Delayed virtualization 3" },
			{ "compte à rebours", "Countdown" },
			{ "element zoom", "Element zoom" },
			{ "marabounta", "Marabounta" },
			{ "cadenas", "Lock" },
			{ "transfert énergie", "Energy transfer" },
			{ "encryptage audio", "Audio encryption" },
			{ "clonage aelita", "Aelita cloning" },
			{ "connexion lyoko", "Lyoko connection" },
			{ "xana terrestre", "XANA on Earth" },
			{ "hopper vie", "Hopper's life signs" },
			{ "graphique énergie", "Energy graph" },
			{ "interface carthage", "Carthage interface" },
			{ "anomalie", "Anomaly" },
			{ "-anomalie-", "-Anomaly-" },
			{ "--anomalie--", "--Anomaly--" },
			{ "---anomalie---", "---Anomaly---" },
			{ "----anomalie----", "----Anomaly----" },
			{ "materialisation garage skid", "Skid garage materialization" },
			{ "materialisation skid", "Skid materialization" },
			{ "controle skid", "Skid control" },
			{ "regen skid", "Skid regeneration" },
			{ "arrimage skid", "Skid docking" },
			{ "visuelAelita", "Aelita visual" },
			{ "rvlp", "Return to the past" },
			{ "kiwi", "Search" },
			{ "legend", "Legend" },
			{ "television", "Television" },
			{ "combat", "Battle" },
		};

		public TextRow GetRow(string cle)
		{
			string texte;
			if (en.TryGetValue(cle, out texte))
			{
				// A new TextRow on every call, so callers never share one row object.
				return new TextRow(texte);
			}
			// Callers must check for null before calling GetStringData on the result.
			return null;
		}
	}
}
