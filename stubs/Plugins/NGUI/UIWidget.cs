// Replaces NGUI 2.x UIWidget: the base of every drawn UI element (label, sprite, texture).
// Keeps colour, pivot and a changed flag; draws nothing. Its size in local units (relativeSize)
// and pivot give the rectangle that NGUIMath measures.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    Color mColor = Color.white;
    Pivot mPivot = Pivot.Center;
    Transform mTrans;
    bool mChanged = true;

    public Color color
    {
        get { return mColor; }
        set { if (mColor != value) { mColor = value; MarkAsChanged(); } }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { if (mPivot != value) { mPivot = value; MarkAsChanged(); } }
    }

    public Transform cachedTransform
    {
        get { if (mTrans == null) mTrans = transform; return mTrans; }
    }

    /// <summary>True from a change until the panel would have redrawn it (nothing redraws here).</summary>
    internal bool hasChanged { get { return mChanged; } }

    public virtual void MarkAsChanged() { mChanged = true; }

    /// <summary>
    /// Snaps the widget to whole pixels: the local position is rounded. Subclasses that know
    /// their pixel size also set the scale.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = cachedTransform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        cachedTransform.localPosition = pos;
    }

    /// <summary>Size of the widget in its own local units (1 x 1 for sprites and textures).</summary>
    public virtual Vector2 relativeSize { get { return Vector2.one; } }

    /// <summary>Where the pivot sits in the widget: x 0 left .. 1 right, y 0 top .. 1 bottom.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            float x = 0.5f, y = 0.5f;
            switch (mPivot)
            {
                case Pivot.TopLeft: x = 0f; y = 0f; break;
                case Pivot.Top: x = 0.5f; y = 0f; break;
                case Pivot.TopRight: x = 1f; y = 0f; break;
                case Pivot.Left: x = 0f; y = 0.5f; break;
                case Pivot.Center: x = 0.5f; y = 0.5f; break;
                case Pivot.Right: x = 1f; y = 0.5f; break;
                case Pivot.BottomLeft: x = 0f; y = 1f; break;
                case Pivot.Bottom: x = 0.5f; y = 1f; break;
                case Pivot.BottomRight: x = 1f; y = 1f; break;
            }
            return new Vector2(x, y);
        }
    }

    /// <summary>The widget's rectangle in its own local space (min is bottom-left, max top-right).</summary>
    public void GetLocalRect(out Vector3 min, out Vector3 max)
    {
        Vector2 size = relativeSize;
        Vector2 po = pivotOffset;
        float left = -po.x * size.x;
        float top = po.y * size.y;
        min = new Vector3(left, top - size.y, 0f);
        max = new Vector3(left + size.x, top, 0f);
    }

    protected virtual void OnEnable() { MarkAsChanged(); }
}
