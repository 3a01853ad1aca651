/*
 * Declares the static native calls for the C2SCountry message in libproto. Every member takes the
 * message as an opaque IntPtr handle, so no managed object holds any state. A caller makes a
 * handle with Create, then fills it either with the setters or from bytes with Parse, writes it
 * out with Serialize, and ends its life with Free. The subid value selects which nested part
 * carries the data. The nested classes read those parts through the IntPtr values that the
 * parent's getters return. The string getters copy the native bytes into managed memory and decode
 * them as UTF-8 before returning.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SCountry message handle.
	/// </summary>
	public class C2SCountry
	{
		/// <summary>
		/// Returns a new native message handle. Every other call in this class needs such a handle,
		/// and the caller keeps it until passing it to Free exactly once. A missing library or
		/// entry point surfaces as an exception on the first call, not at load time.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_C2SCountry", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		/// <summary>
		/// Ends the handle's life. After this, neither the handle nor any part handle read from it
		/// through get_candidate_list and its kin may be used again.
		/// </summary>
		[DllImport("libproto", EntryPoint = "free_Proto_C2SCountry", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		/// <summary>
		/// Works on a live handle and leaves it usable, so one handle can be cleared and filled
		/// again instead of being freed and re-created.
		/// </summary>
		[DllImport("libproto", EntryPoint = "clear_Proto_C2SCountry", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		/// <summary>
		/// Takes two handles, obj and from. Both must be live handles of this same message kind.
		/// </summary>
		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SCountry", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// Reads size bytes starting at buf into obj. buf is unmanaged memory, so a managed byte
		/// array must be pinned or copied out first, for example with Marshal.AllocHGlobal and
		/// Marshal.Copy. The int result is passed back exactly as the native side returns it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Writes obj into a buffer of size bytes that the caller owns and allocates. The int
		/// result comes straight from the native side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Server messages carried in subid; each names the part that holds its data.
		/// </summary>
		public enum Action
		{
			/// <summary>
			/// Each Action value lines up with one part getter below: CandidateList with
			/// get_candidate_list, UpdateCandidate with get_update_candidate, and so on down to
			/// CountryWar with get_country_war. Action and Request reuse names under different
			/// numbers. So subid 3 means Action.OfficialList on a server message but
			/// Request.DeclareWar on a client request.
			/// </summary>
			CandidateList = 1,
			UpdateCandidate = 2,
			OfficialList = 3,
			PrestigeRank = 4,
			/// <summary>
			/// CountryWar is 5 here but 11 in Request. Its data sits in the part from
			/// get_country_war, and that part's own subid uses the CountryWar constants.
			/// </summary>
			CountryWar = 5,
		}

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// Request runs from 1 to 12 with no gaps. A cast such as (int)Request.Vote passes 10
			/// through set_subid as a plain int, and nothing on this side checks the range.
			/// </summary>
			OfficialList = 1,
			DailyAward = 2,
			DeclareWar = 3,
			SendGift = 4,
			GetGift = 5,
			DisableChat = 6,
			PublishQuest = 7,
			KingChangeAttired = 8,
			CandidateList = 9,
			Vote = 10,
			/// <summary>
			/// A CountryWar request sets subid to 11 and also sets war_subid from WarRequest, so it
			/// carries two selectors.
			/// </summary>
			CountryWar = 11,
			PrestigeRank = 12,
		}

		/// <summary>
		/// The country-war request carried in war_subid of a CountryWar request.
		/// </summary>
		public enum WarRequest
		{
			/// <summary>
			/// WarRequest numbers differ from the CountryWar constants. Rank is 5 here, while the
			/// constant named RankResp is 2, so a reply cannot be matched by reusing the request's
			/// number.
			/// </summary>
			Summary = 1,
			Enter = 2,
			BuyItem = 3,
			Defence = 4,
			Rank = 5,
			Log = 6,
		}

		/// <summary>
		/// Values cross as plain ints. Cast an Action or Request value when setting, and cast the
		/// result back when reading. A value outside both enums is passed through unchanged.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// Returns a handle into obj, not a new message. It needs no Free, lives only as long as
		/// obj, and is read with the CandidateList bindings.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_candidate_list", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_candidate_list(IntPtr obj);

		/// <summary>
		/// The same handle rules apply as for get_candidate_list. This part is the one used when
		/// subid is Action.UpdateCandidate (2).
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_update_candidate", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_update_candidate(IntPtr obj);

		/// <summary>
		/// Used when subid is Action.OfficialList (3).
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_official_list", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_official_list(IntPtr obj);

		/// <summary>
		/// Used when subid is Action.PrestigeRank (4).
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_prestige_rank", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_prestige_rank(IntPtr obj);

		/// <summary>
		/// Used when subid is Action.CountryWar (5). The handle goes to the CountryWar bindings,
		/// whose get_subid then picks one of seven response parts.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_country_war", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_country_war(IntPtr obj);

		/// <summary>
		/// camp, sn and index are plain ints copied by value on each call. No range is checked on
		/// this side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_set_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_camp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_camp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_camp(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_set_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_sn(IntPtr obj);

		/// <summary>
		/// The marshaller builds a null-terminated UTF-16 (LPWStr) buffer that lasts only for this
		/// call. The native side must copy the text if it keeps it.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_set_name", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		/// <summary>
		/// The native getter returns a pointer to the bytes and reports their count through len.
		/// The wrapper relies on len alone, not on any terminator.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_name", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_name(IntPtr obj, ref int len);
		public static string get_name(IntPtr obj)
		{
			// ref needs an initialized variable; the native call overwrites it with the byte
			// count.
			int len = 0;
			IntPtr p = _get_name(obj, ref len);
			// Copying into a managed array detaches the result from native memory, so the returned
			// string stays valid after obj is cleared or freed. For example, len 5 gives a 5-byte
			// array, and len 0 gives an empty array and an empty string.
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			// A multi-byte UTF-8 character takes several bytes, so 3 bytes can decode to a single
			// char.
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		/// <summary>
		/// Uses the same marshalling as set_name: a temporary UTF-16 buffer held only for the call.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_set_message", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_message(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_message", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr _get_message(IntPtr obj, ref int len);
		public static string get_message(IntPtr obj)
		{
			// Follows the same copy-then-decode steps as get_name, applied to the message field.
			int len = 0;
			IntPtr p = _get_message(obj, ref len);
			byte[] bs = new byte[len];
			Marshal.Copy(p, bs, 0, len);
			return System.Text.Encoding.UTF8.GetString(bs);
		}

		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_set_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_index(IntPtr obj);

		/// <summary>
		/// Holds a WarRequest value as an int, for example 3 for BuyItem, next to subid
		/// Request.CountryWar.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_set_war_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_war_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_war_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_war_subid(IntPtr obj);

		/// <summary>
		/// A plain int copied in and out, with no validation on this side.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_set_buy_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_buy_item(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SCountry_get_buy_item", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_buy_item(IntPtr obj);

		/// <summary>
		/// Bindings for the CandidateList part of a C2SCountry message; its handle is owned by the parent message.
		/// </summary>
		public class CandidateList
		{
			/// <summary>
			/// candidates is a repeated part. candidates_size gives the count, add_candidates
			/// appends one element, and get_candidates returns the element at index.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CandidateList_size_candidates", CallingConvention = CallingConvention.Cdecl)]
			public static extern int candidates_size(IntPtr obj);
			/// <summary>
			/// Each call grows the list by one and returns the new element's handle for filling.
			/// That handle belongs to the list and needs no Free.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CandidateList_add_candidates", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_candidates(IntPtr obj);
			/// <summary>
			/// Read the count first with candidates_size and index only within it.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CandidateList_get_candidates", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_candidates(IntPtr obj, int index);

			/// <summary>
			/// Vote times cross as unsigned 32-bit values. Values above int.MaxValue (2147483647)
			/// pass through intact, but casting them to int on the managed side turns them
			/// negative.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CandidateList_set_vote_begin_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_vote_begin_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CandidateList_get_vote_begin_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_vote_begin_time(IntPtr obj);

			/// <summary>
			/// vote_end_time is handled the same way as vote_begin_time. The binding never compares
			/// the two.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CandidateList_set_vote_end_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_vote_end_time(IntPtr obj, uint val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CandidateList_get_vote_end_time", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint get_vote_end_time(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the CountryWar part of a C2SCountry message; its handle is owned by the parent message.
		/// </summary>
		public class CountryWar
		{
			/// <summary>
			/// These ints are the values of this part's own subid, read with get_subid. In order
			/// they line up with the getters below, so SummaryResp (1) leads to get_summary_resp
			/// and BuyItemResp (7) to get_buy_item_resp. Being plain consts rather than an enum,
			/// they compare with get_subid's result without a cast.
			/// </summary>
			public const int SummaryResp = 1;
			public const int RankResp = 2;
			public const int DefenceResp = 3;
			public const int LogResp = 4;
			public const int CrystalHP = 5;
			public const int MyRankInfo = 6;
			public const int BuyItemResp = 7;

			/// <summary>
			/// This selector is separate from the message subid. A country-war reply therefore
			/// carries two values, for example outer 5 (Action.CountryWar) and inner 2 (RankResp).
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_set_subid", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_subid(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_get_subid", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_subid(IntPtr obj);

			/// <summary>
			/// Like every part getter here, this returns a handle inside the parent that needs no
			/// Free.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_get_summary_resp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_summary_resp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_get_rank_resp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_rank_resp(IntPtr obj);

			/// <summary>
			/// Chosen by DefenceResp (3).
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_get_defence_resp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_defence_resp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_get_log_resp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_log_resp(IntPtr obj);

			/// <summary>
			/// Chosen by CrystalHP (5), even though the getter's name differs from the constant's.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_get_crystal_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_crystal_info(IntPtr obj);

			/// <summary>
			/// Chosen by MyRankInfo (6).
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_get_my_rank_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_my_rank_info(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_CountryWar_get_buy_item_resp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_buy_item_resp(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the DefenceInfo part of a C2SCountry message; its handle is owned by the parent message.
		/// </summary>
		public class DefenceInfo
		{
			/// <summary>
			/// Uses the same temporary UTF-16 argument marshalling as the message's set_name.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)] string str);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
			private static extern IntPtr _get_name(IntPtr obj, ref int len);
			/// <summary>
			/// Uses the same length-driven copy and UTF-8 decode as the message's get_name. A count
			/// of 0 yields an empty string.
			/// </summary>
			public static string get_name(IntPtr obj)
			{
				int len = 0;
				IntPtr p = _get_name(obj, ref len);
				byte[] bs = new byte[len];
				Marshal.Copy(p, bs, 0, len);
				return System.Text.Encoding.UTF8.GetString(bs);
			}

			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfo_set_camp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_camp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfo_get_camp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_camp(IntPtr obj);

			/// <summary>
			/// cur_hp and total_hp are independent ints, and nothing here keeps cur_hp at or below
			/// total_hp. A share such as 250 of 1000 giving 25 percent is the caller's arithmetic,
			/// and total_hp must be checked for 0 before dividing.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfo_set_cur_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_cur_hp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfo_get_cur_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_cur_hp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfo_set_total_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_total_hp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfo_get_total_hp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_total_hp(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the DefenceInfoList part of a C2SCountry message; its handle is owned by the parent message.
		/// </summary>
		public class DefenceInfoList
		{
			/// <summary>
			/// Follows the same repeated-part pattern as CandidateList. info_size gives the count,
			/// add_info appends an element and returns its handle, and get_info reads one element
			/// by index.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfoList_size_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern int info_size(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfoList_add_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr add_info(IntPtr obj);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_DefenceInfoList_get_info", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr get_info(IntPtr obj, int index);
		}

		/// <summary>
		/// Bindings for the MyRankInfo part of a C2SCountry message; its handle is owned by the parent message.
		/// </summary>
		public class MyRankInfo
		{
			/// <summary>
			/// rank and score are plain ints copied by value.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_MyRankInfo_set_rank", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_rank(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_MyRankInfo_get_rank", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_rank(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_MyRankInfo_set_score", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_score(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_MyRankInfo_get_score", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_score(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the SetUseItemCD part of a C2SCountry message; its handle is owned by the parent message.
		/// </summary>
		public class SetUseItemCD
		{
			/// <summary>
			/// index and cd are plain ints copied by value. No unit or range is enforced here.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_SetUseItemCD_set_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_index(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_SetUseItemCD_get_index", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_index(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_SetUseItemCD_set_cd", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_cd(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SCountry_SetUseItemCD_get_cd", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_cd(IntPtr obj);
		}
	}
}
