// Replaces NGUI 2.x UICamera: turns pointer input on its camera into UI events. Each frame it
// reads the mouse; a press raycasts into the scene and sends OnPress(true) to the object hit, a
// move while pressed sends OnDrag(delta), a release sends OnPress(false), and OnClick (or
// OnDoubleClick for a second click within 0.25 s) when released over the same object; a drag
// released over another object sends that object OnDrop(the dragged object). The object under the
// pointer is found before OnPress(false) goes out, as in NGUI. The last hit and the id of the
// touch being handled (-1 is the left mouse button) are kept for the handlers to read.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>The last raycast hit of a UI event.</summary>
    public static RaycastHit lastHit;

    /// <summary>The touch being handled: -1, -2, -3 for the mouse buttons, 0 and up for fingers.</summary>
    public static int currentTouchID = -1;

    /// <summary>Layers whose colliders receive events.</summary>
    public int eventReceiverMask = -1;

    GameObject mPressed;
    Vector3 mLastPos;
    bool mDragged;
    GameObject mLastClicked;
    float mLastClickTime;

    void Update()
    {
        Camera cam = camera;
        if (cam == null) return;

        Vector3 pos = Input.mousePosition;

        if (Input.GetMouseButtonDown(0))
        {
            currentTouchID = -1;
            mPressed = Raycast(cam, pos);
            mLastPos = pos;
            mDragged = false;
            if (mPressed != null) mPressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        }
        else if (mPressed != null && pos != mLastPos)
        {
            currentTouchID = -1;
            Vector2 delta = pos - mLastPos;
            mLastPos = pos;
            mDragged = true;
            mPressed.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        }

        if (Input.GetMouseButtonUp(0))
        {
            currentTouchID = -1;
            GameObject pressed = mPressed;
            mPressed = null;
            if (pressed != null)
            {
                GameObject current = Raycast(cam, pos);
                pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                if (mDragged && current != null && current != pressed)
                {
                    current.SendMessage("OnDrop", pressed, SendMessageOptions.DontRequireReceiver);
                }
                else if (!mDragged && current == pressed)
                {
                    float now = Time.realtimeSinceStartup;
                    if (mLastClicked == pressed && now - mLastClickTime < 0.25f)
                    {
                        mLastClicked = null;
                        pressed.SendMessage("OnDoubleClick", SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        mLastClicked = pressed;
                        mLastClickTime = now;
                        pressed.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    GameObject Raycast(Camera cam, Vector3 screenPos)
    {
        RaycastHit hit;
        Ray ray = cam.ScreenPointToRay(screenPos);
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, eventReceiverMask))
        {
            lastHit = hit;
            return hit.collider != null ? hit.collider.gameObject : null;
        }
        return null;
    }
}
