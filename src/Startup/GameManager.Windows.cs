/// <summary>
/// GameManager: the windows that open themselves on a server reply or from the activity list
/// register their openers once, at start (their static Initialize).
/// </summary>
public partial class GameManager
{
    partial void InitWindows()
    {
        MianFaceUI.Initialize();
        FuncUI.Initialize();
        ShopUI.Initialize();
        MysteryShopUI.Initialize();
        LookPlayerUI.Initialize();
        DungeonResult.Initialize();
        EliteDumplicate.Initialize();
        EliteDumplicateResult.Initialize();
        TeamView.Initialize();
        RidingAlone.Initialize();
        QuestionUI.Initialize();
        AresTowerUI.Initialize();
        ContestView.Initialize();
        ContestRank.Initialize();
        HeroFightView.Initialize();
        WarlordRankUI.Initialize();
        WarlordAward.Initialize();
        GroupPray.Initialize();
        GroupGodFeteUI.Initialize();
        HotDailyAmount.Initialize();
        HotSoulLevelUp.Initialize();
        HotTLDiscuss.Initialize();
        HotTLEquipVal.Initialize();
        HotTLFeedback.Initialize();
        HotTLFightVal.Initialize();
        LittleAssistantUI.Initialize();
    }
}
