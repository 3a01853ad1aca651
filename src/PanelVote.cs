/*
 * Gold voting panel. Start labels the buttons with costs from VoteConfig entries 1 onward, and
 * ShowPanel refuses players below the voter level. Each vote button checks affordability before
 * handing its index to ElectionUI.GoldVote.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

public class PanelVote : MonoBehaviour
{
    public ElectionUI electionUI;
    public List<UILabel> labels = new List<UILabel>();

    void Start()
    {
        CountryVoteConfig[] cfg = Global.config.country.VoteConfig;
        if (cfg != null)
        {
            // Entry 0 is skipped because ElectionUI sends index 0 as the general vote. Entry i
            // labels labels[i - 1], so entries 1 to 4 fill the labels for the four buttons.
            for (int i = 1, n = cfg.Length; i < n; ++i)
            {
                labels[i - 1].text = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_BUTTON_GOLD), cfg[i].CostAmount);
            }
        }
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    public void ShowPanel()
    {
        if (MainPlayer.Instance.Level < MiscCountryConfig.config.VoterLimitLevel)
        {
            string msg = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_VOTE_LIMIT_LEVEL), MiscCountryConfig.config.VoterLimitLevel);
            GameMessgeUI.ShowPrompt(msg, false, 0, 40, 1.5f);
            return;
        }
        gameObject.SetActive(true);
    }

    public void HidePanel()
    {
        gameObject.SetActive(false);
    }

    void VoteClick1()
    {
        Vote(1);
    }

    void VoteClick2()
    {
        Vote(2);
    }

    void VoteClick3()
    {
        Vote(3);
    }

	void VoteClick4()
	{
		Vote(4);
	}

    void Vote(int index)
    {
        int cost = MiscCountryConfig.GetVoteCost(index);
        // If the player cannot afford the vote, the recharge prompt opens and the panel stays
        // open; otherwise the panel hides before the vote is sent.
        if (!MainPlayer.Instance.AmountIsEnough(cost))
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }
        HidePanel();
        electionUI.GoldVote(index);//Gold投票
    }
}
