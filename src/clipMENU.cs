/*
 * Empty component: no fields or behaviour beyond MonoBehaviour itself.
 */
using UnityEngine;

public class clipMENU : MonoBehaviour
{
}
