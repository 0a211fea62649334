// Le gardien de XANA : il enferme le premier Lyoko-guerrier qui le touche, qui reste paralysé
// tant que le gardien est sur Lyoko.
public class GardienFonctions : CreatureUnique
{
	public LyokoGuerrier LGunderControl;

	public bool utilisePouvoir;

	public void setLGcontrol(LyokoGuide lg)
	{
		LGunderControl = LyokoGuerrier.getByName(lg.nom);
		utilisePouvoir = true;
		lg.paralyser(true);
	}

	public void RAZ(bool detruireCreature)
	{
		if (LGunderControl != null && LGunderControl.isVirt())
		{
			LGunderControl.getGuide().paralyser(false);
		}
		LGunderControl = null;
		utilisePouvoir = false;
		if (detruireCreature)
		{
			detruireGuide("gardien");
		}
	}
}
