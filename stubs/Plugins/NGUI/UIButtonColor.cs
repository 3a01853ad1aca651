// Replaces NGUI 2.x UIButtonColor (the base of UIButton): tints the target's widget while the
// button is hovered or pressed, and restores its own colour after.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    /// <summary>The object whose widget is tinted (this object when not set).</summary>
    public GameObject tweenTarget;
    public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
    public Color pressed = Color.grey;

    UIWidget mWidget;
    Color mColor;
    bool mStarted = false;
    bool mHighlighted = false;

    protected void Start()
    {
        Init();
    }

    void Init()
    {
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = tweenTarget.GetComponent<UIWidget>();
        if (mWidget != null) mColor = mWidget.color;
    }

    protected void OnDisable()
    {
        if (mStarted && mWidget != null) mWidget.color = mColor;
    }

    protected void OnHover(bool isOver)
    {
        if (!enabled) return;
        Init();
        mHighlighted = isOver;
        if (mWidget != null) mWidget.color = isOver ? hover : mColor;
    }

    protected void OnPress(bool isPressed)
    {
        if (!enabled) return;
        Init();
        if (mWidget != null) mWidget.color = isPressed ? pressed : (mHighlighted ? hover : mColor);
    }
}
