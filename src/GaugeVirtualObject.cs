using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Jauge d'un bloc de la fenêtre des statistiques d'énergie : elle montre la part de l'énergie de Jérémie
/// qui tombe dans la tranche du bloc (à partir de son décalage), et rejoint cette valeur en douceur.
/// Son image prend l'une des images de la planche sps_gaugeL.
/// </summary>
public class GaugeVirtualObject : MonoBehaviour
{
    private static List<GaugeVirtualObject> liste = new List<GaugeVirtualObject>();
    private static bool actives = false;

    public Image jauge;
    public int energieParJauge = 1000;
    public float vitesse = 1f;

    private BlocEnergie bloc;
    private float niveauAffiche = 0f;

    void Awake()
    {
        bloc = GetComponentInParent<BlocEnergie>();
        liste.Add(this);
    }

    void OnDestroy()
    {
        liste.Remove(this);
    }

    public static void initialisation()
    {
        actives = true;
        foreach (GaugeVirtualObject g in liste)
        {
            g.niveauAffiche = g.niveauCible();
            g.afficher();
        }
    }

    public static void updateTimersFast()
    {
        if (!actives)
        {
            return;
        }
        foreach (GaugeVirtualObject g in liste)
        {
            if (g.gameObject.activeInHierarchy)
            {
                float cible = g.niveauCible();
                float pas = g.vitesse * Time.deltaTime;
                if (g.niveauAffiche < cible)
                {
                    g.niveauAffiche = System.Math.Min(cible, g.niveauAffiche + pas);
                }
                else
                {
                    g.niveauAffiche = System.Math.Max(cible, g.niveauAffiche - pas);
                }
                g.afficher();
            }
        }
    }

    float niveauCible()
    {
        float niveau = (Camps.jeremie.energieMANAGER.tauxACTUEL - bloc.decalageBarres) / (float)energieParJauge;
        return System.Math.Max(0f, System.Math.Min(1f, niveau));
    }

    void afficher()
    {
        int derniere = GameScene.gaugeL_sp.Length - 1;
        jauge.sprite = GameScene.gaugeL_sp[Mathf.FloorToInt(niveauAffiche * derniere + 0.5f)];
    }
}
