/*
 * Component with a public isOpen flag, false by default, and an empty fermer.
 */
using UnityEngine;
using Edelweiss.Coroutine;


public class Clamp : MonoBehaviour {

    public bool isOpen = false;

    public void fermer(){
    }
}
