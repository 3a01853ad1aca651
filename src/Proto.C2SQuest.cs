/*
 * Binds a native C2SQuest message in libproto. A handle from Create is filled or read through
 * per-field setters and getters, turned into bytes and back with Serialize and Parse, and then
 * passed to Free. The action field is typed with the Action enum, while error, ids, params,
 * question data, money and exp are plain ints. Rewards are held in two repeated int lists,
 * award_id and award_count, each with its own size, add and get call. The other enums are not used
 * by any binding in this class and serve only as named integer codes.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SQuest message handle.
	/// </summary>
	public class C2SQuest
	{
		/// <summary>
		/// Marshalled as an int through set_action and get_action. Members run from 1 to 22 with no
		/// gaps, so a number outside that range read back from native code appears as an undefined
		/// Action that a switch must handle in its default branch.
		/// </summary>
		public enum Action
		{
			Accept = 1,
			Submit = 2,
			Cancel = 3,
			Change = 4,
			QuestTrace = 5,
			QuestFailed = 6,
			RemoveQuest = 7,
			QuestSetCompleted = 8,
			MonsterKilled = 9,
			MonsterKilledLevelRange = 10,
			ItemUsed = 11,
			MapobjTriggered = 12,
			GotoCompleted = 13,
			DoActioin = 14,
			DungeonFinished = 15,
			JoinActivity = 16,
			KillPlayer = 17,
			Ai = 18,
			QuestQuestion = 19,
			CompleteEmperor = 20,
			RefreshCompleteEmpperor = 21,
			RefreshEmperorLevel = 22,
		}

		/// <summary>
		/// HolidayType, TaskType and CleanType are not taken by any binding here, so their values
		/// travel only after a cast to int; for example (int)CleanType.REPEAT_NO_CLEAR is 2.
		/// </summary>
		public enum HolidayType
		{
			HOLIDAY_QUEST = 1,
		}

		public enum TaskType
		{
			TASK_JIEQING = 1,
		}

		public enum CleanType
		{
			REPEAT_CLEAR = 1,
			REPEAT_NO_CLEAR = 2,
		}

		/// <summary>
		/// Returns the handle passed as obj to every other top-level C2SQuest function. CopyFrom
		/// below writes into its first handle from its second.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_C2SQuest", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_C2SQuest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_C2SQuest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SQuest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf must point to unmanaged or pinned memory holding size bytes; the int result comes
		/// straight from native code without interpretation.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// The parameter is Action, so callers pass members directly and the value crosses as its
		/// int; Accept is sent as 1.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_action", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_action(IntPtr obj, Action val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_action", CallingConvention = CallingConvention.Cdecl)]
		public static extern Action get_action(IntPtr obj);

		/// <summary>
		/// A plain int with no enum in this class, so its codes are not named here.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_error", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_error(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_error", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_error(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_quest_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_quest_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_quest_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_quest_id(IntPtr obj);

		/// <summary>
		/// Returns an IntPtr to a child sub-message. No class in this file binds that child's
		/// fields.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_pcq", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_pcq(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_npc_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_npc_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_npc_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_npc_sn(IntPtr obj);

		/// <summary>
		/// param1 and param2 are plain ints whose meaning this binding does not fix; set and get
		/// only move the number.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_param1", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_param1(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_param1", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_param1(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_param2", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_param2(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_param2", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_param2(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_question_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_question_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_question_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_question_id(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_answer", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_answer(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_answer", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_answer(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_ask_state", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_ask_state(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_ask_state", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_ask_state(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_timeout", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_timeout(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_timeout", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_timeout(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_question_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_question_sn(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_question_sn", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_question_sn(IntPtr obj);

		/// <summary>
		/// money and exp are 32-bit signed, so nothing above 2147483647 can be stored, and a long
		/// cast down to int before the call would wrap.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_money(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_money", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_money(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_set_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_exp(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_exp", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_exp(IntPtr obj);

		/// <summary>
		/// A repeated int list. Read it by looping i from 0 while it is below award_id_size; the
		/// export puts the words in the other order, as size_award_id.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_size_award_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int award_id_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_add_award_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_award_id(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_award_id", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_award_id(IntPtr obj, int index);

		/// <summary>
		/// A separate list with its own count, and nothing here keeps it the same length as
		/// award_id. Code that pairs the two by position must add to both in step; ids 101 and 102
		/// with counts 3 and 1 take two add_award_id calls and two add_award_count calls.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_size_award_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int award_count_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_add_award_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_award_count(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SQuest_get_award_count", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_award_count(IntPtr obj, int index);
	}
}
