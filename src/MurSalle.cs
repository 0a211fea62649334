/*
 * Room wall listed in a static registry. ouvrir starts a coroutine that waits for one or more
 * fixed updates, as long as VarG.modePause stays true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Edelweiss.Coroutine;

public class MurSalle : MonoBehaviour
{
    public static List<MurSalle> liste = new List<MurSalle>();
    public bool isOpen = false;

    public MurSalle()
    {
        liste.AddMany(this);
    }

    public void ouvrir()
    {
        this.StartSafeCoroutine(tick());
    }

    public IEnumerator tick()
    {
        // Always waits at least one fixed update, then keeps waiting while the game is paused.
        do { yield return new WaitForFixedUpdate();  } while (VarG.modePause);

    }
    public void fermer()
    {
    }
}
