/*
 * Static reset routines that return the simulation to a rest state by clearing the VarG tracking
 * lists, releasing scanners and devirtualising what is on the field. by_restart is the full reset:
 * it closes every window, pauses the game, runs the partial routines here and then resets nearly
 * every other subsystem. by_rvlp is lighter: it keeps windows, scanners and the pause state, and
 * calls virt with fromRVLP so that some monsters using a power survive. withoutMessages only
 * silences the two notices at the end of transferts.
 */
using UnityEngine;

public class RAZ : MonoBehaviour
{
	public static bool withoutMessages = false;

//#################################################################
	public static void transferts()
	{
		foreach(Scanner o in Scanner.liste)
		{
			// Only scanners busy with a transfer (1) or a devirtualisation (2) are touched.
			if (o.etat == 1 || o.etat == 2)
			{
				// A scanner whose warrior is currently in devirt is left alone here and handled by
				// scanners_devirt.
				if (LyokoGuerrier.getByName(o.id_int).isInDevirt() == false)
				{
					o.raz();
                    ActionsF.scanners.animerscannerpower(o.id,false);
                    ActionsF.scanners.killBarreVirt(o.id);
                }
			}
		}
		VarG.scannliste.Clear();
		VarG.transfertliste.Clear();
		// Transition cells are renamed only while that window's etat is not 0.
		if (ActionsF.transition.etat != 0) ActionsF.transition.updateCasesNoms();
        if (!withoutMessages) MSG.aff2(MSG.getWord("razScanSave"));
        if (!withoutMessages) MSG.aff2(MSG.getWord("razScanProgress"));
    }
//#################################################################
	public static void scanners_devirt()
	{
		foreach(Scanner o in Scanner.liste)
		{
			if (o.etat == 2 )
			{
				if (LyokoGuerrier.getByName(o.id_int).isInDevirt() == true)
				{
                    // Puts the scanner back to transfer state instead of resetting it, so it keeps
                    // its occupant; only the virtualisation bar is removed.
                    o.etat = 1;
                    ActionsF.scanners.killBarreVirt(o.id);
                }
			}
		}
		VarG.devirtliste.Clear();
		if (ActionsF.transition.etat != 0) ActionsF.transition.updateCasesNoms();
	}
//#################################################################
	public static void virt(bool onlyLyokoGuerrier = false, bool fromRVLP = false)
	{
			VarG.devirtliste.Clear();
			for (int i = 0; i < LyokoGuide.listeFMD.Count ; i++)
			{
				// Recyclable entries are skipped entirely.
				if(LyokoGuide.listeFMD[i].recyclable == false)
				{

					// Warriors are taken out of devirt with fromRVLP passed on, and vehicles are
					// devirtualised. Monsters are devirtualised unless one of the two exceptions
					// below applies, and any other type is left as it is.
					if (LyokoGuide.listeFMD[i].lgType == LgTypes.LyokoGuerrier)
					{
						LyokoGuerrier.getByName(LyokoGuide.listeFMD[i].nom).setInDevirt(false, false, false, fromRVLP);
					}
					else
					{
						if (LyokoGuide.listeFMD[i].isVehicule())
						{
							LyokoGuide.listeFMD[i].devirtualiser(false);
						}
						else
						{
							if (LyokoGuide.listeFMD[i].lgType == LgTypes.Monstre)
							{
								// Only on an RVLP reset: a meduse still using its power, or a
								// gardien controlling a guide, stays on the field and only a log
								// line is written.
								if (fromRVLP == true && LyokoGuide.listeFMD[i].nom == "meduse" && VarG.meduseFonction.isUsingItsPower() == true)
								{
									Debug.Log("meduse non détruite par le rvlp car elle utilise son pouvoir");
								}
								else
								if (fromRVLP == true && LyokoGuide.listeFMD[i].nom == "gardien" && VarG.gardienFonction.LGunderControl != null)
								{
									Debug.Log("gardien non détruit par le rvlp car il utilise son pouvoir");
								}
								else
								{
									LyokoGuide.listeFMD[i].devirtualiser(false);
								}
							}
						}
					}
				}
			}
			VarG.virtliste.Clear();
	}
//#################################################################
	public static void frontiere()
	{
		VarG.frontiereliste.Clear();
		VarG.perdusliste.Clear();
	}
//#################################################################
	public static void procedures()
	{
		foreach(Procedure o in Procedure.liste)
		{
			// terminer only acts on active procedures, so only those produce a message.
			o.terminer();
		}
	}
//#################################################################
	public static void overvehicules()
	{
		// Each vehicle is dematerialised before its window is closed.
		ActionsF.overwing.dematerialiser(true);
		ActionsF.overbike.dematerialiser(true);
		ActionsF.overboard.dematerialiser(true);
		ActionsF.overwing.fermer();
		ActionsF.overbike.fermer();
		ActionsF.overboard.fermer();
	}
//#################################################################
	public static void by_restart()
	{
        Debug.Log("-----------------------RAZ CALL-----------------------");
        ActionsF.razTimerReOpen();
        RAZ.closeAllDirectly();
        ActionsF.superscan.autoSuperscanner(false,true);
		Transporteur.raz();
        VarG.meduseFonction.RAZ(false);
        VarG.gardienFonction.RAZ(false);
        VarG.kolosseFonction.RAZ(false);
        VarG.kalamarFonction.RAZ(false);
        foreach (CreatureUnique cu in CreatureUnique.liste)
        {
            cu.razCompteur();
        }
        // Pause is switched on and continuous checking off before the scanners and guides are
        // reset.
        VarG.modePause = true;
		LyokoGuide.verifContinuelleON = false;
		// transferts and scanners_devirt iterate Scanner.liste, so they must run before
		// Scanner.vraieRAZ_all, further down, empties that list.
		RAZ.transferts();
		RAZ.virt();
		RAZ.frontiere();
		RAZ.scanners_devirt();
		TrapsGuides.raz();
		RAZ.procedures();
		Tour.desactiverAll();
		MissionGestion.deleteAll();
		VarG.ModeMission = false;
		ActionsComCarte.deleteAll();
		ActionsF.scanners.raz();
		ActionsF.journalDecrypt.raz();
		ActionsF.reseauElectrique.raz();
		ActionsF.clonageLG.raz();
		ActionsF.camerasUsine.debrouillageALL();
		ActionsF.monteCharge.deplacementDirect(0);
		LyokoGuerrier.raz();
		BarreTransfert.raz();
		// After this call Scanner.liste is empty; occupied scanners ignore the silent debrancher
		// but are dropped from the list anyway.
		Scanner.vraieRAZ_all();
		ActionsComCarte.razLock();
		EnergieFournisseur.razALL();
		Supercalculateurs.razALL();
		ActionsF.energieTransfert.raz();
        Tour.razAllTours(false);
        Territoire.razAll();
        MondeVirtuel.razALL();
		Camps.xana.raz(false);
        Fenetre.razAll();
        ActionsF.climSc.razClim();
		ActionsF.connexionLyoko.raz();
        EnergieNeeder.razALL();
		ActionsF.commandes.raz();
        GameScene.gVirtData.raz();
        ActionsOvervehicule.razAll();
        LyokoGuide.razAll();
        FCarteScannPrefab.razListe();
        ActionsCarteScann.razListe();
        ScannerObject.razListe();
        DiffVirtManager.raz();
    }
	//#################################################################
	public static void by_rvlp()
	{
        Debug.Log("RAZbyRVLP");
        Transporteur.raz();
        // Here virt runs before transferts, with fromRVLP set so that the meduse and gardien
        // exceptions apply.
        RAZ.virt(false,true);
		RAZ.transferts();
		BarreTransfert.raz();
		RAZ.scanners_devirt();
		TrapsGuides.raz();
		ActionsF.carthageElementZoom.fermerTunnel();
		ActionsF.reboot.razRVLP();
        // Tour and Camps.xana receive true here, where by_restart passes false.
        Tour.razAllTours (true);
		Camps.xana.raz(true);
        ActionsF.reseauElectrique.raz ();
        ActionsF.clonageLG.raz();
        // When LyokoGuerrier.codeTerreObligatoire is set, VarG.aelita goes through
        // virtDirecteAuPif after the reset.
        if (LyokoGuerrier.codeTerreObligatoire == true)
        {
            VarG.aelita.virtDirecteAuPif();
        }
        Supercalculateurs.razALL();
        ActionsF.commandes.raz();
        GameScene.gVirtData.raz();
        DiffVirtManager.raz();
    }
	#region CloseAllDirectly
	public static void closeAllDirectly()
	{
		// Calls suppression(true) on the Fenetre component of each entry in Fenetre.liste, up to
		// the count read when the loop starts.
		for(int i = 0, L = Fenetre.liste.Count; i<L;i++)
		{
			Fenetre.liste[i].GetComponent<Fenetre>().suppression(true);
		}
	}
	#endregion
}
