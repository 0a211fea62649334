/*
 * Holds one camp's energy pool and moves energy between it and EnergieNeeder targets. sendTo
 * checks the balance and hands energy over through suite, and getBack takes energy back.
 * appel_Energie charges the climsc upkeep and, when the pool goes negative, shuts consumers down
 * until it recovers. Every instance joins a static list so that razALL can zero all pools, and
 * changes on camp 1 also refresh the energy displays.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnergieFournisseur{

	
	
	public int tauxACTUEL;
	
	/// <summary>
	/// Camp index. Only camp 1 refreshes the UI and calls the energieTransfert effects.
	/// </summary>
	public int camp;
	
	private static List<EnergieFournisseur> liste = new List<EnergieFournisseur>();
	
	public EnergieFournisseur(int IDcamp){
		camp = IDcamp;
		liste.Add(this);
	}
	
	public void set(int a)
	{
		tauxACTUEL = a;
		if (camp == 1)
		{
			ActionsF.commandes.affEnergie();
			ActionsF.energieStat.majEnergieAff();
			}
}
	
	public void raz()
	{
		tauxACTUEL = 0;
		if (camp == 1)
		{
			ActionsF.commandes.affEnergie();
			ActionsF.energieStat.majEnergieAff();
			}
	}

	
	public bool hasEnoughEnergie(int a)
	{
		if (tauxACTUEL >= a)
			return true;
		else 
			return false;
	}
	
	
	public void  getBack(int a, string typeNeeder)
	{
		
		// Zero or negative amounts are not added, but camp 1 still refreshes its displays.
		if (a > 0)
		{
			Debug.Log("retour énergie pour " + VarG.campNames[camp] + " d'une valeur de " + a  + typeNeeder + "camp");
			tauxACTUEL += a;
		}
		
		if (camp == 1)
		{
			if (typeNeeder == "tour" || typeNeeder == "skidbladnir")
				ActionsF.energieTransfert.extraire();
			
			ActionsF.commandes.affEnergie();
			ActionsF.energieStat.majEnergieAff();
		}
	}
	
	public bool sendTo(EnergieNeeder eN, int a)
	{
		bool res = false;
		// climsc targets are never fed here; they take the same branch as a shortfall.
		if (hasEnoughEnergie(a) && eN.typeNeeder != "climsc")
		{	
			if (camp == 1 && eN.typeNeeder == "tour")
			{	
				// For camp 1, a knocked-out tower refuses the energy and leaves the pool
				// untouched.
				if (Tour.getByID(eN.typeNeederTOURID).isKo ())
				{
					if (camp == 1)
						MSG.aff("agirTourImpoIsKo");
						
						res = false;
				}
				else
				{
					suite(eN, a);
					res = true;
				} 
			}
			else
			{
				suite(eN, a);
				res = true;
			}
			
		}
			else
		{
			MSG.aff("pasAssezEnergie");
			res = false;
			}
		
		return res;
	}
	
	private void suite(EnergieNeeder eN, int a)
	{
		// enAvant works out to a. For example, with a pool of 300 and a of 100, reste is 200,
		// enAvant is 100 and the pool drops to 200.
		int reste = (tauxACTUEL - a);
		int enAvant = tauxACTUEL - reste;
		
		tauxACTUEL -= a;
		
		// A pool outside 0..9999 is reset to zero through set, which also refreshes camp 1's
		// displays.
		if (tauxACTUEL < 0 || tauxACTUEL > 9999)
		{
			set(0);
		}
		
		eN.recevoir(enAvant, camp);
		
		if (camp == 1)
		{
			if (eN.typeNeeder == "tour" || eN.typeNeeder == "skidbladnir")
				ActionsF.energieTransfert.envoyer();
			
			ActionsF.commandes.affEnergie();
			ActionsF.energieStat.majEnergieAff();
		}
		
	}
		
	public void appel_Energie(EnergieNeeder eN)
	{
		if (camp == 1)
		{
			
			if (eN.typeNeeder == "climsc")
			{
				// Subtracts the climsc bonus of 400, which can push the pool below zero.
				tauxACTUEL -= DepensesEnergetiques.climsc.bonus;	
			}
			
			if (eN.typeNeeder == "marabounta")
			{}
			
			if (tauxACTUEL < 0)
			{

				
				MSG.aff("manqueEnergieProgOFF");
				
				ActionsAnomalie.executionMultiple("manqueEnergieEnergieNeeder_appel");
				
				
				// Walks the consumers in registration order, dematerializing overvehicles and
				// cutting decryption or towers, and stops once a check finds the pool at zero or
				// above.
				foreach (EnergieNeeder next in EnergieNeeder.liste)
				{
					
					
					if (next.typeNeeder == "Overbike" || next.typeNeeder == "Overboard" || next.typeNeeder == "Overwing" )
					{
						
						ActionsOvervehicule.getByName(next.typeNeeder).dematerialiser (false);
					}
					
					
					if (tauxACTUEL >= 0)
						break;
					
					
					if (next.typeNeeder == "decryptage")
					{
						if (ActionsF.journalDecrypt.TDecryptage.IsRunning() && Tour.getByID(ActionsF.journalDecrypt.tourDecryptage_IDuniv).isActivatedBy("jeremie"))
							ActionsF.journalDecrypt.TDecryptage.Stop();
					}else{
						
						
						if (next.typeNeeder == "tour")
						{
							if (Tour.getByID(next.typeNeederTOURID).isActivatedBy("jeremie"))
							{
								Tour.getByID(next.typeNeederTOURID).desactiver("lyoko");
							}else{
								// A tower that jeremie has not activated gives back only its minor
								// camp's share.
								next.rendreEnergie(true, false);
							}
						}
						
						
						if (tauxACTUEL >= 0)
							break;
						
						
					}

				}
			}
			
			
			ActionsF.commandes.affEnergie();
			ActionsF.energieStat.majEnergieAff();
		}
	}
	
	public static  void razALL()
	{
		foreach (EnergieFournisseur eF in liste)
		{
			eF.raz();
		}
	}
}
