/*
 * Static controller for a sliding transfer bar: initialisation wires five card views from the
 * bar's scene component and resets everything, and affichage fades the bar in. The first button
 * slides the bar up or down through deplacementbarretransf, and the tween callback verif finishes
 * each slide. moved is false with the bar at rest and true once it has slid to y=200; isMoving
 * blocks new slides until verif runs. While moved is true, transferer picks a target fighter,
 * fills the cards and starts an animation chain: callNextCard shows each next card while looping
 * is set, and carteIsOnTopTransf freezes the cards when the target's card lands.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class BarreTransfert
{

	/// <summary>
	/// Scene component holding the card slots, frame, btca object and audio source, found by name
	/// in initialisation; most methods here dereference it, so initialisation must run first.
	/// </summary>
	public static Barretransfgraph graph;

	/// <summary>
	/// True from the start of a slide until verif clears it when the tween completes.
	/// </summary>
	public static bool isMoving = false;

	/// <summary>
	/// False with the bar at rest, true after it has slid up; transferer acts only while it is
	/// true.
	/// </summary>
	public static bool moved = false;

	/// <summary>
	/// Card views in slot order; callNextCard and carteIsOnTopTransf use positions in this list.
	/// </summary>
	public static List<CarteGraph> cartes = new List<CarteGraph>();

	/// <summary>
	/// Index of the card that last landed on the searched fighter; raz resets it to 0.
	/// </summary>
	private static int lastCardIndexOnTop = 0;

	/// <summary>
	/// While true, callNextCard keeps showing cards in a cycle; verif sets it when the bar opens
	/// and deplacementbarretransf clears it when the bar closes.
	/// </summary>
	public static bool looping = false;

	/// <summary>
	/// Fighter the current transfer is looking for; carteIsOnTopTransf compares each landed card's
	/// LGref against it.
	/// </summary>
	public static LyokoGuerrier LGrecherche;

	#region initialisation
	public static void initialisation()
	{
		graph = GameObject.Find("BarreTransfert").GetComponent<Barretransfgraph>();
		// Cached before raz runs below, because raz, affichage and the slide tweens all move the
		// bar through this RectTransform.
		graphRect = graph.GetComponent<RectTransform>();
		// Clearing first keeps repeated initialisation from adding the five slots twice.
		cartes.Clear ();
		cartes.AddMany (new CarteGraph[]{
			graph.cartetransf1,
			graph.cartetransf2,
			graph.cartetransf3,
			graph.cartetransf4,
			graph.cartetransf5
		});
		foreach (CarteGraph cg in cartes) {
			cg.gameObject.SetActive (true);
			cg.disableClick();
		}
		raz ();
		// The bar starts hidden until affichage shows it.
		graph.gameObject.SetActive (false);
	}
	#endregion

	#region affichage

	/// <summary>
	/// Shows the bar only if it is hidden; when direct is false it snaps the bar to x=-1300 at zero
	/// alpha, then slides it to the origin and fades it in over one second.
	/// </summary>
	public static void affichage(bool direct = false)
	{
		if (!graph.gameObject.activeSelf)
		{
			graph.gameObject.SetActive (true);
			if (!direct)
			{
				graphRect.DOAnchorPos(new Vector2(-1300,0),0f);
				graph.GetComponent<CanvasGroup>().alpha = 0f;
				graphRect.DOAnchorPos(new Vector2(0,0),1).SetEase(Ease.InOutSine);
				graph.GetComponent<CanvasGroup>().DOFade(1,1).SetEase(Ease.InOutSine);
			}
		}
	}


	#endregion


	#region reset

	/// <summary>
	/// Puts the bar behind its siblings, clears moved, isMoving and the target, ends the transfer
	/// procedure, moves the bar back to the origin, and hides the frame, the btca object and every
	/// card.
	/// </summary>
	public static void raz()
	{
		graph.pushBack ();
		moved = false;//CA CA PERMET QUE LES TEXTES NE SE MODIFIENT PAS SI LE TRANSFT ANNULE DE FACON IMPROMPTUE
		graph.cadreTransf.SetActive (false);
		// The frame animator is frozen here; transferer sets its speed back to 1 when a transfer
		// starts.
		graph.cadreTransf.GetComponent<Animator>().speed = 0f;
		GameScene.gProcedures.transf.terminer ();
		isMoving = false;//EVITE LE SPAM
		LGrecherche = null;
		lastCardIndexOnTop = 0;
		graphRect.anchoredPosition = new Vector2(0,0);

		graph.cadreTransf.SetActive (false);
		graph.btca.SetActive (false);

		foreach (CarteGraph cg in cartes) {
			cg.gameObject.SetActive (false);
			cg.raz();
			// Cards are restored to normal speed, undoing the freeze that carteIsOnTopTransf
			// applies.
			cg.anim.speed = 1;
		}
	}
	#endregion

	#region pendant transf

	/// <summary>
	/// Runs for a card that has landed. If the card carries the searched fighter, the frame plays
	/// its confirm clip, every card's animator is frozen so the cycle stops on this card, its index
	/// is stored and the end sound plays. Any other card only plays its end clip.
	/// </summary>
	public static void carteIsOnTopTransf(CarteGraph cg = null)
	{
		// The null check on LGref keeps an empty card from matching while LGrecherche is also
		// null.
		if (cg.LGref != null && cg.LGref == LGrecherche) 
		{
			MonoBehaviour.print("LGrecherche:" + LGrecherche.nom + "  thisCGindex:" + cg.indexInBarreTransf + "  lastCGIndex:" + lastCardIndexOnTop);
			graph.cadreTransf.GetComponent<Animator>().speed = 1;
			graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfConfirm",-1,0);
			cg.anim.Play("carteGraph_distributeEnd",-1,0);
			foreach (CarteGraph carte in cartes) {
				carte.anim.speed = 0f;
			}
			lastCardIndexOnTop = cg.indexInBarreTransf;

			graph.audioSource.PlayOneShot(BanqueSonore.Instance.sonTransfChoixFin);
		}else
		{
			cg.anim.Play("carteGraph_distributeEnd",-1,0);
		}
	}

	/// <summary>
	/// ESTA:L'arret de la barre transf
	/// </summary>
	public static void deplacementbarretransf()
	{
		// While ActionsF.connexionLyoko reports no connection, the bar stays put and an
		// unavailable message is shown instead.
		if (!ActionsF.connexionLyoko.etatConnexion) {
			MSG.aff2(MSG.getWord("indispo") + " " + MSG.getWord("connexionLyoko") + " " + MSG.getWord("noinit"));
		}else
		//On protège contre les double tap !
		if (!isMoving)
		{
			// Set before the tween starts and cleared only in verif, so taps during a slide are
			// ignored.
			isMoving = true;
		
		
			// Raised above its siblings so it draws on top during the slide; raz sends it back
			// behind them.
			graph.pushFront();
		

			// When the bar is up, this branch reinitialises the transfer procedure, drops the
			// target, stops the cycle, unfreezes the cards, reverses the frame if it is shown, and
			// slides the bar back to y=0 in 0.8 s. Otherwise the bar slides up to y=200 in 0.9 s.
			// Either tween calls verif when it finishes, and the true argument snaps the movement
			// to whole pixels.
			if(moved)
			{
				GameScene.gProcedures.transf.initialiser();
				LGrecherche = null;
				looping = false;
				foreach (CarteGraph cg in cartes) {
					cg.anim.speed = 1f;
				}
				if(graph.cadreTransf.activeSelf)
				graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfReverse",-1,0);

				BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonBarreTransfertSlideOut);
				graphRect.DOAnchorPos(new Vector2(0,0),0.8f,true).SetEase(Ease.InOutSine).OnComplete(verif);
			}else
			{
				BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonBarreTransfertSlideIn);
				graphRect.DOAnchorPos(new Vector2(0,200),0.9f,true).SetEase(Ease.InOutSine).OnComplete(verif);
			}
		}
	}
	
	/// <summary>
	/// After a downward slide (moved still true), this resets everything through raz and reports
	/// the transfer as saved. After an upward slide, it sets moved, starts the card cycle and calls
	/// RAZ.transferts, which the log line reports as clearing the transfer and scan lists.
	/// </summary>
	private static void verif()
	{
		isMoving = false;
		if (moved)
		{
			raz ();
            GameScene.gProcedures.transf.terminer();
			MSG.aff2(MSG.getWord("transfsave"));
			//ON RESET LE TRANSFERT DES QU il SORT
		}
		else
		{
			moved = true;
			looping = true;
			Debug.Log ("transferList et scanList CLEARED");
			RAZ.transferts ();//IMPORTANT !!!!!!!!!!!!
		}
	}

	private static RectTransform graphRect;

	/// <summary>
	/// The bar moves only when ActionsF.transition.etat is 0 or the bar is already up, so the bar
	/// can still be closed while a transition is open.
	/// </summary>
	public static void transfbtn1()
	{
		BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonBarreTransfertButton);
		if (ActionsF.transition.etat == 0 || moved)
		{
			deplacementbarretransf();
		}else
		{
			MSG.aff2(MSG.getWord("fTransitionOpen")+"- "+MSG.getWord("procTransfImpo"));
		}
	}
	/// <summary>
	/// Toggles ActionsAnomalie.activation and reports the new state.
	/// </summary>
	public static void transfbtn2()
	{
		BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonBarreTransfertButton);
		if (ActionsAnomalie.activation)
        {
			ActionsAnomalie.activation = false;
            //ON DESACTIVE
            MSG.aff2(MSG.getWord("fAnomalieDesactiv"));
		}
		else
        {
			ActionsAnomalie.activation = true;
			MSG.aff2(MSG.getWord("fAnomalieActiv"));
		}
	}
	/// <summary>
	/// Toggles ActionsF.transition.autoCloseVirtDevirt and reports which state it now has.
	/// </summary>
	public static void transfbtn3()
	{
		BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonBarreTransfertButton);
		if (ActionsF.transition.autoCloseVirtDevirt)
		{
			ActionsF.transition.autoCloseVirtDevirt = false;
			//ON DESACTIVE
			MSG.aff2(MSG.getWord("fermeLinkAuto") + ": " +MSG.getWord("desactiv"));
		}else
		{
			ActionsF.transition.autoCloseVirtDevirt = true;
			MSG.aff2(MSG.getWord("fermeLinkAuto") + ": " +MSG.getWord("activ"));
		}
	}
	public static void transfbtn4()
	{
		BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonBarreTransfertButton);
		ActionsF.connexionLyoko.executeOrClose();
	}

	#endregion

	/// <summary>
	/// Does nothing unless looping is set. Otherwise it activates the card after previousCardIndex
	/// at zero alpha and plays its distribute clip from the start, wrapping to slot 0 past the end.
	/// With five cards, index 2 shows card 3 and index 4 wraps to card 0.
	/// </summary>
	public static void callNextCard(int previousCardIndex)
	{
		if (looping) 
		{
			if(cartes.Count > previousCardIndex + 1)
			{
				cartes[previousCardIndex + 1].GetComponent<CanvasGroup>().alpha = 0;
				cartes[previousCardIndex + 1].gameObject.SetActive(true);
				cartes[previousCardIndex + 1].anim.Play("carteGraph_distribute",-1,0);
			}else{
				cartes[0].GetComponent<CanvasGroup>().alpha = 0;
				cartes[0].gameObject.SetActive(true);
				cartes[0].anim.Play("carteGraph_distribute",-1,0);
			}
		}
	}

	/// <summary>
	/// Acts only while the bar is up. The named fighter must be available, then pass the lost,
	/// virtualised, in-devirtualisation, already-in-transfer and front checks in that order. Each
	/// failed check shows a message, except the devirtualisation case, which does nothing. If
	/// setInTransf fails, the scanner is reported unavailable.
	/// </summary>
	public static void transferer(string nomperso)
	{

		if (moved)
		{
			LGrecherche = LyokoGuerrier.getByName (nomperso);
			if (LGrecherche.isDisponible()) 
			{
				if (LGrecherche.isPerdu ()) 
				{
					MSG.aff2(MSG.getWord("transfimpo")+" : "+MSG.getWord("lgPerdu"));
				} 
				else
				if (LGrecherche.isVirt ()) 
				{
					MSG.aff2(MSG.getWord("transfimpo")+" : "+ LGrecherche.nom + " " + MSG.getWord("deja") + " " + MSG.getWord("virtV"));
				} 
				else
				if (LGrecherche.isInDevirt()) {}else
				if (LGrecherche.isTransf ()) 
				{
					MSG.aff2(MSG.getWord("transfimpo")+" : "+ LGrecherche.nom + " " + MSG.getWord("deja") + " " + MSG.getWord("transferV"));
				} 
				else
					if (LGrecherche.isFront()) {
						MSG.aff2(MSG.getWord("transfimpo") + " : " + LGrecherche.nom + " " + MSG.getWord("bloqueEntreMonde"));
					}else
				if (LGrecherche.setInTransf ()) 
				{
					// Rebuilt from the five slots so card indexes restart at the first slot on
					// every transfer.
					cartes.Clear ();
					cartes.AddMany (new CarteGraph[]{
						graph.cartetransf1,
						graph.cartetransf2,
						graph.cartetransf3,
						graph.cartetransf4,
						graph.cartetransf5
					});
					int cptCarte = 0;
					// Cards are filled in fighter list order, skipping fighters whose
					// missionDisponible is false, and lost fighters are greyed. Example: if the
					// second of four fighters is unavailable, the first, third and fourth fill
					// slots 0, 1 and 2 with those indexes.
					foreach (LyokoGuerrier LG in LyokoGuerrier.liste) {
						if (LG.missionDisponible) 
						{
							cartes [cptCarte].setLGref (LG);
							cartes [cptCarte].setToGrey(LG.isPerdu());
							cartes [cptCarte].indexInBarreTransf = cptCarte;
							//PARTIE QUI DEGUISE
							if (LG.nom == "william" || LG.nom == "jeremie" || LG.nom == "franz") 
							{
								// For the three names tested above, the card is reset after its
								// reference, grey state and index have been set.
								cartes [cptCarte].raz ();
							}
							cptCarte++;
						}
					}

					ActionsF.telephone.verif_isInTransition (LGrecherche.nom);
					
					
					VarG.arretdefilement = LGrecherche.nom;

					// If btca is inactive (as raz leaves it), this branch shows btca and the
					// frame, plays the start clip and sound, jumps every card to the end of its
					// distribute clip, and hides each card at zero alpha. It then starts the chain
					// with card 0, which callNextCard continues. Otherwise a cycle is already
					// running: the frame is frozen on its confirm clip and the cards are unfrozen,
					// so the cycle resumes for the new target.
					if(!graph.btca.activeInHierarchy)
					{
						graph.btca.SetActive(true);
						graph.cadreTransf.SetActive (true);
						graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfStart",-1,0);

						graph.audioSource.PlayOneShot(BanqueSonore.Instance.sonTransfDebut);
						
						graph.cadreTransf.GetComponent<Animator>().speed = 1;
						graph.cadreTransf.SetActive (true);
						
						foreach (CarteGraph carte in cartes) {
							carte.anim.Play("carteGraph_distribute",-1,1);
							
							carte.gameObject.SetActive(false);
							carte.GetComponent<CanvasGroup>().alpha = 0;
						}
						cartes[0].gameObject.SetActive(true);
						cartes[0].anim.Play("carteGraph_distribute",-1,0);
						
						
					}else
					{
						graph.cadreTransf.GetComponent<Animator>().speed = 0;
						graph.cadreTransf.GetComponent<Animator>().Play("cadreTransfConfirm",-1,0);
						foreach (CarteGraph carte in cartes) {
							carte.anim.speed = 1f;
						}
						
					}
					// Name slots on the transition are refreshed only when
					// ActionsF.transition.etat is 1.
					if(ActionsF.transition.etat == 1)ActionsF.transition.updateCasesNoms();
				}
				else 
				{
					MSG.aff2(MSG.getWord("scanner")+" "+MSG.getWord("indispo"));
				}
			}
		}else
		{
            // When the bar is not up, the transfer procedure shows its not-initialised message.
            GameScene.gProcedures.transf.msg_pas_init ();
		}
	}

}
