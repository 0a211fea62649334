using System.Collections.Generic;
using UnityEngine;

// --------------------------------------------------------------
// Contenu d'une fenetre (base de tous les FXPrefab)
// Pose dans le cadre par Fenetre.Init, montre ou cache par Fenetre
// UK : Content of a window, placed in its frame and shown/hidden by Fenetre
// --------------------------------------------------------------

public class FContentPrefab : MonoBehaviour
{
    // les sons du contenu (et celui du cadre, ajoute par Fenetre) : coupes quand la fenetre est reduite
    public List<AudioSource> audioSources = new List<AudioSource>();

    private CanvasGroup visibilite;

    // pose le contenu dans le cadre de la fenetre
    public void initialiser(Transform fenetre)
    {
        transform.SetParent(fenetre, false);
        transform.localPosition = Vector3.zero;
        foreach (AudioSource source in GetComponentsInChildren<AudioSource>(true))
        {
            if (!audioSources.Contains(source))
            {
                audioSources.Add(source);
            }
        }
    }

    // ouverture terminee : actif et visible
    public void Activer()
    {
        gameObject.SetActive(true);
        RendreVisible();
    }

    // debut d'ouverture : actif mais pas encore visible
    public void ActiverPartiellement()
    {
        gameObject.SetActive(true);
        RendreInvisible();
    }

    public void Desactiver()
    {
        gameObject.SetActive(false);
    }

    public void RendreVisible()
    {
        CanvasGroup cg = groupe();
        cg.alpha = 1;
        cg.blocksRaycasts = true;
        cg.interactable = true;
    }

    // fenetre reduite : le contenu continue de tourner sans se montrer
    public void RendreInvisible()
    {
        CanvasGroup cg = groupe();
        cg.alpha = 0;
        cg.blocksRaycasts = false;
        cg.interactable = false;
    }

    private CanvasGroup groupe()
    {
        if (visibilite == null)
        {
            visibilite = GetComponent<CanvasGroup>();
            if (visibilite == null)
            {
                visibilite = gameObject.AddComponent<CanvasGroup>();
            }
        }
        return visibilite;
    }
}
