// Replaces NGUI 2.x UIButtonOffset: shifts the target (this object when not set) by an offset
// while the button is hovered or pressed, and puts it back after.
using UnityEngine;

public class UIButtonOffset : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = Vector3.zero;
    public Vector3 pressed = new Vector3(2f, -2f, 0f);

    Vector3 mPos;
    bool mStarted = false;
    bool mHighlighted = false;

    void Start()
    {
        Init();
    }

    void Init()
    {
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        mPos = tweenTarget.localPosition;
    }

    void OnDisable()
    {
        if (mStarted && tweenTarget != null) tweenTarget.localPosition = mPos;
    }

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        Init();
        mHighlighted = isOver;
        tweenTarget.localPosition = isOver ? mPos + hover : mPos;
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        Init();
        tweenTarget.localPosition = isPressed ? mPos + pressed : (mHighlighted ? mPos + hover : mPos);
    }
}
