/*
 * Help menu buttons: initialisation calls init on each button in ActionsF.kiwi.graph.listeBTN.
 * init picks a target string and label text from the GameObject's name, and for two names chooses
 * the target by VarG.langage. On click, the target "help" plays a sound and opens the in-game
 * help; any other target goes to GameScene.clicToURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHelp : MonoBehaviour {
	[HideInInspector]
	public string lien;//CONTENT PAGE
	public Text texte;

	public static void initialisation()
	{
		foreach (ButtonHelp b in ActionsF.kiwi.graph.listeBTN) 
		{
			b.init();
		}
	}

	private void init() 
	{
		// Names not listed here leave lien and the label untouched.
		switch (this.gameObject.name) 
		{
		case "help":
			this.lien = "help";
			texte.text = MSG.getWord ("kiwi_help");
			break;
		case "news":
			// Only the language value "fr" selects the first target; any other value takes the
			// second.
			if(VarG.langage == "fr")
			{
				this.lien = "http://www.fansite.example/game";//CONTENT PAGE
			}else
			{
				this.lien = "http://www.gamepage.example/games/game";//CONTENT PAGE
			}
            texte.text = MSG.getWord("kiwi_news");
            break;
		case "progressionlog":
			this.lien = "http://docs.example/document/progression";//CONTENT PAGE
			texte.text = "progression log";
			break;
		case "forumfr":
			this.lien = "http://forum.fansite.example/viewtopic";//CONTENT PAGE
            texte.text = MSG.getWord("kiwi_forumfr");
            break;
		case "fb":
			this.lien = "http://social.example/pages/game";//CONTENT PAGE
            texte.text = MSG.getWord("kiwi_fb");
            break;
		case "ask":
			this.lien = "http://ask.example/player";//CONTENT PAGE
			texte.text = MSG.getWord("kiwi_ask");
			break;
		case "bugreport":
			this.lien = "https://docs.example/document/bugreport/";//CONTENT PAGE
            texte.text = MSG.getWord("kiwi_bugreport");
            break;
		case "videos":
			this.lien = "http://videos.example/playlist";//CONTENT PAGE
            texte.text = MSG.getWord("kiwi_videos");
            break;
		case "faq":
			if(VarG.langage == "fr")
			{
				this.lien = "http://www.fansite.example/game/faq";//CONTENT PAGE
			}else
			{
				this.lien = "http://en.fansite.example/game/faq";//CONTENT PAGE
			}
            texte.text = MSG.getWord("kiwi_faq");
            break;	
		}
	}

	public void OnHelpButtonClick()
	{
		// Only the literal "help" opens the internal help; every other value is handed on as an
		// address.
		if (this.lien == "help")
		{
			BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
			ActionsF.help.execution (false);
		}else
		GameScene.clicToURL (this.lien);
	}
	
}
