/*
 * Static state and controls for the labyrinth key timer. Awake records the object and sets init.
 * clef_loop counts the minutes:seconds timer down on each call and closes the labyrinth at zero.
 * resoudreLabyrinthe stops coroutineTimerClef, plays the resolution sound and shows the resolved
 * message. fermerLabyrinthe acts only while labyrintheOuvert is true.
 */
using UnityEngine;
using Edelweiss.Coroutine;

public class TrapsGuides : MonoBehaviour
{

    public static GameObject graph;

    public static int secondesRestantes;
    public static int minutesRestantes = 1;
    public static bool labyrintheOuvert;
    public static bool init;
    public static int clefChoisieID;
    public static bool affMessage1Unique;
    public static bool affMessage2Unique;
    public static SafeCoroutine coroutineTimerClef;

    void Awake()
    {
        graph = gameObject;
        init = true;
    }
    public static void setVisiblity(bool visibility)
    {
    }


    public static void activerClef(int clefID)
    {
        // clefID is not read; the chosen key is reset to 0 before solving.
        clefChoisieID = 0;
        resoudreLabyrinthe();
    }

    static public void resoudreLabyrinthe()
    {
        // coroutineTimerClef must already be assigned, because Stop is called on it without a
        // check.
        coroutineTimerClef.Stop();
        ActionsF.carthageElementZoom.bruitageResolutionLabyrinthe();
        MSG.aff2(MSG.getWord("labyrintheResolu"));
    }

    static public void raz()
    {
        fermerLabyrinthe(true);
    }

    static void fermerLabyrinthe(bool rvlp = false)
    {
        // A closed labyrinth is left alone, so repeated calls do nothing.
        if (labyrintheOuvert)
        {
            Debug.Log("fermerLabyrinthe");
            coroutineTimerClef.Stop();
            labyrintheOuvert = false;
            // Every wall registered in MurLabyrinthe.liste plays its close clip.
            foreach (var mur in MurLabyrinthe.liste)
                mur.fermer();
        }
    }





    public static void demandeSortie(string sortie)
    {
    }

    public static void demandeOuverture(string ouverture)
    {
    }

    static void ouvrirAccesLabyrinthe()
    {
    }

    static void ouvrirAccesCouloir()
    {
        fermerLabyrinthe();
    }



    static public void clef_loop()
    {
        // While paused, the timer does not move and the display is not updated.
        if (!VarG.modePause)
        {
            if (secondesRestantes > 0 || minutesRestantes > 0)
            {
                // Each call removes one second. From 1:00, one call gives 0:59. After 59 more
                // calls it reaches 0:00, and the next call closes the labyrinth.
                if (secondesRestantes > 0)
                    secondesRestantes -= 1;
                else
                {
                    minutesRestantes -= 1;
                    secondesRestantes = 59;
                }
            }
            else
            {
                // At 0:00 it closes the labyrinth and pins both counters at zero, so further calls
                // keep landing here.
                fermerLabyrinthe();
                minutesRestantes = 0;
                secondesRestantes = 0;
            }
            ActionsF.carthageElementZoom.updateTimerClef();
        }
    }

    static public void carthageState_loop()
    {
    }
}
