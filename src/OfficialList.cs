/*
 * Displays the country's officials in a grid and shows the king separately with a portrait. Start
 * keeps the hidden template as the first reusable slot, subscribes to the list event and requests
 * the list. Later enables request it again only after more than 10 seconds. The event handler
 * reuses slots in order, clones more when there are more officials, hides the leftovers, and loads
 * one of two king portraits based on occupation.
 */
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;

public class OfficialList : MonoBehaviour
{
    public UIGrid listGrid;
    public OfficialListItem itemTpl;
    public UILabel campNameLabel;
    public UILabel kingNameLabel;
    public UITexture kingHeadTex;
    List<OfficialListItem> itemList = new List<OfficialListItem>();
    float lastTime = 0f;
    bool mStarted = false;

    void Start()
    {
        itemTpl.Hide();
        // The template itself is slot 0, so the first non-king official reuses it instead of a
        // clone.
        itemList.Add(itemTpl);
        MainPlayer.OnEventOfficialList += OnEventOfficialList;
        MainPlayer.Instance.RequestOfficialList();
        mStarted = true;
    }

    void OnEnable()
    {
        // Before Start, or once the 10-second window has passed, the king fields are cleared so
        // old data is not shown while the new list is awaited.
        if (!mStarted || Time.time - lastTime > 10)
        {
            campNameLabel.text = string.Empty;
            kingNameLabel.text = string.Empty;
            kingHeadTex.gameObject.SetActive(false);
        }
        if (mStarted && Time.time - lastTime > 10)
        {
            lastTime = Time.time;
            MainPlayer.Instance.RequestOfficialList();
        }
    }

    void OnDestroy()
    {
        MainPlayer.OnEventOfficialList -= OnEventOfficialList;
    }

    OfficialListItem CreateItem()
    {
        GameObject ins = Object.Instantiate(itemTpl.gameObject, listGrid.transform.position, listGrid.transform.rotation)as GameObject;
        ins.transform.parent = listGrid.transform;
        ins.transform.localScale = new Vector3(1f, 1f, 1f);
        OfficialListItem item = ins.GetComponent<OfficialListItem>();
        // New clones are appended so that later updates reuse them.
        itemList.Add(item);
        return item;
    }

    void OnEventOfficialList()
    {
        OfficialListItem item;
        // ins is the slot count before this update. Clones created during the loop lie beyond it,
        // so the hiding loop below never touches them.
        int ins = itemList.Count;
        int id = 0;
        OfficialPosition kingOp = null;//null means 没有君王
        foreach (OfficialPosition op in MainPlayer.Instance.GetOfficialEnumerator())
        {
            // The king gets no grid slot, and if several king entries are enumerated, only the
            // last one is kept.
            if (MiscCountryConfig.IsKing(op.op_id))
            {
                kingOp = op;
                continue;
            }
            if (id < ins)
            {
                item = itemList[id++];
            }
            else
            {
                item = CreateItem();
            }
            item.SetOfficial(op);
            item.Show();
        }
        if (kingOp != null)
        {
            // Occupation 1 selects one portrait and any other value selects the other; the texture
            // appears only when OnKingHead runs.
            if (kingOp.occupation == 1)
                XYSingleAssetLoader.AsyncLoad("res/gui/king_head_002.tex", OnKingHead);
            else
                XYSingleAssetLoader.AsyncLoad("res/gui/king_head_001.tex", OnKingHead);
            campNameLabel.text = GlobalFun.GetSpecielCampName(MainPlayer.Instance.Camp);
            kingNameLabel.text = kingOp.name;
        }
        else
        {
            campNameLabel.text = string.Empty;
            kingNameLabel.text = string.Empty;
            kingHeadTex.gameObject.SetActive(false);
        }
        for (; id < ins; ++id)
        {
            itemList[id].Hide();
        }
        listGrid.repositionNow = true;
    }

    void OnKingHead(object context, UnityEngine.Object res)
    {
        kingHeadTex.mainTexture = res as Texture2D;
        kingHeadTex.gameObject.SetActive(true);
    }
}
