/*
 * Declares P/Invoke entry points into the native libproto library for the C2SStars message, which
 * is reached only through an IntPtr handle. A caller gets a handle from Create, passes it as obj
 * to every setter, getter, Parse and Serialize call, and ends with Free. The two result getters
 * return further handles, which are read and written through the nested StarsSoulUpResult and
 * OneClickStarsSoulUpResult classes. No managed state is kept: every value lives on the native
 * side, and each call crosses the boundary once.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the C2SStars message handle.
	/// </summary>
	public class C2SStars
	{
		/// <summary>
		/// Every import here names libproto and Cdecl explicitly. An entry-point name that does not
		/// match a native export therefore fails with EntryPointNotFoundException at the first
		/// call, not when the class is loaded.
		/// </summary>
		[DllImport("libproto", EntryPoint = "create_Proto_C2SStars", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_C2SStars", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_C2SStars", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_C2SStars", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		/// <summary>
		/// buf is a raw pointer, so bytes held in a managed array have to be pinned (for example
		/// with fixed or GCHandle) or copied to unmanaged memory before the call. size is passed
		/// through as an int, and the native int result is returned without any check.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SStars_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_C2SStars_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// Client requests carried in subid (MsgPacket); the server answers with its own kinds.
		/// </summary>
		public enum Request
		{
			/// <summary>
			/// These numbers are what set_subid stores for a request. set_subid takes a plain int,
			/// so callers write (int)Request.StarSoul, and the enum itself places no limit on what
			/// is stored.
			/// </summary>
			StarSoul = 1,
			OneClickStarSoul = 2,
		}

		[DllImport("libproto", EntryPoint = "Proto_C2SStars_set_star_pos", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_star_pos(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SStars_get_star_pos", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_star_pos(IntPtr obj);

		/// <summary>
		/// The repeated item_index list is read by index from 0 to item_index_size(obj) - 1.
		/// add_item_index takes one value per call, so a list of three indexes needs three calls.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SStars_size_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int item_index_size(IntPtr obj);
		[DllImport("libproto", EntryPoint = "Proto_C2SStars_add_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern void add_item_index(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SStars_get_item_index", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_item_index(IntPtr obj, int index);

		[DllImport("libproto", EntryPoint = "Proto_C2SStars_set_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern void set_subid(IntPtr obj, int val);
		[DllImport("libproto", EntryPoint = "Proto_C2SStars_get_subid", CallingConvention = CallingConvention.Cdecl)]
		public static extern int get_subid(IntPtr obj);

		/// <summary>
		/// Returns a handle, not the values: pass it as obj to the StarsSoulUpResult methods, and
		/// pass the handle from get_one_click_soul_result to the OneClickStarsSoulUpResult methods.
		/// IntPtr does not stop the two from being mixed up.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_C2SStars_get_soul_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_soul_result(IntPtr obj);

		[DllImport("libproto", EntryPoint = "Proto_C2SStars_get_one_click_soul_result", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_one_click_soul_result(IntPtr obj);

		/// <summary>
		/// Bindings for the StarsSoulUpResult part of a C2SStars message; its handle is owned by the parent message.
		/// </summary>
		public class StarsSoulUpResult
		{
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_StarsSoulUpResult_set_star_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_star_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_StarsSoulUpResult_get_star_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_star_pos(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SStars_StarsSoulUpResult_set_exp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_exp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_StarsSoulUpResult_get_exp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_exp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SStars_StarsSoulUpResult_set_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_StarsSoulUpResult_get_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_level(IntPtr obj);

			/// <summary>
			/// Only the single-step result has crit; OneClickStarsSoulUpResult has no crit binding.
			/// </summary>
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_StarsSoulUpResult_set_crit", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_crit(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_StarsSoulUpResult_get_crit", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_crit(IntPtr obj);
		}

		/// <summary>
		/// Bindings for the OneClickStarsSoulUpResult part of a C2SStars message; its handle is owned by the parent message.
		/// </summary>
		public class OneClickStarsSoulUpResult
		{
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_OneClickStarsSoulUpResult_set_star_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_star_pos(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_OneClickStarsSoulUpResult_get_star_pos", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_star_pos(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SStars_OneClickStarsSoulUpResult_set_exp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_exp(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_OneClickStarsSoulUpResult_get_exp", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_exp(IntPtr obj);

			[DllImport("libproto", EntryPoint = "Proto_C2SStars_OneClickStarsSoulUpResult_set_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern void set_level(IntPtr obj, int val);
			[DllImport("libproto", EntryPoint = "Proto_C2SStars_OneClickStarsSoulUpResult_get_level", CallingConvention = CallingConvention.Cdecl)]
			public static extern int get_level(IntPtr obj);
		}
	}
}
