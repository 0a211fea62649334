/*
 * Models each scanner as a plain object in the static liste, with a power flag (activable), an
 * occupant name (id_int, empty when free), a state and a puissance. The constructor tries to power
 * the scanner silently through Camps.jeremie's energy manager. brancher charges the maintenance
 * cost and debrancher returns it, and debrancher refuses while someone is inside. activer_transf,
 * activer_scann and activer_devirt claim the scanner for a named warrior, raz and vider release
 * it, and vraieRAZ_all powers every scanner down and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Scanner
{
 
/*
etat = 0 
etat = 1 transfert
etat = 2 devirt
*/

	//Scann sert de lieu de stockage de ses propriétés

	
	public int puissance;
	public bool activable;
	public int etat;
	public int id;
	public string id_int = string.Empty;
	public EnergieNeeder energieProfile;
	public Scanographe3D scanographe;

	public static List<Scanner> liste = new List<Scanner> ();

	
//##############################################
	public Scanner(int numero)
	{
		puissance=0;
		etat=0;
		id = numero ;
		id_int = string.Empty;
		this.energieProfile = new EnergieNeeder("scanner", id, string.Empty);
		this.brancher(true);
		
		liste.Add(this);
		// Numbers up to 2 index GameScene.scanographes3D; higher numbers leave scanographe null.
		if (numero <= 2) this.scanographe = GameScene.scanographes3D[numero];
	}
//##############################################
	public void raz()
	{
		Debug.Log("RAZ");
		// An occupied scanner first takes its warrior off the scan list; power and energy are
		// kept.
		if (id_int != string.Empty)
		{
			LyokoGuerrier.getByName(id_int).getOutScanList();
		}
		puissance=0;
		etat=0;
		id_int = string.Empty;
	}
//##############################################
	public static void vraieRAZ_all()
	{
		Debug.Log("vraieRAZ_all");
		foreach(Scanner s in liste)
		{
			// debrancher leaves occupied scanners powered; they are removed from liste all the
			// same.
			s.debrancher(true);
		}
		liste.Clear();
	}

	public static void restartALL()
	{
		foreach(Scanner s in liste)
		{
			s.brancher(true);
		}
	}
//##############################################
	public static bool isThereBrancher_et_Libre()
	{
		bool result = false;
		foreach(Scanner S in liste)
		{
			if (S.activable ==true && S.id_int == string.Empty)
			{
				result = true;
				break;
			}
		}
		return result;
	}
//##############################################
	public static Scanner getScanner(int numero)
	{
		// Indexes by position in liste, not by id; an index outside the list throws
		// ArgumentOutOfRangeException.
		return liste[numero];
	}



	public static Scanner getScannerByName(string nameLG)
	{
		Scanner scanToReturn = null;
		
		foreach(Scanner s in Scanner.liste)
		{
			if (s.id_int == nameLG)
			{
				scanToReturn = s;
				break;
			}
		}

		return scanToReturn;
	}
		
//##############################################
	public void brancher(bool sansMESSAGE=false)
	{
		
		// Scanners that are already powered are left untouched.
		if (this.activable == false)
		{
			if (this.askForEnergie() == true)
			{
				// The maintenance cost is sent only after hasEnoughEnergie confirms it is
				// available; otherwise the scanner stays off.
				Camps.jeremie.energieMANAGER.sendTo(this.energieProfile, DepensesEnergetiques.scanner.maintien);
				this.activable = true;
				if (!sansMESSAGE) MSG.aff("powerScanner");
				if (!sansMESSAGE) ActionsF.scanners.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonScannerON);
				ActionsF.scanners.majApparencesScanners(false);
			}
			else
			{
				if (!sansMESSAGE) MSG.aff("pasAssezEnergie");
				
			}
		}
		else
		{
			if (!sansMESSAGE) {}
		}
	}


	
//##############################################
	public void debrancher(bool sansMESSAGE=false)
	{
		if (this.activable == true)
		{
			{
				{
					// A scanner with an occupant cannot be powered down, and only a message is
					// shown.
					if (this.id_int != string.Empty)
					{
						if (!sansMESSAGE) MSG.aff("depowerScannerImpoPeople");
					}
					else
					{
						this.activable = false;
						// Returns the energy taken in brancher before refreshing the scanner
						// visuals.
						this.energieProfile.rendreEnergie(true, true);
						ActionsF.scanners.majApparencesScanners(false);
						if (!sansMESSAGE) ActionsF.scanners.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonScannerOFF);
						if (!sansMESSAGE) MSG.aff("depowerScanner");
					}
				}

			}
		}
		else
		{
			if (!sansMESSAGE) {}
		}
	}
//##############################################
	public bool askForEnergie()
	{
		return Camps.jeremie.energieMANAGER.hasEnoughEnergie(DepensesEnergetiques.scanner.maintien);
	}
//##############################################




	public void activer_transf(string nomLG)
	{
		// Claims the scanner for a transfer at full power and closes its scanographe.
		id_int = nomLG;
		etat = 1;

		puissance = 100;
		MSG.aff2(MSG.getWord("scanner")+" "+MSG.getWord("activ")+" : "+id_int);

        ActionsF.scanners.animerscannerpower(id,false);

        scanographe.fermer();
        
    }

    public void activer_scann(string nomLG)
    {
        id_int = nomLG;
        // Unlike activer_devirt, this sets state 2 without changing puissance or the scanographe.
        etat = 2;

        MSG.aff2(MSG.getWord("scanner") + " " + MSG.getWord("activ") + " : " + id_int);

        ActionsF.scanners.animerBarreVirtDevirt(id);
    }

    public static void viderEnScan()
    {
        foreach (Scanner S in Scanner.liste)
        {
            // Empties each scanner whose occupant is listed in VarG.scannliste; the break ends the
            // inner loop after the first match.
            foreach (string nomLG in VarG.scannliste)
            {
                if (S.id_int == nomLG)
                {
                    S.vider();
                    break;
                }
            }
        }
    }

    public static void viderTout()
    {
        foreach (Scanner S in Scanner.liste)
        {
            S.vider();
        }
    }

    public void vider()
    {
        Debug.Log("vidageScanner");
        // raz clears the occupant and the state first; then the bar and power animation are reset
        // and the scanographe is reopened.
        this.raz();
        ActionsF.scanners.killBarreVirt(this.id);
        ActionsF.scanners.animerscannerpower(this.id, false);
        this.scanographe.ouvrir();
    }

    public void activer_devirt(string nomLG)
	{
        id_int = nomLG;
        etat = 2;

        puissance = 100;
		MSG.aff2(MSG.getWord("scanner")+" "+MSG.getWord("activ")+" : "+id_int);
		ActionsF.scanners.animerBarreVirtDevirt(id);
		ActionsF.scanners.animerscannerpower(id,false);

		scanographe.ouvrir();
	}
	
//##############################################
}
