using UnityEngine;

/// <summary>
/// Voile "chargement" montré quelques secondes pendant qu'une page web s'ouvre hors du jeu.
/// Le délai suit le temps réel, pour marcher aussi quand le jeu est en pause.
/// </summary>
public class FiltreChargement : MonoBehaviour
{
    public float duree = 3f;

    private float tempsRestant;

    public void initialisation()
    {
        gameObject.SetActive(false);
    }

    public void lancer()
    {
        gameObject.SetActive(true);
        tempsRestant = duree;
    }

    void OnEnable()
    {
        tempsRestant = duree;
    }

    void Update()
    {
        tempsRestant -= Time.unscaledDeltaTime;
        if (tempsRestant <= 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
