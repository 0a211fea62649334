/*
 * Holds the credits panel's text fields, which MenuBase fills with translated words when credits
 * opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCredits : MonoBehaviour
{
    public Text createdBy;
    public Text basedOn;
    public Text thanksBeta;
    public Text thanksTranslators;
    public Text thanksAnonymous;
    public Text thanksSpecial;
    public Text thanksSpecialContent;

}
