// Replaces NGUI 2.x UIDraggablePanel: a clipped UIPanel whose contents are scrolled by dragging.
// Scrolling moves the panel's transform and moves its clip rectangle the opposite way, so the
// visible window stays put while the contents slide under it. The contents are the widgets under
// the panel, measured by NGUIMath.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public delegate void OnDragFinished();

    /// <summary>How much a drag moves the contents on each axis (0 locks the axis).</summary>
    public Vector3 scale = Vector3.one;

    /// <summary>Whether released contents spring back inside the clip rectangle.</summary>
    public bool restrictWithinPanel = true;

    /// <summary>Called once the contents have settled after a release.</summary>
    public OnDragFinished onDragFinished;

    UIPanel mPanel;
    Transform mTrans;
    bool mPressed = false;
    bool mFinishPending = false;
    bool mHomeSaved = false;
    Vector3 mHomePos;
    Vector4 mHomeClip;

    public UIPanel panel
    {
        get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; }
    }

    Transform cachedTransform
    {
        get { if (mTrans == null) mTrans = transform; return mTrans; }
    }

    /// <summary>Bounds of the contents in the panel's local space.</summary>
    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, cachedTransform); }
    }

    void Awake()
    {
        SaveHome();
    }

    void SaveHome()
    {
        if (mHomeSaved) return;
        mHomeSaved = true;
        mHomePos = cachedTransform.localPosition;
        mHomeClip = panel != null ? panel.clipRange : Vector4.zero;
    }

    /// <summary>Moves the contents by an offset in the panel's local units.</summary>
    public void MoveRelative(Vector3 relative)
    {
        SaveHome();
        cachedTransform.localPosition += relative;
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= relative.x;
            cr.y -= relative.y;
            panel.clipRange = cr;
        }
        UpdateScrollbars(false);
    }

    /// <summary>Moves the contents by an offset given in world units.</summary>
    public void MoveAbsolute(Vector3 absolute)
    {
        Vector3 a = cachedTransform.InverseTransformPoint(absolute);
        Vector3 b = cachedTransform.InverseTransformPoint(Vector3.zero);
        MoveRelative(a - b);
    }

    /// <summary>
    /// Brings the contents back inside the clip rectangle: at once when instant, otherwise by a
    /// SpringPanel. Returns whether they had to move.
    /// </summary>
    public bool RestrictWithinBounds(bool instant)
    {
        if (panel == null) return false;
        Vector4 cr = panel.clipRange;
        if (cr.z <= 0f || cr.w <= 0f) return false;

        Bounds b = bounds;
        Vector2 clipMin = new Vector2(cr.x - cr.z * 0.5f, cr.y - cr.w * 0.5f);
        Vector2 clipMax = new Vector2(cr.x + cr.z * 0.5f, cr.y + cr.w * 0.5f);
        Vector3 offset = NGUIMath.ConstrainRect(b.min, b.max, clipMin, clipMax);
        if (scale.x == 0f) offset.x = 0f;
        if (scale.y == 0f) offset.y = 0f;
        offset.z = 0f;

        if (offset.sqrMagnitude > 0.001f)
        {
            if (instant)
            {
                MoveRelative(offset);
            }
            else
            {
                SpringPanel.Begin(gameObject, cachedTransform.localPosition + offset, 13f);
            }
            return true;
        }
        return false;
    }

    /// <summary>Scrolls back to the start: the contents' top-left corner at the clip's top-left.</summary>
    public void Reset()
    {
        DisableSpring();
        if (panel == null) return;
        Vector4 cr = panel.clipRange;
        Bounds b = bounds;
        if (b.size == Vector3.zero) return;

        Vector3 offset = Vector3.zero;
        if (scale.x != 0f) offset.x = (cr.x - cr.z * 0.5f) - b.min.x;
        if (scale.y != 0f) offset.y = (cr.y + cr.w * 0.5f) - b.max.y;
        if (offset.sqrMagnitude > 0f) MoveRelative(offset);
    }

    /// <summary>Puts the panel back where it started: its first position and clip rectangle.</summary>
    public void ResetPos()
    {
        DisableSpring();
        SaveHome();
        mPressed = false;
        cachedTransform.localPosition = mHomePos;
        if (panel != null) panel.clipRange = mHomeClip;
    }

    /// <summary>Stops a running spring.</summary>
    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>
    /// Refreshes what depends on the contents' size. There are no scroll bars here (none is
    /// referenced), so nothing has to follow.
    /// </summary>
    public void UpdateScrollbars(bool recalculateBounds)
    {
    }

    /// <summary>
    /// Starts or ends a drag. A release brings the contents back inside the clip rectangle and,
    /// once they have settled, calls onDragFinished.
    /// </summary>
    public void Press(bool pressed)
    {
        if (!enabled || !NGUITools.GetActive(gameObject)) return;
        mPressed = pressed;
        if (pressed)
        {
            DisableSpring();
            mFinishPending = false;
        }
        else
        {
            if (restrictWithinPanel) RestrictWithinBounds(false);
            mFinishPending = true;
        }
    }

    /// <summary>Drags the contents by a screen-pixel delta, scaled per axis.</summary>
    public void Drag(Vector2 delta)
    {
        if (!enabled || !NGUITools.GetActive(gameObject) || !mPressed) return;
        float adj = UIRoot.GetPixelSizeAdjustment(gameObject);
        Vector3 offset = new Vector3(delta.x * adj * scale.x, delta.y * adj * scale.y, 0f);
        if (offset.sqrMagnitude > 0f) MoveRelative(offset);
    }

    void LateUpdate()
    {
        if (!mFinishPending || mPressed) return;
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null && sp.enabled) return;
        mFinishPending = false;
        if (onDragFinished != null) onDragFinished();
    }
}
