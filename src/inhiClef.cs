/*
 * Empty component: it adds no state and no behaviour to MonoBehaviour.
 */
using UnityEngine;

public class inhiClef : MonoBehaviour {
}
