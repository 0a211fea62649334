/*
 * Shows a battle banner and chains the combat flow through its animation callbacks. aff sets the
 * text for the requested kind, using localised words for victory, defeat, draw and combat, and
 * plays the appear clip. When the appear clip ends, an attack name hands control to the scene's
 * tourEtape2. Result, critical and combat banners instead play the disappear clip at their own
 * speed. When that clip ends, combat calls prepareNewTurn and results call afterResultAnim.
 */
using UnityEngine;

public class BattleTXT : MonoBehaviour
{
    public CombatScene linkedCS;
    public UnityEngine.UI.Text TXT;
    public BattletxtType btt;
    public Animator anim;

    public void aff(BattletxtType bt = BattletxtType.attackName, string supplementaryTXT = "")
    {
        btt = bt;
        gameObject.SetActive(true);
        if (btt == BattletxtType.attackName)
        {
            TXT.text = supplementaryTXT;
        }
        if (btt == BattletxtType.critic)
        {
            TXT.text = supplementaryTXT;
        }
        if (btt == BattletxtType.victoire)
        {
            TXT.text = "- " + MSG.getWord("victoire") + " -";
        }
        if (btt == BattletxtType.defaite)
        {
            TXT.text = "- " + MSG.getWord("defaite") + " -";
        }
        if (btt == BattletxtType.egalite)
        {
            TXT.text = "- " + MSG.getWord("egalite") + " -";
        }
        if (btt == BattletxtType.combat)
        {
            TXT.text = "- " + MSG.getWord("combat") + " -";
        }

        anim.Play("battleTxtAppear");

    }

    public void endAnimAppear()
    {
        Debug.Log("endAnimAppearText " + btt + " " + TXT.text + " /// " + BattletxtType.attackName);

        if (btt == BattletxtType.attackName)
        {
            linkedCS.tourEtape2();
        }

        if(btt == BattletxtType.victoire || btt == BattletxtType.defaite || btt == BattletxtType.egalite || btt == BattletxtType.critic)
        {
            // Result and critical banners leave more slowly at speed 0.7, while the combat banner
            // leaves faster at 1.2.
            GetComponent<Animator>().speed = 0.7f;
            GetComponent<Animator>().Play("battleTxtDisappear");    
        }
        if(btt == BattletxtType.combat)
        {
            GetComponent<Animator>().speed = 1.2f;
            GetComponent<Animator>().Play("battleTxtDisappear");
        }
    }

    public void endAnimDisappear()
    {
        if(btt == BattletxtType.combat)
        {
            GetComponent<Animator>().speed = 1.0f;
            linkedCS.prepareNewTurn();
        }

        if(btt == BattletxtType.victoire || btt == BattletxtType.defaite || btt == BattletxtType.egalite)
        {
            GetComponent<Animator>().speed = 1.0f;
            linkedCS.afterResultAnim();
        }

    }
}
