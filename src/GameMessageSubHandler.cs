/*
 * Dispatches a second group of broadcast sub-types in the same way. Execute routes the native
 * pointer to a handler, which reads fields through Details, resolves ids through reference
 * managers or config arrays, fills a template and shows it as a rolling prompt. Several handlers
 * return before showing anything when a reference is missing or an index falls outside a config
 * array. Others fall back to ITEM_UNKNOWN or COMMON_NONE text and still show the message. Many
 * handlers also copy the text into the chat system channel. The two equipment handlers send chat a
 * variant in which the item name becomes a link built by ChatMiddle.FormatEquipProto.
 * GroupMessageProcessor takes the same arguments, but its Execute only copies the sub-type into a
 * local.
 */
using System;
using static Proto;
using Details = Proto.GameMessage.Details;



/// <summary>
/// 广播信息_子事件_全部服务器
/// </summary>
public class FrequenceSubMessageProcessor
{
	/// <summary>
	/// Sub-types missing from this switch are ignored.
	/// </summary>
	public static void Execute(GameMessage.SubType subType, IntPtr ptr)
	{
		switch (subType) {
		case GameMessage.SubType.item_obtained:
			OnItemObtained(ptr);
			break;
		case GameMessage.SubType.money_tree:
			OnShakedMoneyTree(ptr);
			break;
		case GameMessage.SubType.kill_player:
			OnKillPlayer(ptr);
			break;
		case GameMessage.SubType.kill_boss_npc:
			OnKillBossNpc(ptr);
			break;
		case GameMessage.SubType.question_all_right:
			OnQuestionAllRight(ptr);
			break;
		case GameMessage.SubType.title_obtain_gold:
			OnObtainGoldTitle(ptr);
			break;
		case GameMessage.SubType.equip_star_to_100:
			OnEquipStarTo100(ptr);
			break;
		case GameMessage.SubType.equip_quality_to_perfectyellow:
			OnEquipQualityToPerfectYellow(ptr);
			break;
		case GameMessage.SubType.vip_level_up:
			OnVipLevelUp(ptr);
			break;
		case GameMessage.SubType.skybook_level_max:
			OnSkyBookLevelMax(ptr);
			break;
		case GameMessage.SubType.provender_intercept:
			OnProvender(ptr);
			break;
		case GameMessage.SubType.provender_escort:
			OnEscort(ptr);
			break;
		case GameMessage.SubType.group_territory_occupy:
			OnGroupTerritory(ptr);
			break;
		case GameMessage.SubType.horse_advance:
			OnHorseAdvance(ptr);
			break;
		case GameMessage.SubType.obtain_soul:
			OnObtainSoul(ptr);
			break;
		case GameMessage.SubType.wing_advance:
			OnWingAdvance(ptr);
			break;
		case GameMessage.SubType.country_war_begin:
			OnCountryWarBegin(ptr);
			break;
		case GameMessage.SubType.country_war_end:
			OnCountryWarEnd(ptr);
			break;
		case GameMessage.SubType.country_war_op_die:
			OnCountryWarOpDie(ptr);
			break;
		case GameMessage.SubType.country_war_crystal_die:
			OnCountryWarCrystalDie(ptr);
			break;
		case GameMessage.SubType.god_weapon_levelup:
			OnGodWeaponLevelUp(ptr);
			break;
		}
	}


	private static void OnCountryWarBegin(IntPtr ptr) 
	{
		int campA = Details.get_player_a_camp(ptr);
		int campB = Details.get_player_b_camp(ptr);
		
		// Both camp ids are rendered with GlobalFun.GetCampColorName and formatted through
		// ErrorCodes rather than client_strings.
		string noteTip = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_BEGIN_SUB_EVENT, 
		                                          GlobalFun.GetCampColorName(campA),
		                                          GlobalFun.GetCampColorName(campB));
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		Chat.AddChatSystemMsg(noteTip);
	}

	private static void OnCountryWarEnd(IntPtr ptr) 
	{
		int campA = Details.get_player_a_camp(ptr);
		int campB = Details.get_player_b_camp(ptr);
		int param = Details.get_param(ptr);
		
		string noteTip = string.Empty;
		
		// param encodes the winner as camp id plus one. For example, with campA 0 and campB 1, a
		// param of 2 announces camp B, while 0 or any other unmatched value is treated as a draw
		// naming both camps.
		if (param == campA + 1) 
		{
			noteTip = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_END_SUB_EVENT, GlobalFun.GetCampColorName(campA));
		} 
		else if (param == campB + 1) 
		{
			noteTip = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_END_SUB_EVENT, GlobalFun.GetCampColorName(campB));
		} 
		else 
		{
			noteTip = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_END_DRAW_SUB_EVENT, 
			                                   GlobalFun.GetCampColorName(campA),
			                                   GlobalFun.GetCampColorName(campB));
		}

		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		Chat.AddChatSystemMsg(noteTip);
	}

	private static void OnCountryWarOpDie(IntPtr ptr) 
	{
		// Here param is the camp, rendered uncoloured by CampType.GetCampName. Player A is the
		// killer and player B the one killed.
		int camp = Details.get_param(ptr);
		string killerName = Details.get_player_a(ptr);
		string beKilledName = Details.get_player_b(ptr);
		
		string campName = CampType.GetCampName(camp);
		string noteTip = string.Format(Global.config.client_strings.CountryWarOPDieTip, campName, killerName, beKilledName);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		Chat.AddChatSystemMsg(noteTip);
	}

	private static void OnCountryWarCrystalDie(IntPtr ptr) 
	{
		string killerName = Details.get_player_a(ptr);
		// param is the camp whose crystal fell; the killer fills slot {0} and the camp name fills
		// slot {1}.
		int beKilledCamp = Details.get_param(ptr);
		
		string campName = CampType.GetCampName(beKilledCamp);
		string noteTip = string.Format(Global.config.client_strings.CountryWarCrystalDieTip, killerName, campName);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		Chat.AddChatSystemMsg(noteTip);
	}

	private static void OnGodWeaponLevelUp(IntPtr ptr) 
	{
		string playerName = Details.get_player_a(ptr);
		int godWeaponId = Details.get_item_id(ptr);
		
		// An unknown weapon id drops the message before the step is read.
		GodWeaponReference godWeaponRef = Global.godweapon_mgr.GetReference(godWeaponId);
		
		if (godWeaponRef == null) 
		{
			return;
		}
		
		int step = Details.get_param(ptr);
		// Steps map onto consecutive ErrorCodes starting at STEP_1. Step 1 gives STEP_1 and step 3
		// gives STEP_1 + 2, so the step codes must stay contiguous.
		string stepStr = ErrorCodes.GetText(ErrorCodes.STEP_1 + step - 1);
		
		string noteTip = string.Format(Global.config.client_strings.GodWeaponAdvance, playerName, godWeaponRef.Name, stepStr);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		Chat.AddChatSystemMsg(noteTip);
	}

	private static void OnWingAdvance(IntPtr ptr) 
	{
		string playerName = Details.get_player_a(ptr);
		int wingId = Details.get_param(ptr);
		
		// wingId indexes apprConfig directly, so it is bounds-checked first. A negative id, or one
		// equal to the array length, shows nothing.
		if (wingId < 0 || wingId >= Global.config.wing_config.apprConfig.Length) 
		{
			return;
		}
		
		string wingName = Global.config.wing_config.apprConfig[wingId].wing_name;
		string noteTip = string.Format(Global.config.client_strings.WingAdvance, playerName, wingName);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		Chat.AddChatSystemMsg(noteTip);
	}

	private static void OnObtainSoul(IntPtr ptr) 
	{
		// Unlike most handlers, the name comes from player B and the soul id from item_id. The
		// soul's star and name fill slots {1} and {2}.
		string playerName = Details.get_player_b(ptr);
		int soul = Details.get_item_id(ptr);
		
		SoulReference soulRef = Global.soul_mgr.GetReference(soul);
		if (soulRef == null) 
		{
			return;
		}
		
		string noteTip = Global.config.client_strings.ObtainSoulHint;
		noteTip = string.Format(noteTip, playerName, soulRef.Star, soulRef.Name);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
	}

	private static void OnHorseAdvance(IntPtr ptr) 
	{
		string playerName = Details.get_player_a(ptr);
		int oldHorse = Details.get_param(ptr);
		int newHorse = Details.get_param2(ptr);
		
		// Both horse indexes must fall inside the horses array. If either is out of range, the
		// whole message is dropped. With 5 horses, a new index of 5 shows nothing even when the
		// old index is valid.
		if (oldHorse < 0 || oldHorse >= Global.config.horse_avatar.horses.Length) 
		{
			return;
		}
		
		string oldHorseName = Global.config.horse_avatar.horses[oldHorse].horse_name;
		
		if (newHorse < 0 || newHorse >= Global.config.horse_avatar.horses.Length) 
		{
			return;
		}
		
		string newHorseName = Global.config.horse_avatar.horses[newHorse].horse_name;
		
		string noteTip = string.Format(Global.config.client_strings.HorseAdvance, playerName, oldHorseName, newHorseName);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
	}

	private static void OnItemObtained(IntPtr ptr)
	{
		int fromType = Details.get_param(ptr);
		string playerName = Details.get_player_b(ptr);
		int itemId = Details.get_item_id(ptr);
		// With no item reference, the name stays as ITEM_UNKNOWN text and the quality stays 0, so
		// the prompt is still shown.
		string itemName = ErrorCodes.GetText(ErrorCodes.ITEM_UNKNOWN);
		ItemReference itemRef = Global.item_mgr.GetReference(itemId);
		int itemQuality = 0;
		if (itemRef != null) 
		{
			itemName = itemRef.Name;
			itemQuality = itemRef.Quality;
		}
		
		string fromTypeStr = GetItemFromTypeStr(fromType);

		// GetColorByQulityEn colours the name by quality. The source text fills slot {1} and is
		// empty for any source other than SoulTemple.
		string noteTip = string.Format(Global.config.client_strings.ObtainSpecialItem, playerName, fromTypeStr, ItemReference.GetColorByQulityEn(itemQuality, itemName));
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		// Only SoulTemple pickups are also copied into chat.
		if ((Proto.Log.ItemLog.Type)fromType == Proto.Log.ItemLog.Type.SoulTemple) 
		{
			Chat.AddChatSystemMsg(noteTip);
		}
	}

	/// <summary>
	/// Returns an empty string for every source type except SoulTemple. For SoulTemple, the
	/// COMMON_SOUL_TEMPLE text is wrapped in the COMMON_AT_AREA format.
	/// </summary>
	private static string GetItemFromTypeStr(int fromType)
	{
		string itemFromPrefix = string.Empty;
		switch ((Proto.Log.ItemLog.Type)fromType) 
		{
		case Proto.Log.ItemLog.Type.SoulTemple:
			itemFromPrefix = ErrorCodes.GetText(ErrorCodes.COMMON_SOUL_TEMPLE);
			break;
		default:
			break;
		}
		
		// The empty check keeps the COMMON_AT_AREA wrapper from being applied to an empty prefix.
		if (string.Empty != itemFromPrefix) 
		{
			itemFromPrefix = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_AT_AREA), itemFromPrefix);
		}
		return itemFromPrefix;
	}

	private static void OnKillBossNpc(IntPtr ptr)
	{
		string killerName = Details.get_player_a(ptr);
		// Player B holds the NPC name here, and the map id comes from its own field. An unknown
		// map drops the message.
		string npcName = Details.get_player_b(ptr);
		int mapId = Details.get_map_id(ptr);
		
		MapReference mapRef = Global.mapr_mgr.GetReference(mapId);
		
		if (mapRef == null) 
		{
			return;
		}

		string noteTip = string.Format(Global.config.client_strings.KillBossNpcHint, killerName, mapRef.Name, npcName);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		Chat.AddChatSystemMsg(noteTip);
	}

	private static void OnSkyBookLevelMax(IntPtr ptr)
	{
		int skyBookId = Details.get_param(ptr);
		
		SkyBookReference skyRef = Global.skybook_mgr.GetReference(skyBookId);
		
		if (skyRef == null) 
		{
			return;
		}
		
		string bossName = Details.get_player_a(ptr);
		
		// The quality colour string from GetColorStrByQulity fills its own slot {1}, ahead of the
		// sky book name in slot {2}.
		string noteTip  = string.Format(Global.config.client_strings.SkyBookLevelupMax,
		                                bossName, ItemReference.GetColorStrByQulity(skyRef.Quality), skyRef.Name);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		Chat.AddChatSystemMsg(noteTip);
	}

	private static void OnVipLevelUp(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int vipLevel = Details.get_param(ptr);
		
		// The VIP level from param fills slot {1}.
		string noteTip = string.Format(Global.config.client_strings.VipLevelUp, playerName, vipLevel);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		Chat.AddChatSystemMsg(noteTip);
	}
	
	private static void OnEquipQualityToPerfectYellow(IntPtr ptr)
	{
		int playerId = Details.get_player_a_sn(ptr);
		string playerName = Details.get_player_a(ptr);
		int itemId = Details.get_item_id(ptr);
		// Quality comes from the message rather than the item reference, so the colour follows
		// this particular item.
		int itemQuality = Details.get_item_quality(ptr);
		long itemSn = Details.get_item_sn(ptr);
		
		string itemName = ErrorCodes.GetText(ErrorCodes.ITEM_UNKNOWN);
		ItemReference itemRef = Global.item_mgr.GetReference(itemId);
		if (itemRef != null) 
		{
			itemName = itemRef.Name;
		}
		
		string noteTip = string.Format(Global.config.client_strings.EquipPerfectYellowQualityHint, playerName, ItemReference.GetColorByQulityEn(itemQuality, itemName));
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		
		// The same template is formatted twice. The prompt gets the coloured plain name, while
		// chat gets an equipment link built from the name, the owner's serial number, the item
		// serial number and the quality narrowed to short.
		string chatTip = string.Format(Global.config.client_strings.EquipPerfectYellowQualityHint, 
		                               playerName, ChatMiddle.FormatEquipProto(itemName, playerId, itemSn, (short)itemQuality));

		Chat.AddChatSystemMsg(chatTip);
	}

	private static void OnEquipStarTo100(IntPtr ptr)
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
		
		// Built like the perfect yellow handler, but with EquipEnchLevelTo100Hint for both the
		// prompt and the chat text.
		string noteTip = string.Format(Global.config.client_strings.EquipEnchLevelTo100Hint, playerName, ItemReference.GetColorByQulityEn(itemQuality, itemName));
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		string chatTip = string.Format(Global.config.client_strings.EquipEnchLevelTo100Hint,
		                               playerName, ChatMiddle.FormatEquipProto(itemName, playerId, itemSn, (short)itemQuality));
		Chat.AddChatSystemMsg(chatTip);
	}
	
	private static void OnShakedMoneyTree(IntPtr ptr)
	{
		// Without money tree config, nothing is shown. Otherwise its Tips string is used as a
		// template whose slot {0} takes player A's name.
		if (Global.config.money_tree == null) 
		{
			return;
		}

		string playerName = Details.get_player_a(ptr);
		string note = null;

		note = Global.config.money_tree.Tips;		
		GameMessgeUI.ShowPromptRoll(string.Format(note, playerName), 1.0f, 1.0f, 1.0f);
	}

	private static void OnProvender(IntPtr ptr)
	{
		string playerAName = Details.get_player_a(ptr);
		string playerBName = Details.get_player_b(ptr);
		int provId = Details.get_param(ptr);

		// The trace records all three fields before the lookup, so an unknown provender id still
		// leaves a log entry.
		LOG.Trace("[GameMessageUI] 拦截粮车公告: playerA={0}, playerB={1}, prov_id={2}", playerAName, playerBName, provId);
		// Provender data is looked up through ActivityData rather than Global. A null result is
		// only logged, and no prompt is shown.
		ProvenderInfoConfig provConfig = ActivityData.Instance.GetProvenderInfoConfig(provId);

		if (provConfig != null) 
		{
			string noteTip = string.Format(ErrorCodes.GetText(ErrorCodes.PROVENDER_INTERCEPT_NOTE), playerAName, playerBName, provConfig.Name);
			GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		}
		else 
		{
			LOG.Trace("[GameMessageUI] OnProvender(IntPtr ptr) provConfig=null");
		}
	}
	
	private static void OnEscort(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		int provId = Details.get_param(ptr);
		
		
		ProvenderInfoConfig provConfig = ActivityData.Instance.GetProvenderInfoConfig(provId);
		
		if (provConfig != null) 
		{
			// The quality colour string is prefixed directly to the name here, not passed as a
			// separate slot as OnSkyBookLevelMax does.
			string provName = ItemReference.GetColorStrByQulity(provConfig.Quality) + provConfig.Name;
			string noteTip = string.Format(ErrorCodes.GetText(ErrorCodes.PROVENDER_PLAYER_START_ESCORT), playerName, provName);
			GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
		}
		else 
		{
			LOG.Trace("[GameMessageUI] OnEscort(IntPtr ptr) provConfig=null");
		}
		
	}
	
	public static void OnGroupTerritory(IntPtr ptr)
	{
		string playerName = Details.get_player_a(ptr);
		string bossName = Details.get_player_b(ptr);
		// Here the map id comes from param rather than the map_id field, and player B supplies the
		// boss name.
		int mapId = Details.get_param(ptr);
		
		MapReference mapRef = Global.mapr_mgr.GetReference(mapId);
		
		if (mapRef == null) 
		{
			return;
		}

		string noteTip = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_TERRITORY_ANNOUNCED),
		                               playerName, bossName, mapRef.Name);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
	}
	
	private static void OnKillPlayer(IntPtr ptr)
	{
		string killerName = Details.get_player_a(ptr);
		string victimName = Details.get_player_b(ptr);
		int mapId = Details.get_map_id(ptr);
		
		MapReference mapRef = Global.mapr_mgr.GetReference(mapId);
		
		if (mapRef == null) 
		{
			return;
		}

		// The killer fills slot {0}, the map name slot {1} and the victim slot {2}.
		string noteTip = string.Format(Global.config.client_strings.KillPlayerHint,
		                               killerName, mapRef.Name, victimName);
		
		GameMessgeUI.ShowPromptRoll(noteTip, 1.0f, 1.0f, 1.0f);
	}
	
	private static void OnQuestionAllRight(IntPtr ptr)
	{
		string joiningPlayerName = string.Empty;
		// A message without player A shows nothing.
		if (Details.has_player_a(ptr)) 
		{
			joiningPlayerName = Details.get_player_a(ptr);
			
			string noteCommonTip = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_ANSWER_ALL), joiningPlayerName);
			GameMessgeUI.ShowPromptRoll(noteCommonTip, true, 1.0f, 1.0f, 1.0f);
		}

	}

	private static void OnObtainGoldTitle(IntPtr ptr)
	{
		// An unknown title id leaves the COMMON_NONE text as the title name, and the message is
		// still shown.
		string titleName = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
		string playerName = Details.get_player_a(ptr);
		int titleid = Details.get_param(ptr);

		TitleReference titleRef = Global.title_mgr.GetReference(titleid);
		if (titleRef != null)
		{
			 titleName = titleRef.Name;
		}


		string noteTip = string.Format(Global.config.client_strings.TitleGetGoldHint, playerName, titleName);

        GameMessgeUI.ShowPromptRoll(noteTip, true, 1.0f, 1.0f, 1.0f);
	}
}

/// <summary>
/// 广播信息_子事件_本服务器
/// </summary>
public class GroupMessageProcessor
{
	public static void Execute(GameMessage.SubType subType, IntPtr ptr)
	{
		GameMessage.SubType st = subType;
	}
}
