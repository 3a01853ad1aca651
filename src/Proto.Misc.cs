/*
 * Exposes one native Misc message from libproto that carries many different requests and notices.
 * Which kind a message is depends on the int subid, read against the Action or Request numbering.
 * Each kind's data sits either in flat scalar fields on Misc or in a nested part, reached through
 * a get_ call that returns a handle for the matching nested class. Booleans cross as ints and
 * strings come back as UTF-8 bytes. Everything hangs off one handle that lives from Create until
 * Free, so part handles must not be used after the message is freed.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the Misc message handle.
	/// </summary>
	public class Misc
	{
		/// <summary>
		/// Allocates a native message and returns its handle. Part handles later taken from it
		/// through get_set_cd and the like depend on this one, so Free it only after the last of
		/// them is used.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_Misc", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// After this call, neither the message handle nor any part handle taken from it may be
		/// passed to another binding.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_Misc", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		/// <summary>
		/// Clear leaves the handle valid, so one message can be reset and reused for a series of
		/// Parse calls without a Create and Free for each.
		/// </summary>
		[DllImport("libproto", EntryPoint = "clear_Proto_Misc", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// Both handles are passed straight through to the native copy; the managed side does not
		/// touch either one.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_Misc", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf is unmanaged memory holding size bytes, for example from Marshal.AllocHGlobal or a
		/// pinned array. The int status from the native parser is returned unchanged, with no check
		/// here.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// size tells the native writer how many bytes buf can take. The int it returns is passed
		/// back unchanged for the caller to interpret.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Server messages carried in subid; each names the part that holds its data.
		/// </summary>
		public enum Action
		{
			/// <summary>
			/// Every member has an explicit number, and these numbers must equal the subid values
			/// used on the wire. Reordering or inserting members therefore changes no existing
			/// value, but editing a number does.
			/// </summary>
			SetCD = 1,
			ClearCD = 2,
			GuideSet = 3,
			Shortcut = 4,
			Sign = 5,
			SetSoul = 6,
			ExchangeSoul = 7,
			SoulLevelupResult = 8,
			AddDeploy = 9,
			SetDeploy = 10,
			ActiveDataUpdate = 11,
			ActiveValueUpdate = 12,
			ActiveValueClear = 13,
			QueryRankInfoResult = 14,
			RankDigestList = 15,
			AddTitle = 16,
			LevelGiftBag = 17,
			EnterCount = 18,
			/// <summary>
			/// After this member the numbering jumps from 19 to 40, so no member matches 20 through
			/// 39. Casting such a subid to Action gives an unnamed value rather than an exception.
			/// </summary>
			OfflineExpExchanged = 19,
			/// <summary>A new day has begun: server_tick is the server's time.</summary>
			DayChanged = 40,
			/// <summary>The server's time as it passes (server_tick), told while the role is in the game.</summary>
			ServerTime = 41,
		}

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Request numbers overlap Action numbers from 1 upward, so the same subid means
			/// different things depending on direction. For example, 5 is Sign as an Action but
			/// SealSoul as a Request, and 14 is QueryRankInfoResult as an Action but SignIn as a
			/// Request.
			/// </summary>
			TurnSoul = 1,
			UpgradeSoul = 2,
			RiseSoul = 3,
			ObtainSoul = 4,
			SealSoul = 5,
			DeploySoul = 6,
			SpiritDeploy = 7,
			BuyHpBottle = 8,
			UseHpBottle = 9,
			SetGuideFlag = 10,
			QueryRankInfo = 11,
			QueryRankDigest = 12,
			SetShortcut = 13,
			SignIn = 14,
			OfflineExpExchange = 15,
			QuickGetVipCard = 16,
			ReceiveLevelGift = 17,
			ShakeMoneyTree = 18,
			BreakTrap = 19,
			ChooseCamp = 20,
		}

		/// <summary>
		/// subid is a plain int, so callers cast on both sides. set_subid(msg, (int)Request.SignIn)
		/// stores 14, and (Action)get_subid(msg) turns a stored 40 back into DayChanged.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// Returns a handle for use with the Misc.SetCD accessors. It is not a separately created
		/// message, so it never goes to Free.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_set_cd", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_set_cd(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_clear_cd", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_clear_cd(IntPtr obj);

		/// <summary>
		/// Each part getter pairs with the nested class of the same name: get_clear_cd with
		/// ClearCD, get_guide_set with GuideSet, get_sign with Sign, and so on. Passing a part
		/// handle to another class's accessors sends it to a different native entry point.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_guide_set", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_guide_set(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_shortcut", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_shortcut(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_sign", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_sign(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_set_soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_set_soul(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_exchange_soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_exchange_soul(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_set_deploy", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_set_deploy(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_active_data_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_active_data_update(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_active_value_update", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_active_value_update(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_query_rank_info_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_query_rank_info_result(IntPtr obj);

		/// <summary>
		/// The part returned here holds a repeated list. Walk it with RankDigestList.rank_list_size
		/// and get_rank_list on this handle, not on the message handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_rank_digest_list", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_rank_digest_list(IntPtr obj);

		/// <summary>
		/// Unlike MailDigest.get_title, which decodes a string, this get_title returns a part
		/// handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_title", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_title(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_get_level_gift_bag", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_level_gift_bag(IntPtr obj);

		/// <summary>
		/// enter_count is read as a handle, not a number, so its value must be read through
		/// whatever accessors belong to that part.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_enter_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_enter_count(IntPtr obj);

		/// <summary>
		/// server_tick is unsigned 32-bit, and it is the field the DayChanged and ServerTime
		/// notices fill in.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_set_server_tick", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_server_tick(IntPtr obj, uint val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_server_tick", CallingConvention = CallingConvention.Cdecl)]
		public static extern uint get_server_tick(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_offline_data", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_offline_data(IntPtr obj);

		/// <summary>
		/// The native flag is an int. These externs stay private so that callers only deal with the
		/// bool wrappers below.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_set_success", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_success(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_success", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_success(IntPtr obj);
		public static void set_success(IntPtr obj, bool val)
		{
			_set_success(obj, val ? 1 : 0);
		}
		/// <summary>
		/// Only an exact 1 reads as true, so 0, 2 or -1 stored natively all come back false.
		/// </summary>
		public static bool get_success(IntPtr obj)
		{
			return _get_success(obj) == 1;
		}

		/// <summary>
		/// The flat int fields from here on carry request arguments straight to the native side.
		/// The binding applies no range check, so any int, negative ones included, is stored as
		/// given.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_set_soul_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_soul_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_soul_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_soul_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_soul_prop", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_soul_prop(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_soul_prop", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_soul_prop(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_soul_ref", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_soul_ref(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_soul_ref", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_soul_ref(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_deploy_pos", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_deploy_pos(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_deploy_pos", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_deploy_pos(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_bind_soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_bind_soul(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_bind_soul", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_bind_soul(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_one_key", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_one_key(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_one_key", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_one_key(IntPtr obj);
		/// <summary>
		/// Uses the same 1-for-true, 0-for-false convention as success.
		/// </summary>
		public static void set_one_key(IntPtr obj, bool val)
		{
			_set_one_key(obj, val ? 1 : 0);
		}
		public static bool get_one_key(IntPtr obj)
		{
			return _get_one_key(obj) == 1;
		}

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_count(IntPtr obj);

		/// <summary>
		/// Misc's own gat uses a different entry point from GuideSet's gat, so setting one does not
		/// go through the other's setter.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_set_gat", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_gat(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_gat", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_gat(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_reset", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_reset(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_reset", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_reset(IntPtr obj);
		/// <summary>
		/// reset follows the same int-backed bool convention, where only a stored 1 is true.
		/// </summary>
		public static void set_reset(IntPtr obj, bool val)
		{
			_set_reset(obj, val ? 1 : 0);
		}
		public static bool get_reset(IntPtr obj)
		{
			return _get_reset(obj) == 1;
		}

		/// <summary>
		/// RankInfo.Type crosses as its underlying integer. A value cast from a number the enum
		/// does not name passes through unchanged in either direction.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_set_rank_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_rank_type(IntPtr obj, RankInfo.Type val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_rank_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern RankInfo.Type get_rank_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_rank_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_rank_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_rank_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_rank_count(IntPtr obj);

		/// <summary>
		/// index, id and type here are fields of the Misc message itself and are separate from the
		/// same-named fields of the Shortcut part.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_set_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_double_rate", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_double_rate(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_double_rate", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_double_rate(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_card_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_card_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_card_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_card_type(IntPtr obj);

		/// <summary>
		/// This level is a field of Misc itself. SetDeploy has its own level with its own presence
		/// check.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_Misc_set_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_camp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_camp(IntPtr obj);

		/// <summary>
		/// Although it sits after the scalar fields, this is a part getter like get_set_cd and
		/// pairs with the SoulLevelupResult class.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_Misc_get_soul_levelup_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_soul_levelup_result(IntPtr obj);

		/// <summary>
		/// Bindings for the ClearCD part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class ClearCD
		{
			/// <summary>
			/// Entry points here all begin Proto_Misc_ClearCD_, so these calls expect the handle
			/// from get_clear_cd rather than the message handle.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_ClearCD_set_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_ClearCD_get_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_type(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the SetCD part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class SetCD
		{
			/// <summary>
			/// SetCD's type, kind and cd are three independent ints; the binding relates none of
			/// them to the others.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetCD_set_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetCD_get_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Misc_SetCD_set_kind", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_kind(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetCD_get_kind", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_kind(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Misc_SetCD_set_cd", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_cd(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetCD_get_cd", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_cd(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the GuideSet part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class GuideSet
		{
			/// <summary>
			/// Expects the handle from get_guide_set, not the message handle whose own gat has
			/// separate accessors.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_GuideSet_set_gat", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_gat(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_GuideSet_get_gat", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_gat(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the Shortcut part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class Shortcut
		{
			/// <summary>
			/// index, type and id on a Shortcut part are set and read one by one, with no ordering
			/// needed between the calls.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_Shortcut_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_Shortcut_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Misc_Shortcut_set_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_Shortcut_get_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_type(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Misc_Shortcut_set_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_Shortcut_get_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_id(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the Sign part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class Sign
		{
			[DllImport("libproto", EntryPoint = "Proto_Misc_Sign_set_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_count(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_Sign_get_count", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_count(IntPtr obj);

			/// <summary>
			/// is_today is an int on the native side, wrapped below so that only a stored 1 reads
			/// as true.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_Sign_set_is_today", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_is_today(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_Sign_get_is_today", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_is_today(IntPtr obj);
			public static void set_is_today(IntPtr obj, bool val)
			{
				_set_is_today(obj, val ? 1 : 0);
			}
			public static bool get_is_today(IntPtr obj)
			{
				return _get_is_today(obj) == 1;
			}
		}

		/// <summary>
		/// Bindings for the SetSoul part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class SetSoul
		{
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetSoul_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetSoul_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			/// <summary>
			/// SetSoul has no setter for soul. has_soul reports whether the soul is present, and it
			/// is converted to bool with the same exact-1 rule.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetSoul_has_soul", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_soul(IntPtr obj);
			public static bool has_soul(IntPtr obj)
			{
				return _has_soul(obj) == 1;
			}
			/// <summary>
			/// The handle returned belongs to the message, like the other part handles, and is
			/// never given to Free.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetSoul_get_soul", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_soul(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the ExchangeSoul part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class ExchangeSoul
		{
			/// <summary>
			/// index1 and index2 are two independent ints, and nothing here orders or compares
			/// them.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_ExchangeSoul_set_index1", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index1(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_ExchangeSoul_get_index1", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index1(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Misc_ExchangeSoul_set_index2", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index2(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_ExchangeSoul_get_index2", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index2(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the SoulLevelupResult part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class SoulLevelupResult
		{
			[DllImport("libproto", EntryPoint = "Proto_Misc_SoulLevelupResult_set_result", CallingConvention = CallingConvention.Cdecl)]
			private static extern void _set_result(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_SoulLevelupResult_get_result", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _get_result(IntPtr obj);
			/// <summary>
			/// result is stored as 1 or 0, and get_result reads true only for a stored 1.
			/// </summary>
			public static void set_result(IntPtr obj, bool val)
			{
				_set_result(obj, val ? 1 : 0);
			}
			public static bool get_result(IntPtr obj)
			{
				return _get_result(obj) == 1;
			}
		}

		/// <summary>
		/// Bindings for the SetDeploy part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class SetDeploy
		{
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetDeploy_set_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetDeploy_get_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_pos(IntPtr obj);

			/// <summary>
			/// has_level reports presence separately from the value. Check it first when it matters
			/// whether a level was supplied, since get_level returns an int either way.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetDeploy_has_level", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_level(IntPtr obj);
			public static bool has_level(IntPtr obj)
			{
				return _has_level(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetDeploy_set_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetDeploy_get_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_level(IntPtr obj);

			/// <summary>
			/// The spirit field has its own presence flag, read the same way as has_level.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetDeploy_has_spirit", CallingConvention = CallingConvention.Cdecl)]
			private static extern int _has_spirit(IntPtr obj);
			public static bool has_spirit(IntPtr obj)
			{
				return _has_spirit(obj) == 1;
			}
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetDeploy_set_spirit", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_spirit(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_SetDeploy_get_spirit", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_spirit(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the ActiveDataUpdate part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class ActiveDataUpdate
		{
			/// <summary>
			/// The C# name active_options_size differs from the native entry point
			/// size_active_options. Only EntryPoint decides which native function runs, so renaming
			/// the method is harmless but editing the string breaks the binding.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveDataUpdate_size_active_options", CallingConvention = CallingConvention.Cdecl)]
			public static extern int active_options_size(IntPtr obj);
			/// <summary>
			/// Returns the handle of a newly appended element, to be filled through the
			/// ActiveOption setters. The handle belongs to the message, so it is not freed
			/// separately.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveDataUpdate_add_active_options", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_active_options(IntPtr obj);
			/// <summary>
			/// index counts from 0, so for a list where active_options_size returns 3, the valid
			/// indexes are 0, 1 and 2.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveDataUpdate_get_active_options", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_active_options(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the ActiveOption part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class ActiveOption
		{
			/// <summary>
			/// type_id and value are plain ints, stored independently of each other.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveOption_set_type_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type_id(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveOption_get_type_id", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_type_id(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveOption_set_value", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_value(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveOption_get_value", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_value(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the ActiveValueUpdate part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class ActiveValueUpdate
		{
			/// <summary>
			/// active_used is the only field of this part.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveValueUpdate_set_active_used", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_active_used(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_ActiveValueUpdate_get_active_used", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_active_used(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the QueryRankInfoResult part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class QueryRankInfoResult
		{
			/// <summary>
			/// The type here goes to this part's own entry point and is separate from
			/// Misc.set_rank_type on the message.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_QueryRankInfoResult_set_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type(IntPtr obj, RankInfo.Type val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_QueryRankInfoResult_get_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern RankInfo.Type get_type(IntPtr obj);

			/// <summary>
			/// group_rank and rank_info are two separate repeated lists, each with its own size,
			/// add and get. An index valid for one says nothing about the other's length.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_QueryRankInfoResult_size_group_rank", CallingConvention = CallingConvention.Cdecl)]
			public static extern int group_rank_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Misc_QueryRankInfoResult_add_group_rank", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_group_rank(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Misc_QueryRankInfoResult_get_group_rank", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_group_rank(IntPtr obj, int index);

			[DllImport("libproto", EntryPoint = "Proto_Misc_QueryRankInfoResult_size_rank_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern int rank_info_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Misc_QueryRankInfoResult_add_rank_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_rank_info(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Misc_QueryRankInfoResult_get_rank_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_rank_info(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the RankDigestList part of a Misc message; its handle is owned by the parent message.
		/// </summary>
		public class RankDigestList
		{
			[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_set_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_type(IntPtr obj, RankInfo.Type val);
			[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_get_type", CallingConvention = CallingConvention.Cdecl)]
			public static extern RankInfo.Type get_type(IntPtr obj);

			/// <summary>
			/// Follows the same size, add and index pattern as the lists above; size_rank_list
			/// gives the upper bound for get_rank_list.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_size_rank_list", CallingConvention = CallingConvention.Cdecl)]
			public static extern int rank_list_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_add_rank_list", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_rank_list(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_get_rank_list", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_rank_list(IntPtr obj, int index);

			/// <summary>
			/// Bindings for the RankDigest part of a RankDigestList message; its handle is owned by the parent message.
			/// </summary>
			public class RankDigest
			{
				/// <summary>
				/// sn here is a 32-bit int, narrower than the long sn of MailDigest.
				/// </summary>
				[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_RankDigest_set_sn", CallingConvention = CallingConvention.Cdecl)]
				public static extern void set_sn(IntPtr obj, int val);
				[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_RankDigest_get_sn", CallingConvention = CallingConvention.Cdecl)]
				public static extern int get_sn(IntPtr obj);

				/// <summary>
				/// The name goes out as a UTF-16 wide-string pointer that the runtime marshals for
				/// the duration of the call.
				/// </summary>
				[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_RankDigest_set_name", CallingConvention = CallingConvention.Cdecl)]
				public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
				[DllImport("libproto", EntryPoint = "Proto_Misc_RankDigestList_RankDigest_get_name", CallingConvention = CallingConvention.Cdecl)]
				private static extern IntPtr _get_name(IntPtr obj, ref int len);
				/// <summary>
				/// Works like MailDigest.get_sender_name. The native call fills len with a byte
				/// count, and exactly that many bytes are copied into a managed array and decoded
				/// as UTF-8. With len 0, the array is empty and the copy moves nothing.
				/// </summary>
				public static string get_name(IntPtr obj)
				{
					int len = 0;
					IntPtr p = _get_name(obj, ref len);
					byte[] bs = new byte[len];
					Marshal.Copy(p, bs, 0, len);
					return System.Text.Encoding.UTF8.GetString(bs);
				}
			}
		}
	}
}
