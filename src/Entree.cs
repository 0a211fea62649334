/*
 * Component registered in a shared static list when constructed; checkVisible does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Entree : MonoBehaviour {

	public static List<Entree> liste = new List<Entree>();

	public Entree()
	{
		// Each instance is handed to the static liste as it is constructed.
		liste.AddMany(this);
	}

	public void checkVisible(){
		if(VarG.debug){
		} 
	}
}
