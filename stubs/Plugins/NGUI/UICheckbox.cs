// Replaces NGUI 2.x UICheckbox: a check box or, with a radioButtonRoot, one option of a radio
// group. A click toggles it (a checked radio option stays checked unless optionCanBeNone).
// Checking a radio option unchecks the other check boxes under the same root. Every change is
// reported to onStateChange and, when an eventReceiver is set, by SendMessage(functionName,
// state). The check sprite is shown only while checked. Before Start, a change is only stored
// (startsChecked follows it) and Start applies it.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    /// <summary>The check box that is being changed while its notifications run.</summary>
    public static UICheckbox current;

    public UISprite checkSprite;
    public bool startsChecked = true;
    public Transform radioButtonRoot;
    public bool optionCanBeNone = false;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    public OnStateChange onStateChange;

    bool mChecked = true;
    bool mStarted = false;

    public bool isChecked
    {
        get { return mChecked; }
        set { if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value); }
    }

    void Start()
    {
        mChecked = !startsChecked;
        mStarted = true;
        Set(startsChecked);
    }

    void OnClick()
    {
        if (enabled) isChecked = !isChecked;
    }

    /// <summary>Sets the state, updating the radio group and notifying only on a change.</summary>
    public void Set(bool state)
    {
        if (!mStarted)
        {
            mChecked = state;
            startsChecked = state;
            ShowCheck(state);
            return;
        }
        if (mChecked == state) return;

        if (radioButtonRoot != null && state)
        {
            UICheckbox[] boxes = radioButtonRoot.GetComponentsInChildren<UICheckbox>(true);
            for (int i = 0; i < boxes.Length; ++i)
            {
                UICheckbox cb = boxes[i];
                if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
            }
        }

        mChecked = state;
        ShowCheck(state);

        UICheckbox previous = current;
        current = this;
        if (onStateChange != null) onStateChange(mChecked);
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
        current = previous;
    }

    /// <summary>Writes a caption into the check box's label.</summary>
    public void SetUILabelName(string name)
    {
        UILabel label = GetComponentInChildren<UILabel>();
        if (label != null) label.text = name;
    }

    void ShowCheck(bool state)
    {
        if (checkSprite == null) return;
        Color c = checkSprite.color;
        c.a = state ? 1f : 0f;
        checkSprite.color = c;
    }
}
