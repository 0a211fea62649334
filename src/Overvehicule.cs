/*
 * Keeps named over-vehicles in a static registry and drives each one's UHD model. The UHD is a
 * GameObject that waits, deactivated, under GameScene.stage3D until add3D_UHD moves it under a
 * LyokoGuide and plays its appear clip. Every constructor call appends to liste, and getByName and
 * isOvervehicule scan that list in order, so the first instance registered under a name wins.
 * set3D_UHD must run before the other UHD methods, since they all use UHD and UHDanimator. The
 * three materialisation flags are only read here, and dematerialiser hands off to the
 * ActionsOvervehicule entry of the same name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Overvehicule
{
//variables
	public string nom ;
	public bool dematerialisation_en_cours = false;
	public bool materialisation_en_cours = false;
	public bool materialisation = false;
	public bool canMaterialize = true;
	public GameObject UHD;
	public Animator UHDanimator;


	
	public static List<Overvehicule> liste = new List<Overvehicule>();
//#################################################################
	public Overvehicule(string NOM)
	{
		this.nom = NOM;
		liste.Add(this);
	}
//#################################################################
	public void set3D_UHD(GameObject uhdNew)
	{
		UHD = uhdNew;
		UHD.transform.SetParent(GameScene.stage3D.transform);
		UHDanimator = UHD.GetComponent<Animator>();
		UHD.SetActive(false);
	}
//#################################################################
	public LyokoGuide getGuide()
	{
		return LyokoGuide.getByName(this.nom);
	}
//#Renvoie le LyokoGuide associé
//#################################################################
	public bool isUHDanimatorPlaying()
	{
		// True whenever layer 0 is in any state other than "Base.<nom>UHDidle", so both the appear
		// and the disappear clips count as playing.
		return UHDanimator.GetCurrentAnimatorStateInfo(0).IsName ("Base." + nom + "UHDidle") == false;
	}
//#################################################################
	public static Overvehicule getByName(string nomLG)
	{
		Overvehicule ov = null;
		foreach(Overvehicule o in liste)
		{
			if (o.nom == nomLG)
			{
				ov = o;
				break;
			}
		}
		// Returns null when no registered name matches.
		return ov;
	}
//#################################################################
	public void add3D_UHD(LyokoGuide lg)
	{
		// Local position and rotation are reset after reparenting so the model sits exactly on the
		// guide's origin.
		UHD.transform.SetParent(lg.transform);
		UHD.transform.localPosition = new Vector3(0,0,0);
		UHD.transform.localRotation = Quaternion.identity;
		UHD.SetActive(true);
		// Layer -1 with normalized time 0 restarts the appear clip from its first frame, even if
		// it was already playing.
		UHDanimator.Play(nom + "UHDappear",-1,0f);
	}
//#################################################################
	public void remove3D_UHD()
	{
		// Only acts from the idle state, so a call during the appear clip does nothing; the object
		// is reparented but stays active here.
		if (UHDanimator.GetCurrentAnimatorStateInfo(0).IsName ("Base." + nom + "UHDidle"))
		{
			UHD.transform.SetParent(GameScene.stage3D.transform);
			UHDanimator.Play(nom + "UHDdisappear",-1,0f);
		}

	}
//#################################################################
	public static bool isOvervehicule(string nomOV)
	{
		bool resultat = false;
		foreach(Overvehicule o in liste)
		{
			if (o.nom == nomOV)
			{
				resultat = true;
				break;
			}
		}
		return resultat;
	}
//#permet de savoir si le nom string corespond a un overvehicule
//#################################################################
	public bool isUsed()
	{
		{if (materialisation || dematerialisation_en_cours || materialisation_en_cours) return true; else return false;}
	}
//#################################################################
	public bool isMater()
	{
		{if (materialisation) return true; else return false;}
	}
//#################################################################
	public void dematerialiser(bool rvlp)
	{
		ActionsOvervehicule.getByName(nom).dematerialiser(rvlp);
	}
}
