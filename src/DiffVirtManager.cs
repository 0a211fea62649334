/*
 * Deferred virtualisation works in three steps: addLG queues warrior names, setTimer stores a
 * delay in seconds, and executer starts a countdown. updateTimersFast lowers the countdown by
 * frame time and shows it in the transition window's CRB text. At zero, each queued warrior that
 * is still scanned is created next to the last virtualised guide, and then the queue and the
 * procedure are reset. initialisation must run first, because afficherTemps writes through graph.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// virtualisation différée : les guerriers de la liste, une fois scannés, sont virtualisés à la fin du
// compte à rebours, auprès du dernier guerrier virtualisé
public static class DiffVirtManager
{
	public static MainTimer T_diffVirt = new MainTimer(0);
	public static List<string> listeLG = new List<string>();
	public static int delai = 0;
	public static float tempsRestant = 0f;
	private static FTransitionPrefab graph;

	//#################################################################
	public static void initialisation(FTransitionPrefab GRAPH)
	{
		graph = GRAPH;
		raz();
	}
	//#################################################################
	// ouvre la case diffvirt de la fenêtre de transition
	public static void call()
	{
		// Case 7 is the deferred case. If the window is already open, the case is selected
		// directly; otherwise it is forced for the next opening and the window is opened.
		if (ActionsF.transition.isOpen(false))
		{
			ActionsF.transition.casevirt(7, false);
		}
		else
		{
			ActionsF.transition.setForceCaseVirt_OnOpening(7);
			ActionsF.transition.execution(false);
		}
		GameScene.gProcedures.diffvirt.initialiser();
	}
	//#################################################################
	public static void addLG(string nom)
	{
		// The first addLG opens and initialises the procedure, so adding a name is enough to start
		// it.
		if (!GameScene.gProcedures.diffvirt.isActivated())
		{
			call();
		}
		// A warrior who is already virtualised is refused, and a name that is already queued is
		// ignored without a message.
		if (LyokoGuerrier.getByName(nom).isVirt())
		{
			MSG.aff2(nom + " " + MSG.getWord("deja") + " " + MSG.getWord("virtualization"));
		}
		else if (!listeLG.Contains(nom))
		{
			listeLG.Add(nom);
			MSG.aff2("diffvirt : " + nom);
		}
	}
	//#################################################################
	public static void setTimer(int secondes)
	{
		if (!GameScene.gProcedures.diffvirt.isActivated())
		{
			GameScene.gProcedures.diffvirt.msg_pas_init();
		}
		else if (secondes <= 0)
		{
			MSG.aff("valeurIncorrecte");
		}
		else
		{
			delai = secondes;
			MSG.aff2("diffvirt : " + delai + " s");
		}
	}
	//#################################################################
	public static void executer()
	{
		// Checks run in this order: procedure active, no countdown running, non-empty queue,
		// positive delay. Only then does the countdown start.
		if (!GameScene.gProcedures.diffvirt.isActivated())
		{
			GameScene.gProcedures.diffvirt.msg_pas_init();
		}
		else if (T_diffVirt.IsRunning())
		{
			MSG.aff2(GameScene.gProcedures.diffvirt.stringEnCours());
		}
		else if (listeLG.Count == 0)
		{
			MSG.aff2(MSG.getWord("virtualization") + " " + MSG.getWord("indispo") + ": " + MSG.getWord("noScann"));
		}
		else if (delai <= 0)
		{
			MSG.aff("valeurIncorrecte");
		}
		else
		{
			tempsRestant = delai;
			afficherTemps();
			T_diffVirt.Start();
			MSG.aff2(GameScene.gProcedures.diffvirt.stringEnCours());
		}
	}
	//#################################################################
	public static void updateTimersFast()
	{
		if (T_diffVirt.incrementReach())
		{
			// Time.deltaTime follows Time.timeScale, so the countdown speeds up or slows down with
			// the game speed.
			tempsRestant -= Time.deltaTime;
			afficherTemps();
			if (tempsRestant <= 0f)
			{
				// virtualiser reads listeLG, so it must run before the list is cleared.
				virtualiser();
				T_diffVirt.Stop();
				listeLG.Clear();
				GameScene.gProcedures.diffvirt.terminer();
			}
		}
	}
	//#################################################################
	private static void virtualiser()
	{
		// Without a last virtualised guide nothing is created, but the caller still clears the
		// queue.
		LyokoGuide cible = LyokoGuide.diffVirtInfo_lastVirt;
		if (cible == null)
		{
			MSG.aff2(MSG.getWord("virtualization") + " " + MSG.getWord("indispo") + ": " + MSG.getWord("AucunVirt"));
			return;
		}
		foreach (string nom in listeLG)
		{
			// The scan is checked at the end rather than when the name is queued, so a warrior
			// unscanned in the meantime is skipped with a message.
			if (LyokoGuerrier.getByName(nom).isScann())
			{
				LyokoGuide.create(nom, CRDManager.c(LyokoGuerrier.getByName(cible.nom)), 0, true);
			}
			else
			{
				MSG.aff2(nom + " : " + MSG.getWord("noScann"));
			}
		}
	}
	//#################################################################
	private static void afficherTemps()
	{
		if (tempsRestant > 0f)
		{
			// Rounded up, so 2.3 seconds left shows 3, and the text is cleared only at zero.
			graph.CRB.GetComponent<Text>().text = ((int)System.Math.Ceiling(tempsRestant)).ToString();
		}
		else
		{
			graph.CRB.GetComponent<Text>().text = string.Empty;
		}
	}
	//#################################################################
	public static void raz()
	{
		T_diffVirt.Stop();
		listeLG.Clear();
		delai = 0;
		tempsRestant = 0f;
		afficherTemps();
		GameScene.gProcedures.diffvirt.stopper();
	}
}
