/*
 * Binds creating, freeing, clearing, copying, parsing and serialising a native C2SMisc message
 * handle in libproto, with the same handle and buffer rules as the other message classes in Proto.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SMisc message handle.
	/// </summary>
	public class C2SMisc
	{
		[DllImport("libproto", EntryPoint = "create_Proto_C2SMisc", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_C2SMisc", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_C2SMisc", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SMisc", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_C2SMisc_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_C2SMisc_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Bindings for the ClearCD part of a C2SMisc message; its handle is owned by the parent message.
		/// </summary>
		public class ClearCD
		{
			/// <summary>
			/// ClearCD holds only enums and no native calls, so these codes reach native code only
			/// through an int cast; (int)CDTYPE_ITEM is 1, and members start at 0.
			/// </summary>
			public enum CDType
			{
				CDTYPE_SKILL = 0,
				CDTYPE_ITEM = 1,
				CDTYPE_ACTIVITY = 2,
				CDTYPE_RECHARGE = 3,
				CDTYPE_SOULCD = 4,
				CDTYPE_WIPEDUNGEON = 5,
			}

			/// <summary>
			/// Also starts at 0, so a 1 means MAZE_FIND_GEM or CDTYPE_ITEM depending on which enum
			/// the reader applies.
			/// </summary>
			public enum CDKind
			{
				ACT_ONLINE_GIFT = 0,
				MAZE_FIND_GEM = 1,
				SLIDE_BOTTLE = 2,
			}
		}
	}
}
