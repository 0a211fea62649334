/*
 * Turns translation keys into text for the language in VarG.langage, using three Google2u tables
 * (window names, words, sentences), and prepends messages to a shared on-screen log. When the
 * chosen language's cell is empty and that language is not "en", the lookups use the English
 * column instead. If a lookup throws, the exception is swallowed, the key is logged and a NOTFOUND
 * string is returned.
 */
using UnityEngine;
using Google2u;

public class MSG : MonoBehaviour {

	public static WindowsNames windowNamesInstance = WindowsNames.Instance;
	public static Words wordsInstance = Words.Instance;
	public static Sentences sentencesInstance = Sentences.Instance;

	/// <summary>
	/// Translates the key with getWord and puts it on top of the log text, so the newest message is
	/// the first line.
	/// </summary>
	public static void aff(string msg)
	{
		ActionsF.commandes.graph.aff.text = "- " + getWord(msg) + "\n" + ActionsF.commandes.graph.aff.text;
	}
	public static void aff2(string msg)
	{
		ActionsF.commandes.graph.aff.text = "- " + msg + "\n" + ActionsF.commandes.graph.aff.text;
	}
	public static void affDEJAouvert(string msg)
	{
		ActionsF.commandes.graph.aff.text = "- " + msg + " " + getWord("deja") + " " + getWord("ouvert") + "\n" + ActionsF.commandes.graph.aff.text;
	}
	public static void affDEJAinit(string msg)
	{
		ActionsF.commandes.graph.aff.text = "- " + msg + " " + getWord("deja") + " " + getWord("init") + "\n" + ActionsF.commandes.graph.aff.text;
	}


	public static string getSentence (string mot)
	{
		string s = "NOTFOUND : " +mot;

		try
		{
			// A "$" in a sentence cell becomes a line break in the returned text.
			s = sentencesInstance.GetRow(mot).GetStringData(VarG.langage).Replace ("$", "\n");
			if(s == string.Empty && VarG.langage != "en")
			{
				s = sentencesInstance.GetRow(mot)._en.Replace ("$", "\n");
			}
		}
		catch
		{
			Debug.Log ("NOTFOUND : " +mot);
		}
		
		return s;
	}

	/// <summary>
	/// Reads the given language column directly, with no English fallback.
	/// </summary>
	public static string getWordIN (string langue, string mot)
	{
		string s = "NOTFOUND : " +mot;
		
		try
		{
			s = wordsInstance.GetRow(mot).GetStringData(langue);
		}
		catch
		{
			Debug.Log ("NOTFOUND : " +mot);
		}
		
		return s;
	}

	public static string getWord (string mot)
	{
		string s = "NOTFOUND : " +mot;
		
		try
		{
			s = wordsInstance.GetRow(mot).GetStringData(VarG.langage);
			
			if(s == string.Empty && VarG.langage != "en")
			{
				s = wordsInstance.GetRow(mot)._en;
			}
		}
		catch
		{
			Debug.Log ("NOTFOUND : " +mot);
		}
		
		return s;
	}

	public static string getWName(string mot)
	{
		// This default has no " : " between NOTFOUND and the key, unlike the other lookups.
		string s = "NOTFOUND" +mot;

		try
		{
			s = windowNamesInstance.GetRow(mot).GetStringData(VarG.langage);
			if(s == string.Empty && VarG.langage != "en")
			{
				s = windowNamesInstance.GetRow(mot)._en;
			}
		}
		catch
		{
			Debug.Log ("NOTFOUND : " +mot);
		}

		return s;
	}

	public static void chargerTraduction()
	{
	}

}
