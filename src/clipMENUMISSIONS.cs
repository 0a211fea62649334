/*
 * Empty component with nothing added to MonoBehaviour; it only marks an object.
 */
using UnityEngine;

public class clipMENUMISSIONS : MonoBehaviour {
}
