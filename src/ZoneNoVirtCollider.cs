/*
 * Component with a public isColliding flag, false until something sets it.
 */
using UnityEngine;

public class ZoneNoVirtCollider : MonoBehaviour {

    public bool isColliding;
}
