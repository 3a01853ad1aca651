/*
 * Static helpers that lay out NGUI widgets by setting each Transform's local position from a start
 * point, advancing by each item's measured widget bounds plus a gap.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISort {
    public static void SortHorizontal(List<Transform> list, Vector3 startPos, float space)
    {
        float width = 0;
        float offsetX = 0;
        for(int  i=0;i<list.Count;i++)
        {
            // Example: widths 100 and 80 with space 10 put the first three items at x+0, x+110 and
            // x+200.
            list[i].transform.localPosition = new Vector3(startPos.x + offsetX, startPos.y, startPos.z);

            width = NGUIMath.CalculateRelativeWidgetBounds(list[i]).size.x;
            offsetX = offsetX + width + space;
        }

    }

    public static void SortVertical(List<Transform> list, Vector3 startPos,float space)
    {
        float width = 0;
        float offsetY = 0;

        for (int i = 0; i < list.Count; i++)
        {
            list[i].transform.localPosition = new Vector3(startPos.x , startPos.y-offsetY, startPos.z);

            width = NGUIMath.CalculateRelativeWidgetBounds(list[i]).size.y;
            offsetY = offsetY + width + space;
        }
    }

    public static void Sort(List<Transform> list, int countInLine, Vector3 startPos, float hSpace, float vSpace)
    {

        float width = 0;
        float offsetY = 0;
        float startX = 0;
        for (int i = 0; i < list.Count; ) {
            startX = 0;
            for (int j = 0; j < countInLine; j++) {
                // Each row holds countInLine items, and the method returns as soon as the last
                // item is placed.
                list[i].transform.localPosition = new Vector3(startPos.x+ startX, startPos.y - offsetY, startPos.z);
                startX = startX + NGUIMath.CalculateRelativeWidgetBounds(list[i]).size.x+hSpace;
                i++;
                if(i>=list.Count)
                {
                    return;
                }
            }
            // The row step uses the height of list[i], which at this point is the first item of
            // the next row.
            offsetY = offsetY + NGUIMath.CalculateRelativeWidgetBounds(list[i]).size.y+vSpace;
        }

    }

}
