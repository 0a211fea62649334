/*
 * Empty component: it declares no fields and no methods of its own.
 */
using UnityEngine;

public class filtreInhibiteurs : MonoBehaviour
{
}
