using UnityEngine;

/// <summary>
/// A clipped panel whose contents are laid out in pages side by side, pageWidth apart (the clip
/// width when pageWidth is 0). Page i is shown by moving the panel's transform pageWidth * i to
/// the left of where it started and its clip rectangle the same amount the other way. The pages
/// turn from the window's arrows or by swiping the contents (UIPageScorllContent on them); a
/// swipe longer than swipeRatio of a page turns one page, a shorter one springs back. While the
/// component is disabled the contents cannot be swiped. Every change of the page is reported to
/// OnPageIndexChange and to the callback given to RegisterOnPageChange.
/// </summary>
public class UIPageScrollPanel : MonoBehaviour
{
    public delegate void OnPageChange(int pageIndex);

    public float pageWidth = 0f;
    public float swipeRatio = 0.2f;
    public float springStrength = 13f;

    public event OnPageChange OnPageIndexChange;

    OnPageChange registered_;
    int pageCount_ = 1;
    int curPage_ = 0;
    bool homeSaved_ = false;
    Vector3 homePos_;
    Vector4 homeClip_;
    bool pressed_ = false;
    float dragOffset_ = 0f;

    public int CurPageIndex { get { return curPage_; } }

    public bool isFirstPage { get { return curPage_ <= 0; } }

    public bool isLastPage { get { return curPage_ >= pageCount_ - 1; } }

    /// <summary>How many pages there are; the current page is kept inside them.</summary>
    public int PageCount
    {
        get { return pageCount_; }
        set
        {
            pageCount_ = Mathf.Max(0, value);
            int last = Mathf.Max(0, pageCount_ - 1);
            if (curPage_ > last)
                ChangePage(last, false);
        }
    }

    /// <summary>The one callback told of page changes (a new one replaces the former).</summary>
    public void RegisterOnPageChange(OnPageChange callback)
    {
        registered_ = callback;
    }

    /// <summary>Shows a page at once (no easing); a page outside the pages is not shown.</summary>
    public void SetPageDirect(int pageIndex)
    {
        if (pageIndex < 0 || pageIndex >= pageCount_)
            return;
        ChangePage(pageIndex, false);
    }

    /// <summary>Back to the first page at once, with the panel where it started.</summary>
    public void ReSet()
    {
        SaveHome();
        dragOffset_ = 0f;
        int old = curPage_;
        curPage_ = 0;
        MoveTo(0f, false);
        if (old != 0)
            Notify();
    }

    /// <summary>Eases to the page before the current one (toward the first page).</summary>
    public void forwardPage()
    {
        if (!isFirstPage)
            ChangePage(curPage_ - 1, true);
    }

    /// <summary>Eases to the page after the current one (toward the last page).</summary>
    public void backwardPage()
    {
        if (!isLastPage)
            ChangePage(curPage_ + 1, true);
    }

    /// <summary>Pressed or released on the contents (from UIPageScorllContent).</summary>
    public void Press(bool pressed)
    {
        if (!enabled)
            return;
        if (pressed)
        {
            pressed_ = true;
            dragOffset_ = 0f;
            SpringPanel sp = GetComponent<SpringPanel>();
            if (sp != null)
                sp.enabled = false;
            return;
        }
        if (!pressed_)
            return;
        pressed_ = false;
        int page = curPage_;
        float limit = PageWidth * swipeRatio;
        if (dragOffset_ < -limit && !isLastPage)
            page++;
        else if (dragOffset_ > limit && !isFirstPage)
            page--;
        dragOffset_ = 0f;
        if (page != curPage_)
            ChangePage(page, true);
        else
            MoveTo(-curPage_ * PageWidth, true);
    }

    /// <summary>The contents dragged by delta screen pixels (from UIPageScorllContent).</summary>
    public void Drag(Vector2 delta)
    {
        if (!enabled || !pressed_)
            return;
        dragOffset_ += delta.x * UIRoot.GetPixelSizeAdjustment(gameObject);
        MoveTo(-curPage_ * PageWidth + dragOffset_, false);
    }

    float PageWidth
    {
        get
        {
            if (pageWidth > 0f)
                return pageWidth;
            UIPanel panel = GetComponent<UIPanel>();
            return panel != null ? panel.clipRange.z : 0f;
        }
    }

    void Awake()
    {
        SaveHome();
    }

    void SaveHome()
    {
        if (homeSaved_)
            return;
        homeSaved_ = true;
        homePos_ = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        homeClip_ = panel != null ? panel.clipRange : Vector4.zero;
    }

    void ChangePage(int page, bool ease)
    {
        SaveHome();
        int old = curPage_;
        curPage_ = page;
        MoveTo(-page * PageWidth, ease);
        if (old != page)
            Notify();
    }

    // Puts the contents offsetX from where they started, the clip rectangle following.
    void MoveTo(float offsetX, bool ease)
    {
        Vector3 target = new Vector3(homePos_.x + offsetX, homePos_.y, homePos_.z);
        if (ease && gameObject.activeInHierarchy)
        {
            SpringPanel.Begin(gameObject, target, springStrength);
            return;
        }
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null)
            sp.enabled = false;
        transform.localPosition = target;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 clip = homeClip_;
            clip.x -= offsetX;
            panel.clipRange = clip;
        }
    }

    void Notify()
    {
        if (OnPageIndexChange != null)
            OnPageIndexChange(curPage_);
        if (registered_ != null)
            registered_(curPage_);
    }
}
