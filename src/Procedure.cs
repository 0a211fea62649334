/*
 * Models a named procedure as a single on/off flag registered in the static liste, and reports
 * each state change through MSG.aff2 using localized words looked up by key. initialiser only acts
 * when the flag is off, and stopper and terminer only act when it is on, so repeated calls stay
 * silent. stopper and terminer differ only in the message key, "annuler" or "terminer". The msg_
 * helpers and stringEnCours only build or show text and never change etat.
 */
using UnityEngine;
using System.Collections.Generic;

public  class Procedure
{
	public bool etat = false;
	public string nom = string.Empty;

	public static List<Procedure> liste = new List<Procedure>();

	//#################################################################
	public Procedure(string NAME)
	{
		this.nom = NAME;
		this.etat = false;
		liste.Add(this);
	}
	//#################################################################
	public bool isActivated()
	{
		return this.etat;
	}
	//#################################################################
	public string stringEnCours()
	{
		// Builds "<nom> : <procedure> <enCours>" from localized words without displaying it.
		return this.nom + " : " + MSG.getWord("procedure") + " " + MSG.getWord("enCours");
	}
	//#################################################################
	public void msg_pas_init()
	{
		MSG.aff2(this.nom + " : " + MSG.getWord("procedure") + " " + MSG.getWord("noinit"));
	}
	//#################################################################
	public void initialiser()
	{
		if (this.etat == false)
		{
			this.etat = true;
			MSG.aff2(this.nom + " : " + MSG.getWord("procedure") + " " + MSG.getWord("init"));
		}
	}
	//#################################################################
	public void msg_deja_init()
	{
		MSG.aff2(this.nom + " : " + MSG.getWord("procedure") + " " + MSG.getWord("deja") + " " + MSG.getWord("init"));
	}
	//#################################################################
	public void stopper()
	{
		if (this.etat == true)
		{
			this.etat =false;
			MSG.aff2(this.nom + " : " + MSG.getWord("procedure") + " " + MSG.getWord("annuler"));
		}
	}
	//#################################################################
	public void terminer()
	{
		if (this.etat == true)
		{
			this.etat =false;
			MSG.aff2(this.nom + " : " + MSG.getWord("procedure") + " " + MSG.getWord("terminer"));
		}
	}
}
