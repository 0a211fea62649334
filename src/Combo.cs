// combo de deux guerriers : l'attaque combinée frappe tous les monstres du type nomMonstre
public class Combo
{
	public string nom1 = string.Empty;
	public string nom2 = string.Empty;
	public string nomMonstre = string.Empty;
	public string descr = string.Empty;

	//#################################################################
	public void init(string NOM1, string NOM2, string NOMMONSTRE)
	{
		nom1 = NOM1;
		nom2 = NOM2;
		nomMonstre = NOMMONSTRE;
		descr = MSG.getWord(nom1) + " + " + MSG.getWord(nom2) + " > " + MSG.getWord(nomMonstre);
	}
}
