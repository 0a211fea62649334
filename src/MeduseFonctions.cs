// La méduse de XANA : elle saisit un Lyoko-guerrier, le paralyse le temps de son pouvoir, puis lui vole
// ses codes ADN (modePouvoir 0) ou le xanatifie (modePouvoir 1).
public class MeduseFonctions : CreatureUnique
{
	public LyokoGuerrier LGunderControl;

	public int modePouvoir;

	public bool forceVolMemoireAdn;

	public bool forceXanatification;

	public MainTimer T_utilisePouvoir = new MainTimer(500);

	public void setLGcontrol(LyokoGuide lg)
	{
		LGunderControl = LyokoGuerrier.getByName(lg.nom);
		lg.paralyser(true);
		T_utilisePouvoir.Reset();
	}

	public bool isUsingItsPower()
	{
		return T_utilisePouvoir.IsRunning();
	}

	// un pas de temps de jeu : au bout du pouvoir, le guerrier saisi en subit l'effet et est relâché
	public void updateTimers()
	{
		if (T_utilisePouvoir.incrementReach())
		{
			LyokoGuerrier lg = LGunderControl;
			stopperPouvoir();
			if (lg != null && lg.isVirt())
			{
				if (modePouvoir == 0)
				{
					lg.perdreCodeADN();
				}
				else
				{
					lg.xanatifier(false);
				}
			}
		}
	}

	public void stopperPouvoir()
	{
		T_utilisePouvoir.Stop();
		if (LGunderControl != null && LGunderControl.isVirt())
		{
			LGunderControl.getGuide().paralyser(false);
		}
		LGunderControl = null;
	}

	public void RAZ(bool detruireCreature)
	{
		stopperPouvoir();
		modePouvoir = 0;
		if (detruireCreature)
		{
			detruireGuide("meduse");
		}
	}
}
