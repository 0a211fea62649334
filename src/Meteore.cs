/*
 * Keeps countdown timers, each added to the static liste when constructed.
 * initialiserSystemeMeteores scales every registered base start time by the current difficulty
 * multiplier and restarts its countdown. raz and razALL zero the times and mark timers ended.
 * getHeureDepart and getPourcentageRestant read the start time and countdown back.
 */
using UnityEngine;
using System.Collections.Generic;

public class Meteore{
	public string nom="";
	private int BASEdepartMinute=0;
	private int BASEdepartSeconde=0;
		public int departMinute=0;
		public int departSeconde=0;
		public int comptereboursseconde=0;
		public int comptereboursminute=0;
	
		int pourcentageRestant=100;
	public int idM=0;
	
	public bool ended=false;
	
	public uint cibleID=0;
	
	
	
	public static List<Meteore> liste= new List<Meteore>();
	
	
public Meteore(string NOM,int MINUTEdepart,int SECONDEdepart){
nom=NOM;
	// Read before Add, so idM equals the instance's index in liste as long as entries are only
	// appended.
	idM=Meteore.liste.Count;
	Meteore.liste.Add(this);
	BASEdepartMinute=MINUTEdepart;
	BASEdepartSeconde=SECONDEdepart;

	}
	
	public static void initialiserSystemeMeteores(){
		foreach(Meteore m in Meteore.liste)
		{
			// The multiplier is floored before the multiply: a base of 1:05 with 2.0 gives 2:10,
			// while 1.9 keeps 1:05.
			m.departMinute=m.BASEdepartMinute*Mathf.FloorToInt(VarG.difficultyTimeMultiplier[VarG.difficultyLEVEL]); 
			m.departSeconde=m.BASEdepartSeconde*Mathf.FloorToInt(VarG.difficultyTimeMultiplier[VarG.difficultyLEVEL]);
			m.ended=false;
			m.initialiserRebours(m.departMinute,m.departSeconde);
		}
	}

	public string getHeureDepart()
	{
		string horaireSeconde="";
		string horaireMinute="";
		if(this.departMinute<10)
		{
		horaireMinute="0";
		}else{
			horaireMinute="";
		}
			if(this.departSeconde<10)
			{
			horaireSeconde="0";
			}else{
				horaireSeconde="";
			}
			return horaireMinute+this.departMinute+":"+horaireSeconde+this.departSeconde;
	}




	
	public void finir(){
		if(cibleID==1&&!ended)
		{
		}
		raz();
	}

	public static void razALL(){
		foreach(Meteore m in Meteore.liste)
		{
			m.raz();
		}
	}

	public void raz()
	{
		departMinute=0;
		departSeconde=0;
		comptereboursseconde=0;
		comptereboursminute=0;
		
		cibleID=0;
		ended=true;
	}
	
	
	public void initialiserRebours(int MinuteDepart,int SecondeDepart){
	departMinute=MinuteDepart;
	departSeconde=SecondeDepart;
	comptereboursminute=departMinute;
	comptereboursseconde=departSeconde;
	}
	
	private static void etapeDecompte(){

	}
	
	public void getMAJAnimation(){
		
	}
	
	public int getPourcentageRestant(){
		// Remaining seconds as a truncated integer percentage of the start time: 0:45 left of 2:00
		// gives 4500/120 = 37.
		pourcentageRestant=((comptereboursminute*60+comptereboursseconde)*100)/(departMinute*60+departSeconde);
		
		return pourcentageRestant;
	}
}
