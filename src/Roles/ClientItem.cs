using System;
using System.Collections.Generic;

/// <summary>
/// One item the player holds (bag, equipment, storehouse, wardrobe), read from a Proto.Item
/// message. Its static data is its ItemReference; flags, count, stars, quality and random
/// attributes are its own.
/// </summary>
public class ClientItem
{
	/// <summary>Index meaning "no slot".</summary>
	public const int ITEM_POS_INVALID = -1;
	/// <summary>Equip index that sends a wardrobe item to the costume slot.</summary>
	public const int ITEM_POS_AVEQUIP = ItemKind3.EQUIP_AV;
	/// <summary>Number of random attribute slots an equipment item carries.</summary>
	public const int RANDOM_ATTRIBUTE_COUNT = 4;

	/// <summary>Where an item came from, for the item log.</summary>
	public enum ItemSourceType
	{
		BAG = 0,
		INHERENT = 1,
	}

	public int refid;
	public ItemReference reference;
	public long sn;
	public int count;
	public int stars;
	public int quality;
	/// <summary>Server time (seconds) the item expires at; 0 never expires.</summary>
	public uint expirationTime;
	public int[] randomAttribute = new int[RANDOM_ATTRIBUTE_COUNT];
	/// <summary>The item's own (dynamic) flags; the reference holds the static ones.</summary>
	uint flag_;

	/// <summary>Set while a window holds the item, so bag actions skip it.</summary>
	public bool IsUILocked { get; set; }

	public ClientItem()
	{
	}

	/// <summary>A new item of refid with count pieces and the reference's flags.</summary>
	public static ClientItem Create(int refid, int count)
	{
		ClientItem item = new ClientItem();
		item.refid = refid;
		item.reference = Global.item_mgr.GetReference(refid);
		item.count = count;
		if (item.reference != null)
			item.quality = item.reference.Quality;
		return item;
	}

	/// <summary>Reads one Proto.Item message; IntPtr.Zero gives null.</summary>
	public static ClientItem Create(IntPtr ptr)
	{
		if (ptr == IntPtr.Zero)
			return null;
		ClientItem item = Create(Proto.Item.get_refid(ptr), Proto.Item.get_count(ptr));
		item.sn = Proto.Item.get_sn(ptr);
		item.flag_ = Proto.Item.get_flag(ptr);
		if (Proto.Item.has_quality(ptr))
			item.quality = Proto.Item.get_quality(ptr);
		item.stars = Proto.Item.get_stars(ptr);
		item.expirationTime = Proto.Item.get_expiration_time(ptr);
		int n = Proto.Item.random_property_size(ptr);
		for (int i = 0; i < n && i < item.randomAttribute.Length; ++i)
			item.randomAttribute[i] = Proto.Item.get_random_property(ptr, i);
		return item;
	}

	/// <summary>
	/// Fills a container from a Proto.ItemArray (index and item lists of the same length): every
	/// slot is cleared first, then each listed item is put at its index and reported through
	/// onItem. Indexes outside the container are skipped. Returns the number of items placed.
	/// </summary>
	public static int ReadItemArray(IntPtr obj, ClientItem[] items, Action<int, ClientItem> onItem)
	{
		for (int i = 0; i < items.Length; ++i)
		{
			if (items[i] != null)
			{
				items[i] = null;
				if (onItem != null)
					onItem(i, null);
			}
		}
		if (obj == IntPtr.Zero)
			return 0;

		int placed = 0;
		int n = Proto.ItemArray.items_size(obj);
		for (int i = 0; i < n; ++i)
		{
			int index = Proto.ItemArray.get_index(obj, i);
			if (index < 0 || index >= items.Length)
				continue;
			ClientItem item = Create(Proto.ItemArray.get_items(obj, i));
			if (item == null)
				continue;
			items[index] = item;
			++placed;
			if (onItem != null)
				onItem(index, item);
		}
		return placed;
	}

	/// <summary>A copy that shares the reference but not the attribute array.</summary>
	public static ClientItem Clone(ClientItem src)
	{
		if (src == null)
			return null;
		ClientItem item = (ClientItem)src.MemberwiseClone();
		item.randomAttribute = (int[])src.randomAttribute.Clone();
		item.IsUILocked = false;
		return item;
	}

	/// <summary>Set on the item itself, or on its reference.</summary>
	public bool HasFlag(uint flag)
	{
		if ((flag_ & flag) != 0)
			return true;
		return reference != null && reference.HasFlag(flag);
	}

	/// <summary>Replaces the item's own flags with the server's value.</summary>
	public void SetFlag(int value)
	{
		flag_ = (uint)value;
	}

	/// <summary>Bound by its reference, or bound later (dynamic bind flag).</summary>
	public bool IsBinded()
	{
		return HasFlag((uint)ItemReference.Flag.Bind) || HasFlag((uint)ItemDynamicFlagType.ITEM_BIND);
	}

	/// <summary>Seconds until it expires (0 when expired); uint.MaxValue for items that never expire.</summary>
	public uint TimeLeft()
	{
		if (expirationTime == 0)
			return uint.MaxValue;
		uint now = XYTime.UtcSeconds;
		return expirationTime > now ? expirationTime - now : 0u;
	}

	public bool ItemLevelCanUse()
	{
		return MainPlayer.Instance == null || reference == null || reference.MeetLevel(MainPlayer.Instance.Level);
	}

	/// <summary>occupation -1 (or below 0) means any occupation.</summary>
	public bool ItemOccupationCanUse()
	{
		return MainPlayer.Instance == null || reference == null || reference.occupation == 100
			|| reference.occupation == MainPlayer.Instance.Occupation;
	}

	/// <summary>Equipment below its star cap can be enhanced.</summary>
	public bool isEnchance
	{
		get { return reference != null && reference.isEquip && stars < reference.MaxStar; }
	}

	/// <summary>Equipment can get random attributes.</summary>
	public bool isRandomEquip
	{
		get { return reference != null && reference.isEquip && randomAttribute.Length > 0; }
	}

	/// <summary>Equipment below the top quality can be raised.</summary>
	public bool isQualityLevelUp
	{
		get { return reference != null && reference.isEquip && quality < ItemQuality.PERFECT_YELLOW; }
	}

	/// <summary>Equipment that composes into a better one.</summary>
	public bool isCompose
	{
		get { return reference != null && reference.isEquip && reference.ComposeEquipId != 0; }
	}

	/// <summary>The item this one composes into, with the same stars, quality and attributes.</summary>
	public ClientItem GetComposeEquip()
	{
		if (!isCompose)
			return null;
		ClientItem item = Create(reference.ComposeEquipId, count);
		item.sn = sn;
		item.stars = stars;
		item.quality = quality;
		item.randomAttribute = (int[])randomAttribute.Clone();
		return item;
	}

	/// <summary>
	/// Base value of a hold effect: p1, raised 10% per quality step above white.
	/// </summary>
	public static int GetHoldValue(int quality, int p1)
	{
		if (quality <= 0)
			return p1;
		return p1 + p1 * quality / 10;
	}

	int HoldEffectValue(int i)
	{
		var he = reference.HoldEffect[i];
		int value = GetHoldValue(quality, he.p1);
		return value + HoldEffect.GetEnchanceAddValue(value, stars, he.enchanceFuncId, he.fp1, he.fp2, he.fp3, he.fp4, he.fp5);
	}

	/// <summary>"caption：value" for each hold effect, enhancement included; null without effects.</summary>
	public string[] GetHoldEffectDisplay()
	{
		if (reference == null || reference.HoldEffect == null)
			return null;
		string[] lines = new string[reference.HoldEffect.Length];
		for (int i = 0; i < lines.Length; ++i)
			lines[i] = HoldEffect.GetDisplayCaption(reference.HoldEffect[i].funcid) + "：" + HoldEffectValue(i);
		return lines;
	}

	/// <summary>One line per quality effect the item's quality reaches.</summary>
	public string[] GetQualityEffectDisplay()
	{
		if (reference == null || reference.QualityEffect == null)
			return null;
		List<string> lines = new List<string>();
		for (int i = 0; i < reference.QualityEffect.Length && i < quality; ++i)
			lines.Add(HoldEffect.GetDisplayCaption(reference.QualityEffect[i].funcid) + "：" + reference.QualityEffect[i].p1);
		return lines.ToArray();
	}

	/// <summary>One line per random attribute set (a nonzero hold-effect id).</summary>
	public string[] GetRandomEffectDisplay()
	{
		List<string> lines = new List<string>();
		for (int i = 0; i < randomAttribute.Length; ++i)
		{
			if (randomAttribute[i] != 0)
				lines.Add(HoldEffect.GetDisplayCaption(randomAttribute[i]));
		}
		return lines.ToArray();
	}

	/// <summary>Sum of the hold effects (enhanced) and the reached quality effects.</summary>
	public int GetFightValue()
	{
		if (reference == null)
			return 0;
		int value = 0;
		if (reference.HoldEffect != null)
			for (int i = 0; i < reference.HoldEffect.Length; ++i)
				value += HoldEffectValue(i);
		if (reference.QualityEffect != null)
			for (int i = 0; i < reference.QualityEffect.Length && i < quality; ++i)
				value += reference.QualityEffect[i].p1;
		return value;
	}
}

/// <summary>An item together with its slot, for lists that must send the slot back.</summary>
public class ClientItemWithIndex
{
	public int index = ClientItem.ITEM_POS_INVALID;
	public BagType bagType = BagType.BAG;
	public ClientItem itemInfo;
}
