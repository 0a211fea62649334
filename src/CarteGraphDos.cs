/*
 * Empty component that CarteCombat references as the back of a card.
 */
using UnityEngine.UI;
using Edelweiss.Coroutine;
using UnityEngine;

public class CarteGraphDos : MonoBehaviour {

}
