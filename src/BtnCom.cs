/*
 * Command card button that passes hover, click and cross clicks to its ActionsComCarte, tagged
 * with its parent menu type, index and action type. init binds the button to the card, hides its
 * gauges and sets its label. Every setName overload ends in setNameEnd, which sets the text, cross
 * visibility, grey state and both gauges in one pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnCom : MonoBehaviour
{
	[HideInInspector]
	public ActionsComCarte acc;
	[HideInInspector]
	public TypeMenu typeParentMenu;
	public TypeButtonAction buttonAction;

	public GameObject cross;
	public GameObject btn;
	public int index;
	public Text txt;
	public bool isSecondary;

	public bool greyed;
	public bool greyedCharge;

	public JaugeQTE jaugeQTE;
	public Image jaugeChargement;


	public void init(ActionsComCarte a , TypeMenu typeM = TypeMenu.principal,string nom = "" , bool withCross = false)
	{
		acc = a;
		typeParentMenu = typeM;

		// With withCross the cross starts hidden; setNameEnd decides its visibility afterwards.
		if (withCross) 
		{
			if(cross != null)cross.SetActive(false);
		}
		if (jaugeQTE != null) 
		{
			jaugeQTE.gameObject.SetActive(false);
		}
		if (jaugeChargement != null) 
		{
			jaugeChargement.gameObject.SetActive(false);
		}
		setName (nom);
		if(!gameObject.activeSelf)this.gameObject.SetActive (true);
	}

	public void setName (string n , bool crossON = false) 
	{
		setNameEnd (n , crossON);
	}

	public void setName (string n , bool crossON , bool DOgrey) 
	{
		setNameEnd (n , crossON , DOgrey);
	}

	public void setName (string n , bool crossON , bool DOgrey , bool jaugeQTE_ON) 
	{
		setNameEnd (n , crossON , DOgrey , jaugeQTE_ON);
	}

	public void setName (string n , bool crossON , bool DOgrey ,int jaugeChargementV) 
	{
		setNameEnd (n , crossON , DOgrey , false , jaugeChargementV);
	}

	/// <summary>
	/// Sets the name.
	/// </summary>
	/// <param name="n">The nick.</param>
	private void setNameEnd(string n = ""  , bool crossON = false , bool DOgrey = false , bool jaugeQTE_ON = false , float jaugeChargementV = 0){
		// The cross makes the text white. Without the cross, and when not greying, the text takes
		// the accent colour. DOgrey then overrides the colour with grey, and clearing it restores
		// the accent colour. greyed records the state, so these last two colour changes happen
		// only when the state flips.
		txt.text = n;
		if (cross != null) 
		{
			cross.SetActive(crossON);
			if(crossON)
			{
				txt.color = Color.white;
			}else
			if(!DOgrey)
			{
				txt.color = GameScene.colorParameters.accTextColor;
			}
		}


		if (DOgrey)
		{
			if(!greyed)
			{
				txt.color = Color.grey;
				greyed = true;
			}
		}else
		if(greyed)
		{
			txt.color = GameScene.colorParameters.accTextColor;
			greyed = false;
		}


		if (jaugeQTE != null) 
		{
			if(jaugeQTE_ON)
			{
				if(!jaugeQTE.gameObject.activeSelf)
				{
					jaugeQTE.gameObject.SetActive(true);
				}
			}else
			{
				if(jaugeQTE.gameObject.activeSelf)
				{
					jaugeQTE.gameObject.SetActive(false);
				}
			}
		}
		if (jaugeChargement != null) 
		{
			// The loading value is a percentage: 50 gives a fill of 0.5. A value of zero or below
			// empties and hides the gauge.
			if(jaugeChargementV > 0)
			{
				if(!jaugeChargement.gameObject.activeSelf)
				{
					jaugeChargement.gameObject.SetActive(true);
				}
				jaugeChargement.fillAmount = jaugeChargementV / 100;
			}else
			{
				if(jaugeChargement.gameObject.activeSelf)
				{
					jaugeChargement.fillAmount = 0;
					jaugeChargement.gameObject.SetActive(false);
				}
			}
			// greyedCharge is true while the fill is not exactly 1; without a loading gauge it is
			// cleared.
			if(jaugeChargement.fillAmount != 1)
			{
				if(!greyedCharge)
				{
					greyedCharge = true;
				}
			}else
			{
				if(greyedCharge)
				{
					greyedCharge = false;
				}
			}
		}else
		{
			if(greyedCharge)
			{
				greyedCharge = false;
			}
		}
	}

	/// <summary>
	/// During combat, when no battle turn is awaited, this shows attack info for this index, but
	/// inside a secondary menu only for the combo menu. The two visual action types show their
	/// description key.
	/// </summary>
	public void OnPointerEnter()
	{
		if (acc.guideCible.en_combatEnCours && !acc.guideCible.attendsBattleTurn) 
		{
			if(!acc.inSecondaryMenu || (acc.inSecondaryMenu && acc.chosenSMenu == SecondaryMenu.combo)) acc.affInfoAttaque(index);
		}
		if (buttonAction == TypeButtonAction.sendVisual) 
		{
			acc.affInfoVisual("envoyerVisuel_description");
		}
		if (buttonAction == TypeButtonAction.remonterSurface) 
		{
			acc.affInfoVisual("backUpVehicleDESCR");
		}
	}
	
	/// <summary>
	/// Attack info is hidden on exit only outside a secondary menu; the two visual action types
	/// hide their description in either case.
	/// </summary>
	public void OnPointerExit()
	{
		if(!acc.inSecondaryMenu){
			if (acc.guideCible.en_combatEnCours && !acc.guideCible.attendsBattleTurn) 
			{
				acc.desaffInfo();
			}
		}
		if (buttonAction == TypeButtonAction.sendVisual || buttonAction == TypeButtonAction.remonterSurface) 
		{
			acc.desaffInfo();
		}
	}

	public void CrossBtn()
	{
		acc.BTNcross(typeParentMenu,buttonAction);
	}

	public void Btn()
	{
		// Only in combat, with the QTE gauge visible, does the click pass whether the gauge is
		// good, and it plays a sound when it is; every other path passes false.
		if(jaugeQTE != null && acc.guideCible.en_combatEnCours)
			if(jaugeQTE.gameObject.activeSelf)
			{
				if(jaugeQTE.isGood())acc.audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonComCardQTE);
				acc.BTN(typeParentMenu,index , buttonAction,jaugeQTE.isGood());
			}else
			{
				acc.BTN(typeParentMenu,index , buttonAction, false);
			}
		else 
		{
			acc.BTN(typeParentMenu,index , buttonAction, false);
		}
	}

	

}
