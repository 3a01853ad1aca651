using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	/// <summary>
	/// Values shared by this client and the server for RankInfo.
	/// </summary>
	public class RankInfo
	{
		public enum Type
		{
			Group = 1,
		}
	}
}
