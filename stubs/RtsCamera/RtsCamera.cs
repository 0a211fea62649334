// Stand-in for the RTS camera asset's RtsCamera: a camera looking at a point (CameraTarget), held at
// lookHeight, that can follow a transform: while following, each LateUpdate the point sits
// LookAtHeightOffset above the followed transform and the camera moves along with it (at once
// when Follow snaps); EndFollow stops and calls OnEndFollow with the transform it followed.
using System;
using UnityEngine;

public class RtsCamera : MonoBehaviour
{
    public float lookHeight;
    public float LookAtHeightOffset;
    public Action<Transform> OnEndFollow;

    public Transform CameraTarget { get; private set; }
    public Transform FollowTarget { get; private set; }
    public bool IsFollowing => FollowTarget != null;

    void Awake()
    {
        CameraTarget = new GameObject(name + " target").transform;
        CameraTarget.SetParent(transform.parent);
        CameraTarget.position = transform.position;
    }

    public void Follow(Transform target, bool snap)
    {
        FollowTarget = target;
        if (snap) Track();
    }

    public void EndFollow()
    {
        Transform followed = FollowTarget;
        FollowTarget = null;
        if (followed != null && OnEndFollow != null)
            OnEndFollow(followed);
    }

    void LateUpdate()
    {
        Track();
    }

    // Puts the look point where it belongs now, the camera moving along with it while following.
    void Track()
    {
        if (CameraTarget.parent != transform.parent)
            CameraTarget.SetParent(transform.parent);
        Vector3 look;
        if (IsFollowing)
        {
            look = FollowTarget.position + Vector3.up * LookAtHeightOffset;
            transform.position += look - CameraTarget.position;
        }
        else
        {
            look = new Vector3(transform.position.x, lookHeight, transform.position.z);
        }
        CameraTarget.position = look;
    }
}
