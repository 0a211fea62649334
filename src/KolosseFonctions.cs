// Le kolosse de XANA, créature unique de la partie.
public class KolosseFonctions : CreatureUnique
{
	public void RAZ(bool detruireCreature)
	{
		if (detruireCreature)
		{
			detruireGuide("kolosse");
		}
	}
}
