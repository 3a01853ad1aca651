using UnityEngine;

/// <summary>
/// Lays the hot-activity buttons out in a column, from the top down, cellHeight apart (or, with
/// maxPerLine, maxPerLine to a column and the columns cellWidth apart). Hidden children and a
/// child named "bg" are skipped. Setting repositionNow lays them out on the next Update.
/// </summary>
public class ActivityGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;
    public bool repositionNow = false;

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        int placed = 0;
        Transform trans = transform;
        for (int i = 0; i < trans.childCount; ++i)
        {
            Transform t = trans.GetChild(i);
            if (t.name == "bg" || !t.gameObject.activeInHierarchy)
                continue;
            float x = 0f;
            float y;
            if (maxPerLine > 0)
            {
                x = (placed / maxPerLine) * cellWidth;
                y = -(placed % maxPerLine) * cellHeight;
            }
            else
            {
                y = -cellHeight * placed;
            }
            t.localPosition = new Vector3(x, y, t.localPosition.z);
            ++placed;
        }
    }
}
