/*
 * Turns broadcast sub-events into on-screen announcements. Execute switches on the sub-type and
 * passes the native message pointer to one handler. That handler reads the fields it needs through
 * the Details accessors, fills a template from Global.config.client_strings and shows the result.
 * Most handlers post to the system message area, while the two offline arena handlers and the
 * warlords combo handler use the rolling prompt. A few handlers touch other state: king login
 * plays an effect on the main face UI, a published quest is handed to MainPlayer, and the imperial
 * contest handler shows an icon only when the local player is the one announced.
 */
using System;
using static Proto;
using Details = Proto.GameMessage.Details;

/// <summary>
/// 广播信息_子事件_全部服务器
/// </summary>
public class EventSubMessageProcessor
{
	/// <summary>
	/// The pointer is handed unchanged to exactly one handler, which reads every field from it
	/// during the call. A sub-type not listed here falls through the switch with no effect.
	/// </summary>
	public static void Execute(GameMessage.SubType subType, IntPtr ptr)
	{
		switch (subType) {
		case GameMessage.SubType.arena_win_streak:
			OnArenaWinStreak(ptr);
			break;
		case GameMessage.SubType.activity_opened:
			OnActivityOpened(ptr);
			break;
		case GameMessage.SubType.king_defence_success:
			OnDefendKingSuccess(ptr);
			break;

		case GameMessage.SubType.riding_alone_success:
			OnRidingAloneSuccess(ptr);
			break;
		case GameMessage.SubType.world_boss_victory:
			OnWorldBossVictor(ptr);
			break;
		case GameMessage.SubType.world_boss_failed:
			OnWorldBossFailed(ptr);
			break;
		case GameMessage.SubType.offline_arena_rank:
			OnOfflineArenaRank(ptr);
			break;
		case GameMessage.SubType.offline_arena_win_streak:
			OnOfflineArenaWinStreak(ptr);
			break;
		case GameMessage.SubType.country_vote_begin:
			OnCountryVoteBegin(ptr);
			break;
		case GameMessage.SubType.country_vote_end:
			OnCountryVoteEnd(ptr);
			break;
		case GameMessage.SubType.king_delcarewar:
			OnKingDelcarewar(ptr);
			break;
		case GameMessage.SubType.warlords_combo:
			OnWarlordsCombo(ptr);
			break;
		case GameMessage.SubType.king_giftbag:
			OnKingGiftbag(ptr);
			break;
		case GameMessage.SubType.king_login:
			OnKingLogin(ptr);
			break;
		case GameMessage.SubType.king_logout:
			OnKingLogout(ptr);
			break;
		case GameMessage.SubType.king_publish_quest:
			OnKingPublishQuest(ptr);
			break;
		case GameMessage.SubType.imperial_contest_first:
			OnContestKemp(ptr);
			break;
		case GameMessage.SubType.group_territory_first:
			OnTerritoryFirst(ptr);
			break;
		}
	}
	
	private static void OnOfflineArenaRank(IntPtr ptr)
	{
		// Both player name fields and param feed one template in that order. For example, a param
		// of 3 becomes slot {2} of ArenaTopRankHint. The local names say level, but the values
		// come from the player name accessors.
		string level1 = Details.get_player_a(ptr);
		string level2 = Details.get_player_b(ptr);
		int rank = Details.get_param(ptr);
		
		string noteTip = string.Format(Global.config.client_strings.ArenaTopRankHint,
		                               level1, level2, rank);
		// This uses the ShowPromptRoll overload with a leading boolean. OnWarlordsCombo calls the
		// four-argument form instead. The three 1.0f values are passed as they stand.
		GameMessgeUI.ShowPromptRoll(noteTip, true, 1.0f, 1.0f, 1.0f);
	}
	
	private static void OnOfflineArenaWinStreak(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int winStreak = Details.get_param(ptr);
		
		string noteTip = string.Format(Global.config.client_strings.ArenaWinStreakHint,
		                               playerName, winStreak);
		GameMessgeUI.ShowPromptRoll(noteTip, true, 1.0f, 1.0f, 1.0f);
	}

	private static void OnCountryVoteBegin(IntPtr ptr)
	{
		// Only player A's camp is read. It reaches the template as a coloured camp name from
		// CampType.GetSpecielCampColorName.
		int campId = Details.get_player_a_camp(ptr);

		string noteTip = string.Format(Global.config.client_strings.CountryVoteBeginHint, CampType.GetSpecielCampColorName(campId));
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}
	
	private static void OnCountryVoteEnd(IntPtr ptr)
	{
		int playerId = Details.get_player_a_sn(ptr);
		string playerName = Details.get_player_a(ptr);
		int campId = Details.get_player_a_camp(ptr);
		// The player name fills slot {0} and the coloured camp name fills slot {1}.
		string noteTip = string.Format(Global.config.client_strings.CountryVoteEndHint, playerName, CampType.GetSpecielCampColorName(campId));
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}
	private static void OnKingDelcarewar(IntPtr ptr)
	{
		int campidA = Details.get_player_a_camp(ptr);
		string bossNameA = Details.get_player_a(ptr);
		int campidB = Details.get_player_b_camp(ptr);
		string bossNameB = Details.get_player_b(ptr);
		// The player B string is posted directly as the system message text, with no template
		// applied.
		GameMessgeUI.ShowSystemMsg(bossNameB, string.Empty);
	}
	private static void OnKingGiftbag(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int campId = Details.get_player_a_camp(ptr);
		// King handlers use GlobalFun.GetSpecielCampName for a plain camp name rather than the
		// coloured CampType variant. The camp name goes to slot {0} and the player name to slot
		// {1}.
		string campName = GlobalFun.GetSpecielCampName(campId);
		
		string noteTip = string.Format(Global.config.client_strings.SendKingGiftHint, campName, playerName);
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}
	private static void OnKingLogin(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int campId = Details.get_player_a_camp(ptr);
		string campName = GlobalFun.GetSpecielCampName(campId);
		
		string noteTip = string.Format(Global.config.client_strings.KingOnlineHint, campName, playerName);
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
		
		// The main face UI instance may be absent, so the landing effect plays only when it
		// exists. The system message above is shown either way.
		if (MianFaceUI.instance_ != null) 
		{
			MianFaceUI.instance_.PlayKingLandedEffect();
		}
	}
	private static void OnKingLogout(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int campId = Details.get_player_a_camp(ptr);
		string campName = GlobalFun.GetSpecielCampName(campId);
		
		string noteTip = string.Format(Global.config.client_strings.KingOfflineHint, campName, playerName);
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}
	
	private static void OnKingPublishQuest(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int campId = Details.get_player_a_camp(ptr);
		// In this message param carries the quest id, which is passed to MainPlayer after both
		// notices are shown.
		int questId = Details.get_param(ptr);
		string campName = GlobalFun.GetSpecielCampName(campId);
		
		string noteTip = Global.config.client_strings.CountryPublishQuestHint;
		// The camp name fills both template slots; the player name read above does not appear in
		// this text.
		noteTip = string.Format(noteTip, campName, campName);
		
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
		GameMessgeUI.ShowGamePromptInfo(ErrorCodes.GetText(ErrorCodes.COUNTRY_TASK_RECEIVE_PROMPT), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_NONE);
		MainPlayer.Instance.OnRecvPublishedQuest(questId);
	}

	/// <summary>
	/// Looks up the item reference. An unknown id yields "#" followed by the number, so id 1234
	/// gives "#1234".
	/// </summary>
	private static string itemId2Name(int id)
	{
		ItemReference re = Global.item_mgr.GetReference(id);
		if (re == null)
		{
			return string.Format("#{0}",id);
		}
		return re.Name;
	}

	private static void OnArenaWinStreak(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int winStreak = Details.get_param(ptr);
		
		// This online arena message goes to the system area, whereas the offline win streak
		// handler uses the rolling prompt.
		string noteTip = string.Format(Global.config.client_strings.OnlineArenaWinStreakHint, playerName, winStreak);
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}
	
	private static void OnActivityOpened(IntPtr ptr)
	{
		string content = string.Empty;
		
		int activityId = Details.get_param(ptr);
		// An activity id with no reference data produces no message at all, including for the two
		// shop activities below.
		ActivityReference actRef = Global.activity_mgr.GetReference(activityId);
		if (actRef == null) 
		{
			return;
		}


		// The two shop activities show fixed strings that do not contain the activity name. Every
		// other activity fills ActivityBeginNotify with actRef.Name.
		switch (activityId) 
		{
		case (int)ActivityReference.Activity.LimitActShopRebate: // 打折活动
			content = Global.config.client_strings.LimitActShopDiscount;
			break;
		case (int)ActivityReference.Activity.LimitActShopHalfPrice: // 半价活动
			content = Global.config.client_strings.LimitActShopNumbers;
			break;
		default:
			content = string.Format(Global.config.client_strings.ActivityBeginNotify, actRef.Name);
			break;
		}

		GameMessgeUI.ShowSystemMsg(content, string.Empty);
	}
	
	private static void OnDefendKingSuccess(IntPtr ptr)
	{
		string bossNameA = Details.get_player_a(ptr);
		int param = Details.get_param(ptr);

		// param fills slot {1} after player A's name.
		string noteTip = string.Format(Global.config.client_strings.KingDefWinHint, bossNameA, param);


		GameMessgeUI.ShowSystemMsg(noteTip.ToString(), string.Empty);
	}
	
	private static void OnRidingAloneSuccess(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int passLayer = Details.get_param(ptr);

		string noteTip = string.Format(Global.config.client_strings.RidingPassAllHint, playerName, passLayer);
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}	


	private static void OnWorldBossVictor(IntPtr ptr)
	{
        // The boss name is taken from ErrorCodes text, not from the message. The failure handler
        // uses the same lookup, and victory adds player A as slot {1}.
        string bossName = ErrorCodes.GetText(ErrorCodes.SOUTH_ENEMY);
		string playerName = Details.get_player_a(ptr);

		string noteTip = string.Format(Global.config.client_strings.WorldBossWinHint, bossName, playerName);
		
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}
	
	private static void OnWorldBossFailed(IntPtr ptr)
	{
        string bossName = ErrorCodes.GetText(ErrorCodes.SOUTH_ENEMY);

		string noteTip = string.Format(Global.config.client_strings.WorldBossFailureHint, bossName);
		
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}

	private static void OnWarlordsCombo(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int num = Details.get_param(ptr);
		// param2 chooses one entry of the semicolon-separated WarlordsComboHintInfo. That entry
		// becomes slot {2}, after the name and param.
		int killKing = Details.get_param2(ptr);

		string noteFormat = Global.config.client_strings.WarlordsComboHintFormat;
		string strKingInfo = Global.config.client_strings.WarlordsComboHintInfo;
		string[] strParts = strKingInfo.Split(new char[]{';'});
		// An index outside the split array shows nothing. For example, with "a;b;c", a param2 of 2
		// picks "c", while 3 or -1 are dropped silently.
		if (killKing >= 0 && killKing < strParts.Length)
		{
			string noticeText = string.Format(noteFormat, playerName, num,
				strParts[killKing]);
			GameMessgeUI.ShowPromptRoll(noticeText, 1.0f, 1.0f, 1.0f);
		}
	}

	private static void OnContestKemp(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int id = Details.get_player_a_sn(ptr);
		string noteTip = string.Format(Global.config.client_strings.ImperialContestFirst, playerName);
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);

		// Every client gets the system message. The icon appears only when the message's serial
		// number equals the local player's Sn and the main face UI exists.
		if (MainPlayer.Instance.Sn == id && MianFaceUI.instance_ != null) 
		{
			MianFaceUI.instance_.ShowContestKemoIcon();
		}
	}
	private static void OnTerritoryFirst(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		
		// Only player A's name is read, and it fills the single slot.
		string noteTip = string.Format(Global.config.client_strings.GroupTerritoryFirst, playerName);
		GameMessgeUI.ShowSystemMsg(noteTip, string.Empty);
	}
}
