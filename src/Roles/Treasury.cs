using System;

/// <summary>
/// Treasure chests (ItemKind3 22): using one needs a free bag slot; the HUD is told which chest
/// was used so it can offer the next.
/// </summary>
public static class Treasury
{
	/// <summary>Raised with the refid of the chest being used.</summary>
	public static event Action<int> OnEventUseTreasury;

	/// <summary>ErrorCodes.NONE when the chest can be opened now.</summary>
	public static int UseTreasuryItem(ClientItem item)
	{
		if (item == null || item.reference == null)
			return ErrorCodes.ITEM_USE_LEVEL;
		if (MainPlayer.Instance != null && MainPlayer.Instance.BagGetEmptyGrids() <= 0)
			return ErrorCodes.BAG_IS_NOT_ENOUGH;
		if (OnEventUseTreasury != null)
			OnEventUseTreasury(item.refid);
		return ErrorCodes.NONE;
	}
}
