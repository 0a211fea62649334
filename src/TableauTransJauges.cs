using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Jauges des tableaux de la fenêtre de transition : elles se remplissent l'une après l'autre, en boucle,
/// tant que AnimationTableaux tourne. Les jauges sont les images enfants de cet objet.
/// </summary>
public class TableauTransJauges : MonoBehaviour
{
    public float dureeJauge = 0.6f;

    private List<Image> jauges = new List<Image>();

    void Awake()
    {
        foreach (Image image in GetComponentsInChildren<Image>(true))
        {
            if (image.gameObject != gameObject)
            {
                jauges.Add(image);
            }
        }
    }

    public void Raz()
    {
        foreach (Image jauge in jauges)
        {
            jauge.fillAmount = 0f;
        }
    }

    public IEnumerator AnimationTableaux()
    {
        while (true)
        {
            foreach (Image jauge in jauges)
            {
                float remplissage = 0f;
                while (remplissage < 1f)
                {
                    remplissage = System.Math.Min(1f, remplissage + Time.deltaTime / dureeJauge);
                    jauge.fillAmount = remplissage;
                    yield return null;
                }
            }
            yield return null;
            Raz();
        }
    }
}
