/*
 * Ranking window that rebuilds its rows from ActivityData.Instance.mContestRankData whenever it
 * becomes enabled. Initialize hooks the rank result event so the window is shown on that event,
 * and closing or disabling destroys the rows and clears the stored rank data, so each opening
 * depends on fresh data having arrived.
 */
using UnityEngine;
using System;

public class ContestRank : MonoBehaviour, IUIEntry
{
    static private ContestRank instance_;
    public GameObject RankInfoContainer;
    public GameObject RankItemTemplate;

    public static ContestRank Instance
    {
        get { return instance_; }
    }

    public int GetDefineID()
    {
        return 0;
    }

    public static void Initialize()
    {
        ActivityData.OnContestRankResult += OpeContestRankView;
    }

    public static void OpeContestRankView()
    {
        WindowControl.ShowWindowWithCheckCoExist(127, true, true, true);
    }
    
    private void Awake()
    {
        instance_ = this;
    }

    private void OnDestroy()
    {
        instance_ = null;
    }

    private void OnEnable()
    {
        SetDesplayInfo();
    }

    public void OnClose()
    {
        // The loop ends only because NGUITools.Destroy detaches each child at once; the count
        // would not fall if the destroy were merely deferred.
        while (RankInfoContainer.transform.GetChildCount() > 0)
        {
            NGUITools.Destroy(RankInfoContainer.transform.GetChild(0).gameObject);
        }
        ActivityData.Instance.ClearContestRankData();
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Disabling by any route, not only OnClose, destroys the rows and clears the rank data.
        OnClose();
    }

    public void SetDesplayInfo()
    {
        while (RankInfoContainer.transform.GetChildCount() > 0)
        {
            NGUITools.Destroy(RankInfoContainer.transform.GetChild(0).gameObject);
        }

        for (int i = 0; i < ActivityData.Instance.mContestRankData.Count; ++i)
        {
            GameObject col = NGUITools.AddChild(RankInfoContainer, RankItemTemplate);
            col.SetActive(true);

            ContestRankItem item = col.GetComponent<ContestRankItem>();
            if (item != null)
            {
                ContestPlayerData pdata = ActivityData.Instance.mContestRankData[i];
                // The row is highlighted when its player_sn matches the main player's Sn.
                item.setItemValue(pdata.rank.ToString(), pdata.player_name, pdata.score.ToString(), (pdata.player_sn == MainPlayer.Instance.Sn));
            }
            // With six rows or fewer, each row's drag handler is turned off so the list cannot be
            // scrolled.
            if (ActivityData.Instance.mContestRankData.Count <= 6)
            {
                UIDragPanelContents dragContent = col.GetComponent<UIDragPanelContents>();
                if (dragContent != null)
                {
                    dragContent.enabled = false;
                }
            }
        }
        UIGrid grid = RankInfoContainer.GetComponent<UIGrid>();
        if (grid != null)
        {
            // Reposition runs once, after all rows are added, to lay them out in the grid.
            grid.Reposition();
        }
    }
}
