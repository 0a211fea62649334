using System.Collections.Generic;

// Le spectre qu'une tour envoie sur Terre : créé puis renforcé par un camp qui y met de l'énergie, il frappe
// le supercalculateur de la tour à intervalles réguliers, sauf quand le monte-charge est verrouillé ;
// il disparaît quand la tour est désactivée.
public class SpectreDeTour
{
	public static List<SpectreDeTour> liste = new List<SpectreDeTour>();

	// 0 : pas de spectre, 1 : en marche vers le supercalculateur, 2 : arrêté par le monte-charge verrouillé
	public int etat;

	public int puissance;

	public Tour tour;

	public Supercalculateurs supercalculateurLink;

	public EnergieNeeder energieProfile;

	private MainTimer T_degats = new MainTimer(1000);

	public SpectreDeTour(Tour t)
	{
		tour = t;
		supercalculateurLink = t.getSupercalcuteur();
	}

	// les spectres des tours de la partie, réglés sur la difficulté
	public static void initialisation()
	{
		liste.Clear();
		foreach (Tour t in Tour.liste)
		{
			if (t.spectre != null)
			{
				t.spectre.raz();
				t.spectre.supercalculateurLink = t.getSupercalcuteur();
				t.spectre.T_degats = new MainTimer(VarG.difficultyTimeSpectreXana[VarG.difficultyLEVEL] * 10);
				liste.Add(t.spectre);
			}
		}
	}

	// campOrigine : l'indice du camp dans VarG.campNames (3 : le neutre)
	public void creerRenforcer(int campOrigine = 3)
	{
		Camps camp = Camps.getByName(VarG.campNames[campOrigine]);
		int cout = DepensesEnergetiques.spectreTerrestre.maintien;
		if (!camp.energieMANAGER.hasEnoughEnergie(cout))
		{
			return;
		}
		if (energieProfile == null)
		{
			energieProfile = new EnergieNeeder("spectre", tour.ID_universel, string.Empty);
		}
		camp.energieMANAGER.sendTo(energieProfile, cout);
		puissance++;
		if (etat == 0)
		{
			etat = 1;
			T_degats.Reset();
			majLock();
		}
		ActionsF.xanaTerrestre.execution(false);
		if (ActionsF.xanaTerrestre.isOpen(false))
		{
			ActionsF.xanaTerrestre.maj(this);
		}
	}

	public void raz()
	{
		if (puissance > 0)
		{
			if (energieProfile != null)
			{
				energieProfile.rendreEnergie(true, true);
			}
			if (ActionsF.xanaTerrestre.isOpen(false))
			{
				ActionsF.xanaTerrestre.annuler();
				ActionsF.xanaTerrestre.fermer();
			}
		}
		puissance = 0;
		etat = 0;
		T_degats.Stop();
	}

	public string GetNom()
	{
		return "spectre " + MSG.getWord("tour") + " " + (tour.ID_de_secteur + 1) + " " + tour.getTerritoire().getNomTraduit();
	}

	public string GetEtatNom()
	{
		if (etat == 1)
		{
			return MSG.getWord("activ");
		}
		if (etat == 2)
		{
			return MSG.getWord("indispo");
		}
		return MSG.getWord("desactiv");
	}

	private void majLock()
	{
		if (puissance > 0)
		{
			etat = ActionsF.monteCharge.lockage ? 2 : 1;
		}
	}

	public static void majLockAscenceur()
	{
		foreach (SpectreDeTour sp in liste)
		{
			sp.majLock();
		}
	}

	// un pas de temps de jeu
	public static void updateTimers()
	{
		foreach (SpectreDeTour sp in liste)
		{
			if (sp.etat == 1 && sp.T_degats.incrementReach())
			{
				sp.supercalculateurLink.subirDegats(sp.puissance * 5);
				if (ActionsF.xanaTerrestre.isOpen(false))
				{
					ActionsF.xanaTerrestre.maj(sp);
				}
			}
		}
	}
}
