// Replaces NGUI 2.x UISlider: a bar or slider with a value from 0 to 1. The foreground widget is
// stretched to the value along the slider's direction (its scale at start is the full size), and
// each change is reported to onValueChange and, when an eventReceiver is set, by
// SendMessage(functionName, value).
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public enum Direction
    {
        Horizontal,
        Vertical,
    }

    public delegate void OnValueChange(float val);

    public Transform foreground;
    public Direction direction = Direction.Horizontal;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    public OnValueChange onValueChange;

    float mValue = 1f;
    bool mInit = false;
    Vector3 mFullSize;

    public float sliderValue
    {
        get { return mValue; }
        set { Set(value); }
    }

    void Start()
    {
        Init();
        UpdateForeground();
    }

    void Init()
    {
        if (mInit) return;
        mInit = true;
        if (foreground != null) mFullSize = foreground.localScale;
    }

    void Set(float value)
    {
        float v = Mathf.Clamp01(value);
        if (v == mValue) return;
        mValue = v;
        Init();
        UpdateForeground();
        if (onValueChange != null) onValueChange(mValue);
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            eventReceiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
    }

    void UpdateForeground()
    {
        if (foreground == null) return;
        Vector3 scale = mFullSize;
        if (direction == Direction.Horizontal) scale.x = mFullSize.x * mValue;
        else scale.y = mFullSize.y * mValue;
        foreground.localScale = scale;
    }
}
