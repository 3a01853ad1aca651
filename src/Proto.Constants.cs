using System;
using System.Runtime.InteropServices;

public partial class Proto
{
	public enum EntityType
	{
		MAIN_PLAYER = 1,
		PLAYER = 2,
		NPC = 3,
		MONSTER = 4,
	}

	public enum EditionTypes
	{
		EDITION_TAIWAN = 3,
	}

	public enum PropertyId
	{
		PROP_MOVE_SPEED = 1,
	}

	public enum GroupActType
	{
		GroupActMax = 32,
	}

	/// <summary>
	/// Values shared by this client and the server for PropertyType.
	/// </summary>
	public class PropertyType
	{
		public const int SK_COUNT = 16;
		public const int SOULSK_COUNT = 8;
		public const int MAX_REFINING_SKYBOOK_NUM = 8;
		public const int SOUL_COUNT = 5;
	}

	/// <summary>
	/// Values shared by this client and the server for ClientData.
	/// </summary>
	public class ClientData
	{
		public const int GWEAPON_STONE_COUNT_MAX = 6;
		public const int SOUL_DEPLOY_COUNT = 4;
	}

	/// <summary>
	/// Values shared by this client and the server for StoreData.
	/// </summary>
	public class StoreData
	{
		public const int SKYBOOK_STORE_COUNT = 16;
	}

	/// <summary>
	/// Values shared by this client and the server for StarSoulData.
	/// </summary>
	public class StarSoulData
	{
		public const int MAX_SYSTEM = 8;
	}

	/// <summary>
	/// Values shared by this client and the server for ActiveValue.
	/// </summary>
	public class ActiveValue
	{
		public const int MAX_TYPE = 32;
	}
}
