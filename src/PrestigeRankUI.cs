/*
 * Paged prestige ranking with five rows per page, read through MainPlayer. Awake subscribes to the
 * ranking event. Start fills the static labels, draws the current data and requests a fresh list.
 * The response resets to the first page, recomputes the page count, fills the player's own rank
 * line and redraws. OnEnable asks again when OperateCD allows it for this window. rankList must
 * hold at least NUM_PER_PAGE rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrestigeRankUI : MonoBehaviour {
    private const int NUM_PER_PAGE = 5;
    public UILabel titleLabel;
    public UILabel rankTopLabel;
    public UILabel nameTopLabel;
    public UILabel officialTopLabel;
    public UILabel prestigeTopLabel;
    public UILabel myRankLabel;
    public UILabel myPageLabel;
    public UILabel previousBtnLabel;
    public UILabel nextBtnLabel;
    public UIImageButton preBtn;
    public UIImageButton nextBtn;

    bool _started;
    int totalCount;
    int currentPage;
    int totalPage;
    public List<PrestigeRankItem> rankList = new List<PrestigeRankItem>();

	void Awake () {
        MainPlayer.OnEventPrestigeRank += OnEventPrestigeRank;
	}

    void Start() {

        _started = true;

        titleLabel.text = ErrorCodes.GetText(ErrorCodes.PRESTIGE_RANK_TITLE_LABEL);
        rankTopLabel.text = ErrorCodes.GetText(ErrorCodes.PRESTIGE_RANK_LABEL);
        nameTopLabel.text = ErrorCodes.GetText(ErrorCodes.PRESTIGE_RANK_NAME_LABEL);
        officialTopLabel.text = ErrorCodes.GetText(ErrorCodes.PRESTIGE_RANK_OFFICIAL_LABEL);
        prestigeTopLabel.text = ErrorCodes.GetText(ErrorCodes.PRESTIGE_RANK_PRESTIGE_LABEL);
        previousBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_BUTTON_PREVIOUS_LABEL);
        nextBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_BUTTON_NEXT_LABEL);

        UpdateInfo();

        MainPlayer.Instance.RequestPrestigeRank();
    }

    void OnDestroy() {
        MainPlayer.OnEventPrestigeRank -= OnEventPrestigeRank;
    }

    void OnEnable() {
        // OnEnable runs before Start on first activation, so then it only clears the labels and
        // leaves the request to Start.
        if (_started) {
            if (OperateCD.IsOperate("PrestigeRankUI", 10000.0f)) {
                myRankLabel.text = string.Empty;
                myPageLabel.text = string.Empty;
                MainPlayer.Instance.RequestPrestigeRank();
            }
        } else {
            myRankLabel.text = string.Empty;
            myPageLabel.text = string.Empty;
        }
    }

    void Close() {
        gameObject.SetActive(false);
    }

    void OnEventPrestigeRank() {
        //请求到列表
        currentPage = 0;
        totalCount = MainPlayer.Instance.prestigeRankCount;
        totalPage = GlobalFun.CalculateTotalPage(totalCount, NUM_PER_PAGE);
        // my_prestige_rank of -1 means the player is not ranked; the page label is then hidden.
        if (MainPlayer.Instance.my_prestige_rank != -1) {
            myRankLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_MY_PRESTIGE_RANK,
                MainPlayer.Instance.my_prestige_rank);
            // The player's page comes from the same page calculation applied to the player's rank.
            myPageLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_MY_PRESTIGE_RANK_PAGE,
                GlobalFun.CalculateTotalPage(MainPlayer.Instance.my_prestige_rank, NUM_PER_PAGE));
            myPageLabel.gameObject.SetActive(true);
        } else {
            myRankLabel.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_NOT_FIND_MY_PRESTIGE_RANK);
            myPageLabel.gameObject.SetActive(false);
        }
        UpdateInfo();
    }

    void UpdateInfo() {
        int index = 0;
        int rank = 0;
        // Counts only non-king rows, so the king does not use up a rank number. The count carries
        // on from the rows on earlier pages.
        int display_rank = 0;
        for (int i = 0; i < currentPage * NUM_PER_PAGE && i < totalCount; ++i) {
            if (!MiscCountryConfig.IsKing(MainPlayer.Instance.GetPrestigeRankByIndex(i).op_id)) {
                display_rank++;
            }
        }
        // Fills up to five rows starting at currentPage*5. For example, page 1 with 7 entries
        // shows indices 5 and 6 in rows 0 and 1, and hides rows 2 to 4 below.
        for (rank = 0; rank < NUM_PER_PAGE; ++rank) {
            index = currentPage * NUM_PER_PAGE + rank;
            if (index >= totalCount) break;
            PrestigeRankItem gui = rankList[rank];
            OfficialPosition official = MainPlayer.Instance.GetPrestigeRankByIndex(index);
            // A king reuses the last number without advancing it, e.g. king at index 0 and others
            // after give the next row rank 1. PrestigeRankItem then shows the title instead.
            if (MiscCountryConfig.IsKing(official.op_id)) {
                gui.SetOfficialPosition(display_rank, official);
            } else {
                display_rank++;
                gui.SetOfficialPosition(display_rank, official);
            }
            gui.gameObject.SetActive(true);
        }
        for (; rank < NUM_PER_PAGE;++rank) {
            //清除后面无用的数据
            rankList[rank].gameObject.SetActive(false);
        }
        // With totalPage 0 or 1, both buttons are disabled.
        preBtn.isEnabled = (currentPage > 0);
        nextBtn.isEnabled = (currentPage < totalPage - 1);
    }
    void PreviousBtnClick() {
        // The same bounds as the button states guard the page change.
        if (currentPage > 0) {
            --currentPage;
            UpdateInfo();
        }
    }

    void NextBtnClick() {
        if (currentPage < totalPage - 1) {
            ++currentPage;
            UpdateInfo();
        }
    }

    public static void OpenUI() {
        WindowControl.ShowWindowWithCheckCoExist(142, true, true, true);
    }
}
