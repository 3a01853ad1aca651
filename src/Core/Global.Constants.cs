// Client-wide sizes and markers of the main player's holders (Global is declared in src/Global.cs).

static partial class Global
{
	/// <summary>Bytes of guide flags kept by the client: 64 bytes, 8 flags each (ClearClientFlag clears 64).</summary>
	public const int GuideFlagCount = 64;

	/// <summary>Team id of a player in no team (ResetTeamInfo sets -1).</summary>
	public const int INVALID_TEAM_ID = -1;

	/// <summary>Most bag slots a player can have: buying slots stops at 60 (QuickBuyGrids).</summary>
	public const int MAX_BAGSIZE = 60;

	/// <summary>Most storehouse slots a player can have: buying slots stops at 32 (QuickBuyGrids).</summary>
	public const int MAX_STOREHOUSE_SIZE = 32;

	/// <summary>New sky books named in one award text (the 3 of MainPlayer.SAVVY_BOOK_NUM).</summary>
	public const int SavvyBookNum = 3;

	/// <summary>Slots of the shortcut bar: one per skill the player can hold.</summary>
	public const int maxShortCutNum = Proto.PropertyType.SK_COUNT;
}
