/*
 * Drives the "ContinousRotation" animator state. StopRotation and StartRotation rewind it to
 * normalized time 0; StartRotationNoRewind passes no time, so a state already playing keeps its
 * current time. Speed 0 or 1 pauses or runs it.
 */
using UnityEngine;

public class OverV : MonoBehaviour
{
    public Animator RotatorContainer;
    public GameObject OverVModel;

    public void StopRotation()
    {
        this.RotatorContainer.Play("ContinousRotation", -1, 0);
        this.RotatorContainer.speed = 0;
    }
    
    public void StartRotationNoRewind()
    {
        this.RotatorContainer.Play("ContinousRotation");
        this.RotatorContainer.speed = 1;
    }
    
    public void StartRotation()
    {
        this.RotatorContainer.Play("ContinousRotation", -1, 0);
        this.RotatorContainer.speed = 1;
    }

    public void EndAnimScan()
    {
    }
}
