/*
 * Exposes native message objects from the libproto library to C# as static P/Invoke functions
 * grouped by message type, with each object represented only by an IntPtr handle. A caller gets a
 * handle from Create, reads and writes fields through the has_, set_ and get_ functions with that
 * handle as the first argument, and releases it with Free; Clear and CopyFrom act on handles that
 * already exist. Parse and Serialize move an object to or from a raw unmanaged buffer of a given
 * size. Most members are direct extern bindings. The only managed logic is in the has_ wrappers,
 * which turn the native int into a bool, and the string getters, which copy a length-counted byte
 * buffer and decode it as UTF-8. No state is held on the managed side, so handle lifetime is
 * entirely up to the caller.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public partial class Proto
{
	/// <summary>
	/// Binds a native message with 32-bit int fields, two string fields, a 64-bit money field and a
	/// repeated equip list. Every member is static and takes the handle from Create; nothing here
	/// checks that the handle is non-zero or still live.
	/// </summary>
	public class PlayerRankInfo
	{
		 /// <summary>
		 /// The garbage collector does not track the memory behind the returned IntPtr, so each
		 /// handle from Create needs its own matching Free call. Every binding uses Cdecl so the
		 /// call matches the native exports' calling convention; on x86 a mismatch would corrupt
		 /// the stack.
		 /// </summary>
		 [DllImport("libproto", EntryPoint = "create_Proto_PlayerRankInfo", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr Create();
 	
		 /// <summary>
		 /// The handle is passed by value, so Free cannot reset the caller's variable; the caller
		 /// has to drop or zero its copy so the old address is not passed to any other function
		 /// here.
		 /// </summary>
		 [DllImport("libproto", EntryPoint = "free_Proto_PlayerRankInfo", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Free(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "clear_Proto_PlayerRankInfo", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Clear(IntPtr obj);
 	
		 /// <summary>
		 /// The destination handle comes first (obj) and the source second (from); swapping them
		 /// silently reverses the direction of the copy.
		 /// </summary>
		 [DllImport("libproto", EntryPoint = "copyfrom_Proto_PlayerRankInfo", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void CopyFrom(IntPtr obj, IntPtr from);
 	
		 /// <summary>
		 /// Parse and Serialize take a raw pointer and a byte count, not a managed array. Callers
		 /// must pass memory the garbage collector will not move, such as a pinned array or a block
		 /// from Marshal.AllocHGlobal, with at least size bytes available. The int result is passed
		 /// through unchanged.
		 /// </summary>
		 [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Parse(IntPtr obj, IntPtr buf, int size);
 		 [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
        /// <summary>
        /// Every has_ wrapper compares the native int with exactly 1. Any other return value,
        /// including 0, a negative number or 2, reads as false. The private extern keeps the raw
        /// int off the public surface.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_has_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_name(IntPtr obj);
        public static bool has_name(IntPtr obj)
        {
            return _has_name(obj) == 1;
        }
        /// <summary>
        /// The marshaller converts the string into a temporary null-terminated wide string (LPWStr)
        /// for the duration of the call; a null string is passed as a null pointer.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_set_name", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_name(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)]string str);
 		/// <summary>
 		/// The native getter returns a pointer to the bytes and writes their count into len through
 		/// the ref parameter, so the string is read by length rather than up to a terminator.
 		/// </summary>
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_name", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _get_name(IntPtr obj,ref int len);
        public static string get_name(IntPtr obj)
        {
            // c has to be initialised before it can be passed by ref. The count the native call
            // writes back is the only thing that sizes the array and the copy below.
            int c = 0;
            IntPtr ptr = _get_name(obj,ref c);
            // A negative count makes this allocation throw OverflowException before any memory is
            // read. For a count of 3 with bytes 0x41 0x42 0x43, the copy fills a three-element
            // array and GetString returns "ABC".
            byte[] bytes = new byte[c];
            // Copying into a managed array means the returned string does not depend on the native
            // buffer after this method returns, and no terminator byte is needed. Encoding.UTF8
            // turns an invalid or cut-off byte sequence into the replacement character instead of
            // throwing.
            System.Runtime.InteropServices.Marshal.Copy(ptr, bytes, 0, c);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
        /// <summary>
        /// occupation, camp, level, fightvalue and sn are plain 32-bit ints passed by value in both
        /// directions, and no range is checked on the managed side.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_has_occupation", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_occupation(IntPtr obj);
        public static bool has_occupation(IntPtr obj)
        {
            return _has_occupation(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_set_occupation", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_occupation(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_occupation", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_occupation(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_has_camp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_camp(IntPtr obj);
        public static bool has_camp(IntPtr obj)
        {
            return _has_camp(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_set_camp", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_camp(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_camp", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_camp(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_has_groupname", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_groupname(IntPtr obj);
        public static bool has_groupname(IntPtr obj)
        {
            return _has_groupname(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_set_groupname", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_groupname(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)]string str);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_groupname", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _get_groupname(IntPtr obj,ref int len);
        /// <summary>
        /// Follows the same copy-then-decode path as get_name, using its own native entry point and
        /// length output.
        /// </summary>
        public static string get_groupname(IntPtr obj)
        {
            int c = 0;
            IntPtr ptr = _get_groupname(obj,ref c);
            byte[] bytes = new byte[c];
            System.Runtime.InteropServices.Marshal.Copy(ptr, bytes, 0, c);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_has_level", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_level(IntPtr obj);
        public static bool has_level(IntPtr obj)
        {
            return _has_level(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_set_level", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_level(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_level", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_level(IntPtr obj);
        /// <summary>
        /// money is the only long field in this class, so set_money and get_money both pass 64-bit
        /// values. Declaring either side as int would cut values above int.MaxValue
        /// (2,147,483,647).
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_has_money", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_money(IntPtr obj);
        public static bool has_money(IntPtr obj)
        {
            return _has_money(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_set_money", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_money(IntPtr obj, long val);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_money", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern long get_money(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_has_fightvalue", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_fightvalue(IntPtr obj);
        public static bool has_fightvalue(IntPtr obj)
        {
            return _has_fightvalue(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_set_fightvalue", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_fightvalue(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_fightvalue", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_fightvalue(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_has_sn", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_sn(IntPtr obj);
        public static bool has_sn(IntPtr obj)
        {
            return _has_sn(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_set_sn", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_sn(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_sn", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_sn(IntPtr obj);
 		/// <summary>
 		/// equip is a repeated field. equip_size gives the count, add_equip takes only the parent
 		/// handle and returns an IntPtr, and get_equip reads an entry by position. The index is not
 		/// checked on the managed side, so callers loop from 0 to equip_size(obj) - 1; for example,
 		/// a count of 3 allows indices 0, 1 and 2.
 		/// </summary>
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_size_equip", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int equip_size(IntPtr obj);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_add_equip", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr add_equip(IntPtr obj);
 		[DllImport("libproto", EntryPoint = "Proto_PlayerRankInfo_get_equip", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr get_equip(IntPtr obj,int index);
 		
	} /// end of class PlayerRankInfo
	/// <summary>
	/// Binds a native message with an int subid and an item_compound field that is read as an
	/// IntPtr. It also declares ItemCompound as an inner class with its own set of native
	/// functions.
	/// </summary>
	public class Product
	{
		
		 public const int item_compound = 2;
 		 [DllImport("libproto", EntryPoint = "create_Proto_Product", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr Create();
 	
		 [DllImport("libproto", EntryPoint = "free_Proto_Product", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Free(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "clear_Proto_Product", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Clear(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "copyfrom_Proto_Product", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void CopyFrom(IntPtr obj, IntPtr from);
 	
		 [DllImport("libproto", EntryPoint = "Proto_Product_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Parse(IntPtr obj, IntPtr buf, int size);
 		 [DllImport("libproto", EntryPoint = "Proto_Product_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_Product_has_subid", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_subid(IntPtr obj);
        public static bool has_subid(IntPtr obj)
        {
            return _has_subid(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_Product_set_subid", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_subid(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_Product_get_subid", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_subid(IntPtr obj);
        /// <summary>
        /// item_compound is declared with has_ and get_ only, unlike subid, so from C# it is
        /// reached through the returned IntPtr rather than assigned by value.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_Product_has_item_compound", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_item_compound(IntPtr obj);
        public static bool has_item_compound(IntPtr obj)
        {
            return _has_item_compound(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_Product_get_item_compound", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr get_item_compound(IntPtr obj);
 		
		/// <summary>
		/// ItemCompound has the same Create, Free, Clear, CopyFrom, Parse and Serialize set as the
		/// outer types, bound to entry points with the Proto_Product_ItemCompound name, so its
		/// handles come from its own Create and not from Product's.
		/// </summary>
		public class ItemCompound
		{
			/// <summary>
			/// Type is int-backed, so it marshals as a plain 32-bit int through set_type and
			/// get_type. C# does not validate enum values, so a native value other than 1 or 2
			/// comes back as an unnamed Type and needs a default case wherever it is switched on.
			/// </summary>
			public enum Type : int {
 				Compound = 1,
 				DeCompound = 2,
     }
			 [DllImport("libproto", EntryPoint = "create_Proto_Product_ItemCompound", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern IntPtr Create();
 		
			 [DllImport("libproto", EntryPoint = "free_Proto_Product_ItemCompound", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern void Free(IntPtr obj);
 		
			 [DllImport("libproto", EntryPoint = "clear_Proto_Product_ItemCompound", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern void Clear(IntPtr obj);
 		
			 [DllImport("libproto", EntryPoint = "copyfrom_Proto_Product_ItemCompound", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern void CopyFrom(IntPtr obj, IntPtr from);
 		
			 [DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern int Parse(IntPtr obj, IntPtr buf, int size);
 			 [DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
            [DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_has_id", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_id(IntPtr obj);
            public static bool has_id(IntPtr obj)
            {
                return _has_id(obj) == 1;
            }
            [DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_set_id", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern void set_id(IntPtr obj, int val);
 			[DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_get_id", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern int get_id(IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_has_type", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_type(IntPtr obj);
            public static bool has_type(IntPtr obj)
            {
                return _has_type(obj) == 1;
            }
            /// <summary>
            /// Any int can be cast to Type and compiled, so this binding does not restrict callers
            /// to Compound or DeCompound.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_set_type", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern void set_type(IntPtr obj, Type val);
 			[DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_get_type", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern Type get_type(IntPtr obj);
            [DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_has_count", CallingConvention = CallingConvention.Cdecl)]
            private static extern int _has_count(IntPtr obj);
            public static bool has_count(IntPtr obj)
            {
                return _has_count(obj) == 1;
            }
            /// <summary>
            /// count is a plain int with no range check here; a negative value passes straight to
            /// the native side.
            /// </summary>
            [DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_set_count", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern void set_count(IntPtr obj, int val);
 			[DllImport("libproto", EntryPoint = "Proto_Product_ItemCompound_get_count", CallingConvention = CallingConvention.Cdecl)]
 			 public static extern int get_count(IntPtr obj);
 			
		} /// end of class ItemCompound
	} /// end of class Product
	/// <summary>
	/// Binds two repeated int lists, type and value, each with its own size, add and get functions.
	/// Nothing here keeps their lengths equal, so code that reads them as pairs must compare
	/// type_size and value_size first. For example, with 3 types and 2 values, index 2 lies past
	/// the end of the value list.
	/// </summary>
	public class Property
	{
		 [DllImport("libproto", EntryPoint = "create_Proto_Property", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr Create();
 	
		 [DllImport("libproto", EntryPoint = "free_Proto_Property", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Free(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "clear_Proto_Property", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Clear(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "copyfrom_Proto_Property", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void CopyFrom(IntPtr obj, IntPtr from);
 	
		 [DllImport("libproto", EntryPoint = "Proto_Property_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Parse(IntPtr obj, IntPtr buf, int size);
 		 [DllImport("libproto", EntryPoint = "Proto_Property_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
 		 [DllImport("libproto", EntryPoint = "Proto_Property_size_type", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int type_size(IntPtr obj);
 		 /// <summary>
 		 /// Unlike add_equip and add_roles, add_type and add_value take the element as an int
 		 /// argument and return nothing.
 		 /// </summary>
 		 [DllImport("libproto", EntryPoint = "Proto_Property_add_type", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void add_type(IntPtr obj, int val);
 		 /// <summary>
 		 /// get_type and get_value take the index as given, with no managed bounds check against
 		 /// type_size or value_size.
 		 /// </summary>
 		 [DllImport("libproto", EntryPoint = "Proto_Property_get_type", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_type(IntPtr obj,int index);
 		[DllImport("libproto", EntryPoint = "Proto_Property_size_value", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int value_size(IntPtr obj);
 		[DllImport("libproto", EntryPoint = "Proto_Property_add_value", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void add_value(IntPtr obj, int val);
 		 [DllImport("libproto", EntryPoint = "Proto_Property_get_value", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_value(IntPtr obj,int index);
 		
	} /// end of class Property
	/// <summary>
	/// Binds three optional int fields, each with its own has_, set_ and get_ functions.
	/// complete_time and refresh_cd are 32-bit ints here, so any value stored in them must fit that
	/// range.
	/// </summary>
	public class ProvenderData
	{
		 [DllImport("libproto", EntryPoint = "create_Proto_ProvenderData", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr Create();
 	
		 [DllImport("libproto", EntryPoint = "free_Proto_ProvenderData", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Free(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "clear_Proto_ProvenderData", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Clear(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "copyfrom_Proto_ProvenderData", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void CopyFrom(IntPtr obj, IntPtr from);
 	
		 [DllImport("libproto", EntryPoint = "Proto_ProvenderData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Parse(IntPtr obj, IntPtr buf, int size);
 		 [DllImport("libproto", EntryPoint = "Proto_ProvenderData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_ProvenderData_has_provender_id", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_provender_id(IntPtr obj);
        public static bool has_provender_id(IntPtr obj)
        {
            return _has_provender_id(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_ProvenderData_set_provender_id", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_provender_id(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_ProvenderData_get_provender_id", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_provender_id(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ProvenderData_has_complete_time", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_complete_time(IntPtr obj);
        public static bool has_complete_time(IntPtr obj)
        {
            return _has_complete_time(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_ProvenderData_set_complete_time", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_complete_time(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_ProvenderData_get_complete_time", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_complete_time(IntPtr obj);
        [DllImport("libproto", EntryPoint = "Proto_ProvenderData_has_refresh_cd", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_refresh_cd(IntPtr obj);
        public static bool has_refresh_cd(IntPtr obj)
        {
            return _has_refresh_cd(obj) == 1;
        }
        [DllImport("libproto", EntryPoint = "Proto_ProvenderData_set_refresh_cd", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_refresh_cd(IntPtr obj, int val);
 		[DllImport("libproto", EntryPoint = "Proto_ProvenderData_get_refresh_cd", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int get_refresh_cd(IntPtr obj);
 		
	} /// end of class ProvenderData
	public partial class QueryAccount
	{
		 /// <summary>
		 /// QueryAccount handles come from this Create and are released through its own Free.
		 /// Handles from other classes here must not be mixed in, since each entry point carries
		 /// its own class name.
		 /// </summary>
		 [DllImport("libproto", EntryPoint = "create_Proto_QueryAccount", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr Create();
 	
		 [DllImport("libproto", EntryPoint = "free_Proto_QueryAccount", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Free(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "clear_Proto_QueryAccount", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void Clear(IntPtr obj);
 	
		 [DllImport("libproto", EntryPoint = "copyfrom_Proto_QueryAccount", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void CopyFrom(IntPtr obj, IntPtr from);
 	
		 [DllImport("libproto", EntryPoint = "Proto_QueryAccount_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Parse(IntPtr obj, IntPtr buf, int size);
 		 [DllImport("libproto", EntryPoint = "Proto_QueryAccount_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
        [DllImport("libproto", EntryPoint = "Proto_QueryAccount_has_account", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _has_account(IntPtr obj);
        public static bool has_account(IntPtr obj)
        {
            return _has_account(obj) == 1;
        }
        /// <summary>
        /// account uses the same string binding pattern as PlayerRankInfo's name: a marshalled wide
        /// string going in and a length-counted byte copy coming out.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_QueryAccount_set_account", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern void set_account(IntPtr obj, [MarshalAs(UnmanagedType.LPWStr)]string str);
 		[DllImport("libproto", EntryPoint = "Proto_QueryAccount_get_account", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _get_account(IntPtr obj,ref int len);
        public static string get_account(IntPtr obj)
        {
            int c = 0;
            // The count written into c bounds the copy exactly, so no byte past the reported
            // length is read from the native buffer.
            IntPtr ptr = _get_account(obj,ref c);
            byte[] bytes = new byte[c];
            System.Runtime.InteropServices.Marshal.Copy(ptr, bytes, 0, c);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
        /// <summary>
        /// roles follows equip's pattern: a count, an add call that returns an IntPtr, and indexed
        /// IntPtr access with no managed bounds check, so indices run from 0 to roles_size(obj) -
        /// 1.
        /// </summary>
        [DllImport("libproto", EntryPoint = "Proto_QueryAccount_size_roles", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern int roles_size(IntPtr obj);
 		[DllImport("libproto", EntryPoint = "Proto_QueryAccount_add_roles", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr add_roles(IntPtr obj);
 		[DllImport("libproto", EntryPoint = "Proto_QueryAccount_get_roles", CallingConvention = CallingConvention.Cdecl)]
 		 public static extern IntPtr get_roles(IntPtr obj,int index);
 		
	} /// end of class QueryAccount
}
