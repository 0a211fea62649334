/*
 * Empty component: no fields or behaviour beyond what MonoBehaviour gives it.
 */
using UnityEngine;

public class infoBloc : MonoBehaviour {
}
