using UnityEngine;

/// <summary>
/// On a tip window (item, equipment and compare tips): places the tip at a point of the screen and
/// closes it. The tip is drawn by the UI camera (the camera that sees the tip's layer) and is
/// tipSize pixels large, its top-left corner at the point it is placed at; it is kept inside the
/// screen.
/// </summary>
public class TipControl : MonoBehaviour
{
    /// <summary>The camera that draws the tip; found by the tip's layer when not set.</summary>
    public Camera uiCamera;
    /// <summary>Size of the tip on the screen, in pixels.</summary>
    public Vector2 tipSize = new Vector2(320f, 400f);
    /// <summary>Gap between the pointer and the tip, in pixels.</summary>
    public float pointerGap = 16f;

    /// <summary>
    /// Places the tip beside the point the player pressed: on its right when the point is in the
    /// left half of the screen, else on its left, so the finger does not cover it.
    /// </summary>
    public void SetTipPos(Vector3 screenPos)
    {
        Vector3 pos = screenPos;
        if (screenPos.x < Screen.width * 0.5f)
            pos.x += pointerGap;
        else
            pos.x -= pointerGap + tipSize.x;
        PlaceAt(pos);
    }

    /// <summary>Places the tip's corner at a screen point (a slot's position on the screen).</summary>
    public void SetTipScreenPos(Vector3 screenPos)
    {
        PlaceAt(screenPos);
    }

    /// <summary>Stops showing the tip when something else takes over (its slot is clicked again or hidden).</summary>
    public void BreakOffTipShow()
    {
        if (gameObject.activeSelf)
            gameObject.SetActive(false);
    }

    /// <summary>Closes the tip (its close button, or the action it offered is done).</summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }

    void PlaceAt(Vector3 screenPos)
    {
        float x = Mathf.Clamp(screenPos.x, 0f, Mathf.Max(0f, Screen.width - tipSize.x));
        float y = Mathf.Clamp(screenPos.y, Mathf.Min(tipSize.y, Screen.height), Screen.height);
        Camera cam = FindUICamera();
        if (cam == null)
            return;
        Vector3 world = cam.ScreenToWorldPoint(new Vector3(x, y, 0f));
        Vector3 pos = transform.position;
        transform.position = new Vector3(world.x, world.y, pos.z);
    }

    Camera FindUICamera()
    {
        if (uiCamera != null)
            return uiCamera;
        int mask = 1 << gameObject.layer;
        foreach (Camera cam in Camera.allCameras)
        {
            if ((cam.cullingMask & mask) != 0 && cam.GetComponent<UICamera>() != null)
            {
                uiCamera = cam;
                break;
            }
        }
        return uiCamera;
    }
}
