// Replaces NGUI 2.x NGUIMath: measuring widget bounds and keeping a rectangle inside an area.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>Bounds of all active widgets under t, in t's own local space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform t)
    {
        return CalculateRelativeWidgetBounds(t, t);
    }

    /// <summary>
    /// Bounds of all active widgets under child (the child included), in root's local space.
    /// With no widget the bounds are empty, at root's origin.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
    {
        UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>(false);
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);

        for (int i = 0; i < widgets.Length; ++i)
        {
            UIWidget w = widgets[i];
            if (!w.enabled) continue;
            Vector3 min, max;
            w.GetLocalRect(out min, out max);
            Vector3[] corners =
            {
                new Vector3(min.x, min.y, 0f),
                new Vector3(min.x, max.y, 0f),
                new Vector3(max.x, max.y, 0f),
                new Vector3(max.x, min.y, 0f),
            };
            for (int c = 0; c < 4; ++c)
            {
                Vector3 p = ToRootSpace(root, w.cachedTransform, corners[c]);
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }

    /// <summary>
    /// Carries a point from t's local space up the parent chain into root's local space. When
    /// root is not a parent of t, the point goes through world space.
    /// </summary>
    static Vector3 ToRootSpace(Transform root, Transform t, Vector3 p)
    {
        while (t != null && t != root)
        {
            p = t.localPosition + t.localRotation * Vector3.Scale(t.localScale, p);
            t = t.parent;
        }
        if (t == null && root != null) p = root.InverseTransformPoint(p);
        return p;
    }

    /// <summary>
    /// The offset that moves the rectangle (minRect, maxRect) into the area (minArea, maxArea).
    /// A rectangle larger than the area on an axis is moved only as far as it takes to cover it.
    /// </summary>
    public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        return new Vector2(Constrain(minRect.x, maxRect.x, minArea.x, maxArea.x),
                           Constrain(minRect.y, maxRect.y, minArea.y, maxArea.y));
    }

    static float Constrain(float min, float max, float areaMin, float areaMax)
    {
        // Callers may pass top-left / bottom-right corners, so each pair is put in order first.
        if (min > max) { float t = min; min = max; max = t; }
        if (areaMin > areaMax) { float t = areaMin; areaMin = areaMax; areaMax = t; }
        if (max - min <= areaMax - areaMin)
        {
            if (min < areaMin) return areaMin - min;
            if (max > areaMax) return areaMax - max;
        }
        else
        {
            if (min > areaMin) return areaMin - min;
            if (max < areaMax) return areaMax - max;
        }
        return 0f;
    }
}
