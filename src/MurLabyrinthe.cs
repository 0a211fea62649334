/*
 * Labyrinth wall whose Animator plays open and close clips. Every instance is listed so
 * TrapsGuides can close them all.
 */
using UnityEngine;
using System.Collections.Generic;

public class MurLabyrinthe : MonoBehaviour {

	public static List<MurLabyrinthe> liste = new List<MurLabyrinthe>();

	public MurLabyrinthe()
	{
		// Registration lets fermerLabyrinthe iterate every wall through liste.
		liste.AddMany(this);
	}

	public Animator anim;

	public void ouvrir(){
		anim.Play("murLabyrintheOpen");
	}

	public void fermer(){
		anim.Play("murLabyrintheClose");
	}




}
