/*
 * Keeps seven filled or empty states and repaints the child images from them, in hierarchy order,
 * after each change. CompleteCarreau fills one tile with a sound, while Complete and Raz fill or
 * clear all seven with an optional sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Les sept carreaux qui se remplissent un à un (connexion à Lyoko, frontière, matérialisation).
/// Les carreaux sont les images enfants de cet objet, dans leur ordre.
/// </summary>
public class CarreauxSept : MonoBehaviour
{
    public AudioSource relatedAudioSource;
    public AudioClip sonCarreau;
    public Color couleurVide = new Color(1f, 1f, 1f, 0.15f);
    public Color couleurComplete = Color.white;

    private bool[] completes = new bool[7];
    private List<Image> carreaux = new List<Image>();

    void Awake()
    {
        // Inactive children are included and the object's own Image is skipped, so a background
        // image on the parent never counts as the first tile.
        foreach (Image image in GetComponentsInChildren<Image>(true))
        {
            if (image.gameObject != gameObject)
            {
                carreaux.Add(image);
            }
        }
        afficher();
    }

    public void CompleteCarreau(int index)
    {
        // An index outside 0 to 6 throws, since the state array has exactly seven slots.
        completes[index] = true;
        relatedAudioSource.PlayOneShot(sonCarreau);
        afficher();
    }

    public void Complete(bool avecSon)
    {
        for (int i = 0; i < completes.Length; i++)
        {
            completes[i] = true;
        }
        if (avecSon)
        {
            relatedAudioSource.PlayOneShot(sonCarreau);
        }
        afficher();
    }

    public void Raz(bool avecSon)
    {
        for (int i = 0; i < completes.Length; i++)
        {
            completes[i] = false;
        }
        if (avecSon)
        {
            relatedAudioSource.PlayOneShot(sonCarreau);
        }
        afficher();
    }

    void afficher()
    {
        // Bounded by both lengths: with five child images only five are painted, and with nine the
        // last two keep their colour.
        for (int i = 0; i < carreaux.Count && i < completes.Length; i++)
        {
            carreaux[i].color = completes[i] ? couleurComplete : couleurVide;
        }
    }
}
