/// <summary>
/// Declares the fixed energy expenses as static Depense instances. The first access to this class
/// runs the initializers in textual order, which also fills Depense.liste in that order. Each entry
/// sets an upkeep cost and a name, and the costs run from 2000 down to 25.
/// </summary>
public class DepensesEnergetiques {
	public static Depense programmeMultiAgentsNiveau2 = new Depense(2000, "multia.1", 0);
	public static Depense programmeMultiAgentsNiveau1 = new Depense(250, "multia.2", 0);
	public static Depense marabounta = new Depense(300, "marab.", 0);
	public static Depense territoire = new Depense(225, "sector", 0);
	public static Depense creationSkid = new Depense(200, "skidblad.", 0);
	public static Depense translation = new Depense(175, "translat.", 0);
	public static Depense garageSkid = new Depense(150, "garagesk.", 0);
	public static Depense rvlp = new Depense(150, "rvlp", 0);
	
	/// <summary>
	/// climsc is the only expense with a nonzero bonus, 400, which EnergieFournisseur.appel_Energie
	/// subtracts from camp 1's pool.
	/// </summary>
	public static Depense climsc = new Depense(100, "climsc", 400);
	public static Depense jeremification = new Depense(125, "jeremif.", 0);
	public static Depense tour = new Depense(100, "tour", 0);
	public static Depense scanner = new Depense(100, "scanner", 0);
	public static Depense decryptageJournal = new Depense(100, "decrypt.", 0);
	public static Depense overvehicule = new Depense(100, "overv.", 0);
	public static Depense bouclierCoeurLyoko = new Depense(125, "coreshield.", 0);
	public static Depense iaClone = new Depense(75, "iaclone", 0);
	public static Depense spectreTerrestre = new Depense(75, "spectre", 0);
	public static Depense cryptoSmasher = new Depense(50, "cryptosm.", 0);
	public static Depense boostBouclierSkid = new Depense(50, "skidboost", 0);
	public static Depense activationTunnelLyoko = new Depense(50, "tunnel", 0);
	public static Depense transporteur = new Depense(50, "transp.", 0);
	public static Depense autoSuperscann = new Depense(50, "autosps.", 0);
	
	/// <summary>
	/// The connection entries are the cheapest, at 25 each.
	/// </summary>
	public static Depense connexionCarthage = new Depense(25, "co.virtual", 0);
	public static Depense connexionLyoko = new Depense(25, "co.lyoko", 0);
}
