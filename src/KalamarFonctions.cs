// Le kalamar de XANA, créature unique de la partie.
public class KalamarFonctions : CreatureUnique
{
	public void RAZ(bool detruireCreature)
	{
		if (detruireCreature)
		{
			detruireGuide("kalamar");
		}
	}
}
