/*
 * Fades a full-screen image using unscaled time. lancer takes it from transparent to opaque and
 * then hands over to the scene change chosen by the transition type. complete takes it from opaque
 * to transparent and then deactivates the object. Each call restarts from a fixed alpha, whatever
 * the current one is.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Voile plein écran des changements de scène : lancer() le fait apparaître puis charge la scène suivante,
/// complete() le fait disparaître pour découvrir la scène qui vient d'être chargée.
/// Le fondu suit le temps réel, pour marcher aussi quand le jeu est en pause.
/// </summary>
public class FiltreTransition : MonoBehaviour
{
    public Image fond;
    public Text texteNum;

    public float duree = 1f;
    public float dureeLente = 3f;

    private TransitionType typeEnCours;
    private float alphaCible;
    private float vitesse;
    private bool enCours = false;

    public void lancer(TransitionType type, bool lent)
    {
        typeEnCours = type;
        gameObject.SetActive(true);
        texteNum.text = string.Empty;
        fondre(0f, 1f, lent ? dureeLente : duree);
    }

    public void complete(TransitionType type)
    {
        typeEnCours = type;
        gameObject.SetActive(true);
        texteNum.text = string.Empty;
        fondre(1f, 0f, duree);
    }

    void fondre(float depart, float arrivee, float temps)
    {
        Color c = fond.color;
        c.a = depart;
        fond.color = c;
        alphaCible = arrivee;
        // Speed is in alpha per second: duree 1 gives 1 per second and dureeLente 3 gives about
        // 0.33, so a full fade lasts the chosen time.
        vitesse = 1f / temps;
        enCours = true;
    }

    void Update()
    {
        if (!enCours)
        {
            return;
        }

        Color c = fond.color;
        if (c.a < alphaCible)
        {
            c.a = System.Math.Min(alphaCible, c.a + vitesse * Time.unscaledDeltaTime);
        }
        else
        {
            c.a = System.Math.Max(alphaCible, c.a - vitesse * Time.unscaledDeltaTime);
        }
        fond.color = c;

        // Min and Max clamp exactly onto the target, so this equality is reached and the fade
        // stops.
        if (c.a == alphaCible)
        {
            enCours = false;
            // Reaching transparent hides the veil, and reaching opaque triggers the next step once
            // for each lancer.
            if (alphaCible == 0f)
            {
                gameObject.SetActive(false);
            }
            else
            {
                chargerSuite();
            }
        }
    }

    void chargerSuite()
    {
        switch (typeEnCours)
        {
            case TransitionType.menuToGame:
                MenuBase.AfterFilter("GameScene");
                break;
            case TransitionType.gameToMenu:
                GameScene.filtreEndTransition(false, false);
                break;
            case TransitionType.gameToResultWin:
                GameScene.filtreEndTransition(true, true);
                break;
            case TransitionType.gameToResultGameOver:
                GameScene.filtreEndTransition(true, false);
                break;
        }
    }
}
