/*
 * Declares the static native calls for the C2SDungeon message, which carries traffic in both
 * directions. A client request sets subid from Request and fills the fields that request uses,
 * while a server message sets subid from Action. Every call takes the IntPtr from Create and acts
 * on native memory, so the order is Create, then set or Parse, then Serialize or get, then Free.
 * Boolean fields pass through private int externs behind wrappers that map true to 1. The two
 * award lists are repeated int fields, each with its own size, add and index calls.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SDungeon message handle: the dungeon, arena and activity-map requests (PROTOCAL_TYPE.DUNGEON).
	/// </summary>
	public class C2SDungeon
	{
		/// <summary>
		/// Makes a fresh handle, which must be freed exactly once when done.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_C2SDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// After this, no getter or setter may be called on the handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_C2SDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		/// <summary>
		/// Leaves the handle alive, so it can be reused for the next message.
		/// </summary>
		[DllImport("libproto", EntryPoint = "clear_Proto_C2SDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SDungeon", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must point to unmanaged memory holding size bytes, so a byte[] has to be pinned or
		/// copied out first. The int result is returned exactly as the native side gives it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Writes into a buffer that the caller allocates and sizes with size.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Request runs from 1 to 39 with no gaps. Each value goes in through set_subid as a
			/// plain int, for example (int)Request.EnterDungeon is 22.
			/// </summary>
			BloodyBattle = 1,
			JumpFirstDungeon = 2,
			DungeonTurnCard = 3,
			WarlordsData = 4,
			WarlordsEnter = 5,
			WarlordsRank = 6,
			GroupDungeon = 7,
			GroupTerritoryInfo = 8,
			GroupTerritoryAward = 9,
			EnterGroupTerritory = 10,
			GroupTerritoryRank = 11,
			AresTowerSelfRank = 12,
			AresTowerRankList = 13,
			ImperialContestSummary = 14,
			ImperialContestMedalDaily = 15,
			ImperialContestMedalWeek = 16,
			ImperialContestTryoutRank = 17,
			ImperialContestKnockout = 18,
			ImperialContestEnter = 19,
			Relive = 20,
			EchoOtherReliveInvite = 21,
			EnterDungeon = 22,
			WipeDungeon = 23,
			ImmediateWipeDungeon = 24,
			RefuseInvite = 25,
			ExitDungeon = 26,
			BattleFieldMatch = 27,
			BattleFieldMatchCancel = 28,
			BuyAndUseItemInKingDefence = 29,
			WorldBossEnter = 30,
			WorldBossRankList = 31,
			OfflineArenaInfo = 32,
			OfflineArenaFight = 33,
			OfflineArenaGetAward = 34,
			OfflineArenaRank = 35,
			OnlineHook = 36,
			PalaceTreasureDungeon = 37,
			RidingAloneSelfRank = 38,
			RidingAloneRankList = 39,
		}

		/// <summary>
		/// Server messages carried in subid (World): a map's state (id: the map index, type: the state),
		/// the dungeon's end (type: the result window; result, exp, money and the items award_id/award_count)
		/// and a turned card (owner_sn, id: the item, count, is_vip).
		/// </summary>
		public enum Action
		{
			/// <summary>
			/// Action numbers overlap Request numbers. Subid 2 means DungeonFinished on a server
			/// message but JumpFirstDungeon on a client request, so the direction decides which
			/// enum applies.
			/// </summary>
			MapState = 1,
			DungeonFinished = 2,
			/// <summary>
			/// Because id names a map under MapState and an item under DungeonCardResult, code must
			/// check subid before reading id.
			/// </summary>
			DungeonCardResult = 3,
		}

		/// <summary>
		/// count is shared by several kinds of message, so its meaning follows subid.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// The native side stores is_vip as an int. The public wrappers below turn it into a bool.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_is_vip", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_is_vip(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_is_vip", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_is_vip(IntPtr obj);
		/// <summary>
		/// Sends true as 1 and false as 0.
		/// </summary>
		public static void set_is_vip(IntPtr obj, bool val)
		{
			_set_is_vip(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Only a stored 1 reads as true; 0, 2 or any other value reads as false.
		/// </summary>
		public static bool get_is_vip(IntPtr obj)
		{
			return _get_is_vip(obj) == 1;
		}

		/// <summary>
		/// dungeon_id and id are separate fields, and setting one leaves the other untouched.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_dungeon_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_dungeon_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_dungeon_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_dungeon_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_item_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_index(IntPtr obj);

		/// <summary>
		/// accept is another int-backed flag with the same 1/0 mapping.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_accept", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_accept(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_accept", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_accept(IntPtr obj);
		public static void set_accept(IntPtr obj, bool val)
		{
			_set_accept(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Uses the same rule as get_is_vip: only exactly 1 reads as true.
		/// </summary>
		public static bool get_accept(IntPtr obj)
		{
			return _get_accept(obj) == 1;
		}

		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_npc_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_npc_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_npc_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_npc_sn(IntPtr obj);

		/// <summary>
		/// wipe_count is a plain int with no range check on this side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_wipe_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_wipe_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_wipe_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_wipe_count(IntPtr obj);

		/// <summary>
		/// owner_sn, target_sn and target_rank are plain ints copied by value.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_owner_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_owner_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_owner_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_owner_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_target_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_target_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_target_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_target_sn(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_target_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_target_rank(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_target_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_target_rank(IntPtr obj);

		/// <summary>
		/// type's meaning follows subid, so read subid first.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_result(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_result(IntPtr obj);

		/// <summary>
		/// exp and money are signed 32-bit, so a value above int.MaxValue (2147483647) cannot be
		/// carried.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_exp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_exp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_set_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_money(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_money(IntPtr obj);

		/// <summary>
		/// award_id is a repeated int field. award_id_size gives the count, add_award_id appends
		/// one value, and get_award_id reads by index. Unlike add_candidates, appending a scalar
		/// takes the value directly and returns nothing.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_size_award_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int award_id_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_add_award_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_award_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_award_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_award_id(IntPtr obj, int index);

		/// <summary>
		/// award_count keeps its own length, and adding to award_id does not grow it. After two
		/// add_award_id calls and one add_award_count call, the sizes are 2 and 1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_size_award_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int award_count_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_add_award_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_award_count(IntPtr obj, int val);
		/// <summary>
		/// Index only within award_count_size, which may differ from award_id_size.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SDungeon_get_award_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_award_count(IntPtr obj, int index);
	}
}
