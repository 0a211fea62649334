/*
 * Holds the state of each warrior and keeps every constructed instance in the static `liste`
 * registry. Location states such as virtualized, scanned, frontier, lost, transfer and
 * devirtualizing are not stored as fields. They come from looking up `nom` in shared string lists
 * on VarG, and transitions such as setInFrontiere, confirmDevirt and scanner move the name between
 * those lists. Two static passes, updateTimers and updateAllTimerFast, drive the MainTimers for
 * the unconsciousness countdown, matter-code repair and return to the factory, and refresh UI
 * panels bound to the warrior. The in-world avatar is found by name through getGuide, so many
 * methods assume a guide exists once the warrior is virtualized.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class LyokoGuerrier {

	public string nom;
	public string initiales;
	/// <summary>
	/// ADN state index, written only through set_ADN_state; 0 means none, hasDevirtMortelle treats
	/// any value of 1 or more as a lethal devirtualization, and setInDevirt sends states 1 to 4 to
	/// the frontier.
	/// </summary>
	private int adnState;
	public string telephoneNum;
	/// <summary>
	/// While non-null, isDisponible returns false; setBloqueur also restarts the factory countdown
	/// at 100.
	/// </summary>
	public VoixAppel blocageSurTerre;
	public bool blocageBus;
	/// <summary>
	/// Counts down by one on each T_ArriveUsine reach, outside pause mode; isDisponible requires it
	/// to be exactly 0.
	/// </summary>
	public int tps_Avant_Retour_A_Usine;
	public bool adnAnalyseFaite;
	public bool retourneUsine;
	/// <summary>
	/// Grows by one per repair timer reach and stops the timer at 100; only raz resets it, so a
	/// restarted repair resumes from the current value.
	/// </summary>
	public float jaugematercodeRepair;
	public MainTimer T_MaterCodeRepair = new MainTimer(200);//longueur totale du réparage de code
	public MainTimer T_ArriveUsine = new MainTimer(35);
	public int lastSavedPV = 100;
	public int lastSavedAP = 8;
	/// <summary>
	/// -1 means no correcting tower; set_ADN_state stores -1 for state 0 and 0 for a warrior that
	/// is not virtualized.
	/// </summary>
	public int tourID_Correction_ADN = -1;
	/// <summary>
	/// The warrior counts as unconscious exactly while this timer is running (isInconscient).
	/// </summary>
	public MainTimer T_Inconscient = new MainTimer(0);
	/// <summary>
	/// Set when rendreInconscient gets 0 minutes and 0 seconds; tickInconscient then never counts
	/// down, so only an explicit reveiller ends it.
	/// </summary>
	private bool inconscientInfini;

	/// <summary>
	/// Remaining unconsciousness time, decremented by tickInconscient and shown by
	/// getInconscientMSG.
	/// </summary>
	public int conscienceMinutes;
	public float conscienceSecondes;


	public bool controleXana;



	public bool missionDisponible = true;

	public bool attendsDevirt_mission;

	public FrontiereProfile frontiereProfil;


	public int memoire = 5000;


	//lyokoGuerrriers Class statics variables
	public static bool codeTerreObligatoire = false;
	public static bool detruireTerritoirePossible = true;
	/// <summary>
	/// Shared by all warriors; getCostumeName uses it as an index into costumesNames, so it must
	/// stay below that list's count.
	/// </summary>
	public static int costumeID = 1;
	public static List<string> costumesNames = new List<string>();
	public static List<LyokoGuerrier> liste = new List<LyokoGuerrier>();//Static guerrier

	//lyokoGuerrriers Class statics functions
	public static void initialiser() {
		// Must run before getCostumeName; after it, index 0 is "SAISON3" and index 1 is "SAISON4",
		// so the default costumeID of 1 picks "SAISON4".
		costumesNames.AddMany("SAISON3", "SAISON4");
	}

	public static void allCostumesTo(int id) {
		LyokoGuerrier.costumeID = id;
	}

	/// <summary>
	/// Builds the label list on every call; types 0 and 1 give an empty string, 2 to 7 give
	/// localized words (4 gives the "ADNstate_gel" word), and any other value throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static string get_ADN_stateName(int type) {
		List<string> noms = new List<string>();
		noms.AddMany("", "", MSG.getWord("ADNstate_supersmoke"), MSG.getWord("ADNstate_poison"), MSG.getWord("ADNstate_gel"), MSG.getWord("ADNstate_confus"), MSG.getWord("ADNstate_triplicata"), MSG.getWord("state_inconscient"));
		return noms [type];
	}


	//non-static members
	public LyokoGuerrier(string NOM,string PHONENUM, string INITIALES) {
		nom = NOM;
		frontiereProfil = new FrontiereProfile(this);
		initiales = INITIALES;
		telephoneNum = PHONENUM;
		LyokoGuerrier.liste.Add(this);
		tourID_Correction_ADN = 0;
	}

	public static void updateTimers() {
		foreach(LyokoGuerrier lg in liste) {
			lg.updateTimer();
		}
	}

	/// <summary>
	/// Slow pass: advances the unconsciousness countdown and refreshes any visible scan or
	/// devirtualization card currently showing this warrior.
	/// </summary>
	private void updateTimer() {
        if (this.T_Inconscient.incrementReach()){
            this.tickInconscient();
        }
		if (ActionsF.carteScannTrans.LGselect == this && ActionsF.carteScannTrans.isVisible()) {
			ActionsF.carteScannTrans.updateTimerFromLG();
		}

		foreach(ActionsCarteScann acs in ActionsCarteScann.listeScan) {
			if (acs.LGselect == this && acs.isVisible()) {
				acs.updateTimerFromLG();
			}
		}
		foreach(ActionsCarteScann acs in ActionsCarteScann.listeDevirt) {
			if (acs.LGselect == this && acs.isVisible()) {
				acs.updateTimerFromLG();
			}
		}
	}
	
	public static void updateAllTimerFast() {
		foreach(LyokoGuerrier lg in liste) {
			lg.updateTimerFast();
		}
	}

	/// <summary>
	/// Fast pass: advances repair and factory timers; then, for a virtualized warrior whose guide
	/// exists and is not being destroyed, refreshes its comm card, the UHD view for "aelita", and
	/// while data is retrieved raises every warrior's frontier charge, including its own, keyed by
	/// this name.
	/// </summary>
	private void updateTimerFast() {
		if(T_MaterCodeRepair.incrementReach()) {
			matercode_Increment();
		}
		if(T_ArriveUsine.incrementReach()) {
			retourUsineDecrement();
		}
		if (this.isVirt() && this.getGuide()) {
			if (!this.getGuide().enDestruction) {
				if (this.getGuide().hasComCarte()) {
					ActionsComCarte.getByID(this.getGuide().numero_Ca).updateTimerFromLG();
				}
				if (nom == "aelita") {
					ActionsF.visuelUHD.updateTimerFromLG();
				}
				if (this.getGuide().isRetrievingData) {
					for (int i2 = 0; i2 < LyokoGuerrier.liste.Count; i2++) {
						LyokoGuerrier.liste[i2].frontiereProfil.augmenterCharge(nom);
					}
				}
			}
		}
	}

	/// <summary>
	/// Formats mm:ss with zero padding, for example 1 minute and 7.6 seconds gives "01:07"; the
	/// infinite case shows only the state word.
	/// </summary>
	public string getInconscientMSG() {
		if (this.inconscientInfini){
            return MSG.getWord("state_inconscient");
        }
		string floorSec = string.Empty;
		string intMin= string.Empty;
		if (this.conscienceSecondes < 10f) {
			floorSec = "0" + Mathf.FloorToInt(this.conscienceSecondes).ToString();
		} else {
			floorSec = Mathf.FloorToInt(this.conscienceSecondes).ToString();
		}
		if (this.conscienceMinutes < 10) {
			intMin = "0" + this.conscienceMinutes;
		} else {
			intMin = this.conscienceMinutes.ToString();
		}
        return MSG.getWord("blocInconscient")+"\n"+intMin+":"+floorSec;
    }

	/// <summary>
	/// Calls getGuide() without a check, so a guide must exist; movement is stopped only while
	/// virtualized.
	/// </summary>
	public void rendreInconscient(int minutes,float secondes) {
		this.conscienceMinutes = minutes;
		this.conscienceSecondes = secondes;
		if(minutes == 0 && secondes == 0f){
            inconscientInfini = true;
        }else{
             inconscientInfini = false;
        }
		this.T_Inconscient.Start();
		this.getGuide().blocageATT = 7;
		if(this.isVirt()){
			this.getGuide().stopMove(true);
		}
	}

	/// <summary>
	/// Stops the countdown, closes the memory panel if it is open on this warrior, clears the
	/// guide's attack block, and notifies Xana when the warrior was under its control.
	/// </summary>
	public void reveiller() {
		this.T_Inconscient.Stop();
		if(ActionsF.memoireLG.LGselect == this && ActionsF.memoireLG.etat != 0u) {
			ActionsF.memoireLG.fermer();
		}
		this.getGuide().blocageATT = 0;
		if (this.controleXana) {
			Camps.xana.responsePresenceLG();
		}
	}


	/// <summary>
	/// Counts only while virtualized; seconds drop by the frame delta, and once they reach 0 or
	/// below a minute is taken and seconds reset to 60. For example, (1, 30) runs 30 seconds, then
	/// 0 minutes and 60 seconds, then wakes the warrior.
	/// </summary>
	public void tickInconscient() {
		if(this.isVirt() && !this.inconscientInfini){
			if (this.conscienceSecondes > 0f) {
				this.conscienceSecondes -= Time.deltaTime;
			} else if (this.conscienceMinutes > 0) {
				this.conscienceMinutes --;
				this.conscienceSecondes = 60f;
			} else {
                this.reveiller();
			}
		}
	}

	public bool isInconscient() {
		return T_Inconscient.IsRunning();
	}

    /// <summary>
    /// Sets ADN state 4, which shows the stolen-codes message when virtualized, then knocks the
    /// warrior out for 1:30.
    /// </summary>
    public void perdreCodeADN() {
		this.set_ADN_state(4,false);
		this.rendreInconscient(1, 30f);
    }

	/// <summary>
	/// With desactiver true, control is always cleared and the camp is restored if virtualized;
	/// otherwise control is taken only while virtualized. A virtualized warrior is then knocked out
	/// for 0:30 under control or 2:30 when released.
	/// </summary>
	public void xanatifier(bool desactiver = false) {
		if (desactiver) {
			this.controleXana = false;
			if(this.isVirt()){
				this.getGuide().camp = CampEnum.jeremie;
			}
		} else if(this.isVirt()) {
			this.controleXana = true;
			this.getGuide().camp = CampEnum.xana;
		}
		if(this.isVirt()){
			if(this.getGuide().hasComCarte()){
				ActionsComCarte.getByID(this.getGuide().numero_Ca).majImage();
			}
            if (this.controleXana) {
				this.rendreInconscient(0, 30f);
			}else {
				this.rendreInconscient(2, 30f);
			}
		}
	}

	/// <summary>
	/// Only rewinds the arrival timer and flags the trip; the countdown value itself comes from
	/// setBloqueur.
	/// </summary>
	public void envoyerAUsine() {
		this.T_ArriveUsine.Reset();
		this.retourneUsine = true;
	}

	/// <summary>
	/// Hitting exactly 0 announces the arrival and stops the timer; the phone gauge is refreshed on
	/// every non-paused step.
	/// </summary>
	public void retourUsineDecrement() {//régulé par le temps d'exécution
		if(!VarG.modePause){
			this.tps_Avant_Retour_A_Usine --;
			if (this.tps_Avant_Retour_A_Usine == 0) {
				MSG.aff2(this.nom + " " + MSG.getWord("arriveUsine"));
				this.T_ArriveUsine.Stop();
			}
			ActionsF.telephone.MAJstatJauge();
		}
	}

	//playerCombat Script
	public bool isOnly_JeremieWarrior_OnTerritoire() {
		bool resultat = true;
		if (!this.isVirt() || !this.getGuide()) {
			UnityEngine.Debug.LogWarning("isOnlyJeremieWarriorOnTerritoire appelé alors que le guide n'existe pas!");
		} else {
			foreach(LyokoGuerrier lg in LyokoGuerrier.liste) {
				if(lg.isVirt() && this.getGuide() && lg != this && !lg.controleXana && lg.getGuide().getTerritoire() == this.getGuide().getTerritoire()) {
					resultat = false;
					break;
				}
			}
		}
		return resultat;
	}

	/// <summary>
	/// Checks guides rather than warriors, ignoring recyclable guides and Overv types; like the
	/// method above, it returns true with a warning when no guide exists.
	/// </summary>
	public bool isAloneOnTerritoire() {
		bool resultat = true;
		if(!this.isVirt() || this.getGuide() == null) {
			Debug.LogWarning("isAloneOnTerritoire appelé alors que le guide n'existe pas!");
		} else {
			foreach(LyokoGuide lyokoGuide in LyokoGuide.liste) {
				if(lyokoGuide != this.getGuide() && !lyokoGuide.recyclable && lyokoGuide.getTerritoire() == this.getGuide().getTerritoire() && lyokoGuide.lgType != LgTypes.Overv) {
					resultat = false;
					break;
				}
			}
		}
		return resultat;
	}

	//voixAppel script
	public void isStillBloqueur(VoixAppel va) {
		if(this.blocageSurTerre != null && this.blocageSurTerre.isAcontreVoix(va)) {
			this.deleteBloqueur();
			ActionsF.telephone.MAJtextesMvoix();
			ActionsF.telephone.MAJphone();
			UnityEngine.Debug.Log("c'est une contre voix, donc on la supprime");
		}
	}

	//matercode_script

	public void matercode_start() {
		UnityEngine.Debug.Log("début de correction du code terre");
		this.T_MaterCodeRepair.Stop();
		this.T_MaterCodeRepair.Start();
	}

	public void matercode_stop() {
		this.T_MaterCodeRepair.Stop();
	}

	/// <summary>
	/// The gauge advances only while virtualized inside the entered tower that matches the ADN
	/// correction tower and that tower is not KO; otherwise the repair stops with the
	/// "materCodeShut" message.
	/// </summary>
	public void matercode_Increment() {
		if(isVirt() && getGuide().InTour && this.getGuide().id_UNIV_tourEntrable == this.get_TourCorrectrice_ADN().ID_universel && !this.get_TourCorrectrice_ADN().isKo()) {
			jaugematercodeRepair ++;
			if(jaugematercodeRepair >= 100f) {
				matercode_stop();
			}
		} else {
			MSG.aff("materCodeShut");
			matercode_stop();
		}
	}

	//accesseurs, mutateur ou modificateur
	public int get_temps_arriv() {
		return tps_Avant_Retour_A_Usine;
	}

	/// <summary>
	/// Appends the shared costume suffix to the name, for example "aelita" with costumeID 1 gives
	/// "aelitaSAISON4".
	/// </summary>
	public string getCostumeName() {
		return this.nom + LyokoGuerrier.costumesNames[LyokoGuerrier.costumeID];
	}
	public int get_ADN_state() {
		return this.adnState;
	}

	public bool isVirt() {
		return this.ask(VarG.virtliste);
	}

	public bool isScann() {
		return this.ask(VarG.scannliste);
	}

	public bool isFront() {
		return this.ask(VarG.frontiereliste);
	}

	public bool isPerdu() {
		return this.ask(VarG.perdusliste);
	}

	public bool isTransf() {
		return this.ask(VarG.transfertliste);
	}

	public bool isInDevirt() {
		return this.ask(VarG.devirtliste);
	}

	public void setBlocageBus() {
		this.blocageBus = true;
	}

	/// <summary>
	/// Installing a blocker restarts the factory countdown at 100 and clears the returning flag.
	/// </summary>
	public void setBloqueur(VoixAppel vA) {
		this.blocageSurTerre = vA;
		this.tps_Avant_Retour_A_Usine = 100;
		this.retourneUsine = false;
	}

	public void deleteBloqueur() {
		this.blocageSurTerre = null;
	}

	public VoixAppel getBloqueur() {
		return this.blocageSurTerre;
	}

	/// <summary>
	/// True only when the mission is available, there is no blocker or bus block, and the countdown
	/// is 0; every false result also shows a message, "isEnRoute" when the countdown is running and
	/// no factory return is flagged.
	/// </summary>
	public bool isDisponible() {
		if (this.missionDisponible) {
			if (this.blocageSurTerre == null && !this.blocageBus) {
				if (this.tps_Avant_Retour_A_Usine == 0) {
					return true;
				}
				if (this.retourneUsine) {
					MSG.aff2("impossible " + this.nom + " " + MSG.getWord("isIndispo"));
				} else {
					MSG.aff2(this.nom + " " + MSG.getWord("isEnRoute"));
				}
				return false;
			}
			MSG.aff2("impossible " + this.nom + " " + MSG.getWord("isIndispo"));
			return false;
		}
		MSG.aff2("impossible " + this.nom + " " + MSG.getWord("isIndispoMission"));
		return false;
	}

	/// <summary>
	/// Linear search for nom; an empty list gives false.
	/// </summary>
	public bool ask(List<string> listeTEST) {
		bool resultat = false;
		for(int i=0;i<listeTEST.Count;i++) {
			if(listeTEST[i] == this.nom) {
				resultat = true;
				break;
			}
			if(i == listeTEST.Count - 1) {
				resultat = false;
			}
		}
		return resultat;
	}

	/// <summary>
	/// Every call clears adnAnalyseFaite. For state 2, the warrior reuses the correcting tower of
	/// another state-2 warrior whose tower is not -1. At the end, a virtualized warrior's comm card
	/// rechecks the lethal devirtualization flag.
	/// </summary>
	public void set_ADN_state(int type,bool aleatoire = false) {
		this.adnState = type;
		this.adnAnalyseFaite = false;
		UnityEngine.Debug.Log(this.nom + " reçoit l'etat ADN " + this.adnState);
		if (type != 0) {
			if(this.isVirt()) {
				if(type == 4) {
					MSG.aff2(MSG.getWord("codesADNvol") + " " + this.nom + " " + MSG.getWord("codesADNvolSuite"));
				} else if(type == 2) {
					bool isAlreadyAcombatTripl = false;
					foreach(LyokoGuerrier lg in LyokoGuerrier.liste) {
						if(lg.get_ADN_state() == 2 && lg != this && lg.get_TourCorrectrice_ADN().ID_universel != -1) {
							this.set_TourCorrectrice_ADN(lg.get_TourCorrectrice_ADN().ID_universel);
							isAlreadyAcombatTripl = true;
                            break;
						}
					}
					if(!isAlreadyAcombatTripl) {
						suite();
					}
				} else {
					suite();
				}
			} else {
				Debug.Log(this.nom + " isn't VIRT !");
				this.set_TourCorrectrice_ADN(0);
			}
		} else {
			this.set_TourCorrectrice_ADN(-1);
		}
		if (this.isVirt() && this.getGuide().hasComCarte()) {
			ActionsComCarte.getByID(this.getGuide().numero_Ca).checkDevirtMortelle();
		}
	}

	private void suite() {
	}

	/// <summary>
	/// Also true for "aelita" while codeTerreObligatoire is set, even at ADN state 0.
	/// </summary>
	public bool hasDevirtMortelle() {
		if((LyokoGuerrier.codeTerreObligatoire && nom == "aelita") || this.get_ADN_state() >= 1) {
			return true;
		}
		return false;
	}

	public void set_TourCorrectrice_ADN(int chiffre) {
		this.tourID_Correction_ADN = chiffre;
	}

	public Tour get_TourCorrectrice_ADN() {
		return Tour.getByID(this.tourID_Correction_ADN);
	}

	public LyokoGuide getGuide() {
		return LyokoGuide.getByID(this.getGuideID());
	}

	/// <summary>
	/// Scans guide ids 0 to Count-1 for a matching name and returns 999 when none matches.
	/// </summary>
	public int getGuideID() {
		int id = 999;
		for(int i=0;i<LyokoGuide.liste.Count;i++) {
			if(LyokoGuide.getByID(i).nom == this.nom) {
				id = i;
				break;
			}
		}
		return id;
	}

	/// <summary>
	/// Adds 25 capped at 100, for example 50 to 75 to 100; raz sets the gauge to 0.
	/// </summary>
	public void incrementAttaqueSpeciale() {
		if(this.jaugeAttaqueSpeciale < 100) {
			this.jaugeAttaqueSpeciale += 25;
			if(this.jaugeAttaqueSpeciale > 100) {
				this.jaugeAttaqueSpeciale = 100;
			}
		}
	}

	public void razAttaqueSpeciale() {
		this.jaugeAttaqueSpeciale = 0;
	}

	public int jaugeAttaqueSpeciale = 50;

	/// <summary>
	/// The name is added to the frontier list and removed from the virtualized and scanned lists;
	/// anomaly messages run only when withErrorMessage is set.
	/// </summary>
	public void setInFrontiere(bool withErrorMessage = true,string messageType="") {
		if(withErrorMessage) {
			ActionsAnomalie.executionMultiple(messageType);
		}
		VarG.frontiereliste.Add(this.nom);
		this.frontiereProfil.startEffacement();
		VarG.virtliste.Remove(this.nom);
		VarG.scannliste.Remove(this.nom);
	}

	/// <summary>
	/// Returns true only when confirmDevirt ran. A frontier warrior with a ready profile is
	/// confirmed first. The RVLP path devirtualizes a conscious warrior outside the frontier that
	/// is not controlled by Xana, Meduse or Gardien, without setting the result.
	/// </summary>
	public bool setInDevirt(bool fromFrontiere=false,bool useCodeEarth =false,bool devirtManuelle=true,bool fromRVLP = false) {
		Debug.Log(">>>>>>>>>TENTE SET inDEVIRT" + this.nom);
		bool isADevirted = false;
		if (this.frontiereProfil.readyToDevirt && this.isFront()) {
			this.confirmDevirt(true);
			isADevirted = true;
		}
		if( isVirt() && fromRVLP) {
			if(!controleXana && VarG.meduseFonction.LGunderControl != this) {
				if(!this.isInconscient() && !this.isFront()) {//RVLP gère l'état conscient LG devirt 
					
					if(VarG.meduseFonction.LGunderControl == null || ( VarG.meduseFonction.LGunderControl != null && VarG.meduseFonction.LGunderControl != this)) {
						if(VarG.gardienFonction.LGunderControl == null || (VarG.gardienFonction.LGunderControl != null && VarG.gardienFonction.LGunderControl != this)) {
					Debug.Log(">>>>>>>>>CONFIRM GOTO Devirt" + this.nom);
							getGuide().devirtualiser(true);
							attendsDevirt_mission = false;
						}
					}					
				}
			}
		}
		if(this.isVirt() && !fromRVLP) {
            // Paralysis, Xana control and unconsciousness block only manual requests.
            if (this.getGuide().paralysie && devirtManuelle) {
				MSG.aff("devirtImpoParalyser");
				ActionsAnomalie.executionMultiple("devirtParalysieImpo");
			} else if(this.controleXana && devirtManuelle) {
				MSG.aff("ImpoXanatif");
				ActionsAnomalie.executionMultiple("devirtXanatImpo");
			} else if(this.T_Inconscient.IsRunning() && devirtManuelle) {
				MSG.aff("ImpoInconscient");
				ActionsAnomalie.executionMultiple("devirtInconscientImpo");
			} else {
				bool enrollTerritoire = false;
				// Frontier reasons are tried in order: no plugged free scanner or at least 3 names
				// in scan and devirt lists, missing matter codes (enrollTerritoire is false here),
				// ADN states 1 to 4, then "aelita" needing the earth code.
				if(!Scanner.isThereBrancher_et_Libre() || VarG.scannliste.Count + VarG.devirtliste.Count >= 3) {
					this.setInFrontiere(true, "scannerFrontiere");
				} else if(!this.getGuide().getTerritoire().materCodesObtenus && !enrollTerritoire) {
					this.setInFrontiere(true, "materCodeFrontiere");
				} else if(this.get_ADN_state() == 1 || this.get_ADN_state() == 2 || this.get_ADN_state() == 3 || this.get_ADN_state() == 4) {
					this.setInFrontiere(true, "adnFrontiere");
				} else if(nom == "aelita" && LyokoGuerrier.codeTerreObligatoire && !useCodeEarth && !this.frontiereProfil.readyToDevirt) {
					this.setInFrontiere(true, string.Empty);
				} else {
					this.confirmDevirt(devirtManuelle);
					isADevirted = true;
				}
				// Reached on both the frontier and the confirm branches.
				this.getGuide().devirtualiser(true);
				attendsDevirt_mission = false;

			}
		}
		Debug.Log("END_SETinDEVIRT" + this.nom);
		return isADevirted;
	}

	/// <summary>
	/// Uses the first free scanner and moves the name from the virtualized and frontier lists into
	/// the devirt list. A manual devirtualization drives the transition view to case 6; otherwise
	/// the devirt card opens.
	/// </summary>
	private void confirmDevirt(bool devirtManuelle) {
		int scannerlibre = ActionsF.scanners.return_scannerlibre();// Renvoi le scanner de premier scann libre
		Scanner.getScanner(scannerlibre).activer_devirt(this.nom);
		VarG.devirtliste.Add(this.nom);
		VarG.virtliste.Remove(this.nom);
		VarG.frontiereliste.Remove(this.nom);
		LyokoGuerrier.getByName(this.nom).frontiereProfil.raz();//remettre le cerlce de fronter normal
		if(devirtManuelle) {
			ActionsF.transition.execution(false);
			if(ActionsF.transition.caseAffichee != 6) {
				ActionsF.transition.casevirt(6, false);
			}
			ActionsF.transition.devirt_ajout(this.nom, false);
		} else {
			ActionsCarteScann.openDevirtFor(this);
			ActionsF.transition.majCam();
			ActionsF.transition.updateCasesNoms();
		}
	}

	//scanners

	public bool setInTransf() {
			if(!isTransf() && !isInDevirt() && !isScann() && !isVirt()) {
				int scannerlibre = ActionsF.scanners.return_scannerlibre();// Renvoi le scanner de premier scann libre
				if(scannerlibre != 99) {
					VarG.transfertliste.AddMany(this.nom);
					Scanner.getScanner(scannerlibre).activer_transf(this.nom);
					MSG.aff2(MSG.getWord("saveTransf") + " " + this.nom);
					return true;
				}
				return false;
			}
			return false;
	}

	/// <summary>
	/// Unlike setInScanAndCheck, this also records the name in scannliste.
	/// </summary>
	public bool setInScanAsDebug() {
		bool scanSucceed = false;
		int scannerlibre = ActionsF.scanners.return_scannerlibre();// Renvoi le scanner de premier scann libre
		if(scannerlibre != 99) {
			scanSucceed = true;
			Scanner.getScanner(scannerlibre).activer_scann(this.nom);
			VarG.scannliste.AddMany(this.nom);
		} else {
			Debug.LogWarning("pas de scanner libre de trouvé");
		}
		return scanSucceed;
	}

	public bool isInScanner() {
		bool present = false;
		foreach(Scanner s in Scanner.liste) {
			if(s.id_int == this.nom) {
				present = true;
				break;
			}
		}

		return present;
	}

	public bool setInScanAndCheck() {//used in creationlg
		bool scanSucceed = false;
		int scannerlibre = ActionsF.scanners.return_scannerlibre();// Renvoi le scanner de premier scann libre
		if(scannerlibre != 99) {
			scanSucceed = true;
			Scanner.getScanner(scannerlibre).activer_scann(this.nom);
		}
		return scanSucceed;

	}

	/// <summary>
	/// The loop always stops on its first element: it replaces a leading empty string, otherwise it
	/// appends. For example, ["", "odd"] becomes ["aelita", "odd"] and ["odd"] gets "aelita"
	/// appended.
	/// </summary>
	public void scanner() {// met le guerrier dans la liste des guerrier scannez
		int i = 0;
		if(VarG.scannliste.Count > 0) {
			foreach(string s in VarG.scannliste) {
				if(s == "") {
					VarG.scannliste[i] = this.nom;
					break;
				}
				if(i < 3) {
					VarG.scannliste.AddMany(this.nom);
					break;
				}
				i++;
			}
		} else {
			VarG.scannliste.AddMany(this.nom);
		}
		VarG.scannliste.Sort();
		// Removes this name and empty entries from the transfer list; resetting b to -1 restarts
		// the scan at index 0 after each removal and re-sort.
		for(int b = 0; b < VarG.transfertliste.Count; b++) {
			if(VarG.transfertliste[b] == this.nom || VarG.transfertliste[b] == "") {
				VarG.transfertliste.RemoveAt(b);
				VarG.transfertliste.Sort();
				b = -1;//la liste retriee, on la reprend du debut
			}
		}
		Scanner.getScanner(ActionsF.scanners.return_scannerid(this.nom)).activer_scann(this.nom);
	}

	public void getOutScanList() {// plus scanner
		VarG.scannliste.Remove(this.nom);
	}
	
	public bool isReadyForTransporteur() {
		
		bool resultat=false;
	   // Ready only when virtualized, out of combat, not moving, and at the territory limit.
	   if(this.isVirt() && !this.getGuide().en_combatEnCours && !this.getGuide().enDeplacement) {
			resultat = this.getGuide().isAtLimite();
	   }
		
		return resultat;
	}

	/// <summary>
	/// No virtualized check is made here, so a guide must exist.
	/// </summary>
	public bool isInSkidbladnir() {
		return this.getGuide().inSkidbladnir;
	}	

	public bool isInTransporteur() {
		bool enTrans = false;
		if(this.isVirt()) {
			enTrans = this.getGuide().inTransporteur;
		}
		return enTrans;
	}

	public bool isOnTerritoireDeSurface() {
		if(this.getGuide().getTerritoire().tType == TerritoryType.Surface) {
			return true;
		} else {
			return false;
		}
	}
	public static bool isThereInDevirt() {
		bool trouve = false;
		foreach(LyokoGuerrier lg in LyokoGuerrier.liste) {
			if(lg.isInDevirt()) {
				trouve = true;
				break;
			}
		}
		return trouve;
	}

	public static bool isThereInFront() {
		bool trouve = false;
		foreach(LyokoGuerrier lg in LyokoGuerrier.liste) {
			if(lg.isFront()) {
				trouve = true;
				break;
			}
		}
		return trouve;
	}

	/// <summary>
	/// Resets every registered warrior; set_ADN_state(0) also logs the change and refreshes comm
	/// cards.
	/// </summary>
	public static void raz() {
		foreach(LyokoGuerrier lg in liste) {
			lg.set_ADN_state(0,false);
			lg.deleteBloqueur();
			lg.blocageBus = false;
			lg.tps_Avant_Retour_A_Usine = 0;
			lg.set_TourCorrectrice_ADN(-1);
			lg.retourneUsine = false;
			lg.jaugematercodeRepair = 0f;
			lg.matercode_stop();
			lg.missionDisponible = true;
			lg.memoire = 5000;
			lg.controleXana = false;
			lg.jaugeAttaqueSpeciale = 0;
			lg.attendsDevirt_mission = false;
			lg.frontiereProfil.raz();
			lg.T_Inconscient.Stop();
			lg.T_ArriveUsine.Stop();
		}
	}

	public static LyokoGuerrier getByName(string nomLG) {
		LyokoGuerrier resultat = null;
		foreach(LyokoGuerrier lg in LyokoGuerrier.liste) {
			if(lg.nom == nomLG) {
				resultat = lg;
				break;
			}
		}
		return resultat;
	}
	
	public static bool isLyokoGuerrier(string nomLG) {
		bool isLg = false;
		foreach(LyokoGuerrier lg in LyokoGuerrier.liste) {
			if(lg.nom == nomLG) {
				isLg = true;
				break;
			}
		}
		return isLg;
	}

	/// <summary>
	/// Requires a conscious, virtualized warrior not in transport, creation or destruction, or a
	/// fall; on carthage it must be in the arena, and control by Meduse or Gardien excludes it.
	/// </summary>
	public bool canBeTargetDiffVirt() {
		bool peutSelectionne = false;

		if (this.isVirt() && !this.isInconscient() && !this.getGuide().inTransporteur && !this.getGuide().enCreationDestruction && !this.getGuide().enChute) { 
			if(this.getGuide().getTerritoire() == VarG.carthage) {
				if(this.getGuide().isInArena()) {
					peutSelectionne = true;
				}
			} else {
				peutSelectionne = true;
			}
            if(VarG.meduseFonction.LGunderControl == this) {
				peutSelectionne = false;
			} 
			if(VarG.gardienFonction.LGunderControl == this) {
				peutSelectionne = false;
			} 
		}
		return peutSelectionne;
	}
	/// <summary>
	/// Picks a random tower (Random.Range's integer maximum is exclusive), creates the "aelita"
	/// guide at its sector id plus one, and enters the tower through VarG.aelita whatever instance
	/// this is.
	/// </summary>
	public void virtDirecteAuPif() {

		Territoire terPif = Territoire.getHasardTerritoire(true, true);
		Tour tourPif = terPif.listeTours[UnityEngine.Random.Range(0,terPif.listeTours.Count)];
        Debug.Log("virtDirecteAuPif"+terPif.Nom+"_"+tourPif.ID_universel);
		LyokoGuide.create("aelita",CRDManager.c(terPif.Nom,tourPif.ID_de_secteur+1),0,true);
		VarG.aelita.getGuide().annulerChute();
		VarG.aelita.getGuide().id_UNIV_tourEntrable = tourPif.ID_universel;			
		VarG.aelita.getGuide().entrer_tour(true, false);
	}

	public string getInitiales() {
		return this.initiales;
	}
}
