/*
 * Records the starting local positions of a list of transforms. It can then tween every entry
 * after a given index downward, restore the recorded positions, or report whether the tweens are
 * still running. Start must run first because it fills the position list and count.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

public class FallDownList : MonoBehaviour
{
    public List<Transform> tranList = new List<Transform>();
    TweenPosition[] tweenList;
    int count;
    List<Vector3> initPosList = new List<Vector3>();

    void Start()
    {
        tweenList = gameObject.GetComponentsInChildren<TweenPosition>(false);
        count = tranList.Count;
        for (int i = 0; i < count; ++i)
        {
            Vector3 v = tranList[i].localPosition;
            initPosList.Add(new Vector3(v.x, v.y, v.z));
        }
    }

    public void Reset()
    {
        for (int i = 0; i < count; ++i)
        {
            tranList[i].localPosition = initPosList[i];
        }
    }

    public void FallDown(int fromIndex, float offsetY)
    {
        // fromIndex is exclusive. Example: FallDown(2, 30) moves entries 3 onward down by 30 units
        // over 0.2 seconds.
        fromIndex += 1;
        for (int i = fromIndex; i < count; ++i)
        {
            Vector3 v = tranList[i].localPosition;
            Vector3 toV = new Vector3(v.x, v.y - offsetY, v.z);
            TweenPosition.Begin(tranList[i].gameObject, 0.2f, toV);
        }
    }

    public bool IsFinish
    {
        get
        {
            bool result = true;
            for (int i = 0; i < count; ++i)
            {
                // Returns false while any of the first count TweenPosition components found in
                // Start is still enabled.
                if (tweenList[i].enabled)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
    }
}
