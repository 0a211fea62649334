using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Classe représentant un bouton de menu
/// </summary>
public class ButtonLine : MonoBehaviour
{
    /// <summary>
    /// Texte à l'intérieur de ce bouton menu
    /// </summary>
    [HideInInspector]
    public Text texte;

    /// <summary>
    /// Numéro d'identification du bouton menu, dans sa pile de bouton.
    /// Le texte objet doit être nommé dans ce format : (Type)(numéro), par exemple line2. Sinon, id n'aura pas besoin d'être manuellement défini par l'utilisateur.
    /// </summary>
    [HideInInspector]
    public int id;

    [HideInInspector]
    private Button bt;

    /// <summary>
    /// Effectue les actions de base pour un menu
    /// </summary>
    public void initFirst()
    {
        texte = gameObject.GetComponent<Text>();
        bt = gameObject.GetComponent<Button>();

        // The object name must have at least 4 characters and start with "line". The rest is
        // parsed as id, so "line2" gives 2, and a non-numeric suffix leaves id at 0.
        if (gameObject.name.Substring(0, 4) != "line")
        {
            Debug.LogWarning("buttonLine mal nommé!");
        }
        int.TryParse(gameObject.name.Substring(4), out id);

        texte.text = string.Empty;
        bt.interactable = true;
    }

    /// <summary>
    /// Initialiser le bouton de menu, en réinitialisant son contenu, le rendant cliquable et appellant l'action initiale du menu.
    /// </summary>
    public void initialiser()
    {
        texte.text = string.Empty;
        bt.interactable = true;

        // The line stays hidden unless the Init action gives it a non-empty word through setText.
        if (gameObject.activeSelf == true)
        {
            gameObject.SetActive(false);
        }

        MenuBase.MenuButtonAction(this, BtnLineAction.Init);
    }

    /// <summary>
    /// Rendre ce bouton non-cliquable
    /// </summary>
    public void setOnOff()
    {
        bt.interactable = false;
    }

    /// <summary>
    /// Effectue les actions nécessaires pour que ce bouton s'auto-affiche
    /// </summary>
    /// <param name="blAction">Type d'action effectuée</param>
    /// <param name="word">Texte à afficher</param>
    /// <param name="level">Valeur du texte</param>
    /// <param name="doSetText">Doit afficher le texte ?</param>
    /// <param name="hasDescr">Posséde la description ?</param>
    public void actionB(BtnLineAction blAction, string word, LevelPreference level, bool doSetText = true, bool hasDescr = false, bool feminine = false)
    {
        // The level is increased before the text is set, so the click shows the new value.
        if (blAction == BtnLineAction.Click)
        {
            level.Increase();
        }

        // Exit is not handled here; OnPointerExit clears the description instead.
        if (blAction == BtnLineAction.Enter || blAction == BtnLineAction.Click || blAction == BtnLineAction.Init)
        {
            if (doSetText == true)
            {
                setText(blAction, word, level.toLevelValue(feminine), true, hasDescr);
            }
        }
    }


    /// <summary>
    /// Appelée lorsque l'utilisateur appuie sur ce bouton
    /// </summary>
    public void OnPointerClick()
    {
        MenuBase.MenuButtonAction(this, BtnLineAction.Click);
    }

    /// <summary>
    /// Appelée lorsque l'utilisateur déplace son curseur sur ce bouton
    /// </summary>
    public void OnPointerEnter()
    {
        MenuBase.MenuButtonAction(this, BtnLineAction.Enter);
    }

    /// <summary>
    /// Appelée lorsque l'utilisateur fait quitter son curseur loin de ce bouton
    /// </summary>
    public void OnPointerExit()
    {
        MenuBase.SetDescription(string.Empty, false, true);
    }

    /// <summary>
    /// Etablit le texte de ce bouton et sa description (si possède)
    /// </summary>
    public void setText(BtnLineAction blAction, string wordToTranslate = "", string translatedValue = "", bool translateFirstWord = true, bool hasDescription = false, string replaceDescription = "")
    {

        // Enter changes only the description, never the text. A non-interactable button clears it.
        // replaceDescription takes precedence over the word, and "DESCR" is appended to form the
        // key.
        if (blAction == BtnLineAction.Enter)
        {
            if (bt.interactable == false)
            {
                MenuBase.SetDescription(string.Empty, bt.interactable, false);
            }
            else if (hasDescription == true)
            {
                if (replaceDescription != string.Empty)
                {
                    MenuBase.SetDescription(replaceDescription + "DESCR", bt.interactable, false);
                }
                else
                {
                    MenuBase.SetDescription(wordToTranslate + "DESCR", bt.interactable, false);
                }
            }
        }
        else
        {
            // An empty word hides the line, which is how unused lines in a stack disappear.
            if (wordToTranslate == string.Empty)
            {
                texte.text = string.Empty;
                if (gameObject.activeSelf == true)
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                if (gameObject.activeSelf == false)
                {
                    gameObject.SetActive(true);
                }
                if (translatedValue != string.Empty)
                {
                    if (translateFirstWord == true)
                    {
                        // The text always ends with "_", with or without a value.
                        texte.text = MSG.getWord(wordToTranslate) + ": " + translatedValue + "_";
                    }
                    else
                    {
                        texte.text = wordToTranslate + ": " + translatedValue + "_";
                    }
                }
                else
                {
                    if (translateFirstWord == true)
                    {
                        texte.text = MSG.getWord(wordToTranslate) + "_";
                    }
                    else
                    {
                        texte.text = wordToTranslate + "_";
                    }

                }
            }
        }
    }
}
