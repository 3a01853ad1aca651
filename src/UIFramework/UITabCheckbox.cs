using UnityEngine;

/// <summary>
/// A tab of a window: a check box of the window's radio group, named by tabName. When it becomes
/// checked it shows its page (tabPage, hidden again when another tab is checked) and tells the
/// window through OnAfterSelectedCheckBox(UITabCheckbox), sent upwards from the tab. SetNumber
/// shows how many things wait on the tab (a red mark with the count; 0 hides it).
/// </summary>
public class UITabCheckbox : UICheckbox
{
    public string tabName;
    /// <summary>The page this tab shows; may be null when the window fills one page itself.</summary>
    public GameObject tabPage;
    /// <summary>The mark with the waiting count.</summary>
    public GameObject numberMark;
    public UILabel numberLabel;
    /// <summary>The message the window receives when the tab is checked.</summary>
    public string afterSelectedFunction = "OnAfterSelectedCheckBox";

    void Awake()
    {
        onStateChange += OnTabStateChange;
    }

    void OnTabStateChange(bool state)
    {
        if (tabPage != null)
            tabPage.SetActive(state);
        if (state && !string.IsNullOrEmpty(afterSelectedFunction))
            SendMessageUpwards(afterSelectedFunction, this, SendMessageOptions.DontRequireReceiver);
    }

    public void SetNumber(int number)
    {
        if (numberLabel != null)
            numberLabel.text = number > 0 ? number.ToString() : string.Empty;
        if (numberMark != null)
            numberMark.SetActive(number > 0);
    }
}
