/*
 * Empty MonoBehaviour that declares no fields or methods, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarrebasT : MonoBehaviour {
	
}
