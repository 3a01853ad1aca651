using UnityEngine;

/// <summary>On an entry of a UIPageScrollPanel: pressing and dragging it swipes the pages.</summary>
public class UIPageScorllContent : MonoBehaviour
{
    public UIPageScrollPanel pageScrollPanel;

    void Start()
    {
        if (pageScrollPanel == null)
            pageScrollPanel = NGUITools.FindInParents<UIPageScrollPanel>(gameObject);
    }

    void OnPress(bool pressed)
    {
        if (enabled && pageScrollPanel != null)
            pageScrollPanel.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && pageScrollPanel != null)
            pageScrollPanel.Drag(delta);
    }
}
