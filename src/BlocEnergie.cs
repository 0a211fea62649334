/*
 * Hovering this energy block swaps its gauges, arrow and frame for a list of names, and leaving it
 * swaps them back. The cross is shown only while the names are hidden and
 * Camps.jeremie.energieMANAGER.tauxACTUEL is below tauxCroix, which initialiser sets.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Security.AccessControl;

public class BlocEnergie : MonoBehaviour ,    IPointerExitHandler , IPointerEnterHandler
{
	[HideInInspector]
	public int tauxCroix;
	[HideInInspector]
	public int decalageBarres;
	[HideInInspector]
	public bool croixVisible = true;
	public GameObject nomsLISTE;
	public Text nomsLISTEtxt;
	public GaugeVirtualObject jauges;
	public GameObject cadre;
	public Animator croix;
    public Animator flecheAnim;


	public void initialiser(int TAUXbarres , int TAUXapparitionCroix)
	{
		tauxCroix = TAUXapparitionCroix;
		decalageBarres = TAUXbarres;
	}
	private bool isDown;
	private bool isOver;
	public void OnPointerEnter (PointerEventData data)
	{
		affEnergieNames (true);
	}
	public void OnPointerExit (PointerEventData data)
	{
		affEnergieNames(false);
	}

	public void affEnergieNames(bool aff)
	{
		nomsLISTE.SetActive (aff);
        flecheAnim.gameObject.SetActive(!aff);
        jauges.gameObject.SetActive(!aff);
        cadre.SetActive(!aff);
		croixVisible = !aff;
		MAJaffCroixVerif ();
	}

	public void MAJaffCroixVerif()
	{
		if (croixVisible) 
		{
			// Example: with tauxCroix at 30, a current rate of 20 shows the cross and a rate of 30
			// hides it.
			if (Camps.jeremie.energieMANAGER.tauxACTUEL < tauxCroix)
			{
				croix.gameObject.SetActive(true);
			}else
			{
				croix.gameObject.SetActive(false);
			}
		} else 
		{
			croix.gameObject.SetActive(false);
		}
	}
}
