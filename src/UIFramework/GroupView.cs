/// <summary>The group (guild) window and its activity view, with the group and member picked in them.</summary>
public static class GroupView
{
    /// <summary>Sn of the group picked in the group list.</summary>
    public static int SelectGroupSn;
    /// <summary>Sn of the member picked in the member list (the member popup acts on it).</summary>
    public static int SelectMemberSn;

    /// <summary>Money to raise a group from level i+1 to i+2 (misc row groupConfig); the last level has no entry.</summary>
    public static int[] LevelUpMoney { get { return Global.config.groupConfig.LevelUpMoney ?? new int[0]; } }

    public static void OpenGroupWindow()
    {
        WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_GROUP, true, true, true);
    }

    public static void OpenActivityView()
    {
        WindowControl.ShowWindowWithCheckCoExist((int)WindowControl.ID.WND_GROUP_ACTIVITY, true, true, true);
    }

    /// <summary>The money a group of level needs for the next level, and whether there is one.</summary>
    public static void NextLevelNeedMoney(int level, out int money, out bool hasNext)
    {
        int i = level - 1;
        hasNext = i >= 0 && i < LevelUpMoney.Length;
        money = hasNext ? LevelUpMoney[i] : 0;
    }
}
