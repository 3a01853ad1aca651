/*
 * Binds the TLCostAmountData message from libproto as an opaque handle with the usual create,
 * free, clear, copy, parse and serialize calls. Its only field access is a getter that returns a
 * handle to a nested part of the message.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Bindings for the TLCostAmountData message handle.
	/// </summary>
	public class TLCostAmountData
	{
		[DllImport("libproto", EntryPoint = "create_Proto_TLCostAmountData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr Create();

		[DllImport("libproto", EntryPoint = "free_Proto_TLCostAmountData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Free(IntPtr obj);

		[DllImport("libproto", EntryPoint = "clear_Proto_TLCostAmountData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void Clear(IntPtr obj);

		[DllImport("libproto", EntryPoint = "copyfrom_Proto_TLCostAmountData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void CopyFrom(IntPtr obj, IntPtr from);

		[DllImport("libproto", EntryPoint = "Proto_TLCostAmountData_parse_from_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Parse(IntPtr obj, IntPtr buf, int size);

		[DllImport("libproto", EntryPoint = "Proto_TLCostAmountData_serialize_to_buf", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Serialize(IntPtr obj, IntPtr buf, int size);

		/// <summary>
		/// There is no setter for this part. Its contents are read or changed through the returned
		/// handle, which is obtained from obj.
		/// </summary>
		[DllImport("libproto", EntryPoint = "Proto_TLCostAmountData_get_cost_amount_data", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr get_cost_amount_data(IntPtr obj);
	}
}
