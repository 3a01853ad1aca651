using UnityEngine;

/// <summary>
/// A sky-book cell that can be dragged (SealedBookUI), itemType and index saying which cell it is.
/// While the pointer drags it, the cell (or dragTarget, when set) follows the pointer above the
/// other cells, under DragDropRoot.root; released, it goes back to its place, and the surface
/// under the pointer gets the drop (DragDropSurface.OnDrop). Its collider is off while it is
/// pressed, so the pointer finds the surface below it. The cell and its children are told
/// OnPreDrag when a drag starts and OnAfterDrag when it ends.
/// </summary>
public class DragDropItem : MonoBehaviour
{
    public DragDropItemType itemType;
    public int index;
    public Transform dragTarget;

    Transform mTrans;
    Transform mParent;
    Vector3 mHomePos;
    bool mIsDragging = false;

    void Awake()
    {
        mTrans = dragTarget != null ? dragTarget : transform;
    }

    void OnDrag(Vector2 delta)
    {
        // Only the left mouse button or a finger drags (currentTouchID -2 and below are the other
        // mouse buttons).
        if (!enabled || UICamera.currentTouchID <= -2)
            return;
        if (!mIsDragging)
        {
            mIsDragging = true;
            mParent = mTrans.parent;
            mHomePos = mTrans.localPosition;
            if (DragDropRoot.root != null)
                mTrans.parent = DragDropRoot.root;
            BroadcastMessage("OnPreDrag", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            mTrans.localPosition += (Vector3)delta * UIRoot.GetPixelSizeAdjustment(gameObject);
        }
    }

    /// <summary>A release (also called to put a dragged cell back) ends the drag.</summary>
    public void OnPress(bool isPressed)
    {
        if (!enabled)
            return;
        Collider col = collider;
        if (col != null)
            col.enabled = !isPressed;
        if (!isPressed && mIsDragging)
        {
            mIsDragging = false;
            mTrans.parent = mParent;
            mTrans.localPosition = mHomePos;
            BroadcastMessage("OnAfterDrag", SendMessageOptions.DontRequireReceiver);
        }
    }
}
