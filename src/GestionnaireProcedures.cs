/// <summary>
/// Builds one named Procedure for each game procedure and keeps them in fields, so other code
/// reaches them directly, as GameScene.gProcedures.diffvirt does. The constructor clears
/// Procedure.liste before creating its twelve procedures. Two of them carry names that differ from
/// their fields, carthage and inhibiteurs. The class also provides the generic not-initialised
/// message and the unavailable string.
/// </summary>
public class GestionnaireProcedures
{
	public Procedure transf;
	public Procedure virt;
	public Procedure transition;
	public Procedure diffvirt;
	public Procedure rvlp;
	public Procedure superscan;
	public Procedure cdprog;
	public Procedure montecharge;
	public Procedure transp;
	public Procedure tunnel;
	public Procedure carthageAccess;
	public Procedure inhibiteurs_crack;

	//#################################################################
	public GestionnaireProcedures()
	{
		Procedure.liste.Clear();
		transf = new Procedure("transf");
		virt = new Procedure("virt");
		transition = new Procedure("transition");
		diffvirt = new Procedure("diffvirt");
		rvlp = new Procedure("rvlp");
		superscan = new Procedure("superscan");
		cdprog = new Procedure("cdprog");
		montecharge = new Procedure("montecharge");
		transp = new Procedure("transp");
		tunnel = new Procedure("tunnel");
		carthageAccess = new Procedure("carthage");
		inhibiteurs_crack = new Procedure("inhibiteurs");
	}
	//#################################################################
	public void msg_pas_init_sansNom()
	{
		MSG.aff2(MSG.getWord("procedure") + " " + MSG.getWord("noinit"));
	}
	//#################################################################
	public string stringPasDispo()
	{
		return MSG.getWord("procedure") + " " + MSG.getWord("indispo");
	}
}
