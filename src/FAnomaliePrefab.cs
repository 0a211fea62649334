/*
 * Anomaly window content that adds itself to a static list on Start. After startTimer, it closes
 * window numF after 2.5 seconds if that window is still in state 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Edelweiss.Coroutine;

public class FAnomaliePrefab : FContentPrefab {


	public SafeCoroutine myTimer;
	public int numF;

	public AudioSource anomalieBoucle;


	public static List<FAnomaliePrefab> liste = new List<FAnomaliePrefab>();

	public void Start()
	{
		liste.Add(this);
	}

	public void startTimer(int numFn)
	{
		numF = numFn;
		myTimer = this.StartSafeCoroutine(AutoClose());
	}

	public void razTimer()
	{
		// Cancels a pending auto-close.
		if (myTimer.IsRunning)
			myTimer.Stop();
	}
	
	public IEnumerator AutoClose()
	{
		yield return new WaitForSeconds(2.5f);

		if (ActionsF.GetByID(numF).etat == 1)
			ActionsF.GetByID(numF).fermer();

		if (myTimer.IsRunning)
			myTimer.Stop();

	}
}
