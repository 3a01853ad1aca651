/*
 * Tells whether this frame's press landed on UI. A left-mouse press, or the first touch in its
 * Began phase, gives a screen point. That point is raycast through the camera of every UICamera in
 * the scene, against only that camera's eventReceiverMask layers.
 */
using UnityEngine;

public static partial class UIManager
{
    /// <summary>Was the screen pressed this frame on a UI collider (seen by one of the UI cameras)?</summary>
    public static bool isUIPressed()
    {
        Vector3 pos;
        if (Input.GetMouseButtonDown(0))
        {
            pos = Input.mousePosition;
        }
        else if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            // Touch positions are 2D, so z is set to 0 before the point goes to ScreenPointToRay.
            Vector2 p = Input.GetTouch(0).position;
            pos = new Vector3(p.x, p.y, 0f);
        }
        else
        {
            return false;
        }

        // A hit through any one camera is enough, and UICameras with no camera are skipped.
        foreach (UICamera uiCamera in Object.FindObjectsOfType<UICamera>())
        {
            Camera cam = uiCamera.camera;
            if (cam == null)
                continue;
            RaycastHit hit;
            if (Physics.Raycast(cam.ScreenPointToRay(pos), out hit, Mathf.Infinity, uiCamera.eventReceiverMask))
                return true;
        }
        return false;
    }
}
