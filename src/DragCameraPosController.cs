/*
 * Snaps a horizontally dragged object to the nearest page of a UIScrollPanel after release, then
 * reports the page. setNeedRepos picks targetIndex, and Update eases toward it each frame until
 * within 5 units. It then sets CurPageIndex and sends functionName to target. A targetIndex of -1
 * means no snap is pending.
 */
using System;
using UnityEngine;

public class DragCameraPosController : MonoBehaviour {

    public UIScrollPanel scrollPanel;
    public GameObject target;
    public string functionName;

    private int targetIndex;

    void Start()
    {
        targetIndex = -1;
    }

    public void setNeedRepos()
    {
        int cameraPos = (int)transform.localPosition.x;
        if (cameraPos < 0)
        {
            cameraPos = 0;
        }
        // Clamps x to 0..PageWith*PageCount before picking a page.
        if (cameraPos > scrollPanel.PageWith * scrollPanel.PageCount)
        {
            cameraPos = (scrollPanel.PageWith * scrollPanel.PageCount);
        }
        // Rounds to the nearest page. For example, with PageWith 400 and x 650: 650/400 = 1, and
        // the remainder 250 > 200 gives page 2, which is then capped at PageCount - 1.
        targetIndex = (cameraPos / scrollPanel.PageWith);
        if (cameraPos % scrollPanel.PageWith > scrollPanel.PageWith / 2)
        {
            targetIndex++;
        }
        if (targetIndex >= scrollPanel.PageCount)
        {
            targetIndex = scrollPanel.PageCount - 1;
        }
    }

    public void stopRepos()
    {
        targetIndex = -1;
    }

    void Update()
    {
        if (targetIndex != -1)
        {
            Vector3 targetPos = transform.localPosition;
            targetPos.x = targetIndex * scrollPanel.PageWith;
            // Moves a fraction of the remaining distance each frame, so the motion slows near the
            // target.
            transform.localPosition = Vector3.Lerp(transform.localPosition, targetPos, Time.deltaTime * 5.0f);
            if (Math.Abs(transform.localPosition.x - targetPos.x) < 5)
            {
                transform.localPosition = targetPos;
                scrollPanel.CurPageIndex = targetIndex;
                // Sends this object as the message argument.
                Send(gameObject);
                targetIndex = -1;
            }
        }
    }

    void Send(object obj)
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }

        if (target == null)
        {
            return;
        }

        target.SendMessage(functionName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
