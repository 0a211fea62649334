/*
 * Crypto-smasher layer holding five digit objects and two animators. startTimer launches
 * timerHandler as a SafeCoroutine stored in myTimer and plays the "boucle" state on both
 * animators.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Edelweiss.Coroutine;

public class FCryptoSmasherPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public GameObject number0;
    public GameObject number1;
    public GameObject number2;
    public GameObject number3;
    public GameObject number4;
    public Animator animTexte;
    public Animator animCrypto;
	
	public SafeCoroutine myTimer;

    public void Start()
    {
    }

    public void startTimer()
    {
        this.myTimer = this.StartSafeCoroutine( timerHandler() );
        this.animTexte.Play("boucle");
        this.animCrypto.Play("boucle");
	}

	public IEnumerator timerHandler( )
    {
        // timerHandler waits one second once and then ends.
        yield return new WaitForSeconds( 1F );
    }
}
