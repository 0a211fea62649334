/*
 * Drives the ContinousRotation state of the rotator's Animator and forwards the end of the scan
 * animation to the transition controller.
 */
using UnityEngine;

public class TransLG : MonoBehaviour
{
    public Animator RotatorContainer;
    public GameObject LGModel;
    public Light pl;

    /// <summary>
    /// Rewinds to the first frame and freezes it by zeroing the Animator speed.
    /// </summary>
    public void StopRotation()
    {
        this.RotatorContainer.Play("ContinousRotation", -1, 0f);
        this.RotatorContainer.speed = 0f;
    }

    /// <summary>
    /// Resumes from the current point instead of restarting.
    /// </summary>
    public void StartRotationNoRewind()
    {
        this.RotatorContainer.Play("ContinousRotation");
        this.RotatorContainer.speed = 1f;
    }

    public void StartRotation()
    {
        this.RotatorContainer.Play("ContinousRotation", -1, 0f);
        this.RotatorContainer.speed = 1f;
    }

    public void EndAnimScan()
    {
        ActionsF.transition.endAnimScan();
    }
}
