using UnityEngine;

// Un Lyoko-guerrier coincé dans la frontière (dévirtualisation manquée) s'efface peu à peu, jusqu'à être perdu ;
// les données récupérées dans une tour le rechargent, et une fois chargé il peut être dévirtualisé.
public class FrontiereProfile
{
	public static float dureeCharge = 20f;

	public LyokoGuerrier lg;

	public bool effacementActif;

	// descend de 0 à -10 pendant l'effacement : la hauteur du modèle déjà effacée
	public float progressionEffacement;

	// de 0 à 1
	public float chargeTotale;

	public bool readyToDevirt;

	private int compteurEffacement;

	public FrontiereProfile(LyokoGuerrier guerrier)
	{
		lg = guerrier;
	}

	public void startEffacement()
	{
		effacementActif = true;
		compteurEffacement = 0;
		progressionEffacement = 0f;
		ActionsF.transition.majEffacement(lg.nom);
	}

	public void stopEffacement()
	{
		effacementActif = false;
		ActionsF.transition.majEffacement(lg.nom);
	}

	public void augmenterCharge(string nomRecuperateur)
	{
		if (lg.isFront() && !readyToDevirt && nomRecuperateur != lg.nom)
		{
			chargeTotale += Time.deltaTime / dureeCharge;
			if (chargeTotale >= 1f)
			{
				chargeTotale = 1f;
				readyToDevirt = true;
				stopEffacement();
			}
			ActionsF.transition.updateFrontCharge();
		}
	}

	public void raz()
	{
		effacementActif = false;
		progressionEffacement = 0f;
		compteurEffacement = 0;
		chargeTotale = 0f;
		readyToDevirt = false;
	}

	// un pas de temps de jeu pour chaque guerrier en cours d'effacement
	public static void effacementProgressif()
	{
		int duree = VarG.difficultyFrontierTime[VarG.difficultyLEVEL];
		foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
		{
			FrontiereProfile f = guerrier.frontiereProfil;
			if (f.effacementActif && guerrier.isFront())
			{
				f.compteurEffacement++;
				f.progressionEffacement = -10f * f.compteurEffacement / duree;
				ActionsF.transition.majEffacement(guerrier.nom);
				if (f.compteurEffacement >= duree)
				{
					f.perdre();
				}
			}
		}
	}

	private void perdre()
	{
		raz();
		VarG.frontiereliste.Remove(lg.nom);
		VarG.perdusliste.Add(lg.nom);
		if (Scanner.getScannerByName(lg.nom) != null)
		{
			Scanner.getScannerByName(lg.nom).vider();
		}
		MSG.aff("lgPerdu");
		ActionsAnomalie.executionMultiple("lgPerdu");
		ActionsF.transition.updateCasesNoms();
		if (VarG.ModeMission)
		{
			GameScene.gameOver(MSG.getWord("lgPerdu"), true, false);
		}
	}
}
