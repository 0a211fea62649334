/*
 * Scene holder for the transfer bar: it exposes the card slots, frame, btca object and audio
 * source that BarreTransfert reads. It also moves the bar to the front or back of its siblings and
 * provides a coroutine that reveals BarreTransfert.cartes one at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Barretransfgraph : MonoBehaviour 
{

    public CarteGraph cartetransf1;
	public CarteGraph cartetransf2;
	public CarteGraph cartetransf3;
	public CarteGraph cartetransf4;
	public CarteGraph cartetransf5;

    public GameObject cadreTransf;
	public GameObject btca;

    public AudioSource audioSource;

	public void pushFront()
	{
		this.transform.SetAsLastSibling ();
		// When ActionsF.cadenas.etat is nonzero, that object is pushed to the front afterwards and
		// stays above the bar.
		if (ActionsF.cadenas.etat != 0) {
			ActionsF.cadenas.pushFront();		
		}
	}
	
	public void pushBack()
	{
		this.transform.SetAsFirstSibling ();
	}

	public IEnumerator DistributeCartes()
	{
		int indexT = 0;
		int totalCartes = BarreTransfert.cartes.Count;
		while (indexT < totalCartes) 
		{
			// The loop steps every 0.135 s; while VarG.modePause is set the index does not
			// advance, so pausing delays a card but does not skip it.
			if(!VarG.modePause)
			{
				CarteGraph c = BarreTransfert.cartes [indexT];
				c.gameObject.SetActive (true);
				c.anim.Play ("carteGraph_distribute");
				indexT++;
			}
			yield return new WaitForSeconds(0.135f);
		}
		StopCoroutine("DistributeCartes");
		yield return null;
	}
}
