/*
 * Shows the election candidate list and gates the two vote buttons. Awake subscribes to three
 * MainPlayer events, disables both buttons and requests the list. The list event fills the
 * pre-placed CandidateItem slots in order, selects the first and disposes the unused slots.
 * Re-enabling requests the list again at most once per 10 seconds. A vote sends the selected
 * candidate's player_sn to RequestVote, with index 0 for the general vote and other indexes coming
 * from PanelVote's gold options.
 */
using ProtoBuf;
using UnityEngine;
using Module.UICtrl;
using System.Collections.Generic;

public class ElectionUI : MonoBehaviour
{
    public UILabel sayLabel;
    public List<CandidateItem> candList = new List<CandidateItem>();
    public UILabel bottomTip1;
    public UIImageButton goldVoteButton;
    public UIImageButton genVoteButton;
    /// <summary>
    /// Set in Start; OnEnable ignores the enable that precedes Start because Awake has already
    /// requested the list.
    /// </summary>
    bool mStarted = false;
    /// <summary>
    /// Holds the Time.time of the last re-request. Awake does not set it, so it starts at 0.
    /// Example: a re-enable at 25 s passes 25 - 0 &gt;= 10, sends a request and stores 25, and a
    /// re-enable at 30 s then skips the request.
    /// </summary>
    float lastTime = 0f;

    void Awake()
    {
        MainPlayer.OnEventKingCandList += OnEventKingCandList;
        MainPlayer.OnEventUpdateCandidate += OnUpdateCandidate;
        MainPlayer.OnEvent_CountryCount += OnEventCountryCount;
        // Both buttons stay disabled until UpdateButton runs in Start.
        goldVoteButton.isEnabled = genVoteButton.isEnabled = false;
        MainPlayer.Instance.RequestCandidateList();
    }

    void Start()
    {
        mStarted = true;
        ClearCanList();
        sayLabel.text = string.Empty;
        bottomTip1.text = string.Empty;
        UpdateButton();
    }

    void OnEnable()
    {
        if (mStarted)
        {
            if (Time.time - lastTime >= 10)
            {
                lastTime = Time.time;
                MainPlayer.Instance.RequestCandidateList();
            }
            UpdateButton();
        }
    }

    void UpdateButton()
    {
        bool inVoting = MainPlayer.Instance.InVoting;
        goldVoteButton.isEnabled = inVoting;
        // The general vote also needs count type 1 below the LimitCount of VoteConfig[0]. Example:
        // with a limit of 1 and a count of 1, the button is disabled even while voting is open.
        int curCount = MainPlayer.Instance.GetCountryEnterCount(1);
        int limitCount = MiscCountryConfig.config.VoteConfig[0].LimitCount;
        genVoteButton.isEnabled = inVoting && curCount < limitCount;
    }

    void OnDestroy()
    {
        MainPlayer.OnEventKingCandList -= OnEventKingCandList;
        MainPlayer.OnEventUpdateCandidate -= OnUpdateCandidate;
        MainPlayer.OnEvent_CountryCount -= OnEventCountryCount;
    }

    /// <summary>
    /// Returns -1 when nothing is selected, and that value goes to RequestVote unchanged.
    /// </summary>
    public int SelectedCandID()
    {
        if (CandidateItem.SelectedCandidate == null)
        {
            return -1;
        }
        return CandidateItem.SelectedCandidate.candidate.player_sn;
    }

    public void GoldVote(int index)
    {
        MainPlayer.Instance.RequestVote(index, SelectedCandID());
    }

    void GeneralVote()
    {
        // Below VoterLimitLevel the vote is refused locally with a prompt that names the required
        // level, and no request is sent.
        if (MainPlayer.Instance.Level < MiscCountryConfig.config.VoterLimitLevel)
        {
            string msg = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_VOTE_LIMIT_LEVEL), MiscCountryConfig.config.VoterLimitLevel);
            GameMessgeUI.ShowPrompt(msg, false, 0, 40, 1.5f);
            return;
        }
        MainPlayer.Instance.RequestVote(0, SelectedCandID());
    }

    void ClearCanList()
    {
        // i holds the slot count and n walks the slots, so every slot is disposed.
        for (int i = candList.Count, n = 0; n < i; ++n)
        {
            candList[n].Dispose();
        }
    }

    void OnEventKingCandList()
    {
        bottomTip1.text = MainPlayer.Instance.VoteTimeTips;
        int id = 0;
        // Candidates fill the slots in enumeration order, so id ends as the number of slots
        // filled.
        foreach (KingCandidate kc in MainPlayer.Instance.GetCandidateEnumerator())
        {
            candList[id++].SetKingCandidate(kc);
        }
        // The first slot is selected only when at least one candidate arrived.
        if (id > 0)
        {
            candList[0].Selected = true;
        }
        // Slots from id to the end are disposed so that candidates from an earlier, longer list
        // disappear.
        for (int i = candList.Count; id < i; ++id)
        {
            candList[id].Dispose();
        }
        UpdateButton();
    }

    void OnUpdateCandidate(int sn, int score)
    {
        // Shows a thank-you naming the candidate, then updates only the first slot whose
        // UpdateSnCharm returns true.
        string name = MainPlayer.Instance.GetCandidateBySN(sn).name;
        ThankSay(name);
        for (int i = 0, n = candList.Count; i < n; ++i)
        {
            if (candList[i].UpdateSnCharm(sn, score))
            {
                break;
            }
        }
    }

    void OnEventCountryCount(int type, int count)
    {
        // Only count changes of type 5 refresh the buttons here; other types are ignored.
        if (type == 5)
        {
            UpdateButton();
        }
    }

    void ThankSay(string name)
    {
        string[] contents = new string[]{
            ErrorCodes.GetText(ErrorCodes.COUNTRY_ELECTION_SAY_THANK1),
            ErrorCodes.GetText(ErrorCodes.COUNTRY_ELECTION_SAY_THANK2),
            ErrorCodes.GetText(ErrorCodes.COUNTRY_ELECTION_SAY_THANK3),
        };
        // Random.Range with int arguments excludes the upper bound, so index is 0, 1 or 2.
        int index = (int)(Random.Range(0, contents.Length));
        // The candidate name fills {0} and the randomly chosen thanks line fills {1}.
        string say = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_THANK_SAY), name, contents[index]);
        sayLabel.text = say;
    }
}
