/*
 * Pairs a front CarteGraph with a CarteGraphDos back in one component.
 */
using UnityEngine;
using Edelweiss.Coroutine;

public class CarteCombat : MonoBehaviour {
    public CarteGraph carteface;
    public CarteGraphDos cartedos;
}
