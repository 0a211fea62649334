/*
 * On-screen view of one Scanner, registered in liste on Awake and bound by SetMatchingScanner,
 * which looks the scanner up by its position in Scanner.liste. updateTimersFast advances every
 * view once. Each call moves the displayed percentage up to three units toward the scanner's
 * puissance, so going from 0 to 100 takes 34 calls: 33 steps of three, then one. The gauge sprite
 * index is the displayed value minus one, so 100% shows frame 99.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScannerObject : MonoBehaviour
{
	public static List<ScannerObject> liste = new List<ScannerObject>();
	
	public Animator cercleanim0;
	public Animator cercleanim1;
	public Animator cercleanim2;
	public Animator fxSelection;
	public GameObject box;
	public Image gauges;
	public Text pourcentage;
	public Animator barre_virt;
	public Animator barre_green;

	int currentAvancee;
	Scanner scannerMatch;

    public void Awake()
    {
        liste.Add(this);
    }

    public static void razListe()
    {
        liste.Clear();
    }

	public void SetMatchingScanner(int numero)
	{
		scannerMatch = Scanner.getScanner(numero);
	}

	public void UpdateJauges(bool direct=false)
	{
		if (direct)
		{
			// Jumps to one below the target so that the next update reaches it in a single step; a
			// non-direct call changes nothing.
			currentAvancee = scannerMatch.puissance-1;
		}
	}
	
	public static void updateTimersFast()
	{
		foreach(ScannerObject s in liste)
		{
			s.Animerscannerpower();
		}
	}
	//##############################################
	public void Animerscannerpower()
	{
		
		if (scannerMatch != null)
		{
			// An unpowered scanner shows the box and hides the gauge.
			if (scannerMatch.activable==false)
			{
				box.SetActive(true);
				gauges.gameObject.SetActive(false);
			}
			else
			{
				box.SetActive(false);
				gauges.gameObject.SetActive(true);
				
				if (scannerMatch.puissance != currentAvancee)
				{
					// The display only moves while ActionsF.scanners.etat is 1 or 2.
					if (ActionsF.scanners.etat == 1 || ActionsF.scanners.etat == 2)
					{
						if (scannerMatch.puissance > currentAvancee) currentAvancee ++;
						else if (scannerMatch.puissance < currentAvancee) currentAvancee --;
						if (scannerMatch.puissance > currentAvancee) currentAvancee ++;
						else if (scannerMatch.puissance < currentAvancee) currentAvancee --;
						if (scannerMatch.puissance > currentAvancee) currentAvancee ++;
						else if (scannerMatch.puissance < currentAvancee) currentAvancee --;
						
						// At 0 or below the gauge is hidden, and only the percentage text is
						// updated.
						if (currentAvancee <= 0)
						{
							gauges.gameObject.SetActive(false);
						}
						else
						{
							gauges.gameObject.SetActive(true);
							gauges.sprite = SpriteSheet.getByName(GameScene.scannerGreen_sp,"sps_scanner_green_"+(currentAvancee-1));
						}
						
						pourcentage.text = (currentAvancee) + "%";
					}
				}
			}
		}
	}
}
