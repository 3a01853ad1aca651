// Replaces the EasyTouch plug-in's EasyJoystick: an on-screen joystick. There is no touch device
// here, so it only keeps its placement: a round zone of zoneRadius screen pixels, whose centre is
// joystickPositionOffset from the bottom-left corner of the screen.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public float zoneRadius = 100f;
    public Vector2 joystickPositionOffset = new Vector2(100f, 100f);

    /// <summary>
    /// The joystick's area on the screen in GUI coordinates (y counted from the top), or an empty
    /// rectangle while the screen has no size yet.
    /// </summary>
    public Rect GetRealRect()
    {
        if (Screen.width <= 0 || Screen.height <= 0) return new Rect(0f, 0f, 0f, 0f);
        float cx = joystickPositionOffset.x;
        float cy = Screen.height - joystickPositionOffset.y;
        return new Rect(cx - zoneRadius, cy - zoneRadius, zoneRadius * 2f, zoneRadius * 2f);
    }
}
