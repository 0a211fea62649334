/*
 * Empty component with no fields or methods beyond MonoBehaviour itself.
 */
using UnityEngine;

public class inhiBloc : MonoBehaviour {
}
