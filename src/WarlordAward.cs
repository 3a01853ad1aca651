/*
 * Shows the warlord battle result window. Initialize registers OpenUI as the dungeon-result opener
 * for the warlord activity. OnEnable fills both camp scores and the result prompt, then shows the
 * base awards for the current map, result type and player level. When the player has a rank, it
 * also shows the rank honor, and the result sprite fades in over two seconds. Confirm closes the
 * window before exiting the dungeon, and the rank button asks MainPlayer for the warlord ranking.
 */
using UnityEngine;
using Global_Define;

public class WarlordAward : MonoBehaviour, IUIEntry
{
    public UISprite DongZhuoIcon;
    public UISprite ZhuHouIcon;
    public UILabel DongZhuoScoreLabel;
    public UILabel ZhuHouScoreLabel;
    public UILabel MyScoreInfoLabel;
    public UILabel ExpLabel;
    public UILabel MoneyLabel;
    public UILabel HonorLabel;
    public UILabel RankAwardPromptLabel;
    public GameObject RankAwardObject;
    public UILabel RankHonorLabel;
    public UISprite SprResult;

    public int GetDefineID() {
        return 0;
    }
    
    public static void Initialize() {
		World.DungeonResultUIOpener.RegisterOpener((int)ACTIVITY_TYPE.WARLORD_FIGHT, OpenUI);
	}

    /// <summary>
    /// The activity type argument is not used; every call opens the same window.
    /// </summary>
    public static void OpenUI(int act_type) {
        WindowControl.ShowWindowWithCheckCoExist((int)UIDefine.M_ENTRY.ENTRY_WAR_RESULT, true, true, true);
    }

    public void CloseUI() {
        gameObject.SetActive(false);
    }

    private void OnEnable() {
        Color temp;
        // The player's camp icon is set to half alpha. Any camp other than ZhuHou is treated as
        // DongZhuo here.
        if (ActivityData.Instance.WarlordCamp == (int)CAMP.CAMP_ZHUHOU) {
            temp = ZhuHouIcon.color;
            temp.a = 0.5f;
            ZhuHouIcon.color = temp;
        } else {
            temp = DongZhuoIcon.color;
            temp.a = 0.5f;
            DongZhuoIcon.color = temp;
        }
        DongZhuoScoreLabel.text = ActivityData.Instance.ScroeOfDongZhuo.ToString();
        ZhuHouScoreLabel.text = ActivityData.Instance.ScoreOfZhuHou.ToString();
        // The prompt text id is offset by the result type, so type 1 uses
        // WARLORD_RESULT_WIN_PROMPT and type 3 uses the id two after it.
        MyScoreInfoLabel.text = ErrorCodes.GetText(ErrorCodes.WARLORD_RESULT_WIN_PROMPT + ActivityData.Instance.mResultType - 1);
        int money, exp, honor;
        MiscWarlords.GetAward(World.currentMap.ID, ActivityData.Instance.mResultType, MainPlayer.Instance.Level, out money, out exp, out honor);
        ExpLabel.text = "+" + exp.ToString();

        MoneyLabel.text = "+" + money.ToString();
        HonorLabel.text = "+" + honor.ToString();
        // A rank of 0 means unranked, which hides the rank award row.
        if (ActivityData.Instance.WarlordRank == 0) {
            RankAwardPromptLabel.text = ErrorCodes.GetText(ErrorCodes.WARLORD_AWARD_NO_RANK_PROMPT);
            RankAwardObject.SetActive(false);
        } else {
            RankAwardPromptLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.WARLORD_AWARD_RANK_PROMPT), ActivityData.Instance.WarlordRank);
            RankAwardObject.SetActive(true);
            // The out variables are reused here, but only honor is shown; the money and exp labels
            // already hold the base award.
            MiscWarlords.GetRankAward(MiscWarlords.GetIndexByMapId(World.currentMap.ID), ActivityData.Instance.WarlordRank, MainPlayer.Instance.Level,
                                      out money, out exp, out honor);
            RankHonorLabel.text = "+" + honor.ToString();
        }

        // Alpha starts at 0 so the TweenAlpha below fades the sprite in rather than starting it
        // fully visible.
        temp = SprResult.color;
        temp.a = 0f;
        SprResult.color = temp;
        
        // Result type 1 and 2 each pick their own sprite, and every other value falls through to
        // the third.
        if (ActivityData.Instance.mResultType == 1) {
            SprResult.spriteName = "zhanchang_shengli";
        } else if (ActivityData.Instance.mResultType == 2) {
            SprResult.spriteName = "zhanchang_shibai";
        } else {
            SprResult.spriteName = "zhanchang_pingjv";
        }
        
        TweenAlpha.Begin(SprResult.gameObject, 2f, 1f);
    }

    public void OnHandleRank() {
        MainPlayer.Instance.RequestWarlordRank();
    }

    public void OnHandleConfirm() {
        // The window is closed before the exit request is sent.
        CloseUI();
        MainPlayer.Instance.ExitDungeon();
    }
}
