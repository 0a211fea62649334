/*
 * Holds one reference record per entity name, with speed, defense, attack, two flags and a UHD
 * model, and the constructor registers every record in refListe. traduire fills in the localized
 * name, and initialisation fills the attack and combo lists from MSG keys built from that name.
 * initialisation can be run again because it clears the attack lists first, and clears the combo
 * list of each warrior. get and getComboByName search in order and return the first match. Unlike
 * Overvehicule, the UHD here is simply shown and hidden, with no animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefLyokoLife
{
	public static List<RefLyokoLife> refListe = new List<RefLyokoLife>();
	public string nom;
	public string nomTraduit;
	public float vitesse;
	public float defense;
	public float attaque;
	public int totalDevirt;
	public bool monsterCounter;
	public bool canFly;
	public GameObject UHD;
	public Animator UHDanimator;

	public List<string> attaquesListe = new List<string>();
	public List<string> attaquesListeDESCR = new List<string>();
	public List<Combo> comboListe = new List<Combo>();

	//#################################################################################################################
	public RefLyokoLife(string NOM="",float VITESSE=0,float DEFENSE=0,float ATTAQUE=0,bool countInMonstersKill=false,bool FLYING=false)
	{
		nom=NOM;
		vitesse=VITESSE;
		defense=DEFENSE;
		attaque=ATTAQUE;
		monsterCounter = countInMonstersKill;
		canFly = FLYING;
		refListe.Add(this);
	}
	//#################################################################################################################
	public void set3D_UHD(GameObject uhdNew)
	{
		UHD = uhdNew;
		UHD.transform.SetParent(GameScene.stage3D.transform);
		UHDanimator = UHD.GetComponent<Animator>();
		UHD.SetActive(false);
	}
	//#################################################################################################################
	public void add3D_UHD(LyokoGuide lg)
	{
		UHD.transform.SetParent(lg.transform);
		// Placed 0.1 above the guide's origin.
		UHD.transform.localPosition = new Vector3(0,0.1f,0);
		UHD.transform.localRotation = Quaternion.identity;
		UHD.SetActive(true);
	}
	//#################################################################################################################
	public void remove3D_UHD()
	{
			UHD.transform.SetParent(GameScene.stage3D.transform);
			UHD.SetActive(false);
	}
	//#################################################################################################################
	//#################################################################################################################
	public static void traduire()
	{
		foreach(RefLyokoLife RLL in refListe)
		{
			RLL.nomTraduit = MSG.getWord(RLL.nom);
		}
	}

	//#################################################################################################################
	public static void initialisation()
	{
		for (int i = 0; i < refListe.Count ; i++)
		{
			refListe[i].attaquesListe.Clear();
			refListe[i].attaquesListeDESCR.Clear();

			// Names that are overvehicles or appear in this exclusion list get no basic attacks.
			if (!Overvehicule.isOvervehicule(refListe[i].nom) && refListe[i].nom != "clone_polymorphe" && refListe[i].nom != "clone_aelita" && refListe[i].nom != "kongre" && refListe[i].nom != "test" && refListe[i].nom != "rekin" && refListe[i].nom != "kalamar" && refListe[i].nom != "manta_hopper" && refListe[i].nom != "rampant_hopper" && refListe[i].nom != "gardien" && refListe[i].nom != "meduse")
			{
				// The labels are normal, normal with " X" and massive, while the second
				// description uses the att_puissante_description key.
				refListe[i].attaquesListe.AddMany(
					MSG.getWord("att_normale_"+refListe[i].nom),
					MSG.getWord("att_normale_"+refListe[i].nom)+" X",
					MSG.getWord("att_massive_"+refListe[i].nom));

				refListe[i].attaquesListeDESCR.AddMany(
					MSG.getWord("att_normale_description"),
					MSG.getWord("att_puissante_description"),
					MSG.getWord("att_massive_description"));
			}

			// For a warrior not excluded above, the list ends with six entries in this order: the
			// three basic attacks, the special attack, the ultimate combo and sacrifice.
			if (LyokoGuerrier.isLyokoGuerrier(refListe[i].nom))
			{
				refListe[i].attaquesListe.Add(MSG.getWord("att_speciale_"+refListe[i].nom));
				refListe[i].attaquesListeDESCR.Add(MSG.getWord("att_speciale_" + refListe[i].nom + "_description"));

				refListe[i].attaquesListe.Add(MSG.getWord("comboUltime"));
				// The description appends the combo's action-point cost for the current difficulty
				// level.
				refListe[i].attaquesListeDESCR.Add(MSG.getWord("comboUltimeDESCR")+" "+VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_atkCombo()+" "+MSG.getWord("actionPoint"));

                refListe[i].attaquesListe.Add(MSG.getWord("sacrifice"));
                refListe[i].attaquesListeDESCR.Add(MSG.getWord("sacrificeDESCR"));

                refListe[i].comboListe.Clear();
				// Four combos are always created and added; a warrior name other than the five
				// handled below gets them without any init call.
				Combo C0 = new Combo();
				Combo C1 = new Combo();
				Combo C2 = new Combo();
				Combo C3 = new Combo();

				// aelita and odd are chained with else, while ulrich, yumi and william are
				// separate checks; the names are distinct, so at most one branch runs.
				if (refListe[i].nom == "aelita")
				{
					C0.init(refListe[i].nom,"odd","kankrelat");
					C1.init(refListe[i].nom,"ulrich","manta");
					C2.init(refListe[i].nom,"yumi","frolion");
					C3.init(refListe[i].nom,"william","clone_polymorphe");
				}
				else
				if (refListe[i].nom == "odd")
				{
					C0.init(refListe[i].nom,"aelita","kankrelat");
					C1.init(refListe[i].nom,"ulrich","krabe");
					C2.init(refListe[i].nom,"yumi","block");
					C3.init(refListe[i].nom,"william","rampant");
				}

				if (refListe[i].nom == "ulrich")
				{
					C0.init(refListe[i].nom,"aelita","manta");
					C1.init(refListe[i].nom,"odd","krabe");
					C2.init(refListe[i].nom,"yumi","lgXana");
					C3.init(refListe[i].nom,"william","tarentule");
				}

				if (refListe[i].nom == "yumi")
				{
					C0.init(refListe[i].nom,"aelita","frolion");
					// Slots are assigned out of line order here, so for yumi, C1 holds the ulrich
					// combo and C2 holds the odd combo.
					C2.init(refListe[i].nom,"odd","block");
					C1.init(refListe[i].nom,"ulrich","lgXana");
					C3.init(refListe[i].nom,"william","megatank");
				}

				if (refListe[i].nom == "william")
				{
					C3.init(refListe[i].nom,"aelita","clone_polymorphe");
					C0.init(refListe[i].nom,"odd","rampant");
					C1.init(refListe[i].nom,"ulrich","tarentule");
					C2.init(refListe[i].nom,"yumi","megatank");
				}

				// The list follows the C0 to C3 variables, so for example william's list becomes
				// odd, ulrich, yumi, aelita.
				refListe[i].comboListe.AddMany(C0,C1,C2,C3);
			}
		}
	}
	//#################################################################
	public Combo getComboByName(string NAME2)
	{
		Combo combo = null;
		foreach(Combo c in comboListe)
		{
			// Returns the first combo whose nom2 matches, or null.
			if (c.nom2==NAME2)
			{
				combo = c;
				break;
			}
		}
		return combo;
	}
	//#################################################################
	public static RefLyokoLife get(string NOM)
	{
		RefLyokoLife ref_Lyoko_LIFE = null;
		foreach(RefLyokoLife r in refListe)
		{
			if (r.nom == NOM)
			{
				ref_Lyoko_LIFE = r;
				break;
			}
		}
		// A miss is logged as an error, but null is still returned to the caller.
		if (ref_Lyoko_LIFE == null)
		{
			Debug.LogError("ERREUR - référence" + NOM + "non trouvée");
		}
		return ref_Lyoko_LIFE;
	}
	
}
