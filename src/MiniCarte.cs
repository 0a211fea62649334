/*
 * Keeps an info card for a strategic-map element in place each frame. The card can be parked above
 * its element, stacked inside a tower, pinned to the strategic camera when selected, or pulled
 * toward the camera on hover, with a line drawn back to the element. LateUpdate picks among these
 * moves using the updatePos, dynamicPos and patch flags, and reparents the card to the element, a
 * containing guide's card or the camera. mStatus and isMovedBack stop moves from restarting every
 * frame.
 */
using UnityEngine;
using DG.Tweening;

public class MiniCarte : MonoBehaviour {

	public LineRenderer line;
	public LyokoElement linkedPoint;
	public bool hasLinkedGuide = false;
	public LyokoGuide linkedGuide;
	/// <summary>
	/// Looked up by name in Start; every camera-relative placement depends on it.
	/// </summary>
	[HideInInspector]private Camera cameraLink;

	public Color32 baseColor;
	public Color32 sameWithAlpha;

	public CanvasGroup cgTXT;

	/// <summary>
	/// Starts true and is cleared whenever the card leaves home. setBackOriginalPos acts only while
	/// it is false, so each return move starts once.
	/// </summary>
	[HideInInspector]private bool isMovedBack = true;

	public bool dynamicPos = false;
	
	/// <summary>
	/// Only setPosInsideTower sets tower. mStatusReset never does, so calling it lets the next
	/// stacking pass move the card again.
	/// </summary>
	private  mCarteStatus mStatus = mCarteStatus.nothing;

	public bool updatePos = true;

	/// <summary>
	/// The slot index last used in a tower. 9999 matches no slot in a small stack, so a card that
	/// has never been stacked is repositioned on its first pass.
	/// </summary>
	public int lastHeight = 9999;

	private int lastSaveNestedNumber;
	private bool lastSaveWasNestedIn;

	static Vector3 offsetTower = new Vector3(0f, 10f, 0f);
	static Vector3 offsetOverV = new Vector3(0f, 3f, 0f);
	/// <summary>
	/// The base local offset of a card. Overvehicle guides add offsetOverV, so y goes from 2.6 to
	/// 5.6.
	/// </summary>
	static Vector3 basicHeight = new Vector3(1.2f, 2.6f, 0f);

	static float speedCardTranslate = 0.3f;
	static float baseYcard = 6f;

	/// <summary>
	/// Spacing per nesting rank inside a container's card, and per nested guide when this card is
	/// selected or hovered.
	/// </summary>
	static float ecartMiniCard_Nested = 2.4f;
	static float ecartMiniCard_NestedSelect = 3.6f;

	void Start () {
		cameraLink = GameObject.Find ("RTCam_Strategic").GetComponent<Camera> ();
	}

	public float getBaseHeight_y()
	{
		if (linkedGuide.lgType == LgTypes.Overv)
			return basicHeight.y + offsetOverV.y;
		else
			return basicHeight.y;
	}

	public Vector3 getBaseHeight_vector3()
	{
		if (linkedGuide.lgType == LgTypes.Overv)
			return basicHeight + offsetOverV;
		else
			return basicHeight;
	}

	/// <summary>
	/// Stacks the cards of guides waiting in a tower. With withLoop, each other eligible guide
	/// takes the next slot and is re-placed without looping if its slot changed; this card then
	/// takes the slot after them. For example, two eligible guides give slot 2, local position (6,
	/// 13, 0) and a 140° turn about y.
	/// </summary>
	public void setPosInsideTower(float t = 0f, int unvailableHeights = 0, bool withLoop = true)
	{
		if (hasLinkedGuide == true) {
			if (!linkedGuide._currentVehicule && !linkedGuide.isSelected ()) {

				if (withLoop == true)
				{
				foreach (LyokoGuide lg in LyokoGuide.liste) {
					if (!lg.isSelected () && lg != linkedGuide && !lg._currentVehicule && !lg.recyclable && !lg.enDestruction 
						&& lg.InTour == true 
						&& lg.lgTransition != LgTransitions.tour
						&& lg.hasTowerProximity () == linkedGuide.hasTowerProximity() ) {
							if (lg.Mcarte.lastHeight != unvailableHeights) 
							{
								// The status is cleared first, or the mStatus check below would
								// skip the move.
								lg.Mcarte.mStatusReset () ;
								lg.Mcarte.setPosInsideTower(0.6f, unvailableHeights, false);
							}
						
						unvailableHeights++;
					}
				}
				}

				if (mStatus != mCarteStatus.tower) {
					mStatus = mCarteStatus.tower;

					lastHeight = unvailableHeights;
					transform.DOKill ();
					transform.DOLocalMove (new Vector3 (6f, 7f + (3f * unvailableHeights), 0f), t);
					transform.DOLocalRotate (new Vector3 (0f, 70f * unvailableHeights, 0f), t);
				}
			}
		}

	}

	bool isFadingOut = false;
	bool isFadingIn = false;

	/// <summary>
	/// The flags make repeated calls from LateUpdate do nothing until the opposite fade runs.
	/// DOKill stops earlier tweens so the two fades never overlap.
	/// </summary>
	public void fadeOUT(float t)
	{
		if (linkedPoint.elementType == ElementTypes.Tour || linkedPoint.elementType == ElementTypes.Cible) {
			if (!isFadingOut) {

				line.DOKill();
				GetComponent<SpriteRenderer>().DOKill();
				cgTXT.DOKill ();

				isFadingOut = true;
				isFadingIn = false;

				cgTXT.DOFade (0f, t);

				sameWithAlpha = baseColor;
				sameWithAlpha.a = 0;

				GetComponent<SpriteRenderer>().DOFade(0f, t);
				// Both Color2 values are transparent, so the line ends fully transparent at both
				// ends.
				line.DOColor(new Color2(sameWithAlpha, sameWithAlpha), new Color2(sameWithAlpha, sameWithAlpha), t);


			}
		}
	}
	
	public void fadeIN(float t)
	{
		if (linkedPoint.elementType == ElementTypes.Tour || linkedPoint.elementType == ElementTypes.Cible) {
			if (!isFadingIn) {

				line.DOKill();
				GetComponent<SpriteRenderer>().DOKill();
				cgTXT.DOKill();

				isFadingOut = false;
				isFadingIn = true;

				cgTXT.DOFade (1f, t);

				GetComponent<SpriteRenderer>().DOFade(1f, t);
				
				sameWithAlpha = baseColor;
				sameWithAlpha.a = 0;

				// The line ends opaque at its start and transparent at its far end.
				line.DOColor(new Color2(baseColor, baseColor), new Color2(baseColor, sameWithAlpha), t);
			}
		}
	}


	/// <summary>
	/// Sends an unselected guide that is outside a tower to base height. It reparents the card to
	/// the containing guide's card or to the element, and raises both flags so that LateUpdate lays
	/// the card out again.
	/// </summary>
	public void setBackOriginalPos2()
	{
		if (!linkedPoint.isSelected () && linkedGuide.InTour == false) {
			mStatusReset ();
			transform.DOKill ();
			transform.DOLocalMove(getBaseHeight_vector3(), speedCardTranslate);

		}

		if (!linkedPoint.isSelected ()) {
			if (hasLinkedGuide == true && linkedGuide.nestedIN != null )
			{
				Debug.Log("setBackOriginalPos_Mcarte");
				transform.SetParent (linkedGuide.nestedIN.Mcarte.transform);
			}else{
				Debug.Log("setBackOriginalPos_noMcarte");
				transform.SetParent (linkedPoint.transform);
			}
		}
		updatePos = true;
		dynamicPos = true;

	}


	/// <summary>
	/// Moves the card home once per departure. Guides in a tower are stacked, other guides drop to
	/// base height, and tower or target cards fade out while moving to local (1, 11, 1).
	/// </summary>
	public void setBackOriginalPos(float t = 0f)
	{
		if (!isMovedBack && linkedPoint) {
	
			if (hasLinkedGuide == true) {
				if (linkedGuide.InTour == true)
				{
					setPosInsideTower(t);
				}else{
					isMovedBack = true;
					transform.DOLocalMove(getBaseHeight_vector3(), t);
				}

			}else if (linkedPoint.elementType == ElementTypes.Tour || linkedPoint.elementType == ElementTypes.Cible) {
				isMovedBack = true;
				fadeOUT (t);
				transform.DOLocalMove(Vector3.one + offsetTower, t).OnComplete(setFalse);
			}
		}
	}

	/// <summary>
	/// Both InTour branches give the same result: selected if the guide is selected, otherwise
	/// nothing.
	/// </summary>
	public void mStatusReset()
	{
		if (hasLinkedGuide) {

						if (linkedGuide.InTour == true) {

							if (linkedGuide.isSelected ()) {
								mStatus = mCarteStatus.selected;
							} else {
								mStatus = mCarteStatus.nothing;
							}

						} else {

							if (linkedGuide.isSelected ()) {
								mStatus = mCarteStatus.selected;
							} else {
								mStatus = mCarteStatus.nothing;
							}
						}
				} else {
						mStatus = mCarteStatus.nothing;
				}
	}

	void setFalse()
	{
		// Only tower cards are deactivated, and only if no fade-in began during the move.
		if (isMovedBack && isFadingOut && linkedPoint.elementType == ElementTypes.Tour)
			this.gameObject.SetActive(false);
	}


	public virtual void 	LateUpdate () {
		if (GameScene.initEnd && !VarG.modePause) {
						if (linkedPoint) {

								if (linkedPoint.elementType == ElementTypes.LyokoGuide) {
										hasLinkedGuide = true;
										linkedGuide = (linkedPoint as LyokoGuide);
								} else {
										hasLinkedGuide = false;
										linkedGuide = null;
								}

				// patch marks guide states (a transition, changed nesting, or being nested) that
				// need the live layout branch even when updatePos is false.
				bool patch = false;
				if (updatePos == false && hasLinkedGuide == true)
				{
					if (linkedGuide.lgTransition != LgTransitions.nothing)
						patch = true;

					if (linkedGuide.nestedLG.Count != lastSaveNestedNumber)
						patch = true;

					if (linkedGuide.nestedIN)
						patch = true;
			

					// When the guide enters or leaves a container, the strategic camera switches
					// to following the container or stops following.
					if (lastSaveWasNestedIn != linkedGuide.nestedIN)
					{
						ActionsF.carteVirtuelle.camStrategicRTS.EndFollow();
						if (linkedGuide.nestedIN)
							ActionsF.carteVirtuelle.camStrategicRTS.Follow ( linkedGuide.nestedIN.gameObject.transform, false);

						if (!linkedGuide.isSelected())
						{
					patch = false;
					updatePos = true;
					dynamicPos = true;
						}
						setBackOriginalPos(speedCardTranslate);
					}
				}


								// Targets are pinned to the camera at local (10.04, 6, 16) while
								// their object is active. When it is inactive, they are sent home
								// and reparented to it.
								if (linkedPoint.elementType == ElementTypes.Cible) {
										if (!linkedPoint.gameObject.activeSelf) {
												setBackOriginalPos ();
												transform.SetParent (linkedPoint.transform);
										} else {
												fadeIN (speedCardTranslate);
												isMovedBack = false;

												// The pin is re-applied only after a flag is raised
												// or while the card is still under the element,
												// which keeps the 0.1 s tween from restarting each
												// frame.
												if (updatePos || dynamicPos || transform.parent == linkedPoint.transform) {
														mStatusReset ();
														transform.DOKill ();
														transform.SetParent (cameraLink.transform);
														transform.DOLocalMove (new Vector3 (10.04f, 6f, 16f), 0.1f);
												}
										}
								}

				// Settled branch: an unselected card is reparented and sent home once, then
				// updatePos is raised so the next frame takes the live branch.
				if (updatePos == false && patch == false) {

										if (linkedPoint.isSelected () == false &&
												linkedPoint.elementType != ElementTypes.Cible) {

											if (hasLinkedGuide == true && linkedGuide.nestedIN != null)
											{
												transform.SetParent (linkedGuide.nestedIN.Mcarte.transform);
											}else{
												transform.SetParent (linkedPoint.transform);
											}
												isMovedBack = false;
												setBackOriginalPos(speedCardTranslate);
												updatePos = true;
										}

				} else {
					dynamicPos = false;
					Vector3 cameraPosition = cameraLink.transform.position + cameraLink.transform.forward * 16f;

					if (hasLinkedGuide == true) {
						
						lastSaveNestedNumber = linkedGuide.nestedLG.Count;
						lastSaveWasNestedIn = (linkedGuide.nestedIN);

						if (linkedGuide.nestedIN)
						{
							// The rank is the 1-based position in the container's nested list, so
							// the second nested guide sits at x = -4.8.
							int rangNested = 1;
							foreach(LyokoGuide lg in linkedGuide.nestedIN.nestedLG)
							{
								if (lg == linkedGuide)
									break;
								rangNested ++;
							}
							linkedGuide.Mcarte.transform.localPosition = Vector3.right * -ecartMiniCard_Nested * rangNested;

							if (transform.parent != linkedGuide.nestedIN.Mcarte.transform)
								transform.SetParent(linkedGuide.nestedIN.Mcarte.transform);
						
						}else{
							if (transform.parent != linkedPoint.transform)
							transform.SetParent(linkedPoint.transform);
							updatePos = true;
							dynamicPos = true;
						}


					} else {
						if (linkedPoint.elementType != ElementTypes.Cible) {
							if (transform.parent != linkedPoint.transform)
								transform.SetParent (linkedPoint.transform);
							updatePos = true;
						}

						dynamicPos = true;
					
					}


					//normalize the position

					if (dynamicPos) {


						if (linkedPoint.elementType == ElementTypes.Cible && linkedPoint.gameObject.activeSelf) {

						} else {

													Vector3 posTer = Vector3.zero;

													if (linkedPoint.elementType == ElementTypes.LyokoGuide && linkedGuide.nestedLG.Count > 0)
													{
															// Shifts the hover point right by 3.6 per nested
															// guide, so two nested guides give -2.8 instead of
															// -10.
															posTer = cameraLink.transform.right * (linkedGuide.nestedLG.Count * ecartMiniCard_NestedSelect -10f);
													}else{
															posTer = cameraLink.transform.right * -10f;
													}
						
							

												mStatusReset ();

												if (linkedPoint.isSelected ()) {
														isMovedBack = false;
														if (linkedPoint.elementType == ElementTypes.Tour)
																fadeIN (speedCardTranslate);

														// Clearing both flags makes this pin a one-time move
														// until something raises them again.
														if (updatePos || dynamicPos) {
																updatePos = false;
																dynamicPos = false;
																mStatusReset ();
																transform.DOKill ();
																transform.SetParent (cameraLink.transform);

																// The base x of -10.04 moves right by 3.6 per nested
																// guide, so two nested guides give -2.84.
																float xSens = -10.04f;

																if (hasLinkedGuide == true && linkedGuide.nestedLG.Count > 0)
																{
																	xSens += linkedGuide.nestedLG.Count * ecartMiniCard_NestedSelect;
																}

																transform.DOLocalMove (new Vector3 (xSens, 6f, 16f), 0.1f);
														}
												} else if (linkedPoint && linkedPoint.hasMouseOver()) {

														isMovedBack = false;
														if (linkedPoint.elementType == ElementTypes.Tour)
																fadeIN (speedCardTranslate);


														// Hover lifts the card 3 units along the camera's up
														// axis while the camera follows something, and
														// baseYcard (6) otherwise.
														if (ActionsF.carteVirtuelle.camStrategicRTS.IsFollowing)
														transform.DOMove(cameraPosition + posTer - cameraLink.transform.up*-3f, speedCardTranslate);
														else
														transform.DOMove(cameraPosition + posTer - cameraLink.transform.up*(baseYcard*-1f) , speedCardTranslate);
				
														
												} else {
														setBackOriginalPos(speedCardTranslate + 0.2f);
												}

						}

						transform.rotation = cameraLink.transform.rotation;


					}
				}

								if (line && line.enabled) {

										// A settled nested card draws its line from the
										// container's card, unless the container is an overvehicle
										// guide.
										if (dynamicPos == false
											&& hasLinkedGuide) {
											if (linkedGuide.nestedIN != null
												&& linkedGuide.nestedIN.lgType != LgTypes.Overv)
												line.SetPosition (0, linkedGuide.nestedIN.Mcarte.transform.position);
											else
												line.SetPosition (0, transform.position);
										} else {
											line.SetPosition (0, transform.position);
										}


										// Tower lines end 10 units above the tower; guide and
										// target lines end at the element's position.
										if (linkedPoint.elementType == ElementTypes.Tour)
												line.SetPosition (1, linkedPoint.transform.position + offsetTower);
										else if (linkedPoint.elementType == ElementTypes.LyokoGuide)
												line.SetPosition (1, linkedPoint.transform.position);
										else if (linkedPoint.elementType == ElementTypes.Cible)
												line.SetPosition (1, linkedPoint.transform.position);


								}

						} else {
								setBackOriginalPos(speedCardTranslate + 0.2f);

						}
				}
		}
}
