/*
 * Stores an objective's type, name and id string, and builds its display name from the type.
 */
using UnityEngine;

public class Objectif{
	public int type;

	string nom="";
	string ids="";

	public Objectif(string IDS="",string NOM="", int TYPE=0){
		nom=NOM;
		type=TYPE;
		ids=IDS;
	}

	public string getids()
	{
		return ids;
	}
	
	public void extendName(int a)
	{
		
	}
	

	public string getNom(){

		// Type 0 puts a translated word before the name, type 1 ignores the name, and any other
		// type returns "sansNOM".
		if(this.type==0) //Objectif de type motTour
			{
			      return MSG.getWord("motTour")+" "+this.nom;
			}else if(this.type==1) //Objectif de type extremité du territoire
			{ 
			return MSG.getWord("extremité territoire");
			}

		return "sansNOM";
	}
	
	public string getNom_traduit(){
		return "test";
	}

	public void setIDS(string newIDS)
	{
		ids=newIDS;
	}

}
