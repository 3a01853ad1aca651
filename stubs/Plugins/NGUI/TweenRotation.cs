// Replaces NGUI 2.x TweenRotation: turns the object's local rotation from the Euler angles
// `from` to `to` (angles are interpolated, so a turn of 360 degrees or more spins fully).
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localEulerAngles = from * (1f - factor) + to * factor;
    }
}
