// Stand-in for the RTS camera asset's RtsCameraMouse: the mouse control of an RtsCamera, with its
// speeds. The start gives no mouse movement, so it never moves the camera; only its settings and
// enabled state are kept.
using UnityEngine;

public class RtsCameraMouse : MonoBehaviour
{
    public float MoveSpeed;
    public float PanSpeed;
    public float RotateSpeed;
    public float TiltSpeed;
    public float ZoomSpeed;
}
