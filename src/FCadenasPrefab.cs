/*
 * Each frame lets ActionsF.cadenas refresh from this window; setCanCloseTrue allows the lock
 * window to close.
 */
using UnityEngine;
using DG.Tweening;


public class FCadenasPrefab : FContentPrefab {

	public Animator mainAnm;

	public GameObject filtre;
	
	void Update () {
		ActionsF.cadenas.updateFromGraph();
	}

	public void setCanCloseTrue()
	{
		ActionsF.cadenas.canClose = true;
	}
}
