/*
 * Declares a MonoBehaviour with no members, adding only a component type.
 */
using UnityEngine;

public class TransporteurGuide : MonoBehaviour
{
}
