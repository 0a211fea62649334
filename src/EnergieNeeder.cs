/*
 * Tracks how much energy each of four camps has put into one consumer, such as a tower or a
 * scanner, in listeTAUX indexed by camp. Suppliers deposit through recevoir and are paid back
 * through rendreEnergie or rendreEnergieCamp, which call that camp's EnergieFournisseur.getBack.
 * Towers are notified after these changes so that control and the blip flag follow the shares. The
 * dominant and minor camps are recomputed from the shares on every call rather than stored.
 */
using UnityEngine;
using System.Collections.Generic;


public class EnergieNeeder{

	public List<int> listeTAUX = new List<int>(new int[] { 0,0,0,0 } );//0->xana, 1->jérémie, 2 hopper, 3->neutre
	
	
	public string typeNeeder = string.Empty;
	public int typeNeederTOURID;
	private string typeNeederAddString = string.Empty;
	
	public ActionsF classeParente;
	
	public static List<EnergieNeeder> liste = new List<EnergieNeeder>();
	
	public static void razALL()
	{
		// Iterates over a copy because raz clears the static list during the loop.
		foreach (EnergieNeeder eN in liste.ToArray())
		{
			eN.raz ();
		}
	}
	
	public string getName()
	{
		// Tower and scanner IDs are shown 1-based, so ID 0 reads "tour 1".
		if (typeNeeder == "tour" || typeNeeder == "scanner")
			return typeNeeder + " " + (typeNeederTOURID + 1 );
		else if (typeNeeder == "territoire")
			return "t. " + typeNeederAddString;
		else
			return typeNeeder + " " + typeNeederAddString;
	}
	
	public EnergieNeeder(string typeNEEDER = "", int parametreAdditionelint = 0, string parametreAdditionelSTRING = "")
	{
		typeNeeder = typeNEEDER;
		typeNeederTOURID = parametreAdditionelint;
		typeNeederAddString = parametreAdditionelSTRING;
		liste.Add(this);
	}
	
	public void raz()
	{
		listeTAUX.Clear();
		listeTAUX.AddMany(new int[] { 0,0,0,0 } );
		liste.Clear();
	}
	

	
	public void rendreEnergieCamp(int idCamp = 0)
	{
		Debug.Log ("rendreEnergie_parCamp//////" + getName());
		int taux = 0;
		
			taux = listeTAUX [idCamp];
			listeTAUX [idCamp] = 0;
			
			if (taux != 0)
			{
				if (typeNeeder == "tour")
				{
					// The tower blip is kept only while the minor camp still holds energy here.
					if (listeTAUX[getCampMineur()] == 0)
					Tour.getByID(typeNeederTOURID).blipPriseDeControle = false;
				}
				
				Camps.liste[idCamp].energieMANAGER.getBack(taux, typeNeeder);
			}
	}
	
	
	public void rendreEnergie(bool pourCampMineurs = true, bool pourCampMajeur = true)
	{
		
		for (int a = 0; a < Camps.liste.Count; a ++)
		{
			int taux = 0;

			
				taux = listeTAUX [a];
				if (taux > 0)
					{
					// With both flags set, every camp with a positive share is refunded. Otherwise
					// only the minor camp (when it differs from the dominant one) and/or the
					// dominant camp is refunded.
					if (pourCampMineurs && pourCampMajeur)
					{
						Camps.liste[a].energieMANAGER.getBack(taux, typeNeeder);
						listeTAUX [a] = 0;


						ActionsF.energieStat.majEnergieAff();
					}else{
						// Dominant and minor are recomputed from the current shares on each pass,
						// so refunds earlier in the loop can change them for later camps.
						if (pourCampMineurs && getCampMineur() == a && getCampMineur() != getCampDominant())
						{
							Camps.liste[a].energieMANAGER.getBack(taux, typeNeeder);
							listeTAUX [a] = 0;
						}
						 if (pourCampMajeur  && getCampDominant() == a)
						{
							Camps.liste[a].energieMANAGER.getBack(taux, typeNeeder);
							listeTAUX [a] = 0;
						}

						Debug.Log ("retourGENERAL_energieNeeder" + getName() + " // xana" + listeTAUX[0] + "jeremie" + listeTAUX[1] + "neutre" + listeTAUX[3]);
					}
				}

			
		}
		
		if (typeNeeder == "tour")
		{
			if (listeTAUX[getCampMineur()] == 0)
			Tour.getByID(typeNeederTOURID).blipPriseDeControle = false;
		}

	}
	
	
	public void recevoir(int tauxRecu, int camp)
	{
		listeTAUX[camp] += tauxRecu;
		
		if (typeNeeder == "tour")
			Tour.getByID(typeNeederTOURID).testPriseDeControle();
	}
	
	public int getTauxByName(string a)
	{
		int campId = 0;
		
		if (a == "xana")
			campId = 0;
		
		else if (a == "jeremie")
			campId = 1;
		
		else if (a == "hopper")
			campId = 2;
		
		else if (a == "neutre" || a == "lyoko")
			campId = 3;
		
		// Unknown names fall back to camp 0.
		return listeTAUX[campId];
	}

	public int getEnergieTotale()
	{
		int total = 0;

		foreach (int taux in listeTAUX)
		{
			total += taux;
		}

		return total;
	}
	
		public string getCampMineur_name()
	{
		return VarG.campNames [getCampMineur ()];
	}
	
	public string getCampDominant_name()
	{
		return VarG.campNames [getCampDominant ()];
	}
	
	public int getCampMineur_energie()
	{
		return listeTAUX [getCampMineur ()];
	}
	
	public int getCampDominant_energie()
	{
		return listeTAUX [getCampDominant ()];
	}
	
	/// <summary>
	/// Returns the largest positive share outside the dominant camp, with ties going to the higher
	/// index. With no such share it returns 0, which may be the dominant camp itself. For example,
	/// {50, 200, 0, 50} gives dominant 1 and minor 3.
	/// </summary>
	public int getCampMineur()
	{
		int campId = 0;
		int EMax = 0;

		for (int a = 0; a < listeTAUX.Count; a ++)
		{
			if (a != getCampDominant())
			{
				if (listeTAUX[a] > 0 && listeTAUX[a] >= EMax)
					{
						EMax = listeTAUX[a];
						campId = a;
					}
			
			}
			
			
		}
		
		return campId;
	}
	
	/// <summary>
	/// Ties go to the higher index, so all-zero shares give camp 3.
	/// </summary>
	public int getCampDominant()
	{
		int campId = 0;
		int EMax = 0;
		
		for (int a = 0; a < listeTAUX.Count; a ++)
		{
			if (listeTAUX[a] >= EMax)
			{
				EMax = listeTAUX[a];
				campId = a;
			}
		}
		
		
		return campId;
	}
	
	
}
