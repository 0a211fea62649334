/*
 * Empty component; it declares nothing beyond what MonoBehaviour already provides.
 */
using UnityEngine;

public class listedebug : MonoBehaviour {
}
