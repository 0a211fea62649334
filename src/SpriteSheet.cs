using UnityEngine;

/// <summary>
/// Recherche d'une image par son nom dans une planche chargée par Resources.LoadAll.
/// </summary>
public class SpriteSheet
{
    public static Sprite getByName(Sprite[] planche, string nom)
    {
        foreach (Sprite sprite in planche)
        {
            if (sprite.name == nom)
            {
                return sprite;
            }
        }
        return null;
    }

    public static bool doExists(Sprite[] planche, string nom)
    {
        return getByName(planche, nom) != null;
    }
}
