/*
 * Lists the country war log in a grid, one row per entry, numbered from 1. Awake subscribes to the
 * log event and OnDestroy unsubscribes. Start keeps the hidden template as slot 0 and requests the
 * log, and every later enable requests it again. Each update reuses existing rows in order, clones
 * more as needed, and hides rows beyond the new entry count.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System;

public class PanelWarLog : MonoBehaviour
{
    public UILabel titleLabel;
    public UIGrid grid;
    public WarLogItem warLogItemTpl;
    List<WarLogItem> itemList = new List<WarLogItem>();
    /// <summary>
    /// Guards against the first enable, which runs before Start and would otherwise duplicate
    /// Start's request.
    /// </summary>
    bool _started = false;

    void Awake()
    {
        MainPlayer.OnEventCountryWarLog += UpdateLog;
    }

    void OnDestroy()
    {
        MainPlayer.OnEventCountryWarLog -= UpdateLog;
    }

    void Start()
    {
        _started = true;
        warLogItemTpl.gameObject.SetActive(false);
        itemList.Add(warLogItemTpl);
        MainPlayer.Instance.RequestCountryWarLog();
    }

    void OnEnable()
    {
        if (_started)
        {
            MainPlayer.Instance.RequestCountryWarLog();
        }
    }

    WarLogItem CreatWarLogItem()
    {
        GameObject ins = UnityEngine.Object.Instantiate(warLogItemTpl.gameObject, grid.transform.position, grid.transform.rotation) as GameObject;
        ins.transform.parent = grid.transform;
        ins.transform.localScale = new Vector3(1f, 1f, 1f);
        WarLogItem warLogItem = ins.GetComponent<WarLogItem>();
        itemList.Add(warLogItem);
        return warLogItem;
    }

    void UpdateLog()
    {
        int index = 0;
        // count is fixed before the loop, so rows cloned during the loop are never hidden by the
        // trailing loop.
        int count = itemList.Count;
        WarLogItem warLogItem;
        foreach (CountryWarLogInfo warLogInfo in MainPlayer.Instance.GetCountryWarLogEnumerator())
        {
            if (index < count)
            {
                warLogItem = itemList[index];
            }
            else
            {
                warLogItem = CreatWarLogItem(); ;
            }
            // Rows are numbered from 1, so the first log entry gets 1 and the template row shows
            // it.
            warLogItem.SetLog(index + 1, warLogInfo);
            warLogItem.gameObject.SetActive(true);
            ++index;
        }
        for (; index < count; ++index)
        {
            itemList[index].gameObject.SetActive(false);
        }
        grid.repositionNow = true;
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
