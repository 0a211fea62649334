using UnityEngine;

/// <summary>
/// Couleurs de la scène de jeu : tours selon leur camp, lignes des guides sur la carte, cases de transfert, textes.
/// </summary>
public class ColorParameters : MonoBehaviour
{
    // halo des tours selon le camp qui les a activées, et leur couleur dans le superscan
    public Color32 towerXana = new Color32(255, 40, 40, 255);
    public Color32 towerJeremie = new Color32(60, 255, 90, 255);
    public Color32 towerNeutre = new Color32(200, 230, 255, 255);
    public Color32 towerHopper = new Color32(255, 255, 255, 255);
    public Color towerKo = new Color(0.25f, 0.25f, 0.25f, 1f);
    public Color32 towerSuperSXana = new Color32(255, 60, 60, 200);
    public Color32 towerSuperSJeremie = new Color32(80, 255, 110, 200);
    public Color32 towerSuperSNeutre = new Color32(120, 170, 255, 200);
    public Color32 towerSuperSHopper = new Color32(240, 240, 240, 200);
    public Color towerSuperSKo = new Color(0.3f, 0.3f, 0.3f, 0.8f);

    // lignes des guides sur la carte virtuelle
    public Color32 LGuideColorRed = new Color32(255, 50, 50, 255);
    public Color32 LGuideColorYellow = new Color32(255, 220, 40, 255);
    public Color32 LGuideColorGreen = new Color32(60, 230, 90, 255);
    public Color32 LGuideColorPurple = new Color32(170, 60, 220, 255);
    public Color32 LGuideColorWhite = new Color32(255, 255, 255, 255);
    public Color32 LGuideColorBlue = new Color32(60, 150, 255, 255);

    // cases de la barre de transfert
    public Color btnTransBase = new Color(1f, 1f, 1f, 0.6f);
    public Color btnTransTransf = new Color(0.3f, 0.9f, 1f, 1f);
    public Color btnTransScann = new Color(0.4f, 1f, 0.4f, 1f);

    public Color accTextColor = new Color(1f, 0.85f, 0.2f, 1f);
    public Color whiteTransparent = new Color(1f, 1f, 1f, 0f);
}
