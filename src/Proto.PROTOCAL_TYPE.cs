using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	public enum PROTOCAL_TYPE
	{
		STORE = 1,
		ITEM_MAIN = 2,
		EQUIP = 3,
		STARS = 4,
		RELATE = 5,
		STORE_2 = 6,
		TEAM = 7,
		GROUP = 8,
		GROUP_SYNC = 9,
		SKYBOOK = 10,
		HORSE = 11,
		FARM = 12,
		PVP = 13,
		WING = 14,
		ERANK = 15,
		// Login and entering the game (GameLogin and the server stand-in).
		LOGIN = 16,
		ROLE_LIST = 17,
		CREATE_ROLE = 18,
		CREATE_RESULT = 19,
		REMOVE_ROLE = 20,
		ENTER_GAME = 21,
		MAIN_PLAYER_INFO = 22,
		MAIN_PLAYER_BASE = 23,
		MAIN_PLAYER_EXT = 24,
		// In-game traffic dispatched by MainPlayer.Network.cs or sent by MsgPacket.
		GAME_MESSAGE = 25,
		QUEST = 26,
		MAIL = 27,
		MISC = 28,
		SKILL = 29,
		COUNTRY = 30,
		CHAT = 31,
		ACTIVITY = 32,
		DUNGEON = 33,
		TEAM_DUNGEON = 34,
		PRODUCT = 35,
		PAY = 36,
		LOG = 37,
		QUERY_PLAYER = 38,
		// Events about the roles in sight (MainPlayer.Network.cs to ClientRole).
		SYNC_EVENT = 39,
	}
}
