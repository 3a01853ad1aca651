// Replaces NGUI 2.x UIPanel: the container that draws and clips the widgets under it. Nothing is
// drawn here; the panel keeps its clip rectangle, which UIDraggablePanel scrolls.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    Vector4 mClipRange = Vector4.zero;

    /// <summary>Clip rectangle in the panel's local space: x, y centre; z, w width and height.</summary>
    public Vector4 clipRange
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }
}
