// Replaces NGUI 2.x UIGrid: lays its active children out in cells of cellWidth x cellHeight,
// row by row (or column by column), starting at its origin and going right and down, with
// maxPerLine cells to a line (0: one line). When sorted, the children are placed in name order.
// Layout happens on Start, on Reposition, and on the next Update after repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow = false;
    public bool sorted = false;
    public bool hideInactive = true;

    bool mStarted = false;

    void Start()
    {
        mStarted = true;
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>Places the children now (or, before Start, on the next Update).</summary>
    public void Reposition()
    {
        if (!mStarted)
        {
            repositionNow = true;
            return;
        }

        List<Transform> list = NGUITools.LayoutChildren(transform, hideInactive, sorted);

        int x = 0, y = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            Transform t = list[i];
            float depth = t.localPosition.z;
            t.localPosition = (arrangement == Arrangement.Horizontal) ?
                new Vector3(cellWidth * x, -cellHeight * y, depth) :
                new Vector3(cellWidth * y, -cellHeight * x, depth);

            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }

        UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        if (drag != null) drag.UpdateScrollbars(true);
    }

    /// <summary>
    /// Stretches the grid's background BoxCollider to a width, from the left edge of the first
    /// cell (the first cell is centred on the grid's origin).
    /// </summary>
    public void AdjustBGCollider(float width)
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Vector3 size = box.size;
        size.x = width;
        box.size = size;
        Vector3 center = box.center;
        center.x = width * 0.5f - cellWidth * 0.5f;
        box.center = center;
    }
}
