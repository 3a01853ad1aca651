// Replaces NGUI 2.x UIInput: a text entry box. Keeps its text, the hint shown while it is empty
// and not selected (defaultText), the length limit, the per-character validator and the
// selection; the label under it shows what the box shows. No keyboard is attached.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char Validator(string currentText, char nextChar);

    /// <summary>The label that shows the text (found under the box when not set).</summary>
    public UILabel label;

    /// <summary>Longest text accepted by typing; 0 is no limit.</summary>
    public int maxChars = 0;

    /// <summary>Filters each typed character: return 0 to drop it.</summary>
    public Validator validator;

    string mText = "";
    string mDefaultText = "";
    bool mSelected = false;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            UpdateLabel();
        }
    }

    public string defaultText
    {
        get { return mDefaultText; }
        set
        {
            mDefaultText = value ?? "";
            UpdateLabel();
        }
    }

    public bool selected
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            mSelected = value;
            UpdateLabel();
        }
    }

    void Awake()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
        UpdateLabel();
    }

    void OnSelect(bool isSelected)
    {
        selected = isSelected;
    }

    void UpdateLabel()
    {
        if (label == null) return;
        label.text = (mText.Length == 0 && !mSelected) ? mDefaultText : mText;
    }
}
