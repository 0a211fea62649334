/*
 * Connection layer whose coroutine fills the squares of its CarreauxSept one at a time, one every
 * half second. It uses the index stored on ActionsF.connexionLyoko, runs up to index 6 and then
 * reports that the connection animation has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public  class FConnexionLyokoPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the connexion layer in order to initialize it
    [HideInInspector]
    public GameObject grille;
    [HideInInspector]
    public Camera camGrille;
    public CarreauxSept carreaux;
    public Toile toile;
    public void Awake()
    {
    }

	public IEnumerator coroutineTimer( )
    {
        // The index only advances on unpaused ticks, so a pause lengthens the sequence; starting
        // from 0, seven unpaused ticks take about 3.5 seconds.
        while( ActionsF.connexionLyoko.index <= 6 )
        {
            if( VarG.modePause == false )
            {
                this.carreaux.CompleteCarreau( ActionsF.connexionLyoko.index );

                ActionsF.connexionLyoko.index++;
            }

            yield return new WaitForSeconds( 0.5f );
        }
        StopCoroutine("coroutineTimer");
        ActionsF.connexionLyoko.animConnexionFinished();
        yield return null;
    }
}
