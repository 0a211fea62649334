/*
 * Drives one communication card window per warrior. Each card is bound to a guide by name, opens
 * and closes with its annex animations, and routes presses from a primary menu and two secondary
 * menus either to combat targeting or to movement and tower actions. All cards share the static
 * list liste, and openFor picks which card serves a given name. updateTimerFromLG is the periodic
 * refresh: it re-resolves whether the guide or its vehicle is acted on, then redraws the status
 * block, gauges and menu labels. chosenSMenu records which secondary menu a primary press opened,
 * and BTN reads it when a secondary button is pressed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class ActionsComCarte : ActionsF {
	/// <summary>
	/// Prefab component fetched in initialisation; every display method below goes through it, so
	/// none may run before initialisation.
	/// </summary>
	public FComCartePrefab graph;

	public bool btnaction3ONOFF = false;
	public string nom = string.Empty;

	/// <summary>
	/// Count of cards created before this one, returned by identifier as the card's number.
	/// </summary>
	public int numero;
	static public List<ActionsComCarte> liste = new List<ActionsComCarte> ();

	/// <summary>
	/// Shared by all cards; reset together by initialisation and razLock.
	/// </summary>
	static public bool lockGlobal = false;
	static public int mainFenetre = 0;
	static public List<ActionsComCarte> ordreCartesLOCK = new List<ActionsComCarte> ();

	private CarteGraph cg;
	static public float menuAnimSpeed = 0.2f;

	public LyokoGuide guideCible;
	/// <summary>
	/// The driven vehicle when guideCible is a driver, otherwise guideCible itself; movement and
	/// objective calls target this, while combat and tower actions use guideCible.
	/// </summary>
	public LyokoGuide guideCibleOrVehicle;

	/// <summary>
	/// Set by primary presses and read by BTN on the next secondary press to know which list the
	/// button index refers to.
	/// </summary>
	public SecondaryMenu chosenSMenu;
	public bool inSecondaryMenu;


	public ActionsComCarte (string REFfcp="", float crdX=0f, float crdY=0f, string Nfenetre="unnamed", bool LYOKOCONNECTneed=false, int sizeX=0, int sizeY=0):base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY) {
		numero = liste.Count;
		liste.AddMany (this);
	}

	public override void initialisation(FContentPrefab fenetreGameObject) {
		graph = fenetreGameObject.GetComponent<FComCartePrefab> ();

		// This resets the lock state of every card, not just this one, each time a card is
		// initialised.
		lockGlobal = false;
		ordreCartesLOCK = new List<ActionsComCarte> ();
		mainFenetre = 0;
		// The prefab is linked back to this card before the three menus are initialised with it.
		graph.af = this;
		cg = graph.addCG ();

		graph.menuPrincipal.initialisation (this);
		graph.menuSecondaire.initialisation (this);
		graph.menuSecondaireD.initialisation (this);

		graph.avantages.text = string.Empty;
		graph.infoAttaques.gameObject.SetActive (false);
	}


	static public ActionsComCarte getByID(int id) {
		return liste [id];
	}
	/// <summary>
	/// Reuses the card already named nomLG, else the first unnamed card, and only for a virtualised
	/// warrior. The fallback runs only when index i reaches the last card without a match. Example
	/// with names "", "x", "": openFor("y") fails at 0 and 1, reaches 2 as the last index, then
	/// binds card 0, the first empty one. An empty liste does nothing.
	/// </summary>
	static public void openFor(string nomLG, bool withErrorMessage = true) {
		if (nomLG != string.Empty && LyokoGuerrier.isLyokoGuerrier (nomLG)) {
			if (LyokoGuerrier.getByName (nomLG).isVirt ()) {
				for (int i = 0; i < liste.Count; i++) {
					if (nomLG == getByID (i).nom) {
						getByID (i).changerID (nomLG);
						getByID (i).execution (withErrorMessage);
						break;
					} else {
						if (i == liste.Count - 1) {
							foreach (ActionsComCarte ac in liste) {
								if (ac.nom == string.Empty) {
									ac.changerID (nomLG);
									ac.execution (withErrorMessage);
									break;
								}
							}
						}
					}
				}
			}
		}
	}

	public override void onOpenFinished() {
		graph.annexe.transform.localScale = new Vector3(1,1,1);
		graph.carteanim.gameObject.SetActive (true);
		graph.annexe.anim.Play ("annexeCarteOpen");
		majImage ();
	}
	public override void onCloseStarted() {
		graph.annexe.anim.Play ("annexeCarteClose");
	}
	public void buttonClickedConfirm() {
		graph.comGauges.Play("comGaugeAnm");
	}
	public override void onCloseFinished() {
		razID();
	}

	public override void onOpenStarted() {
		// Status text and the devirtualisation label are refreshed before the menus are chosen, so
		// they show the guide's state on opening.
		verifAffichage_blocs ();
		checkDevirtMortelle ();
		// Outside a tower the card opens on the primary menu; inside one it opens straight onto
		// the actions submenu.
		if (!guideCibleOrVehicle.InTour) {
			graph.menuPrincipal.affichage(false);
			graph.menuSecondaire.desaffichage(false);
			graph.menuSecondaireD.desaffichage(false);
		} else {
			chosenSMenu = SecondaryMenu.actions;
			graph.menuPrincipal.desaffichage(false);
			graph.menuSecondaire.affichage (false);
			graph.menuSecondaireD.desaffichage(false);
		}
	}



	/// <summary>
	/// Dismiss handler: a primary dismiss clears the current objective, retrieveData stops only
	/// when the guide is in a tower, and sendVisual closes the shared visual window.
	/// </summary>
	public void BTNcross(TypeMenu typeM, TypeButtonAction buttonAction) {
		audioSourceFenetre.PlayOneShot (BanqueSonore.Instance.sonComCardDismiss);
		if (typeM == TypeMenu.primaire) {
			guideCibleOrVehicle.deleteObjectif ();
		}
		if (buttonAction == TypeButtonAction.retrieveData) {
			if (guideCibleOrVehicle.InTour) {
				if (guideCible.isRetrievingData) {
					guideCible.isRetrievingData = false;
				}
			}
		}
		if (buttonAction == TypeButtonAction.sendVisual) {
			ActionsF.visuelUHD.fermer ();
		}
	}

	public void BTN(TypeMenu typeM, int index, TypeButtonAction buttonAction, bool isCritical) {
		audioSourceFenetre.PlayOneShot (BanqueSonore.Instance.sonComCardConfirm);
		// The combat branch runs only while the guide fights and is not waiting for its turn; a
		// guide waiting for its turn goes to the non-combat branch below.
		if (guideCible.en_combatEnCours && !guideCible.attendsBattleTurn) {
			if (typeM == TypeMenu.primaire) {
				if (graph.menuPrincipal.btnList [index].greyed) {
					// greyedCharge picks the loading message over the AP message for a disabled
					// button.
					if (graph.menuPrincipal.btnList [index].greyedCharge) {
						MSG.aff ("manqueChargement");
					} else {
						MSG.aff ("manqueAP");
					}
				} else {
					// Indexes 0 and 1 set the attack type and open the enemy list; 2 and 3 let
					// targetFromIA pick a target with no submenu; 4 opens the combo list of
					// allies; 5 opens the ally list.
					switch (index) {
					case 0:
						chosenSMenu = SecondaryMenu.cibleEnnemis;
						guideCible.currentCombatScene.typeCombatSelection = 0;
						graph.menuPrincipal.desaffichage (true);
						graph.menuSecondaire.affichage (true);
						break;
					case 1:
						chosenSMenu = SecondaryMenu.cibleEnnemis;
						guideCible.currentCombatScene.typeCombatSelection = 1;
						graph.menuPrincipal.desaffichage (true);
						graph.menuSecondaire.affichage (true);
						break;
					case 2:
                            guideCible.currentCombatScene.typeCombatSelection = 2;
                            guideCible.currentCombatScene.targetFromIA();
						break;
					case 3:
                            guideCible.currentCombatScene.typeCombatSelection = 3;
                            guideCible.currentCombatScene.targetFromIA();
						break;
					case 4:
							// COMBO
						guideCible.currentCombatScene.typeCombatSelection = 4;
						chosenSMenu = SecondaryMenu.combo;
						graph.menuPrincipal.desaffichage (true);
						graph.menuSecondaire.affichage (true);

						break;
					case 5:
						guideCible.currentCombatScene.typeCombatSelection = 5;
						chosenSMenu = SecondaryMenu.cibleAllies;
						graph.menuPrincipal.desaffichage (true);
						graph.menuSecondaire.affichage (true);
						break;
					}
				}
			} else if (typeM == TypeMenu.secondaire) { // secondaire
				if (graph.menuSecondaire.btnList [index].greyed) {
					MSG.aff ("manqueAP");
				} else {
					// The secondary index points into the scene's potential enemy or ally target
					// list built for the open submenu; an ally target is always sent as
					// non-critical, while a combo passes isCritical through.
					switch (chosenSMenu) {
					case SecondaryMenu.cibleAllies:
					case SecondaryMenu.cibleEnnemis:
                            if (chosenSMenu == SecondaryMenu.cibleEnnemis) {
                                guideCible.currentCombatScene.targetFromComCard(guideCible.currentCombatScene.battleG_potentialEnemyTarget[index], isCritical);
                            } else {
                                guideCible.currentCombatScene.targetFromComCard(guideCible.currentCombatScene.battleG_potentialAllyTarget[index], false);
                            }
						break;
					case SecondaryMenu.combo:
                            guideCible.currentCombatScene.targetFromComCard(guideCible.currentCombatScene.battleG_potentialAllyTarget[index], isCritical);
						break;
					}
				}
			}
		} else {
			// A passenger can only get off, and a driver whose vehicle has no gravity can only
			// resurface; all other guides get the navigation submenus.
			if (typeM == TypeMenu.primaire) {
				if (guideCible.isPassager()) {
					if (buttonAction == TypeButtonAction.descendreOverV) {
						guideCible.descendre_vehicule (false);
					}
				} else if (guideCible.isConducteur() && !guideCibleOrVehicle.rvoController.gravity) {
					if (buttonAction == TypeButtonAction.remonterSurface) {
						guideCibleOrVehicle.remonter_surface (false);
					}
				} else {
					graph.menuPrincipal.desaffichage (true);
					switch (index) {
					case 0:
						chosenSMenu = SecondaryMenu.emplacement;
						graph.menuSecondaireD.affichage (true);
						break;
					case 1:
						chosenSMenu = SecondaryMenu.lyokowarriors;
						graph.menuSecondaire.affichage (true);
						break;
					case 2:
						chosenSMenu = SecondaryMenu.monsters;
						graph.menuSecondaire.affichage (true);
						break;
					case 3:
						chosenSMenu = SecondaryMenu.overvehicules;
						graph.menuSecondaire.affichage (true);
						break;
					case 4:
						if (GameScene.strategiesAvailable)
						{
							chosenSMenu = SecondaryMenu.strategies;
							graph.menuSecondaire.affichage (true);
						}
						break;
					case 5:
						chosenSMenu = SecondaryMenu.actions;
						graph.menuSecondaire.affichage (true);
						break;
					}
				}
			}
			// Secondary presses go through chosenSMenu, so this assumes a primary press has set
			// it.
			if (typeM == TypeMenu.secondaire || typeM == TypeMenu.secondaireD) {
				switch (chosenSMenu) {
				case SecondaryMenu.emplacement:
					guideCibleOrVehicle.setObjectif (guideCibleOrVehicle.getTerritoire ().listeEmplacements [index], false);
					break;
				case SecondaryMenu.lyokowarriors:
				case SecondaryMenu.monsters:
				case SecondaryMenu.overvehicules:
					List<LyokoGuide> listtoUSE;
					if (chosenSMenu == SecondaryMenu.lyokowarriors) {
						listtoUSE = LyokoGuide.GetAllLgIn (guideCibleOrVehicle.getTerritoire (), LgTypes.LyokoGuerrier, guideCible, true);
					} else if (chosenSMenu == SecondaryMenu.monsters) {
						listtoUSE = LyokoGuide.GetAllLgIn (guideCibleOrVehicle.getTerritoire (), LgTypes.Monstre, guideCible, false);
					} else {
						// Vehicles are searched around guideCibleOrVehicle rather than guideCible,
						// unlike warriors and monsters.
						listtoUSE = LyokoGuide.GetAllLgIn (guideCibleOrVehicle.getTerritoire (), LgTypes.Overv, guideCibleOrVehicle, true);
					}
					guideCibleOrVehicle.setObjectif (listtoUSE [index], false);
					break;
				case SecondaryMenu.actions:
					switch (buttonAction) {
					case TypeButtonAction.entrerTour:
						guideCibleOrVehicle.entrer_tour (false, true);
						break;
					case TypeButtonAction.sortirTour:
						guideCibleOrVehicle.sortir_tour (false, true);
						break;
					case TypeButtonAction.changeSector:
						guideCibleOrVehicle.changerTerritoire (false, true, false);
						break;
					case TypeButtonAction.retrieveData:
						guideCible.agirTour (ActionTour.retrieveData);
						break;
					case TypeButtonAction.codeLyoko:
						guideCible.agirTour (ActionTour.codeLyoko);
						break;
					case TypeButtonAction.codeEarth:
						guideCible.agirTour (ActionTour.codeEarth);
						break;
					case TypeButtonAction.monterOverV:
						List<LyokoGuide> listeOvers = guideCibleOrVehicle.GetAllLgProx (LgTypes.Overv);
						// When hasTowerProximity is true, index is lowered by one before it is
						// used on listeOvers.
						if (guideCibleOrVehicle.hasTowerProximity ()) {
							index -= 1;
						}
						guideCibleOrVehicle.setObjectif (listeOvers [index], false);
						// The objective is set on the chosen vehicle, movement stopped, then the
						// guide boards.
						guideCibleOrVehicle.stopMove (true);
						guideCible.monter_vehicule ();
						break;
					case TypeButtonAction.descendreOverV:
						guideCible.descendre_vehicule (false);
						break;
					case TypeButtonAction.sendVisual:
						ActionsF.visuelUHD.tryToOpen ();
						break;
					}
					break;
				}
				// Inside a tower the actions submenu stays open after a press; elsewhere the card
				// returns to the primary menu.
				if (!guideCibleOrVehicle.InTour) {
					quitMenuSecondaire ();
				}
			}
		}
	}

	public void quitMenuSecondaire() {
		graph.menuSecondaire.desaffichage(true);
		graph.menuSecondaireD.desaffichage(true);
		graph.menuPrincipal.affichage(true);
	}

	static public void razLock() {
		lockGlobal = false;
		ordreCartesLOCK = new List<ActionsComCarte> ();
		mainFenetre = 0;
	}

	public void faireSon() {
	}

    
	/// <summary>
	/// Sets lockGlobal, empties ordreCartesLOCK and stores new_main_fenetre as mainFenetre; the
	/// rassemblementAC message is shown only when displayMessage is true.
	/// </summary>
	static public void organiserFenetres(int new_main_fenetre=0, bool displayMessage = false) {
		if (!lockGlobal) {
			lockGlobal = true;
		} else {}
		ordreCartesLOCK = new List<ActionsComCarte>();
		mainFenetre = new_main_fenetre;
		for (int i=0; i<liste.Count; i++) {
		}
		for (int order = ordreCartesLOCK.Count - 1 ; order >= 0 ; order--) {
			if (order >= 0) {
			}
		}
		if (displayMessage) {
			MSG.aff ("rassemblementAC");
		}
	}

	/// <summary>
	/// Turns the btnaction3 flag off on every card in liste.
	/// </summary>
	static public void deleteAll() {
		foreach (ActionsComCarte ac in ActionsComCarte.liste) {
			ac.btnaction3set(false);
		}
	}
	/// <summary>
	/// In combat the gauge shows the battle timer, or a full 100 while waiting for a turn; outside
	/// combat it shows the super speed gauge.
	/// </summary>
	public void majTimerJauge() {
		if (guideCible.en_combatEnCours) {
			if (!guideCible.attendsBattleTurn) {
				graph.carteanim.majJauge(guideCible.getCurrentBattle().currentBattleGuide.battleTimer);
			} else {
				graph.carteanim.majJauge(100);
			}
		} else {
			graph.carteanim.majJauge(guideCible.getSuperVitesseJauge());
		}
	}

	public void AFFbattleMenu() {
		graph.menuPrincipal.affichage (false);
	}

	/// <summary>
	/// The reduced layout puts the block at y -61 with height 143, the full one at y -46 with
	/// height 172; the rect is only rewritten when its current y differs. Showing the block hides
	/// both submenus, and the primary menu too unless the guide is a passenger.
	/// </summary>
	public void afficherblocTXT(string texte="", bool reduced=false) {
		graph.blocTXT.text = texte;
		if (reduced) {
			if (graph.bloc.localPosition.y != -61) {
				graph.bloc.localPosition = new Vector2 (-181f, -61f);
				graph.bloc.sizeDelta = new Vector2 (209.7f, 143f);
			}
		} else {
			if (graph.bloc.localPosition.y != -46) {
				graph.bloc.localPosition = new Vector2 (-181f, -46f);
				graph.bloc.sizeDelta = new Vector2 (209.7f, 172f);
			}
		}
		if (graph.bloc.gameObject.activeSelf == false) {
			graph.bloc.gameObject.SetActive (true);
		}
		if (!guideCible.isPassager ()) {
			graph.menuPrincipal.desaffichage (false);
		}
		graph.menuSecondaire.desaffichage (false);
		graph.menuSecondaireD.desaffichage (false);
	}
    
	/// <summary>
	/// Only warrior guides are handled. The first matching case in the chain wins, so falling
	/// outranks attacking, transition, and every blocking state. When nothing applies, an open
	/// block is hidden and the menu that fits the tower state is shown again.
	/// </summary>
	public void verifAffichage_blocs() {
		if (guideCible != null) {
			if (guideCible.lgType == LgTypes.LyokoGuerrier) {
				graph.carteanim.MAJ_modificateur (guideCible.blocageATT);
				LyokoGuerrier lg = LyokoGuerrier.getByName (guideCible.nom);
				if (guideCible.enChute) {
					afficherblocTXT (guideCible.nom + " " + MSG.getWord ("blocChute"), false);
					graph.symbole.GetComponent<Image> ().sprite = graph.symbAlerte;
					graph.symbole.GetComponent<Animator> ().speed = 8;
				} else if (guideCible.en_combatEnCours && guideCible.isAttacking) {
					// The attack name is taken from this card's nom entry at the index held in
					// typeCombatSelection.
					afficherblocTXT (MSG.getWord ("verbeutilise") + " " + RefLyokoLife.@get (nom).attaquesListe [guideCible.currentCombatScene.typeCombatSelection], false);
				} else if (guideCibleOrVehicle.isInTransition()) {
					afficherblocTXT (" ... ", false);
				} else {
					graph.symbole.GetComponent<Image> ().sprite = graph.symbAudio;
					graph.symbole.GetComponent<Animator> ().speed = 1;
					if (lg.attendsDevirt_mission) {
						afficherblocTXT (guideCible.nom + " " + MSG.getWord ("blocAttendsDevirt"), false);
					} else if (lg.isInconscient ()) {
						afficherblocTXT (lg.getInconscientMSG (), false);
					} else if (lg.isInTransporteur ()) {
						afficherblocTXT (guideCible.nom + " " + MSG.getWord ("blocTransporteur"), false);
					} else if (lg.controleXana) {
						afficherblocTXT (guideCible.nom + " " + MSG.getWord ("blocXanaControl"), false);
					} else if (guideCible.paralysie) {
						afficherblocTXT (guideCible.nom + " " + MSG.getWord ("blocParalysie"), false);
					} else if ((guideCible.en_combatEnCours || guideCibleOrVehicle.en_combatEnCours) && lg.get_ADN_state () == 1) {
						afficherblocTXT (guideCible.nom + " " + MSG.getWord ("blocConfusion"), false);
					} else if ((guideCible.en_combatEnCours || guideCibleOrVehicle.en_combatEnCours) && guideCible.attendsBattleTurn) {
						afficherblocTXT (guideCible.nom + " " + MSG.getWord ("attenteTour"), false);
					} else if ((guideCible.en_combatEnCours || guideCibleOrVehicle.en_combatEnCours) && guideCible.blocageATT == 2) {
						afficherblocTXT (guideCible.nom + " " + MSG.getWord ("blocSupersmoke"), false);
					} else if ((guideCible.en_combatEnCours || guideCibleOrVehicle.en_combatEnCours) && guideCible.blocageATT == 4) {
						afficherblocTXT (guideCible.nom + " " + MSG.getWord ("blocGel"), false);
					} else if ((guideCible.isPassager () || guideCibleOrVehicle.isPassager ()) && !guideCible.en_combatEnCours && !guideCible.attendsBattleTurn) {
						// The driver shown is the first name in the vehicle action's user list.
						afficherblocTXT (MSG.getWord ("blocPassagerSur") + " " + guideCible._currentVehicule.nom + "\n -" + MSG.getWord ("blocConduitPar") + " " + guideCible._currentVehiculeAction.utilisateurListe [0], true);
					} else {
						if (graph.bloc.gameObject.activeSelf)
						{
							if (guideCibleOrVehicle.InTour) {
								graph.menuSecondaire.affichage (false);
							} else {
								graph.menuPrincipal.affichage (false);
							}
							graph.bloc.gameObject.SetActive (false);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Runs only while guideCible is set and etat is 1 or 2. guideCibleOrVehicle is recomputed each
	/// time because the guide may board or leave a vehicle between refreshes.
	/// </summary>
	public void updateTimerFromLG() {
		if (guideCible) {
			if ((etat == 1) || (etat == 2)) {
				if (guideCible.isConducteur ()) {
					guideCibleOrVehicle = guideCible._currentVehicule;
				} else {
					guideCibleOrVehicle = guideCible;
				}
				verifAffichage_blocs ();
				MAJ_caracsCarte ();
				graph.menuPrincipal.textUpdate();
				graph.menuSecondaire.textUpdate();
				graph.menuSecondaireD.textUpdate();
			}
		}
	}
	/// <summary>
	/// Binds the card to the first non-recyclable guide with that name; if none matches, guideCible
	/// keeps its previous value.
	/// </summary>
	public void changerID(string nomLG) {
		nom = nomLG;
		fGameObject.name = "FComCard_" + nom;
		majImage ();
		foreach (LyokoGuide lg in LyokoGuide.liste) {
			if (!lg.recyclable) {
				if (lg.nom == nom) {
					guideCible = lg;
					if (guideCible.isConducteur ()) {
						guideCibleOrVehicle = guideCible._currentVehicule;
					} else {
						guideCibleOrVehicle = guideCible;
					}
					break;
				}
			}
		}
		UpdateName ();
	}
	public void majImage(){
		graph.carteanim.setLGref (LyokoGuerrier.getByName (nom));
	}
	/// <summary>
	/// Called when closing finishes, which frees the card for openFor's empty-name fallback.
	/// </summary>
	public void razID(){
		nom = string.Empty;
		UpdateName ();
		graph.carteanim.raz ();
	}
	public void débloquer() {
		if (nom == "aelita") {
		}
	}
	public void bloquer() {
		if (nom == "aelita") {
		}
	}

	public void jaugeAttaqueSpeciale_MAJ() {
	}

	/// <summary>
	/// The text is a message key resolved through MSG; the audio symbol and gauges are hidden while
	/// it shows.
	/// </summary>
	public void affInfoVisual(string txt) {
		graph.infoAttaques.gameObject.SetActive(true);
		graph.infoAttaques.text = MSG.getWord (txt);
		graph.symbAudioObj.SetActive(false);
		graph.comGaugesObj.SetActive(false);
	}

	/// <summary>
	/// In the combo submenu the index picks a fighter from the same battle and shows this warrior's
	/// combo with them; out-of-range or unnamed entries clear the text. Otherwise the index reads
	/// the attack description list. The panel is shown only when some text was found.
	/// </summary>
	public void affInfoAttaque(int idAttaque) {
		if (inSecondaryMenu && chosenSMenu == SecondaryMenu.combo) {
			List<LyokoGuide> lguides = LyokoGuide.GetAllFighters_FromIdenticBattle(guideCibleOrVehicle, false);
			if (lguides.Count > 0) {
				if (idAttaque < lguides.Count) {
					if (lguides[idAttaque].nom != null) {
						graph.infoAttaques.text = RefLyokoLife.@get(nom).getComboByName(lguides[idAttaque].nom).descr;
					} else {
						graph.infoAttaques.text = string.Empty;
					}
				} else {
					graph.infoAttaques.text = string.Empty;
				}
			} else {
				graph.infoAttaques.text = string.Empty;
			}
		} else {
			if (RefLyokoLife.@get(nom).attaquesListeDESCR [idAttaque] != null) {
				graph.infoAttaques.text = RefLyokoLife.@get(nom).attaquesListeDESCR [idAttaque];
			} else {
				graph.infoAttaques.text = string.Empty;
			}
		}
		if (graph.infoAttaques.text != string.Empty) {
			graph.infoAttaques.gameObject.SetActive(true);
			graph.symbAudioObj.SetActive(false);
			graph.comGaugesObj.SetActive(false);
		}
	}
	/// <summary>
	/// Reverses affInfoVisual and affInfoAttaque.
	/// </summary>
	public void desaffInfo() {
		graph.infoAttaques.gameObject.SetActive (false);
		graph.symbAudioObj.SetActive(true);
		graph.comGaugesObj.SetActive(true);
	}
	public void MAJchute(int milisecondeAvChute, int secondeAvChute) {
	}
	public void btnaction3set(bool onOff) {
		btnaction3ONOFF = onOff;
		if (onOff) {
		} else {
		}
	}
	/// <summary>
	/// Expects guideCible to be set. The ON colour and devMortelle1 text are used only for aelita
	/// while codeTerreObligatoire holds; every other case gets devMortelle with the OFF colour.
	/// </summary>
	public void checkDevirtMortelle() {
		if (guideCible.nom != string.Empty) {
			LyokoGuerrier lg = LyokoGuerrier.getByName (guideCible.nom);
			if (lg.nom == "aelita" && LyokoGuerrier.codeTerreObligatoire) {
				graph.devirtMortelle.text = MSG.getWord ("devMortelle1");
				graph.devirtMortelle.color = graph.devMortelleColorON;
			} else {
				graph.devirtMortelle.text = MSG.getWord ("devMortelle");
				if (lg.get_ADN_state () == 1 || lg.get_ADN_state () == 2 || lg.get_ADN_state () == 3 || lg.get_ADN_state () == 4) {
					graph.devirtMortelle.color = graph.devMortelleColorOFF;
				} else {
					graph.devirtMortelle.color = graph.devMortelleColorOFF;
				}
			}
		}
	}
	/// <summary>
	/// Pushes PV, AP and defence mode into the card graphic, then the timer gauge.
	/// </summary>
	public void MAJ_caracsCarte() {
		cg.maj (guideCible.PV, guideCible.AP, guideCible.ModeDefense);
		majTimerJauge ();
	}
	public void AnimpertePV() {
		graph.carteanim.pertePV.SetActive (true);
	}
	public void AnimperteAP() {
	}
	public void AnimregainPV() {
		graph.carteanim.regainPV.SetActive (true);
	}
	public void AnimregainAP() {
		graph.carteanim.regainAP.SetActive (true);
	}
	/// <summary>
	/// Returns 999 when no card carries the name, so callers must check for it before using the
	/// result as an index.
	/// </summary>
	static public int identifier(string nomLG) {
		int numeroCarte = 999;
		foreach (ActionsComCarte ac in liste) {
			if (nomLG == ac.nom) {
				numeroCarte = ac.numero;
				break;
			}
		}
		return numeroCarte;
	}
}
