/*
 * Routes a third set of sub-types through the same kind of switch. Most handlers write only to the
 * chat system channel rather than the rolling prompt. The group contribution handler instead shows
 * the amount both as a money game prompt and as a floating prompt. arena_win_streak is also
 * handled by EventSubMessageProcessor, but here it uses the OnlineArenaWinStreakHintDay template.
 */
using System;
using static Proto;
using Details = Proto.GameMessage.Details;

/// <summary>
/// 广播信息_子事件_全部服务器
/// </summary>
public class SystemSubMessageProcessor
{
	public static void Execute(GameMessage.SubType subType, IntPtr ptr)
	{
		switch (subType) {
		case GameMessage.SubType.riding_alone_level:
			OnRidingAloneLevel(ptr);
			break;
		case GameMessage.SubType.arena_win_streak:
			OnArenaWinStreak(ptr);
			break;
		case GameMessage.SubType.equip_quality_to_yellow:
			OnEquipQualityToYellow(ptr);
			break;		
		case GameMessage.SubType.world_boss_first:
			OnWorldBossFirst(ptr);
			break;
        case GameMessage.SubType.add_group_contribution:
            OnGroupContribution(ptr);
            break;
		default:
			break;
		}
	}
    public static void OnGroupContribution(IntPtr ptr)
    {
        int nContribution = Details.get_param(ptr);
        // The contribution amount from param is the only value formatted into
        // GROUP_CONTRIBUTION_ADD_MSG.
        string content = ErrorCodes.GetTextFormat(ErrorCodes.GROUP_CONTRIBUTION_ADD_MSG, nContribution);
        GameMessgeUI.ShowGamePromptInfo(content, GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Money, 1.0f);
        //在屏幕中显示飘的广播
        GameMessgeUI.ShowPrompt(content, false, 0, 40, 1.0f + 0.5f);
    }
	private static void OnRidingAloneLevel(IntPtr ptr) 
	{
		string playerName = Details.get_player_a(ptr);
		int passLevel = Details.get_param(ptr);

		string noteTip = string.Format(Global.config.client_strings.RidingPassLevelHint, playerName, passLevel);
		Chat.AddChatSystemMsg(noteTip);
	}
	
	private static void OnArenaWinStreak(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int winStreak = Details.get_param(ptr);
		
		string noteTip = string.Format(Global.config.client_strings.OnlineArenaWinStreakHintDay, playerName, winStreak);
		Chat.AddChatSystemMsg(noteTip);
	}
	
	private static void OnEquipQualityToYellow(IntPtr ptr)
	{
		int playerId = Details.get_player_a_sn(ptr);
		string playerName = Details.get_player_a(ptr);
		int itemId = Details.get_item_id(ptr);
		int itemQuality = Details.get_item_quality(ptr);
		long itemSn = Details.get_item_sn(ptr);
		
		string itemName = ErrorCodes.GetText(ErrorCodes.ITEM_UNKNOWN);
		ItemReference itemRef = Global.item_mgr.GetReference(itemId);
		if (itemRef != null) 
		{
			itemName = itemRef.Name;
		}
		
		// Chat receives only the equipment link version, built from the name, owner serial number,
		// item serial number and quality narrowed to short.
		string noteTip = string.Format(Global.config.client_strings.EquipYellowQualityHint,
		                               playerName, ChatMiddle.FormatEquipProto(itemName, playerId, itemSn, (short)itemQuality)
		                               );
		
		Chat.AddChatSystemMsg(noteTip);
	}
	
	private static void OnWorldBossFirst(IntPtr ptr)
	{
		string joiningPlayerName = null;
		
		// The world boss activity name is resolved before player A is checked, so this lookup runs
		// even when nothing is posted.
		string activityName = Global.activity_mgr.GetReference((int)ActivityReference.Activity.world_boss).Name;
		string noteTip = null;

		// Without player A, no chat message is added.
		if (Details.has_player_a(ptr)) 
		{
			joiningPlayerName = Details.get_player_a(ptr);
			
			noteTip = string.Format(ErrorCodes.GetText(ErrorCodes.GOT_NUMBER_ONE), joiningPlayerName, activityName);
			Chat.AddChatSystemMsg(noteTip);
		}
	}
}
