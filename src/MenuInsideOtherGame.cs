/*
 * Holds the other-game page's images, texts and link buttons, which MenuBase fills when an
 * other-game entry opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuInsideOtherGame : MonoBehaviour
{
    public Image gameMiniature;
    public Image gameScreen;
    public Text gameName;
    public Text gameSubName;
    public Text gameDescription;
    public ButtonOtherGame gameNews;
    public ButtonOtherGame gameSocial;
    public ButtonOtherGame gameTrailer;

    public void initialisation()
    {

    }

}
