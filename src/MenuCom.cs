/*
 * Drives one sliding command menu panel, either the main menu or a submenu, for an ActionsComCarte
 * controller. It reads the selected character, its vehicle, its battle state and the chosen
 * submenu from that controller. initialisation must run first because it stores the controller and
 * the slide positions. affichage slides the panel in, resets every BtnCom and calls textUpdate,
 * which relabels and shows only the buttons that apply. desaffichage empties the buttons and
 * slides the panel out. Labels come from MSG.getWord or from nomTraduit on game objects.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Pathfinding;
using System.Linq;

//requiert ActionsComCarte.cs
public class MenuCom : MonoBehaviour {

	/// <summary>
	/// principale selects the main-menu layout; secondaire and secondaireD are submenus. In the
	/// battle branch of textUpdate only principale and secondaire are refreshed.
	/// </summary>
	public TypeMenu typeM;

	/// <summary>
	/// Off-screen anchored position the panel slides from and back to; moveCRD is the on-screen
	/// position (0,0).
	/// </summary>
	[HideInInspector]
	public Vector2 baseCRD;
	[HideInInspector]
	public Vector2 moveCRD;
	public CanvasGroup cg;

	/// <summary>
	/// Set only by initialisation. Every other method dereferences it, so initialisation has to run
	/// before the panel is shown or clicked.
	/// </summary>
	ActionsComCarte acc;
	public List<BtnCom> btnList = new List<BtnCom>();

	/// <summary>
	/// Starts the panel non-interactive and gives each button the controller and an empty label. It
	/// parks the main menu 212 units left of its resting point and submenus 209 units right of it.
	/// </summary>
	public void initialisation(ActionsComCarte ACC)
	{
		cg.interactable = false;
		cg.blocksRaycasts = false;

		acc = ACC;

		foreach(BtnCom B in btnList)
		{
			B.init(acc, this.typeM ,string.Empty, false);
		}

		if(typeM == TypeMenu.principale)
		{
			baseCRD = new Vector2(-212, 0);//212 dehors
		}
		else
		{
			baseCRD = new Vector2(209, 0);
		}
		
		moveCRD = new Vector2(0, 0);
	}

	/// <summary>
	/// Does nothing while guideCibleOrVehicle is InTour, so the submenu stays open there.
	/// </summary>
	public void OnMouseUp ()//si on clique en dehors d'un boutons dans le secondary menu
	{
			if(acc.inSecondaryMenu && !acc.guideCibleOrVehicle.InTour)
			{
				acc.quitMenuSecondaire ();
			}

	}
	/// <summary>
	/// Leaving the panel with the pointer follows the same rule as OnMouseUp.
	/// </summary>
	public void OnMouseExit ()
	{
		if(acc.inSecondaryMenu && !acc.guideCibleOrVehicle.InTour)
		{
			acc.quitMenuSecondaire ();
		}
	}
	
	/// <summary>
	/// Does nothing unless guideCible exists with a non-empty nom. When en_combatEnCours is set and
	/// attendsBattleTurn is not, buttons show attacks or battle targets; otherwise they show
	/// categories or the chosen submenu's entries. It mostly activates and relabels, relying on
	/// affichage having hidden every button first.
	/// </summary>
	public void textUpdate()
	{

		if(acc.guideCible != null && acc.guideCible.nom != string.Empty)
		{
			if(acc.guideCible.en_combatEnCours && !acc.guideCible.attendsBattleTurn)
			{
				// Buttons past the end of this attack list are left untouched.
				List<string> att = RefLyokoLife.get(acc.guideCible.nom).attaquesListe;
				if(typeM == TypeMenu.principale)
				{
					// A special gauge of 100 or more enables the third action button.
					if(LyokoGuerrier.getByName(acc.guideCible.nom).jaugeAttaqueSpeciale >= 100)
					{
						acc.btnaction3set(true);
					}
					else
					{
						acc.btnaction3set(false);
					}

					for(int i = 0; i < btnList.Count; i++)
					{
						if(i < att.Count)
						{
							bool desactivate = false;
							int ap_i = 0;
							int charge = 0;
							bool isSCS = false;
							// Slot order fixes the AP cost: normal, powerful, the enemy count of
							// this battle (3 enemies cost 3), special, combo, sacrifice. The last
							// three also need chargementAtkSCS entries 0, 1, 2 at 100.
							switch (i)
							{
								case 0:
									ap_i = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_atkNormale();
									break;
								case 1:
									ap_i = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_atkPuissante();
									break;
								case 2 :
									ap_i = LyokoGuide.GetAllFighters_FromIdenticBattle(acc.guideCibleOrVehicle,true).Count;//true pour les enemies
									break;
								case 3:
									ap_i = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_atkSpeciale();
									charge = acc.guideCible.chargementAtkSCS[0];
									isSCS = true;
									break;
								case 4:
									ap_i = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_atkCombo();
									charge = acc.guideCible.chargementAtkSCS[1];
									isSCS = true;
									break;
								case 5:
									ap_i = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_atkSacrifice();
									charge = acc.guideCible.chargementAtkSCS[2];
									isSCS = true;
									break;
							}
							// Example: with 4 AP a cost of 5 disables the slot, and a special slot
							// at charge 80 is disabled even with enough AP.
							if(acc.guideCible.AP < ap_i || (isSCS && charge < 100))
							{
								desactivate = true;
							}
							// The cost is shown in brackets only when positive; slots past the
							// switch get a bare name.
							if(ap_i > 0)
							{
								btnList[i].setName(att[i]+" ("+ap_i+")",false, desactivate,charge);
							}
							else
							{
								btnList[i].setName(att[i],false, desactivate,charge);
							}
							if(!btnList[i].gameObject.activeSelf) btnList[i].gameObject.SetActive(true);
						}
					}
				}
				else if (typeM == TypeMenu.secondaire)
				{
					if(acc.chosenSMenu == SecondaryMenu.combo)
					{
						
						List<LyokoGuide> liste = LyokoGuide.GetAllFighters_FromIdenticBattle(acc.guideCibleOrVehicle, false);
						for(int i = 0; i < btnList.Count; i++)
						{
							if(i < liste.Count)
							{
								if(!btnList[i].gameObject.activeSelf) btnList[i].gameObject.SetActive(true);
								
								int cout = VarG.difficultyAtk[VarG.difficultyLEVEL].getAPcost_atkCombo();
								bool desactivate =false;
								// The combo is disabled only when both the acting character and
								// the partner are below the cost.
								if(acc.guideCible.AP < cout && liste[i].AP < cout)
								{
									desactivate = true;
								}
								btnList[i].setName(acc.guideCible.nomTraduit + " + "+liste[i].nomTraduit+" ("+cout+")",false,desactivate,true);
								
							}
							else
							{
								if(btnList[i].gameObject.activeSelf)
								{
									btnList[i].setName(string.Empty,false);
									btnList[i].gameObject.SetActive(false);
								}
							}
						}
					}
					if(acc.chosenSMenu == SecondaryMenu.cibleAllies || acc.chosenSMenu == SecondaryMenu.cibleEnnemis)
					{
						
						List<LyokoGuide> liste;
						
						if(acc.chosenSMenu == SecondaryMenu.cibleEnnemis)//si clibleennemis
						{
							liste = LyokoGuide.GetAllFighters_FromIdenticBattle(acc.guideCible, true);
						}
						else
						{
							liste = LyokoGuide.GetAllFighters_FromIdenticBattle(acc.guideCible, false);
						}
						for(int i = 0; i < btnList.Count; i++)
						{
							if(i < liste.Count)
							{
								if(!btnList[i].gameObject.activeSelf) btnList[i].gameObject.SetActive(true);
								
								
								if(acc.chosenSMenu == SecondaryMenu.cibleEnnemis)
								{
									btnList[i].setName(liste[i].nomTraduit,false,false,true);
								}
								else
								{
									btnList[i].setName(liste[i].nomTraduit,false,false,false);
								}
								
							}
							else
							{
								if(btnList[i].gameObject.activeSelf)
								{
									btnList[i].setName(string.Empty,false);
									btnList[i].gameObject.SetActive(false);
								}
							}
						}
					}
				}
			}
			else
			{
				if(typeM == TypeMenu.principale)
				{

					// A character whose isPassager() is true gets one button to leave its vehicle.
					// A driver whose vehicle has rvoController.gravity off gets one button to
					// return to the surface. Every other button is hidden.
					if(acc.guideCible.isPassager())
					{
						btnList[0].buttonAction = TypeButtonAction.descendreOverV;
						btnList[0].init(acc, this.typeM , MSG.getWord("descendre") + " " +  acc.guideCible._currentVehicule.nomTraduit,false);
						
						for(int i = 1; i < btnList.Count; i++)
						{
							if(btnList[i].gameObject.activeSelf) btnList[i].gameObject.SetActive(false);
						}
					}
					else if (acc.guideCible.isConducteur() && !acc.guideCibleOrVehicle.rvoController.gravity)
					{
						btnList[0].buttonAction = TypeButtonAction.remonterSurface;
						btnList[0].init(acc, this.typeM , MSG.getWord("backUpVehicle"),false);
						
						for(int i = 1; i < btnList.Count; i++)
						{
							if(btnList[i].gameObject.activeSelf) btnList[i].gameObject.SetActive(false);
						}
					}
					else
					{
						// Slots 0 to 3 show the objective's own name, with the true flag, when it
						// matches their category. The categories are Tour or Limite, then
						// LyokoGuerrier, Monstre and Overv. Otherwise they show the generic word.
						for(int i = 0; i < btnList.Count; i++)
						{
							if(i == 0)//Emplacements
							{
								if(acc.guideCibleOrVehicle.objectif != null) 
								{
									if(acc.guideCibleOrVehicle.objectif.elementType == ElementTypes.Tour || acc.guideCibleOrVehicle.objectif.elementType == ElementTypes.Limite)
									{
										btnList[i].setName(acc.guideCibleOrVehicle.objectif.nomTraduit,true);
									}
									else
									{
										btnList[i].setName(MSG.getWord("emplacements"),false);
									}
								}
								else
								{
									btnList[i].setName(MSG.getWord("emplacements"),false);
								}
								
								
							}
							else if(i == 1)//Lyokosguerriers
							{
								if(acc.guideCibleOrVehicle.objectif != null)
								{
									
									if(acc.guideCibleOrVehicle.objectif.elementType == ElementTypes.LyokoGuide)
									{
										LyokoGuide curLg = acc.guideCibleOrVehicle.objectif as LyokoGuide;
										if(curLg.lgType == LgTypes.LyokoGuerrier)
										{
											btnList[i].setName(curLg.nomTraduit,true);
										}
										else
										{
											btnList[i].setName(MSG.getWord("lyokoguerriers"),false);
										}
									}
									else
									{
										btnList[i].setName(MSG.getWord("lyokoguerriers"),false);
									}
								}
								else
								{
									btnList[i].setName(MSG.getWord("lyokoguerriers"),false);
								}
							}
							else if(i == 2)//monstres
							{
								if(acc.guideCibleOrVehicle.objectif != null)
								{
									if(acc.guideCibleOrVehicle.objectif.elementType == ElementTypes.LyokoGuide)
									{
										LyokoGuide curLg = acc.guideCibleOrVehicle.objectif as LyokoGuide;
										if(curLg.lgType == LgTypes.Monstre)
										{
											btnList[i].setName(curLg.nomTraduit,true);
										}
										else
										{
											btnList[i].setName(MSG.getWord("monstres"),false);
										}
									}
									else
									{
										btnList[i].setName(MSG.getWord("monstres"),false);
									}
								}
								else
								{
									btnList[i].setName(MSG.getWord("monstres"),false);
								}
							}
							else if(i == 3)//overv
							{
								if(acc.guideCibleOrVehicle.objectif != null)
								{
									if(acc.guideCibleOrVehicle.objectif.elementType == ElementTypes.LyokoGuide)
									{
										LyokoGuide curLg = acc.guideCibleOrVehicle.objectif as LyokoGuide;
										if(curLg.lgType == LgTypes.Overv)
										{
											btnList[i].setName(curLg.nomTraduit,true);
										}
										else
										{
											btnList[i].setName(MSG.getWord("overvehicule"),false);
										}
									}
									else
									{
										btnList[i].setName(MSG.getWord("overvehicule"),false);
									}
								}
								else
								{
									btnList[i].setName(MSG.getWord("overvehicule"),false);
								}
							}
							else if(i ==4)//strategies
							{
								
								// The strategies slot appears only while
								// GameScene.strategiesAvailable is set.
								if(GameScene.strategiesAvailable)
								{
									btnList[i].setName(MSG.getWord("strategies"),false);
									if(!btnList[i].gameObject.activeSelf)
									{
										btnList[i].gameObject.SetActive(true);
									}
								}
								else
								{
									if(btnList[i].gameObject.activeSelf)
									{
										btnList[i].gameObject.SetActive(false);
									}
								}
							}
							else if(i == 5)//actions
							{
								btnList[i].setName(MSG.getWord("actions"),false);
							}
							// Slots 0 to 3 and 5 are always shown, slot 4 depends on the check
							// above, and any slot past 5 is hidden.
							if(i <= 3 || i == 5)
							{
								if(!btnList[i].gameObject.activeSelf)
								{
									btnList[i].gameObject.SetActive(true);
								}
							}

							if(i>5)
							{
								if(btnList[i].gameObject.activeSelf)
								{
									btnList[i].gameObject.SetActive(false);
								}
							}
						}
					}
				}
				else if (typeM == TypeMenu.secondaire || typeM == TypeMenu.secondaireD)
				{
					// j counts the buttons filled in the actions submenu; the closing loop clears
					// everything from j on.
					int j = 0;
					
					// Inside a tower with every condition true, six buttons are filled, so btnList
					// needs at least six entries.
					if(acc.chosenSMenu == SecondaryMenu.actions)
					{
						List<LyokoGuide> listeOver = acc.guideCibleOrVehicle.GetAllLgProx(LgTypes.Overv);
						
						
						// The first button enters or leaves the tower depending on InTour. Then,
						// in order, come retrieve data, the two codes, sector destruction, sector
						// change, and the vehicle and visual buttons.
						if(acc.guideCibleOrVehicle.hasTowerProximity())//si tour a proximité
						{
							if(acc.guideCibleOrVehicle.InTour)
							{
								btnList[j].buttonAction = TypeButtonAction.sortirTour;
								btnList[j].init(acc, typeM,MSG.getWord("sortirT"),false);
							}
							else
							{
								btnList[j].buttonAction = TypeButtonAction.entrerTour;
								btnList[j].init(acc, typeM,MSG.getWord("entrerT"),false);
							}
							j++;
						}
						// Retrieving data and changing sector need the entered tower's passage
						// flag; retrieve gets isRetrievingData as its state.
						if(acc.guideCibleOrVehicle.InTour && Tour.getByID(acc.guideCibleOrVehicle.id_UNIV_tourEntrable).passage)
						{
							btnList[j].buttonAction = TypeButtonAction.retrieveData;
							btnList[j].init(acc, typeM,MSG.getWord("retrieveData"),acc.guideCible.isRetrievingData); j++;
						}
						// Only the character named aelita gets the code buttons in a tower and the
						// visual button outside one.
						if(acc.guideCible.nom == "aelita" && acc.guideCibleOrVehicle.InTour)
						{
							btnList[j].buttonAction = TypeButtonAction.codeLyoko;
							btnList[j].init(acc, typeM,MSG.getWord("codeLyoko"),false); j++;
							btnList[j].buttonAction = TypeButtonAction.codeEarth;
							btnList[j].init(acc, typeM,MSG.getWord("codeEarth"),false); j++;
							
							
							if(GameScene.destroySectorAvailable)
							{
								btnList[j].buttonAction = TypeButtonAction.destroySector;
								btnList[j].init(acc, typeM,MSG.getWord("destroySector"),false); j++;
							}
						}
						if(acc.guideCibleOrVehicle.InTour && Tour.getByID(acc.guideCibleOrVehicle.id_UNIV_tourEntrable).passage)
						{

							btnList[j].buttonAction = TypeButtonAction.changeSector;
							btnList[j].init(acc, typeM,MSG.getWord("changeT"),false); j++;
						}
						// Outside a tower, a character with a current vehicle can leave it;
						// otherwise it is offered at most the first three nearby overvehicles.
						if(!acc.guideCibleOrVehicle.InTour)
						{

							if(acc.guideCible._currentVehicule)
							{
								btnList[j].buttonAction = TypeButtonAction.descendreOverV;
								btnList[j].init(acc, typeM,MSG.getWord("descendre") + " " + acc.guideCible._currentVehicule.nomTraduit,false); j++;
							}
							else
							{
								if(listeOver.Count >= 1)
								{
									btnList[j].buttonAction = TypeButtonAction.monterOverV;
									btnList[j].init(acc, typeM,MSG.getWord("monter") + " " + listeOver[0].nomTraduit,false); j++;
								}
								if(listeOver.Count >= 2)
								{
									btnList[j].buttonAction = TypeButtonAction.monterOverV;
									btnList[j].init(acc, typeM,MSG.getWord("monter") + " " + listeOver[1].nomTraduit,false); j++;
								}
								if(listeOver.Count >= 3)
								{
									btnList[j].buttonAction = TypeButtonAction.monterOverV;
									btnList[j].init(acc, typeM,MSG.getWord("monter") + " " + listeOver[2].nomTraduit,false); j++;
								}
							}
							if(acc.guideCible.nom == "aelita")
							{
								btnList[j].buttonAction = TypeButtonAction.sendVisual;
								btnList[j].init(acc, typeM,MSG.getWord("envoyerVisuel"),false); j++;
							}
							
						}
					}
					
					// These submenus run j up to btnList.Count, so the closing loop clears nothing
					// and unused buttons stay hidden only because affichage hid them.
					if(acc.chosenSMenu == SecondaryMenu.emplacements)
					{
						j =0;

						for(; j < btnList.Count;j++)
						{
							if(j < acc.guideCibleOrVehicle.getTerritoire().listeEmplacements.Count)
							{
								if(!btnList[j].gameObject.activeSelf)
								{
									btnList[j].gameObject.SetActive(true);
								}
								btnList[j].setName(acc.guideCibleOrVehicle.getTerritoire().listeEmplacements[j].nomTraduit,false);
							}
						}
					}
					
					
					if(acc.chosenSMenu == SecondaryMenu.lyokowarriors || acc.chosenSMenu == SecondaryMenu.monsters || acc.chosenSMenu == SecondaryMenu.overvehicules )
					{
						
						List<LyokoGuide> liste;
						if(acc.chosenSMenu == SecondaryMenu.lyokowarriors)
						{
							liste = LyokoGuide.GetAllLgIn(acc.guideCibleOrVehicle.getTerritoire(), LgTypes.LyokoGuerrier,acc.guideCible ,true);
						}
						else if(acc.chosenSMenu == SecondaryMenu.monsters)
						{
							liste = LyokoGuide.GetAllLgIn(acc.guideCibleOrVehicle.getTerritoire(), LgTypes.Monstre,acc.guideCible);
						}
						else
						{
							liste = LyokoGuide.GetAllLgIn(acc.guideCibleOrVehicle.getTerritoire(), LgTypes.Overv,acc.guideCibleOrVehicle ,true);
						}
						
						
						j =0;
						
						for(; j < btnList.Count; j++)
						{
							if(j < liste.Count)
							{
								if(!btnList[j].gameObject.activeSelf)
								{
									btnList[j].gameObject.SetActive(true);
								}
								btnList[j].setName(liste[j].nomTraduit,false);
							}
						}
					}
					
					// If no submenu matched, j is 0 and every button is reset to no action, no
					// label and hidden.
					for(int i = j; i < btnList.Count; i++)
					{
						btnList[i].buttonAction = TypeButtonAction.nothing;
						btnList[i].setName(string.Empty,false);
						btnList[i].gameObject.SetActive(false);
					}

				}
			}
		}
	}

	/// <summary>
	/// Acts on an active panel by emptying each button, hiding it and its btn child, and resetting
	/// its action. It then either fades the fill to 0 while sliding to baseCRD and deactivates on
	/// completion, or does both at once. An inactive panel is only forced to fill 0 when withAnim
	/// is false.
	/// </summary>
	public void desaffichage(bool withAnim = true)
	{
		if(gameObject.activeSelf)
		{
			
			cg.interactable = false;
			cg.blocksRaycasts = false;
			
			foreach(BtnCom B in btnList)
			{
				B.setName(string.Empty,false);
				B.gameObject.SetActive(false);
				B.btn.SetActive(false);
				B.buttonAction = TypeButtonAction.nothing;

			}
			if(withAnim)
			{
				gameObject.SetActive(true);
				GetComponent<Image>().DOFillAmount(0,ActionsComCarte.menuAnimSpeed).SetEase(ActionsComCarte.menuEaseType);
				GetComponent<RectTransform>().DOAnchorPos(baseCRD, ActionsComCarte.menuAnimSpeed, true).SetEase(ActionsComCarte.menuEaseType).OnComplete(setDisable);
			}
			else
			{
				GetComponent<Image>().fillAmount = 0;
				gameObject.SetActive(false);
			}
			
		}
		else
		{
			if(!withAnim)
			{
				GetComponent<Image>().fillAmount = 0;
				gameObject.SetActive(false);
			}
		}
	}
	
	public void setDisable()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Closes the info display and records whether a submenu is now open. The animated path starts
	/// at baseCRD and grows the fill to 1 while sliding to moveCRD. Interaction is enabled only
	/// when the slide ends.
	/// </summary>
	public void affichage(bool withAnim = true)
	{
		acc.desaffInfo();
		this.gameObject.SetActive(true);
		
		if(typeM == TypeMenu.principale)
		{
			acc.inSecondaryMenu = false;
		}
		else
		{
			acc.inSecondaryMenu = true;
		}
		
		if(withAnim)
		{
			GetComponent<RectTransform>().anchoredPosition =baseCRD;
			GetComponent<Image>().DOFillAmount(1,ActionsComCarte.menuAnimSpeed).SetEase(ActionsComCarte.menuEaseType);
			GetComponent<RectTransform>().DOAnchorPos(moveCRD,ActionsComCarte.menuAnimSpeed,true).SetEase(ActionsComCarte.menuEaseType).OnComplete(setInteractable);
		}
		else
		{
			GetComponent<Image>().fillAmount = 1;
			GetComponent<RectTransform>().anchoredPosition = moveCRD;
			cg.interactable = true;
			cg.blocksRaycasts = true;
		}
		
		// btn children are re-enabled here because desaffichage turned them off; textUpdate then
		// shows what applies.
		foreach(BtnCom B in btnList)
		{
			B.setName(string.Empty,false);
			B.gameObject.SetActive(false);
			B.btn.SetActive(true);
		}
		textUpdate();
	}
	void setInteractable()
	{
		cg.interactable = true;
		cg.blocksRaycasts = true;
	}
	
}
