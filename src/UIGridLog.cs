/*
 * Lays out the children of its object, either in a grid or as a vertical stack, for the log list.
 * Layout runs only after Start. An earlier Reposition call just sets repositionNow, and Update
 * runs any pending request and clears the flag. Other code, such as LogWindow, can request a
 * layout the same way by setting the flag. After placing the children it refreshes the scrollbars
 * of any draggable panel above it. ExecuteInEditMode makes Start and Update run in the editor too.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UIGridLog : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement;
    /// <summary>
    /// Cells per row (or column) before wrapping; 0 or less never wraps.
    /// </summary>
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow = false;
    public bool sorted = false;
    public bool hideInactive = true;
    /// <summary>
    /// Extra space between rows, used only by the unsorted vertical stack.
    /// </summary>
    public float gap = 0f;

    bool mStarted = false;

    // Use this for initialization
    void Start()
    {
        mStarted = true;
        Reposition();
    }

    // Update is called once per frame
    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    static public int SortByName(Transform a, Transform b) { return string.Compare(a.name, b.name); }

    /// <summary>
    /// Re-position the children.
    /// </summary>

    public void Reposition()
    {
        // Before Start the request is kept in the flag and carried out by Update.
        if (!mStarted)
        {
            repositionNow = true;
            return;
        }

        Transform myTrans = transform;
        int x = 0, y = 0;
        float z = 0;

        if (sorted)
        {
            List<Transform> list = new List<Transform>();

            for (int i = 0; i < myTrans.childCount; ++i)
            {
                Transform t = myTrans.GetChild(i);
                // 判断两个条件：控件所在物体是否是激活的／列表是否可以隐藏所有未激活的控件
                if (t && (!hideInactive || NGUITools.GetActive(t.gameObject)))
                    list.Add(t);
            }
            // Ordered by name, so zero-padded names keep numeric order.
            list.Sort(SortByName);

            for (int i = 0, imax = list.Count; i < imax; ++i)
            {
                Transform t = list[i];

                if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;

                // The child's z is kept so layout does not change its depth.
                float depth = t.localPosition.z;

                // 可以横着排，也可以竖着排
                t.localPosition = (arrangement == Arrangement.Horizontal) ?
                    new Vector3(cellWidth * x, -cellHeight * y, depth) :
                    new Vector3(cellWidth * y, -cellHeight * x, depth);

                // e.g. maxPerLine 3 puts children at columns 0, 1 and 2 of row 0, then wraps to
                // row 1.
                if (++x >= maxPerLine && maxPerLine > 0)
                {
                    x = 0;
                    ++y;
                }
            }
        }
        else
        {
            for (int i = 0; i < myTrans.childCount; ++i)
            {
                Transform t = myTrans.GetChild(i);

                if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;

                // Measured height of the child, used to stack rows of different heights.
                Vector3 b = NGUIMath.CalculateRelativeWidgetBounds(t.parent, t).size;
                float depth = t.localPosition.z;

                if (arrangement == Arrangement.Horizontal)
                {
                    t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, depth);
                }
                else
                {
                    // Vertical mode keeps each child's x and stacks by real height: heights 26, 26
                    // and 40 with gap 2 give y of 0, -28 and -56.
                    t.localPosition = new Vector3(t.localPosition.x, z, depth);
                }

                if (++x >= maxPerLine && maxPerLine > 0)
                {
                    x = 0;
                    ++y;
                }
                z -= b.y + gap;
            }
        }

        // 如果列表所在的UI控制器的面板是可移动的UI类型则在动态增删子控件后也要更新
        UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

        if (drag != null)
        {
            // Moving children changes the scroll bounds, so the enclosing panel's scrollbars are
            // refreshed.
            drag.UpdateScrollbars(true);
        }
    }
}
