/*
 * Log viewer window that lists stored log records as pooled LogItem rows, filtered by type through
 * checkbox handlers. When a box becomes checked, its ShowX handler calls ShowRecord with that
 * box's type. ShowRecord walks LogManager's records, reuses or clones rows from itemList, hides
 * the leftovers, and asks the UIGridLog under itemContainer to lay them out on its next Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogWindow : MonoBehaviour
{
    public UITabCheckbox checkBoxAll;
    public UIDraggablePanel dragPanel;
    public GameObject itemContainer;
    public GameObject itemTemplet;
    public LogStackTip stackTip;
    public List<LogItem> itemList = new List<LogItem>();

    // Use this for initialization
    void OnEnable()
    {
        // The detail popup is hidden on every show, so one opened on an earlier visit does not
        // stay open.
        stackTip.gameObject.SetActive(false);
        // The list is drawn directly only when the All box is already checked; otherwise the box
        // is just set to checked and nothing is drawn here.
        if (checkBoxAll.isChecked)
        {
            ShowAll(true);
        }
        else
        {
            checkBoxAll.startsChecked = true;
            checkBoxAll.isChecked = true;
        }
    }

    LogItem createItem()
    {
        // Cloned at the template's world position and rotation, then placed beside it; scale is
        // reset to 1 because changing the parent can leave a different local scale.
        GameObject go = GameObject.Instantiate(itemTemplet.gameObject, itemTemplet.transform.position, itemTemplet.transform.rotation) as GameObject;
        go.transform.parent = itemTemplet.transform.parent;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        
        LogItem item = go.GetComponent<LogItem>();
        itemList.Add(item);
        return item;
    }

    void ShowRecord(LogType logType,bool all = false)
    {
        int count = itemList.Count;

        int i = 0;
        LogItem item = null;
        // When all is true every record is shown and logType is ignored, which is why ShowAll can
        // pass LogType.Log.
        foreach (var log in LogManager.GetEnumerator())
        {
            bool need;
            if (all)
            {
                need = true;
            }
            else
            {
                if (log.type == logType)
                {
                    need = true;
                }
                else
                    need = false;
            }

            if (need)
            {
                // Rows are reused by position: the i-th matching record goes into itemList[i], and
                // a new row is cloned only past the end of the pool.
                if (i < count)
                {
                    item = itemList[i];
                }
                else
                {
                    item = createItem();
                }
                item.SetLog(log);
                item.gameObject.SetActive(true);
                i++;
            }

        }

        // Rows left from a longer earlier list are hidden, e.g. 12 pooled rows and 4 matches hide
        // rows 4 to 11.
        for (int n = i; n < count; n++)
        {
            item = itemList[n];
            item.gameObject.SetActive(false);
        }

        UIGridLog itemGrid = itemContainer.GetComponent<UIGridLog>();
        // Setting the flag defers layout to UIGridLog.Update, by which time the rows activated
        // above carry their new text and size.
        itemGrid.repositionNow = true;

        // Scroll position and clip area go back to fixed values, so each filter starts at the top
        // of the list.
        if (dragPanel.panel)
        {
            dragPanel.ResetPos();
            dragPanel.transform.localPosition = new Vector3(45.37f, 38.47641f, 0f);
            dragPanel.panel.clipRange = new Vector4(0f, 0f, 810f, 460f);
        }
    }

    void ShowAll(bool isChecked)
    {
        // Handlers act only on becoming checked; an unchecked event leaves the list as it is.
        if (isChecked)
        {
            ShowRecord(LogType.Log, true);
        }
    }

    void ShowError(bool isChecked)
    {
        if (isChecked)
        {
            ShowRecord(LogType.Error);
        }
    }

    void ShowAssert(bool isChecked)
    {
        if (isChecked)
        {
            ShowRecord(LogType.Assert);
        }
    }

    void ShowWarning(bool isChecked)
    {
        if (isChecked)
        {
            ShowRecord(LogType.Warning);
        }
    }

    void ShowLog(bool isChecked)
    {
        if (isChecked)
        {
            ShowRecord(LogType.Log);
        }
    }

    void ShowException(bool isChecked)
    {
        if (isChecked)
        {
            ShowRecord(LogType.Exception);
        }
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    void Clear()
    {
        // Only the stored records are cleared; rows already on screen stay until the next
        // ShowRecord call.
        LogManager.Clear();
    }

    public static void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExistDelay(52, true, true, true);
    }
}
