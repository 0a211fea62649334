using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

	public class FConsoleCodePrefab : FContentPrefab
	{
        //This class is attached on the prefab base of the console layer in order to initialize it
        public Animator mainAnm;
        public Text coding;
        private bool coroutineStarted;
    public void effacerTexteIntro()
    {
        this.coding.text = string.Empty;
    }
    /// <summary>
    /// A running TypeText is stopped first, so two typings never append to the text at once.
    /// </summary>
    public void startCR()
    {
        if (this.coroutineStarted)
        StopCoroutine("TypeText");
        StartCoroutine("TypeText");
    }
    public void stopCR()
    {
        StopCoroutine("TypeText");
        this.coroutineStarted = false;
    }
    public void startingCodeIntro()
    {
        ActionsF.consoleCode.startingCodeIntro();
    }
    //CoRoutine that adds our text to our textbox
	private IEnumerator TypeText()
	{
        // If paused at start, the coroutine ends at once and textToAdd is kept for the next start.
        if( VarG.modePause == false )
        {
            this.coroutineStarted = true;

            //we get the text to add, and we split it on each '.'
            List<string> linesToAdd = (ActionsF.consoleCode.textToAdd.Split('.')).ToList<string>();

            //Then each part is appended to coding.text
            foreach (string line in linesToAdd)
            {
                this.coding.text += line;

                // Past 2200 characters the first 60 are cut, so the text stays near that length:
                // 2210 becomes 2150.
                if( this.coding.text.Length > 2200 )
                {
                    this.coding.text = this.coding.text.Substring(60, this.coding.text.Length - 60);
                    //We don't have many characters to display
                }

                yield return new WaitForSeconds( 0.01f );
            }

            // Clearing textToAdd marks the text as typed.
            ActionsF.consoleCode.textToAdd = string.Empty;
            linesToAdd.Clear();
            StopCoroutine(TypeText());
            this.coroutineStarted = false;
        }
	}
}
