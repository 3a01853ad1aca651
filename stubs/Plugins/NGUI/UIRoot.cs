// Replaces NGUI 2.x UIRoot: the top of a UI hierarchy. It scales itself so that the UI is
// manualHeight virtual pixels high (or the screen's height when manualHeight is 0), and tells
// how many virtual pixels one screen pixel covers.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    /// <summary>Height of the UI in virtual pixels; 0 keeps one virtual pixel per screen pixel.</summary>
    public int manualHeight = 0;

    public int activeHeight
    {
        get { return manualHeight > 0 ? manualHeight : Mathf.Max(1, Screen.height); }
    }

    /// <summary>Virtual pixels per screen pixel.</summary>
    public float pixelSizeAdjustment
    {
        get
        {
            int h = Screen.height;
            return h > 0 ? (float)activeHeight / h : 1f;
        }
    }

    /// <summary>Pixel size adjustment of the UIRoot above go, or 1 when there is none.</summary>
    public static float GetPixelSizeAdjustment(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        return root != null ? root.pixelSizeAdjustment : 1f;
    }

    void Start()
    {
        UpdateScale();
    }

    void Update()
    {
        UpdateScale();
    }

    // The UI spans 2 world units from bottom to top, as NGUI roots do.
    void UpdateScale()
    {
        float s = 2f / activeHeight;
        Vector3 scale = transform.localScale;
        if (scale.x != s || scale.y != s || scale.z != s) transform.localScale = new Vector3(s, s, s);
    }
}
