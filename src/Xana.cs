using System.Collections.Generic;
using UnityEngine;

// XANA, le camp adverse : il prend des tours avec son énergie (au hasard, de sa propre initiative ou sur demande),
// les fait garder par ses monstres, attaque les tours des autres camps, envoie ses créatures et ses spectres,
// et répond à la présence des Lyoko-guerriers. Le réglage de XANA vient des préférences (SavedPreferences.xana...).
// Un pas de temps de jeu vaut 1/10 s (updateTimer est appelé à chaque FixedUpdate).
public class Xana : Camps
{
	public bool used_clonePoly_ParDecryptage;

	public bool detruireTerritoire_Par_Xanatification;

	/// <summary>
	/// placeSurTerritoire checks this: monsters already on the territory plus the new group must
	/// total 6 or fewer.
	/// </summary>
	public static int maxMonstresParTerritoire = 6;

	private static string[] monstres = { "kankrelat", "frolion", "krabe", "block", "megatank", "tarentule", "manta" };

	private MainTimer T_verification = new MainTimer(200);

	private MainTimer T_initiative = new MainTimer(900);

	/// <summary>
	/// Delay of 50 steps (5 s) between programmerActivation and the activation itself.
	/// </summary>
	private MainTimer T_activation = new MainTimer(50);

	/// <summary>
	/// -1 means no tower is waiting; initiative schedules nothing while one waits.
	/// </summary>
	private int tourEnAttente = -1;

	private bool attaquesEnAttente = true;

	/// <summary>
	/// Set only around sendTo in activerMaintenant and read by actAtActivation; true at all other
	/// times.
	/// </summary>
	private bool avecAttaques = true;

	public Xana() : base()
	{
	}

	// début de partie : XANA se met en marche selon ses préférences (de lui-même, hors mission et hors tutoriel)
	public void initialisation()
	{
		// raz(false) first stops both timers, so a level of 0 leaves them stopped.
		raz(false);
		detruireTerritoire_Par_Xanatification = SavedPreferences.xanaSectorAttacks.toBool() && LyokoGuerrier.detruireTerritoirePossible;
		int reactivite = SavedPreferences.xanaReactivityLevel.currentValue;
		if (reactivite > 0)
		{
			// Integer division: reactivity 1 gives 400 steps (40 s), 4 gives 100 (10 s).
			T_verification = new MainTimer(400 / reactivite);
			T_verification.Reset();
		}
		demarrerInitiative();
	}

	private void demarrerInitiative()
	{
		int initiative = SavedPreferences.xanaInitiativeLevel.currentValue;
		if (initiative > 0 && !VarG.ModeMission)
		{
			// Level 1 gives 1800 steps (180 s), 3 gives 600 (60 s). Missions never use initiative.
			T_initiative = new MainTimer(1800 / initiative);
			T_initiative.Reset();
		}
		else
		{
			T_initiative.Stop();
		}
	}

	// fromRVLP : retour vers le passé, XANA reprend son énergie et continue ; sinon il s'arrête
	public void raz(bool fromRVLP)
	{
		T_activation.Stop();
		tourEnAttente = -1;
		attaquesEnAttente = true;
		avecAttaques = true;
		used_clonePoly_ParDecryptage = false;
		energieMANAGER.set(tauxEnergieInitial);
		if (fromRVLP)
		{
			demarrerInitiative();
		}
		else
		{
			T_verification.Stop();
			T_initiative.Stop();
		}
	}

	public override void updateTimer()
	{
		if (T_activation.incrementReach())
		{
			T_activation.Stop();
			// Cleared before activating, so a failed activation leaves nothing waiting and
			// initiative may schedule again.
			int numTour = tourEnAttente;
			tourEnAttente = -1;
			activerMaintenant(numTour, attaquesEnAttente);
		}
		// incrementReach comes first, so this timer advances every step even while the other
		// conditions fail.
		if (T_initiative.incrementReach() && SavedPreferences.tutoOnboardingFinished.currentValue == 1 && tourEnAttente == -1 && !hasTourActive())
		{
			activerTourRandom(99, true, false);
		}
		attaquesDeTours();
		if (T_verification.incrementReach())
		{
			verifContinuelle();
		}
	}

	public bool hasTourActive()
	{
		return Tour.isThereActive("xana");
	}

	public override void activerTour(int numTour = 0, bool immediat = false)
	{
		programmerActivation(numTour, true, immediat);
	}

	// une tour libre au hasard, dans le territoire idTerritoire (99 : n'importe lequel des secteurs de surface) ;
	// avecAttaquesXana : XANA lance aussi ses monstres, créatures et spectres à l'activation
	public void activerTourRandom(int idTerritoire = 99, bool avecAttaquesXana = true, bool immediat = false)
	{
		List<Tour> libres = new List<Tour>();
		foreach (Tour t in Tour.liste)
		{
			Territoire ter = t.getTerritoire();
			// A free tower is held by lyoko, usable and not KO, on a usable surface territory that
			// is not being destroyed.
			if (t.isActivatedBy("lyoko") && !t.getIndispo() && !t.isKo() && ter.tType == TerritoireType.surface && !ter.getIndispo() && !ter.isInDestruction && (idTerritoire == 99 || t.type_secteur == idTerritoire))
			{
				libres.Add(t);
			}
		}
		if (libres.Count > 0)
		{
			programmerActivation(libres[Random.Range(0, libres.Count)].ID_universel, avecAttaquesXana, immediat);
		}
	}

	private void programmerActivation(int numTour, bool attaques, bool immediat)
	{
		if (immediat)
		{
			activerMaintenant(numTour, attaques);
		}
		else
		{
			tourEnAttente = numTour;
			attaquesEnAttente = attaques;
			T_activation.Reset();
		}
	}

	// XANA met dans la tour assez d'énergie pour dépasser celle du camp qui la tient
	private bool activerMaintenant(int numTour, bool attaques)
	{
		Tour t = Tour.getByID(numTour);
		// Only one XANA tower at a time; failed checks or too little energy just return false.
		if (hasTourActive() || t.getIndispo() || t.isKo() || t.getTerritoire().isInDestruction)
		{
			return false;
		}
		// With maintien 10 and 30 held by the dominant camp, XANA needs and sends 40.
		int cout = DepensesEnergetiques.tour.maintien + t.energieProfile.getCampDominant_energie();
		if (!energieMANAGER.hasEnoughEnergie(cout))
		{
			return false;
		}
		avecAttaques = attaques;
		energieMANAGER.sendTo(t.energieProfile, cout);
		avecAttaques = true;
		// True only if the transfer made XANA the holder.
		return t.isActivatedBy("xana");
	}

	// appelé par la tour que XANA vient d'activer
	public void actAtActivation(Tour t)
	{
		Debug.Log("XANA active la tour " + (t.ID_de_secteur + 1) + " " + t.getTerritoire().Nom);
		ActionsF.xanaCode.ouvrir();
		if (!avecAttaques)
		{
			return;
		}
		envoyerMonstres(t);
		if (tirage(SavedPreferences.xanaEarthAttacks))
		{
			t.creer_renforcer_Spectre(0);
		}
		if (tirage(SavedPreferences.xanaScyphozoaUse) && !VarG.meduseFonction.uniqueCree)
		{
			creerCreature("meduse", t);
		}
		if (tirage(SavedPreferences.xanaGuardianUse) && !VarG.gardienFonction.uniqueCree)
		{
			creerCreature("gardien", t);
		}
		if (tirage(SavedPreferences.xanaKolossusUse) && !VarG.kolosseFonction.uniqueCree)
		{
			creerCreature("kolosse", t);
		}
	}

	// au niveau n (0 à 3) d'une préférence, vrai n fois sur 4
	private bool tirage(LevelPreference preference)
	{
		// Random.Range excludes 4, giving 0 to 3: level 0 never, level 3 three times in four, 4 or
		// more always.
		return Random.Range(0, 4) < preference.currentValue;
	}

	private string monstreAuHasard()
	{
		return monstres[Random.Range(0, monstres.Length)];
	}

	private bool placeSurTerritoire(Territoire ter, int nombre)
	{
		// With 3 monsters present, a group of 3 fits (6); with 4 present it does not.
		return LyokoGuide.getTotalLGtype_OnSector(ter, LgTypes.Monstre) + nombre <= maxMonstresParTerritoire;
	}

	// des groupes de monstres (selon xanaMonsterQuantity et la difficulté) gardent la tour
	private void envoyerMonstres(Tour t)
	{
		// Each group holds copies + 1 monsters; the first group that no longer fits ends the loop.
		int copies = VarG.difficultyLEVEL;
		for (int i = 0; i < SavedPreferences.xanaMonsterQuantity.currentValue; i++)
		{
			if (!placeSurTerritoire(t.getTerritoire(), copies + 1))
			{
				break;
			}
			LyokoGuide groupe = LyokoGuide.create(monstreAuHasard(), CRDManager.c(t.getTerritoire(), t.ID_de_secteur + 1), copies, false);
			groupe.ordonnerDefenseTour(t.ID_universel);
		}
	}

	// une créature unique apparaît à la tour : elle harcèle le guerrier le plus proche, ou garde la tour
	private void creerCreature(string nom, Tour t)
	{
		LyokoGuide creature = LyokoGuide.create(nom, CRDManager.c(t.getTerritoire(), t.ID_de_secteur + 1), 0, false);
		LyokoGuide cible = guerrierLePlusProche(creature);
		if (cible != null && nom != "kolosse")
		{
			creature.ordonnerHarcelement(cible);
		}
		else
		{
			creature.ordonnerDefenseTour(t.ID_universel);
		}
	}

	// un groupe de monstres (nbCopies en plus du premier) part attaquer la tour numTour
	public void attaquerTour(int numTour, int nbCopies)
	{
		Tour t = Tour.getByID(numTour);
		if (t.getIndispo() || t.isActivatedBy("xana") || t.getTerritoire().isInDestruction)
		{
			return;
		}
		LyokoGuide groupe = LyokoGuide.create(monstreAuHasard(), CRDManager.c(t.getTerritoire(), t.ID_de_secteur + 1), nbCopies, false);
		groupe.ordonnerAttaqueTour(numTour);
	}

	// les monstres arrivés à la tour qu'ils attaquent la frappent ; la tour tombée ou prise, ils la laissent
	private void attaquesDeTours()
	{
		for (int i = 0; i < LyokoGuide.liste.Count; i++)
		{
			LyokoGuide lg = LyokoGuide.liste[i];
			// Nested members are skipped because their chef attacks for the whole group.
			if (lg.camp != CampEnum.xana || !lg.attaquerTour || lg.recyclable || lg.nestedIN != null || lg.en_combatEnCours || lg.enCreationDestruction)
			{
				continue;
			}
			Tour t = Tour.getByID(lg.attaquerTourIDuniv);
			if (t.isActivatedBy("xana"))
			{
				lg.ordonnerDefenseTour(t.ID_universel);
			}
			else if (t.isKo() || t.getIndispo())
			{
				lg.stopAttaqueTour();
			}
			else if (lg.id_UNIV_tourEntrable == t.ID_universel)
			{
				lg.T_AttaquerTour.Start();
				if (lg.T_AttaquerTour.incrementReach())
				{
					// Each hit deals 10 per guide in the group: a chef with 2 members deals 30.
					t.subirDegats(10 * (1 + lg.nestedLG.Count));
				}
			}
		}
	}

	// un autre camp tient une tour (Jérémie qui décrypte, par exemple) : XANA l'attaque, une fois par décryptage
	// avec le clone polymorphe si ses préférences le permettent
	public void responseActivationTour()
	{
		if (SavedPreferences.xanaReactivityLevel.currentValue == 0)
		{
			return;
		}
		foreach (Tour t in Tour.getListeToursActives())
		{
			if (t.isActivatedBy("xana") || LyokoGuide.getTotalLG_AttaquantTour(t.ID_universel, LgTypes.Monstre, CampEnum.xana) > 0 || !placeSurTerritoire(t.getTerritoire(), 1))
			{
				continue;
			}
			// The clone is rolled only for the tower being decrypted, and only once until raz;
			// otherwise a normal group goes.
			if (!used_clonePoly_ParDecryptage && ActionsF.journalDecrypt.tourDecryptage_IDuniv == t.ID_universel && tirage(SavedPreferences.xanaPolymorphUse))
			{
				used_clonePoly_ParDecryptage = true;
				LyokoGuide clone = LyokoGuide.create("clone_polymorphe", CRDManager.c(t.getTerritoire(), t.ID_de_secteur + 1), 0, false);
				clone.ordonnerAttaqueTour(t.ID_universel);
			}
			else
			{
				attaquerTour(t.ID_universel, VarG.difficultyLEVEL);
			}
		}
	}

	// les guides de XANA sans tâche (monstres, guerriers xanatifiés) harcèlent le guerrier le plus proche de leur territoire
	public void responsePresenceLG()
	{
		if (SavedPreferences.xanaReactivityLevel.currentValue == 0)
		{
			return;
		}
		for (int i = 0; i < LyokoGuide.liste.Count; i++)
		{
			LyokoGuide lg = LyokoGuide.liste[i];
			if (lg.camp != CampEnum.xana || lg.recyclable || lg.nestedIN != null || lg.attaquerTour || lg.defendreTour || lg.harcelerWhichLG != string.Empty || lg.en_combatEnCours || lg.paralysie)
			{
				continue;
			}
			// Xanatified warriors are left out when unconscious or when they are kept for
			// destroying territories.
			if (LyokoGuerrier.isLyokoGuerrier(lg.nom) && (LyokoGuerrier.getByName(lg.nom).isInconscient() || detruireTerritoire_Par_Xanatification))
			{
				continue;
			}
			LyokoGuide cible = guerrierLePlusProche(lg);
			if (cible != null)
			{
				lg.ordonnerHarcelement(cible);
			}
		}
	}

	private LyokoGuide guerrierLePlusProche(LyokoGuide depuis)
	{
		LyokoGuide plusProche = null;
		float distance = Mathf.Infinity;
		foreach (LyokoGuerrier g in LyokoGuerrier.liste)
		{
			// Never the guide itself or a warrior inside a tower; on equal distance the first in
			// the list is kept.
			if (!g.isVirt() || g.controleXana || g.isInconscient())
			{
				continue;
			}
			LyokoGuide guide = g.getGuide();
			float d = Vector3.Distance(depuis.transform.position, guide.transform.position);
			if (guide != depuis && guide.getTerritoire() == depuis.getTerritoire() && !guide.InTour && d < distance)
			{
				plusProche = guide;
				distance = d;
			}
		}
		return plusProche;
	}

	// le point régulier de XANA : garder sa tour, répondre aux tours des autres et aux guerriers présents,
	// et, s'il veut détruire un territoire, y envoyer ses guerriers xanatifiés
	public void verifContinuelle()
	{
		if (!LyokoGuide.verifContinuelleON)
		{
			return;
		}
		foreach (Tour t in Tour.getListeToursActives())
		{
			if (t.isActivatedBy("xana") && LyokoGuide.getTotalLG_DefendantTour(t.ID_universel, LgTypes.Monstre, CampEnum.xana) == 0)
			{
				envoyerMonstres(t);
			}
		}
		responseActivationTour();
		responsePresenceLG();
		if (detruireTerritoire_Par_Xanatification)
		{
			foreach (LyokoGuerrier g in LyokoGuerrier.liste)
			{
				if (g.controleXana && g.isVirt() && !g.isInconscient())
				{
					allerDetruireTerritoire(g.getGuide());
				}
			}
		}
	}

	private void allerDetruireTerritoire(LyokoGuide guide)
	{
		Territoire ter = guide.getTerritoire();
		if (ter.tType != TerritoireType.surface || ter.isInDestruction || guide.isInTransition() || guide.paralysie || guide.en_combatEnCours)
		{
			return;
		}
		// In a tower it destroys the sector. Near a non-XANA tower it enters. Otherwise it heads
		// for the nearest one unless already bound for a tower.
		if (guide.InTour)
		{
			guide.agirTour(ActionTour.destroySector);
		}
		else if (guide.hasTowerProximity() && !Tour.getByID(guide.id_UNIV_tourEntrable).isActivatedBy("xana"))
		{
			guide.stopMove(false);
			guide.entrer_tour();
		}
		else if (guide.objectif == null || guide.objectif.elementType != ElementTypes.Tour)
		{
			Tour plusProche = null;
			foreach (Tour t in ter.listeTours)
			{
				if (!t.isActivatedBy("xana") && (plusProche == null || Vector3.Distance(guide.transform.position, t.transform.position) < Vector3.Distance(guide.transform.position, plusProche.transform.position)))
				{
					plusProche = t;
				}
			}
			if (plusProche != null)
			{
				guide.stopHarcelement();
				guide.setObjectif(plusProche);
			}
		}
	}

	// la fenêtre du code XANA fermée, XANA refait son point
	public void checkAfterXanaClose()
	{
		verifContinuelle();
	}
}
