using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Edelweiss.Coroutine;
using UnityEngine.UI;

public class FJournalDecryptPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the journal layer in order to initialize it
    public SafeCoroutine coroutineTIMERdecryptage;

    public void startTimer()
    {
    }

    /// <summary>
    /// One tick: calls onDecryptTime unless paused, waits 0.5 s, then ends; it does not repeat
    /// itself.
    /// </summary>
    public  IEnumerator TIMERdecryptageTick( )
    {
        if( VarG.modePause == false )
        {
            ActionsF.journalDecrypt.onDecryptTime();
        }

        yield return new WaitForSeconds( 0.5f );
    }
}
