using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>Display names of item kinds, from the names their ItemKind3 constants carry.</summary>
public static class ItemKindDisplay
{
	static Dictionary<int, string> kind3Names_;

	/// <summary>The name of an ItemKind3 value; empty for an unknown one.</summary>
	public static string GetItemKind3Name(int ik3)
	{
		if (kind3Names_ == null)
		{
			Dictionary<int, string> names = new Dictionary<int, string>();
			foreach (FieldInfo f in typeof(ItemKind3).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (!f.IsLiteral || f.FieldType != typeof(int))
					continue;
				object[] attrs = f.GetCustomAttributes(typeof(EditorEnumAttribute), false);
				if (attrs.Length == 0)
					continue;
				int value = (int)f.GetRawConstantValue();
				if (!names.ContainsKey(value))
					names[value] = ((EditorEnumAttribute)attrs[0]).Name;
			}
			kind3Names_ = names;
		}
		string name;
		return kind3Names_.TryGetValue(ik3, out name) ? name : string.Empty;
	}
}

/// <summary>Display names of the occupations (0, 1, 2; ANY for items every occupation uses).</summary>
public static class OccupationKindDisplay
{
	public const int ANY = 100;
	static readonly string[] Names = { "豪杰", "月灵", "天机" };
	const string AnyName = "通用";

	public static string GetItemOccupationDisplay(int occupation)
	{
		if (occupation == ANY || occupation < 0)
			return AnyName;
		return occupation < Names.Length ? Names[occupation] : string.Empty;
	}
}

/// <summary>Kinds (ItemKind3) of the materials whose first pick-up starts an equipment guide.</summary>
public static class EquipKindAll
{
	public static class EquipConfig
	{
		/// <summary>Star (enhancement) material: guides to equipment enhancing.</summary>
		public const int BODYSTRENGTH_IK3 = ItemKind3.ITEM_EQUIP_MATERIAL_STAR;
		/// <summary>Refine material: guides to forging.</summary>
		public const int SOULFORGING_IK3 = ItemKind3.ITEM_EQUIP_MATERIAL_REFINE;
		/// <summary>Compose material: guides to composing.</summary>
		public const int EQUMENTOBTAIN_IK3 = ItemKind3.ITEM_EQUIP_METERAL_COMPOSE;
	}
}

/// <summary>One step of a level fund: the level and what it pays.</summary>
public class LevelFundItemInfo
{
	public int level;
	public int value;
}

/// <summary>An item a VIP gets each day.</summary>
public class OneVipDayItemReward
{
	public int id;
	public int count;
}
