/*
 * Component tracked through a shared static list; each instance is added when constructed, and
 * checkVisible does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class HitLabyrinthe : MonoBehaviour {

	public static List<HitLabyrinthe> liste = new List<HitLabyrinthe>();

	public HitLabyrinthe()
	{
		liste.AddMany(this);
	}

	public void checkVisible(){
		if(VarG.debug){
		} 
	}
}
