/*
 * Static P/Invoke bindings over one native C2SActivity message, whose fields are reached only
 * through IntPtr handles. The int subid says which kind the message is, a client Request or a
 * server Action, and so which of the many optional fields and parts below carry data. Parts such
 * as CostAmount, SoulTemple, FeteHistory and FlagInfo are handles fetched from a parent getter and
 * then passed to the nested class of the same name. String getters copy native UTF-8 bytes into a
 * managed string, and bool fields travel as the ints 1 and 0.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SActivity message handle.
	/// </summary>
	public class C2SActivity
	{
		/// <summary>
		/// Create returns the top-level handle that every other binding in this class takes as obj.
		/// It pairs with Free below.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_C2SActivity", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_C2SActivity", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_C2SActivity", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// CopyFrom(obj, from) copies into obj from from. Both arguments are C2SActivity handles,
		/// since the entry point is specific to this message type.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SActivity", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// As with ActiveData, buf is unmanaged memory of size bytes and the int result is passed
		/// through unchanged. After a parse, get_subid tells which enum to read the message with.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Serialize writes into a buffer the caller supplies, of size bytes. The int result comes
		/// back from libproto unchanged, so callers must read it by libproto's own convention.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Server messages carried in subid; each names the part that holds its data.
		/// </summary>
		public enum Action
		{
			/// <summary>
			/// These values travel as plain ints through set_subid and get_subid. Convert with
			/// (int)Action.SoulTemple or with (Action)get_subid(obj).
			/// </summary>
			SoulTemple = 1,
			CostAmount = 2,
			TLVipLvUpAward = 3,
			// The activities' data (ActivityData), routed by MainPlayer.Network.cs.
			RidingAlone = 4,
			/// <summary>
			/// RidingAloneRank and AresTowerRank both put their ranking in the part returned by
			/// get_riding_rank.
			/// </summary>
			RidingAloneRank = 5,
			AresTower = 6,
			AresTowerRank = 7,
			LevelFundFlag = 8,
			SoulLevelupFlag = 9,
			EquipValFlag = 10,
			FightValFlag = 11,
			ConsumeIngotFlag = 12,
			OnlineGiftCount = 13,
			OnlineGiftAwarded = 14,
			ContestScore = 15,
			ContestRemainTime = 16,
			WarlordOpen = 17,
			WarlordScore = 18,
			KingDefence = 19,
			KingDefenceWave = 20,
			WorldBoss = 21,
			WorldBossRank = 22,
			GroupDungeon = 23,
			TerritoryFlag = 24,
			TerritoryOccupy = 25,
			GroupPray = 26,
			GroupFeteReset = 27,
			InterceptMsg = 28,
			QuestionArrived = 29,
			QuestionAnswered = 30,
			QuestionPrompt = 31,
			QuestionDayChanged = 32,
			// The group's idol (ikon_level, ikon_exp) and its latest offerings (fete_history).
			GroupFete = 33,
			// The imperial contest's lists, in contest (daily_medal_rank, the_week_rank) or
			// contest_rank (the tryout ranking, the knockout places; also the world boss ranking).
			ContestSummary = 34,
			ContestDaily = 35,
			ContestWeek = 36,
			ContestRank = 37,
			ContestFixtures = 38,
			// The warlords ranking, in warlord_rank.
			WarlordRank = 39,
			// The borrow arrow game starts.
			BorrowArrowStart = 40,
			// The group territory's ranking, in contest_rank (group_name, rank, score).
			TerritoryRank = 41,
			// A compensation taken (Request.Compensate): its id, in compensate.
			Compensate = 42,
		}

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Request numbers overlap Action numbers. A subid of 20 is Request.Compensate when
			/// read as a request but Action.KingDefenceWave when read as an action, and Compensate
			/// itself is 20 as a request but 42 as an action. The direction of the message decides
			/// which enum applies.
			/// </summary>
			FirstPay = 1,
			SoulLevelUpAward = 2,
			EquipValAward = 3,
			FightValAward = 4,
			BorrowArrowExchange = 5,
			LuckyPackage = 6,
			ChargeAward = 7,
			VipTLAward = 8,
			ConsumeAward = 9,
			SoulTempleInfo = 10,
			SoulTempleExtract = 11,
			CardChangeGift = 12,
			ActiveRequest = 13,
			BorrowArrowEnter = 14,
			/// <summary>
			/// This shares its name with Action.BorrowArrowStart but not its number: 15 here
			/// against 40 there. Never carry a value from one enum over to the other.
			/// </summary>
			BorrowArrowStart = 15,
			QuestionRequest = 16,
			QuestionAnswer = 17,
			QuestionAnswerByAmount = 18,
			QuestionStatus = 19,
			Compensate = 20,
			InterceptProvender = 21,
			OnlineGift = 22,
			LevelFundBuy = 23,
			LevelFundAward = 24,
			ConsumeIngotAward = 25,
		}

		/// <summary>
		/// subid is a plain int. Passing (int)Request.QuestionAnswer sends 17. Nothing here checks
		/// that the value belongs to either enum.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// Returns the handle of the CostAmount part, which is passed to CostAmount.get_subid or
		/// CostAmount.get_flag_info. There is no setter for the part, so it is filled through this
		/// handle.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_cost_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_cost_amount(IntPtr obj);

		/// <summary>
		/// Returns the handle that TLVipLvUpAward.get_flag_info takes as obj.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_tl_vip_lv_up_award", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_tl_vip_lv_up_award(IntPtr obj);

		/// <summary>
		/// Like the other part getters, this returns a handle rather than a value, so the caller
		/// needs the matching part's bindings to read it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_compensate", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_compensate(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_score_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_score_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_score_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_score_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_integral", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_integral(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_integral", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_integral(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_amount(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_amount", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_amount(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj);

		/// <summary>
		/// The setter passes the string as a UTF-16 pointer (LPWStr) that the marshaler keeps only
		/// for the call. get_code reads bytes back and decodes them as UTF-8.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_code", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_code(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		/// <summary>
		/// This is the private raw form. Native code returns a pointer to the text and writes its
		/// byte length into len, so the wrapper copies exactly that many bytes and needs no
		/// terminator.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_code", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_code(IntPtr obj, ref int len);
		/// <summary>
		/// Copies len bytes from native memory into a managed array and decodes them as UTF-8. The
		/// returned string therefore does not depend on the native buffer afterwards. For example,
		/// a len of 3 over the bytes for "abc" returns "abc".
		/// </summary>
		public static string get_code(IntPtr obj)
		{
			// len starts at 0 and is overwritten through ref by the native call.
			int len = 0;
			IntPtr p = _get_code(obj, ref len);
			// The array is sized from len, so a negative len from native code would throw
			// OverflowException here.
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// question_id and answer_id are separate ints set independently. Nothing here ties an
		/// answer to a question.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_question_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_question_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_question_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_question_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_answer_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_answer_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_answer_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_answer_id(IntPtr obj);

		/// <summary>
		/// On the native side status is an int. Callers reach it only through the bool wrappers
		/// below.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_status", CallingConvention = CallingConvention.Cdecl)]
		private static extern void _set_status(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_status", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _get_status(IntPtr obj);
		public static void set_status(IntPtr obj, bool val)
		{
			// true is sent as 1 and false as 0.
			_set_status(obj, val ? 1 : 0);
		}
		public static bool get_status(IntPtr obj)
		{
			// Only an exact 1 reads as true, so a native value of 2 or -1 reads as false.
			return _get_status(obj) == 1;
		}

		/// <summary>
		/// compensate_id is handled like code: a UTF-16 pointer goes in, and UTF-8 bytes come out
		/// through get_compensate_id.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_compensate_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_compensate_id(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_compensate_id", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_compensate_id(IntPtr obj, ref int len);
		/// <summary>
		/// Follows the same copy-then-decode steps as get_code, sizing the managed array from the
		/// len written by the native call.
		/// </summary>
		public static string get_compensate_id(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_compensate_id(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// name is handled like code: UTF-16 in through the setter, UTF-8 bytes decoded by
		/// get_name.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		/// <summary>
		/// Follows the same copy-then-decode steps as get_code, so the result is a managed string
		/// independent of native memory.
		/// </summary>
		public static string get_name(IntPtr obj)
		{
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_type(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_type", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_type(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_flags", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_flags(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_flags", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_flags(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_use_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_use_time(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_use_time", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_use_time(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_rank(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_rank(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_score", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_score(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_score", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_score(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_seconds", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_seconds(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_seconds", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_seconds(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_camp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_camp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_score_dong_zhuo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_score_dong_zhuo(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_score_dong_zhuo", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_score_dong_zhuo(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_score_zhu_hou", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_score_zhu_hou(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_score_zhu_hou", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_score_zhu_hou(IntPtr obj);

		/// <summary>
		/// hp and max_hp are independent fields. Nothing here keeps hp at or below max_hp.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_hp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_hp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_hp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_hp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_max_hp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_max_hp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_max_hp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_max_hp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_count(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_wave", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_wave(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_wave", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_wave(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_wish_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_wish_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_wish_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_wish_count(IntPtr obj);

		/// <summary>
		/// player_count is a repeated int, not a single count. player_count_size says how many
		/// entries it holds, and get_player_count reads one entry by index, from 0 to that size
		/// minus one.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_size_player_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int player_count_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_add_player_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_player_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_player_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_player_count(IntPtr obj, int index);

		/// <summary>
		/// gathered follows the same size, add and get pattern. add_gathered appends, so calling it
		/// twice with 7 leaves two entries of 7 and gathered_size returns 2.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_size_gathered", CallingConvention = CallingConvention.Cdecl)]
		public static extern int gathered_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_add_gathered", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_gathered(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_gathered", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_gathered(IntPtr obj, int index);

		/// <summary>The ranking of RidingAloneRank and AresTowerRank (a Proto.RidingRank, owned by the message).</summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_riding_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_riding_rank(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_ikon_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_ikon_level(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_ikon_level", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_ikon_level(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_set_ikon_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_ikon_exp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_ikon_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_ikon_exp(IntPtr obj);

		/// <summary>The offerings of GroupFete, newest first (Proto.C2SActivity.FeteHistory, owned by the message).</summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_size_fete_history", CallingConvention = CallingConvention.Cdecl)]
		public static extern int fete_history_size(IntPtr obj);
		/// <summary>
		/// Takes no value and returns an element handle, which the FeteHistory setters then fill
		/// in. The int add_ methods above take their value directly instead.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_add_fete_history", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_fete_history(IntPtr obj);
		/// <summary>
		/// index runs from 0 to fete_history_size minus one. Since the history is newest first,
		/// index 0 is the latest offering.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_fete_history", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_fete_history(IntPtr obj, int index);

		/// <summary>One offering: minutes ago (time), by whom (name), which action (act_index).</summary>
		public class FeteHistory
		{
			/// <summary>
			/// obj here is an element handle from add_fete_history or get_fete_history, not the
			/// C2SActivity handle.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_FeteHistory_set_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_time(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_FeteHistory_get_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_time(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_FeteHistory_set_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_FeteHistory_get_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_name(IntPtr obj, ref int len);
			/// <summary>
			/// Same copy-then-decode steps as the outer get_name, but it reads the name of one
			/// history element.
			/// </summary>
			public static string get_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_FeteHistory_set_act_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_act_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_FeteHistory_get_act_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_act_index(IntPtr obj);
		}

		/// <summary>An ImperialContestData (owned by the message).</summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_contest", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_contest(IntPtr obj);

		/// <summary>
		/// warlord_rank is a repeated part, not a repeated int. add_warlord_rank returns a new
		/// element handle, and get_warlord_rank returns the element at an index below
		/// warlord_rank_size.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_size_warlord_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern int warlord_rank_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_add_warlord_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr add_warlord_rank(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_warlord_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_warlord_rank(IntPtr obj, int index);

		/// <summary>An ImperialContestRank (owned by the message).</summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_contest_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_contest_rank(IntPtr obj);

		/// <summary>
		/// Returns the handle that SoulTemple.get_new_obatin_resp takes as obj.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SActivity_get_soul_temple", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_soul_temple(IntPtr obj);

		/// <summary>
		/// Bindings for the BoatArrow part of a C2SActivity message; its handle is owned by the parent message.
		/// </summary>
		public class BoatArrow
		{
			/// <summary>
			/// Bindings for the ScoreToMoney part of a BoatArrow message; its handle is owned by the parent message.
			/// </summary>
			public class ScoreToMoney
			{
				/// <summary>
				/// normal and amount are 1 and 2. No binding in this class takes this enum, so it
				/// is used as a plain int wherever it is stored.
				/// </summary>
				public enum Type
				{
					normal = 1,
					amount = 2,
				}
			}
		}

		/// <summary>
		/// Bindings for the CostAmount part of a C2SActivity message; its handle is owned by the parent message.
		/// </summary>
		public class CostAmount
		{
			/// <summary>
			/// This subid belongs to the CostAmount part and is separate from the message's own
			/// subid. obj is the handle from C2SActivity.get_cost_amount.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_set_subid", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_subid(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_get_subid", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_subid(IntPtr obj);

			/// <summary>
			/// Returns the handle that FlagInfo's size, add and get calls take as obj.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_get_flag_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_flag_info(IntPtr obj);

			/// <summary>
			/// Bindings for the FlagInfo part of a CostAmount message; its handle is owned by the parent message.
			/// </summary>
			public class FlagInfo
			{
				/// <summary>
				/// index and flag are two repeated fields with separate counts, and nothing here
				/// keeps those counts equal. Code that reads entry i of both must check i against
				/// both index_size and flag_size.
				/// </summary>
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_FlagInfo_size_index", CallingConvention = CallingConvention.Cdecl)]
				public static extern int index_size(IntPtr obj);
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_FlagInfo_add_index", CallingConvention = CallingConvention.Cdecl)]
				public static extern void add_index(IntPtr obj, int val);
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_FlagInfo_get_index", CallingConvention = CallingConvention.Cdecl)]
				public static extern int get_index(IntPtr obj, int index);

				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_FlagInfo_size_flag", CallingConvention = CallingConvention.Cdecl)]
				public static extern int flag_size(IntPtr obj);
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_FlagInfo_add_flag", CallingConvention = CallingConvention.Cdecl)]
				private static extern void _add_flag(IntPtr obj, int val);
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_CostAmount_FlagInfo_get_flag", CallingConvention = CallingConvention.Cdecl)]
				private static extern int _get_flag(IntPtr obj, int index);
				/// <summary>
				/// Appends 1 for true and 0 for false.
				/// </summary>
				public static void add_flag(IntPtr obj, bool val)
				{
					_add_flag(obj, val ? 1 : 0);
				}
				/// <summary>
				/// Returns true only when the stored int at index is exactly 1; any other value,
				/// such as 2, gives false.
				/// </summary>
				public static bool get_flag(IntPtr obj, int index)
				{
					return _get_flag(obj, index) == 1;
				}
			}
		}

		/// <summary>
		/// Bindings for the SoulTemple part of a C2SActivity message; its handle is owned by the parent message.
		/// </summary>
		public class SoulTemple
		{
			/// <summary>
			/// Returns the handle that NewObtainInfo's bindings take as obj.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_SoulTemple_get_new_obatin_resp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_new_obatin_resp(IntPtr obj);

			/// <summary>
			/// Bindings for the NewObtainInfo part of a SoulTemple message; its handle is owned by the parent message.
			/// </summary>
			public class NewObtainInfo
			{
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_SoulTemple_NewObtainInfo_set_index", CallingConvention = CallingConvention.Cdecl)]
				public static extern void set_index(IntPtr obj, int val);
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_SoulTemple_NewObtainInfo_get_index", CallingConvention = CallingConvention.Cdecl)]
				public static extern int get_index(IntPtr obj);

				/// <summary>
				/// items_id is a part rather than a value, so it has a presence check. has_items_id
				/// is true only when native code returns exactly 1.
				/// </summary>
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_SoulTemple_NewObtainInfo_has_items_id", CallingConvention = CallingConvention.Cdecl)]
				private static extern int _has_items_id(IntPtr obj);
				public static bool has_items_id(IntPtr obj)
				{
					return _has_items_id(obj) == 1;
				}
				/// <summary>
				/// Returns a handle, not an id value. has_items_id tells whether items_id was set
				/// before this handle is read.
				/// </summary>
				[DllImport("libproto", EntryPoint = "Proto_C2SActivity_SoulTemple_NewObtainInfo_get_items_id", CallingConvention = CallingConvention.Cdecl)]
				public static extern IntPtr get_items_id(IntPtr obj);
			}
		}

		/// <summary>
		/// Bindings for the TLVipLvUpAward part of a C2SActivity message; its handle is owned by the parent message.
		/// </summary>
		public class TLVipLvUpAward
		{
			/// <summary>
			/// obj is the handle from C2SActivity.get_tl_vip_lv_up_award, and the result is another
			/// handle rather than a value.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SActivity_TLVipLvUpAward_get_flag_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_flag_info(IntPtr obj);
		}
	}
}
