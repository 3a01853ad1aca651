// Replaces NGUI 2.x UIAnchor: keeps its object at a side or corner of the screen. With a camera
// (set, or found above it) the point comes from the camera's viewport; without one,
// from the screen size in the UIRoot's virtual pixels, relative to a parent at the screen centre.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }

    public Camera uiCamera = null;
    public Side side = Side.Center;
    /// <summary>Extra offset as a fraction of the screen.</summary>
    public Vector2 relativeOffset = Vector2.zero;

    void Start()
    {
        if (uiCamera == null) uiCamera = NGUITools.FindInParents<Camera>(gameObject);
        Update();
    }

    void Update()
    {
        float x = 0.5f, y = 0.5f;
        switch (side)
        {
            case Side.BottomLeft: x = 0f; y = 0f; break;
            case Side.Left: x = 0f; y = 0.5f; break;
            case Side.TopLeft: x = 0f; y = 1f; break;
            case Side.Top: x = 0.5f; y = 1f; break;
            case Side.TopRight: x = 1f; y = 1f; break;
            case Side.Right: x = 1f; y = 0.5f; break;
            case Side.BottomRight: x = 1f; y = 0f; break;
            case Side.Bottom: x = 0.5f; y = 0f; break;
        }
        x += relativeOffset.x;
        y += relativeOffset.y;

        Transform t = transform;
        if (uiCamera != null)
        {
            Vector3 p = uiCamera.ViewportToWorldPoint(new Vector3(x, y, 0f));
            Vector3 pos = t.position;
            pos.x = p.x;
            pos.y = p.y;
            t.position = pos;
        }
        else
        {
            float adj = UIRoot.GetPixelSizeAdjustment(gameObject);
            Vector3 pos = t.localPosition;
            pos.x = (x - 0.5f) * Screen.width * adj;
            pos.y = (y - 0.5f) * Screen.height * adj;
            t.localPosition = pos;
        }
    }
}
