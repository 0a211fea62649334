using UnityEngine;

// --------------------------------------------------------------
// Deplacement d'une fenetre, gardee dans la zone des fenetres
// Les "ClampFix" recalent la fenetre quand sa taille change
// (reduite, agrandie, minimisee, tournee de 90 degres)
// UK : keeps a window inside the windows area when its size changes
// --------------------------------------------------------------

public class DragPanel : MonoBehaviour
{
    public bool isRotated;

    public void reductionClampFix()
    {
        Fenetre f = GetComponent<Fenetre>();
        clamp(f.facteurReduction, f.minimized);
    }

    public void agrandissementClampFix()
    {
        Fenetre f = GetComponent<Fenetre>();
        clamp(f.facteurReduction, f.minimized);
    }

    public void minimizeRotateClampFix()
    {
        clamp(GetComponent<Fenetre>().facteurReduction, true);
    }

    public void maximizeRotateClampFix(bool tailleReduite)
    {
        Fenetre f = GetComponent<Fenetre>();
        clamp(tailleReduite ? f.facteurReduction : 1f, false);
    }

    // garde la fenetre (centree sur sa position) entierement dans la zone de son parent
    private void clamp(float facteur, bool minimise)
    {
        Fenetre f = GetComponent<Fenetre>();
        RectTransform zone = transform.parent.GetComponent<RectTransform>();
        float largeur = f.openLargeur * facteur;
        float hauteur = minimise ? 0f : f.openHauteur * facteur;
        if (isRotated)
        {
            float l = largeur;
            largeur = hauteur;
            hauteur = l;
        }
        float margeX = System.Math.Max(0f, (zone.rect.width - largeur) / 2f);
        float margeY = System.Math.Max(0f, (zone.rect.height - hauteur) / 2f);
        Vector3 pos = transform.localPosition;
        pos.x = System.Math.Min(margeX, System.Math.Max(-margeX, pos.x));
        pos.y = System.Math.Min(margeY, System.Math.Max(-margeY, pos.y));
        transform.localPosition = pos;
    }
}
