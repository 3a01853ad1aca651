/*
 * Drags a prefab's transform with the pointer. OnPress records the parent to fall back to and
 * turns this collider off while pressed. The first OnDrag moves the prefab under
 * NDragDropRoot.root and sends OnPreDrag. Later drags move it by the pointer delta. On release,
 * OnAfterDrag is sent first, then Drop reparents the prefab to a container under the pointer or
 * back to the recorded parent.
 */
using UnityEngine;

public class NDragDropItem : MonoBehaviour
{
    public Camera camera;
    public GameObject prefab;
    public int index;
    public GameObject target;

    /// <summary>
    /// The dragged transform belongs to prefab, not to this object; Awake assigns it, so prefab
    /// must be set before Awake.
    /// </summary>
    Transform mTrans;
    bool mIsDragging = false;
    Transform mParent;
    /// <summary>
    /// Converts pointer pixels into local units; it is computed once, when a drag begins.
    /// </summary>
    float pixelSizeAdjustment;

    public NDragDropItemType itemType = NDragDropItemType.SkillListItem;
    public string OnPreDrag = "OnPreDrag";
    public string OnAfterDrag = "OnAfterDrag";

    void UpdateTable()
    {
        // Asks the nearest UITable above this object to lay its children out again on its next
        // update.
        UITable table = NGUITools.FindInParents<UITable>(gameObject);
        if (table != null)
            table.repositionNow = true;
    }

    void Drop()
    {
        Collider col = UICamera.lastHit.collider;
        NDragDropContainer container = (col != null) ? col.gameObject.GetComponent<NDragDropContainer>() : null;

        if (container != null)
        {
            // Dropped on a container: the prefab is parented there with z set to 0.
            mTrans.parent = container.transform;

            Vector3 pos = mTrans.localPosition;
            pos.z = 0f;
            mTrans.localPosition = pos;
        }
        else
        {
            // No container under the pointer: the prefab returns to mParent, which OnPress set to
            // this object's transform, at z -15.
            mTrans.parent = mParent;
            mTrans.localPosition = new Vector3(0f, 0f, -15f);
            Debug.Log("DragDropItem Drop()");
        }

        UpdateTable();
        BroadcastMessage("CheckParent", SendMessageOptions.DontRequireReceiver);
    }

    void Awake()
    {
        mTrans = prefab.transform;
    }

    void OnDrag(Vector2 delta)
    {
        // Touch IDs of -2 and below are ignored, so only those above -2 drag the item.
        if (enabled && UICamera.currentTouchID > -2)
        {
            if (!mIsDragging)
            {
                mIsDragging = true;
                mParent = mTrans.parent;
                mTrans.parent = NDragDropRoot.root;

                // When a camera is set, the adjustment is multiplied by its orthographic size. For
                // example, an adjustment of 1 and a size of 2 move the prefab 2 units per pixel of
                // delta.
                pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
                if (null != camera)
                    pixelSizeAdjustment *= camera.orthographicSize;

                Vector3 pos = mTrans.localPosition;
                pos.z = 0f;
                mTrans.localPosition = pos;

                mTrans.BroadcastMessage("CheckParent", SendMessageOptions.DontRequireReceiver);

                // With a target, only the target receives OnPreDrag, with this item as argument;
                // otherwise the message is broadcast to this object's children without an
                // argument.
                if (null != target)
                    target.SendMessage(OnPreDrag, this, SendMessageOptions.DontRequireReceiver);
                else
                    BroadcastMessage(OnPreDrag, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                mTrans.localPosition += (Vector3)delta * pixelSizeAdjustment;
            }
        }
    }

    public void OnPress(bool isPressed)
    {
        if (enabled)
        {
            mParent = gameObject.transform;
            mIsDragging = false;

            // The collider is off while pressed and back on at release. The raycast stored in
            // UICamera.lastHit then finds what lies under the item rather than the item itself.
            Collider col = collider;
            if (col != null)
                col.enabled = !isPressed;

            if (!isPressed)
            {
                // OnAfterDrag goes out before Drop, so receivers still see the prefab under the
                // drag root.
                if (null != target)
                    target.SendMessage(OnAfterDrag, this, SendMessageOptions.DontRequireReceiver);
                else
                    BroadcastMessage(OnAfterDrag, SendMessageOptions.DontRequireReceiver);

                Drop();
            }
        }
    }
}
