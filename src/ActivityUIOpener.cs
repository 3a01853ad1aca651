/*
 * Maps activity type IDs to opener delegates and runs the one matching a requested activity. The
 * static constructor fills the table once, and Open looks up and invokes the delegate.
 * GotoActivityByID first checks the enter condition and shows an error prompt when entry fails,
 * except in a few cases where it still calls Open. Every opener registered here returns null and
 * acts by sending a request or moving the player, so callers get no window object back.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityUIOpener
{
    public delegate GameObject Opener();
    /// <summary>
    /// Keyed by activity type and filled through RegOpener; at most one opener per type.
    /// </summary>
    static Dictionary<int, Opener> opener_dic = new Dictionary<int, Opener>();

    /// <summary>
    /// A static constructor runs before any static member is first used, so Open always sees these
    /// eight entries.
    /// </summary>
    static ActivityUIOpener()
    {
        RegOpener(ActivityDefine.Activity_WorldBoss, GoToWorldBoss);
        RegOpener(ActivityDefine.Activity_Box, GoToPlaceTreasure);
        RegOpener(ActivityDefine.Activity_SystemHook, GotoOnlineHook);
        RegOpener(ActivityDefine.Activity_GroupDungeon, GotoGroupDungeon);
        RegOpener(ActivityDefine.Activity_Warlords, GotoWarlords);
        RegOpener(ActivityDefine.Activity_BloodyBattle, GotoBloodyBattle);
        RegOpener(ActivityDefine.Activity_BorrowArrow, GotoBorrowArrow);
        RegOpener(ActivityDefine.Activity_GuildTerritory, GotoGroupTerritory);
    }
    public static void RegOpener(int act_type, Opener opener)
    {
        // Dictionary.Add throws ArgumentException if act_type is already registered, so each type
        // can be registered only once.
        opener_dic.Add(act_type, opener);
    }

    /// <summary>
    /// Returns null when the type has no entry or its delegate is null; otherwise it returns
    /// whatever the opener returns.
    /// </summary>
    public static GameObject Open(int act_type)
    {
        Opener opener ;
        if (opener_dic.TryGetValue(act_type, out opener))
        {
            if (opener != null)
                return opener();
        }
        return null;
    }

    //直接前往系统玩法所在场地
    public static void GotoActivityByID(int ID)
    {
        int errorCode = ActivityManager.CheckEnterCondition(ID);
        if (!ErrorCodes.IsOK(errorCode))
        {
            // && binds tighter than ||, so this branch is taken for the no-count error on any of
            // the six copy activities, or for Activity_WarlordGroup with any error code; both skip
            // the prompt and fall through to Open.
            if (ErrorCodes.OFFLINE_ARENA_NO_COUNT == errorCode && 
                (ID == ActivityDefine.Activity_DailyCopy ||
                 ID == ActivityDefine.Activity_BreakEgg ||
                 ID == ActivityDefine.Activity_ContributionCopy ||
                 ID == ActivityDefine.Activity_SkillCopy ||
                 ID == ActivityDefine.Activity_ExpCopy ||
                 ID == ActivityDefine.Activity_EquipCopy) ||
                ID == ActivityDefine.Activity_WarlordGroup)
            {
                
            }
            else
            {
                GameMessgeUI.ShowPrompt(errorCode, false, 0, 40, 1.5f);
                return;
            }
        }
        // If ID has no registered opener, this does nothing.
        ActivityUIOpener.Open(ID);
    }
	
	static GameObject GoToWorldBoss()
    {
        MainPlayer.Instance.EnterWorldBoss();
        return null;
    }

    static GameObject GoToPlaceTreasure()
    {
        MainPlayer.Instance.RequestPalaceTreasure();
        return null;
    }

    static GameObject GotoOnlineHook()
    {
        AutoMove.GotoNpcByChatType(6);
        return null;
    }

    /// <summary>
    /// 请求打开群雄逐鹿的界面，被动挑战除外
    /// </summary>
    public static GameObject GotoWarlords()
    {
        MainPlayer.Instance.RequestWarlordData();
        return null;
    }
    /// <summary>
    /// 进入虎牢关副本
    /// </summary>
    static GameObject GotoGroupDungeon()
    {
        MainPlayer.Instance.EnterGroupDungeon();
        return null;
    }

    /// <summary>
    /// 请求进入血战沙场的界面
    /// </summary>
    public static GameObject GotoBloodyBattle()
    {
        // The using block disposes the packet right after it is sent.
        using (MsgPacket.BloodyBattle pkt = new MsgPacket.BloodyBattle())
        {
            pkt.Send();
        }
        return null;
    }

    /// <summary>
    /// 请求进入流矢借箭的界面
    /// </summary>
    public static GameObject GotoBorrowArrow()
    {
        ActivityReference a_ref = Global.activity_mgr.GetReference(ActivityDefine.Activity_BorrowArrow);
        int free_cnt = a_ref.FreeEnterCount;
        int pay_cnt = a_ref.PayEnterCount;
        int cnt = MainPlayer.Instance.GetActEnterCount(ActivityDefine.Activity_BorrowArrow);
        // Entry is allowed while the used count is below free plus paid entries, for example free
        // 2 and paid 1 with 3 used is refused with the no-count prompt.
        if (cnt < pay_cnt + free_cnt)
        {
            MainPlayer.Instance.EnterBorrowArrow();
        }
        else
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.OFFLINE_ARENA_NO_COUNT, false, 0, 40, 1.5f);
        }

        return null;
    }


    /// <summary>
    /// 请求进入国战的界面
    /// </summary>
    public static GameObject GotoGroupTerritory()
    {
        MainPlayer.Instance.RequestGroupTerritoryInfo();
        return null;
    }
}
