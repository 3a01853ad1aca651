/*
 * Holds Packet, the base of every outgoing request, and the request classes of the item,
 * equipment, star soul, store, storehouse, relation, sky book, horse, farm, PVP, god weapon,
 * product, player query, payment and log protocols. Packet pairs a protocol type with a native
 * message handle. The message's Create function makes the handle and its Free function releases
 * it; subclasses only write fields through msg_. Most families set the request kind once in a base
 * constructor, while PVPMsg and GodWeaponMsg choose it per method. Repeated fields are filled by
 * appending one element per call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

// The outgoing packets. Each one creates its Proto message (the top-level message of its
// protocol type), is filled by its setters, is sent with Send() and frees the message on
// Dispose: using (var p = new MsgPacket.X()) { p.SetA(..); p.Send(); }.
// A request is that message with subid set to the request kind (the message's Request enum, or
// the enum the caller passes) and its parameters in flat fields named after the setters.
namespace MsgPacket
{
	public abstract class Packet : IDisposable
	{
		/// <summary>
		/// Passed with msg_ on every Send and fixed at construction, so one Packet always sends
		/// under one protocol type.
		/// </summary>
		readonly Proto.PROTOCAL_TYPE type_;
		/// <summary>
		/// The Free function of the same message family that created msg_. Keeping it lets Dispose
		/// release the handle without knowing the subclass.
		/// </summary>
		readonly Action<IntPtr> free_;
		/// <summary>
		/// The message handle: set at construction and set back to IntPtr.Zero by Dispose.
		/// </summary>
		protected IntPtr msg_;

		protected Packet(Proto.PROTOCAL_TYPE type, Func<IntPtr> create, Action<IntPtr> free)
		{
			type_ = type;
			free_ = free;
			// create runs once, inside the base constructor. By the time a subclass constructor
			// body runs, msg_ already holds the message, so its subid and field writes have a
			// target.
			msg_ = create();
		}

		public void Send()
		{
			// Passes the handle as it stands, with every field written so far. Calling Send again
			// passes the same message.
			NetworkManager.Send(type_, msg_);
		}

		public void Dispose()
		{
			// The zero check makes Dispose idempotent: the first call frees and clears msg_, and
			// any later call finds IntPtr.Zero and returns. This is the only place free_ is
			// called, so a packet that is never disposed keeps its message.
			if (msg_ != IntPtr.Zero)
			{
				free_(msg_);
				msg_ = IntPtr.Zero;
			}
		}
	}

	#region items (ITEM_MAIN, Proto.C2SItem)
	public abstract class ItemPacket : Packet
	{
		protected ItemPacket(Proto.C2SItem.Request request)
			: base(Proto.PROTOCAL_TYPE.ITEM_MAIN, Proto.C2SItem.Create, Proto.C2SItem.Free)
		{
			// Every item request shares one Proto.C2SItem message, and this subid is what tells
			// them apart.
			Proto.C2SItem.set_subid(msg_, (int)request);
		}
	}

	public class UseItem : ItemPacket
	{
		public UseItem() : base(Proto.C2SItem.Request.UseItem) { }
		public void SetItemIndex(int index) { Proto.C2SItem.set_item_index(msg_, index); }
		/// <summary>
		/// quest_index is a separate field, written only if the caller sets it.
		/// </summary>
		public void SetQuestIndex(int index) { Proto.C2SItem.set_quest_index(msg_, index); }
	}

	/// <summary>Bag sorting: the merges (slot → slots merged into it), then the new order of the slots.</summary>
	public class ArrangeBag : ItemPacket
	{
		public ArrangeBag(BagType bagType)
			: base(Proto.C2SItem.Request.ArrangeBag)
		{
			Proto.C2SItem.set_bag_type(msg_, (int)bagType);
		}

		public void SetStacks(Dictionary<int, ArrayList> stacks)
		{
			// Each entry becomes one Stack sub-message. add_stacks appends it and returns its
			// handle, which then takes the target slot (the key) and every merged slot (the list);
			// for example, {4: [6, 9]} gives one stack with index 4 and from [6, 9]. Stacks follow
			// the dictionary's enumeration order. An empty dictionary adds none, and a null one
			// throws before anything is written.
			foreach (KeyValuePair<int, ArrayList> stack in stacks)
			{
				IntPtr one = Proto.C2SItem.add_stacks(msg_);
				Proto.C2SItem.Stack.set_index(one, stack.Key);
				// The ArrayList holds boxed objects, and each is unboxed with (int). An element
				// that is not a boxed int throws InvalidCastException, and the stacks added before
				// it stay in the message.
				foreach (object from in stack.Value)
					Proto.C2SItem.Stack.add_from(one, (int)from);
			}
		}

		public void SetNewIndex(int[] newIndex)
		{
			// Appends each slot in array order, for example [2, 0, 1]. Calling SetNewIndex twice
			// appends both arrays; the second does not replace the first.
			foreach (int index in newIndex)
				Proto.C2SItem.add_new_index(msg_, index);
		}
	}

	public class QuickSellItems : ItemPacket
	{
		public QuickSellItems() : base(Proto.C2SItem.Request.QuickSellItems) { }

		public void SetIndex(int[] indexes)
		{
			// Appends every slot to the repeated index field. An empty array adds nothing, and
			// repeated calls keep adding.
			foreach (int index in indexes)
				Proto.C2SItem.add_index(msg_, index);
		}
	}

	public class QuickBuyGridsMsg : ItemPacket
	{
		public QuickBuyGridsMsg(BagType bagType)
			: base(Proto.C2SItem.Request.QuickBuyGrids)
		{
			// The BagType enum is cast to int; the request needs no other field.
			Proto.C2SItem.set_bag_type(msg_, (int)bagType);
		}
	}

	public class OpenMapBox : ItemPacket
	{
		public OpenMapBox() : base(Proto.C2SItem.Request.OpenMapBox) { }
		/// <summary>
		/// sn names the box opened. The tool, quest and item indexes are separate fields, each
		/// written only when its setter is called.
		/// </summary>
		public void SetSn(int sn) { Proto.C2SItem.set_sn(msg_, sn); }
		public void SetToolIndex(int index) { Proto.C2SItem.set_tool_index(msg_, index); }
		public void SetQuestIndex(int index) { Proto.C2SItem.set_quest_index(msg_, index); }
		public void SetItemIndex(int index) { Proto.C2SItem.set_item_index(msg_, index); }
	}
	#endregion

	#region equipment (EQUIP, Proto.Equip)
	public abstract class EquipPacket : Packet
	{
		protected EquipPacket(Proto.Equip.Request request)
			: base(Proto.PROTOCAL_TYPE.EQUIP, Proto.Equip.Create, Proto.Equip.Free)
		{
			Proto.Equip.set_subid(msg_, (int)request);
		}

		/// <summary>The equipment worked on: its slot and the bag it is in.</summary>
		public void SetEquip(int equipIndex, int bagType)
		{
			// bagType is a plain int here, while the item and skill packets take the BagType enum.
			Proto.Equip.set_equip_index(msg_, equipIndex);
			Proto.Equip.set_bag_type(msg_, bagType);
		}

		/// <summary>The bag slots of the materials used.</summary>
		public void SetItemIndex(int[] indexes)
		{
			// Appends to the repeated item_index, one element per material slot, in array order.
			foreach (int index in indexes)
				Proto.Equip.add_item_index(msg_, index);
		}

		public void SetEquipIndex(int equipIndex)
		{
			// Writes the same equip_index field as SetEquip but leaves bag_type untouched.
			Proto.Equip.set_equip_index(msg_, equipIndex);
		}

		/// <summary>One more bag slot to put on.</summary>
		public void AddEquipItem(int index)
		{
			// Each call appends one element to equip_item, so several calls build the list of
			// slots in call order.
			Proto.Equip.add_equip_item(msg_, index);
		}
	}

	/// <summary>
	/// These classes differ only in the request. Their fields come from the EquipPacket setters,
	/// and nothing ties a setter to the request it suits.
	/// </summary>
	public class EquipItem : EquipPacket { public EquipItem() : base(Proto.Equip.Request.EquipItem) { } }
	public class UnEquipItem : EquipPacket { public UnEquipItem() : base(Proto.Equip.Request.UnEquipItem) { } }
	public class EquipAVItem : EquipPacket { public EquipAVItem() : base(Proto.Equip.Request.EquipAVItem) { } }
	public class UnEquipItemAV : EquipPacket { public UnEquipItemAV() : base(Proto.Equip.Request.UnEquipItemAV) { } }
	public class EquipComposeRequest : EquipPacket { public EquipComposeRequest() : base(Proto.Equip.Request.Compose) { } }
	public class EquipConvertProtocol : EquipPacket { public EquipConvertProtocol() : base(Proto.Equip.Request.Convert) { } }
	public class RecastEquip : EquipPacket { public RecastEquip() : base(Proto.Equip.Request.Recast) { } }
	public class EquipRandomProperty : EquipPacket { public EquipRandomProperty() : base(Proto.Equip.Request.RandomProperty) { } }
	public class EquipRandomConfirmProperty : EquipPacket { public EquipRandomConfirmProperty() : base(Proto.Equip.Request.RandomConfirmProperty) { } }
	public class QualityLevelUp : EquipPacket { public QualityLevelUp() : base(Proto.Equip.Request.QualityLevelUp) { } }

	public class EnchanceLevelUp : EquipPacket
	{
		public EnchanceLevelUp() : base(Proto.Equip.Request.EnchanceLevelUp) { }
		/// <summary>
		/// The bool is written unchanged, so false is sent explicitly when the caller sets it.
		/// </summary>
		public void SetMustSuccess(bool mustSuccess) { Proto.Equip.set_must_success(msg_, mustSuccess); }
	}
	#endregion

	#region star souls (STARS, Proto.C2SStars)
	public class StarSoul : Packet
	{
		public StarSoul()
			: base(Proto.PROTOCAL_TYPE.STARS, Proto.C2SStars.Create, Proto.C2SStars.Free)
		{
			// StarSoul and OneClickStarSoul derive straight from Packet and write their subid
			// themselves. Both carry star_pos, and only StarSoul also sends item slots.
			Proto.C2SStars.set_subid(msg_, (int)Proto.C2SStars.Request.StarSoul);
		}

		public void SetStarPos(int pos) { Proto.C2SStars.set_star_pos(msg_, pos); }

		public void SetItemIndex(int[] indexes)
		{
			// Appends each material slot in array order; repeated calls keep adding.
			foreach (int index in indexes)
				Proto.C2SStars.add_item_index(msg_, index);
		}
	}

	public class OneClickStarSoul : Packet
	{
		public OneClickStarSoul()
			: base(Proto.PROTOCAL_TYPE.STARS, Proto.C2SStars.Create, Proto.C2SStars.Free)
		{
			Proto.C2SStars.set_subid(msg_, (int)Proto.C2SStars.Request.OneClickStarSoul);
		}

		public void SetStarPos(int pos) { Proto.C2SStars.set_star_pos(msg_, pos); }
	}
	#endregion

	#region store (STORE_2, Proto.Store) and storehouse (STORE, Proto.StoreHouse)
	public abstract class StorePacket : Packet
	{
		protected StorePacket(Proto.Store.Request request)
			: base(Proto.PROTOCAL_TYPE.STORE_2, Proto.Store.Create, Proto.Store.Free)
		{
			// The store family uses PROTOCAL_TYPE.STORE_2 with Proto.Store, while StoreHousePacket
			// pairs STORE with Proto.StoreHouse.
			Proto.Store.set_subid(msg_, (int)request);
		}
	}

	/// <summary>Asks for the store list when the server's is newer than version.</summary>
	public class GetStoreItemList : StorePacket
	{
		public GetStoreItemList(uint version)
			: base(Proto.Store.Request.StoreList)
		{
			// The client's version of the list is written as a uint.
			Proto.Store.set_version(msg_, version);
		}
	}

	public class GetMysteryShopItemList : StorePacket
	{
		public GetMysteryShopItemList(uint version)
			: base(Proto.Store.Request.MysteryShopList)
		{
			Proto.Store.set_version(msg_, version);
		}
	}

	public class BuyStore : StorePacket
	{
		public BuyStore(int storeId, int count)
			: base(Proto.Store.Request.Buy)
		{
			// The store entry and count are written in the constructor, so a BuyStore is complete
			// once constructed.
			Proto.Store.set_store_id(msg_, storeId);
			Proto.Store.set_count(msg_, count);
		}
	}

	/// <summary>Buys count of an item (by item id) wherever the store sells it.</summary>
	public class QuickBuyItemMsg : StorePacket
	{
		public QuickBuyItemMsg(int itemId, int count)
			: base(Proto.Store.Request.QuickBuyItem)
		{
			// Names the item by item id instead of by store entry; the count field is the same one
			// BuyStore writes.
			Proto.Store.set_item_id(msg_, itemId);
			Proto.Store.set_count(msg_, count);
		}
	}

	public abstract class StoreHousePacket : Packet
	{
		protected StoreHousePacket(Proto.StoreHouse.Request request)
			: base(Proto.PROTOCAL_TYPE.STORE, Proto.StoreHouse.Create, Proto.StoreHouse.Free)
		{
			Proto.StoreHouse.set_subid(msg_, (int)request);
		}

		/// <summary>
		/// Declared on the base, so the list, store and fetch requests can all carry an item slot.
		/// The list request needs none.
		/// </summary>
		public void SetItemIndex(int index) { Proto.StoreHouse.set_item_index(msg_, index); }
	}

	public class GetStoreHouseItemList : StoreHousePacket { public GetStoreHouseItemList() : base(Proto.StoreHouse.Request.ItemList) { } }
	public class StoreItem : StoreHousePacket { public StoreItem() : base(Proto.StoreHouse.Request.StoreItem) { } }
	public class FetchItem : StoreHousePacket { public FetchItem() : base(Proto.StoreHouse.Request.FetchItem) { } }
	#endregion

	#region relations (RELATE, Proto.Relation)
	public class Relations : Packet
	{
		public Relations(Proto.Relation.Action action)
			: base(Proto.PROTOCAL_TYPE.RELATE, Proto.Relation.Create, Proto.Relation.Free)
		{
			// Relations writes an action enum rather than a subid. Name, sn and rs are then filled
			// as the action needs them.
			Proto.Relation.set_action(msg_, action);
		}

		public void SetName(string name) { Proto.Relation.set_name(msg_, name); }
		public void SetSn(int sn) { Proto.Relation.set_sn(msg_, sn); }
		public void SetRs(int rs) { Proto.Relation.set_rs(msg_, rs); }
	}
	#endregion

	#region sky books (SKYBOOK, Proto.SkyBook)
	public abstract class SkyBookPacket : Packet
	{
		protected SkyBookPacket(Proto.SkyBook.Request request)
			: base(Proto.PROTOCAL_TYPE.SKYBOOK, Proto.SkyBook.Create, Proto.SkyBook.Free)
		{
			// Every sky book request shares one Proto.SkyBook message, and the subid set here
			// selects the request.
			Proto.SkyBook.set_subid(msg_, (int)request);
		}
	}

	public class SkyBookGrasp : SkyBookPacket { public SkyBookGrasp() : base(Proto.SkyBook.Request.Grasp) { } }
	public class SkyBookSellAll : SkyBookPacket { public SkyBookSellAll() : base(Proto.SkyBook.Request.SellAll) { } }
	public class SkyFusionAll : SkyBookPacket { public SkyFusionAll() : base(Proto.SkyBook.Request.FusionAll) { } }

	public class SkyBookFusion : SkyBookPacket
	{
		public SkyBookFusion() : base(Proto.SkyBook.Request.Fusion) { }

		public void SetNeedInfo(int fromType, int fromIndex, int toType, int toIndex)
		{
			// Both ends of the fusion are given as a type and an index, and the four fields are
			// always written together.
			Proto.SkyBook.set_from_type(msg_, fromType);
			Proto.SkyBook.set_from_index(msg_, fromIndex);
			Proto.SkyBook.set_to_type(msg_, toType);
			Proto.SkyBook.set_to_index(msg_, toIndex);
		}
	}

	public class SkyBookEquip : SkyBookPacket
	{
		public SkyBookEquip() : base(Proto.SkyBook.Request.Equip) { }

		public void SetNeedInfo(int fromIndex, int toIndex)
		{
			// Equip sends only the two indexes and no from or to type.
			Proto.SkyBook.set_from_index(msg_, fromIndex);
			Proto.SkyBook.set_to_index(msg_, toIndex);
		}
	}

	public abstract class SkyBookIndexPacket : SkyBookPacket
	{
		protected SkyBookIndexPacket(Proto.SkyBook.Request request) : base(request) { }
		/// <summary>
		/// Shared by unequip, store and fetch, which all name one sky book by its index.
		/// </summary>
		public void SetNeedInfo(int index) { Proto.SkyBook.set_index(msg_, index); }
	}

	public class SkyBookUnEquip : SkyBookIndexPacket { public SkyBookUnEquip() : base(Proto.SkyBook.Request.UnEquip) { } }
	public class SkyBookStore : SkyBookIndexPacket { public SkyBookStore() : base(Proto.SkyBook.Request.Store) { } }
	public class SkyBookFetch : SkyBookIndexPacket { public SkyBookFetch() : base(Proto.SkyBook.Request.Fetch) { } }

	public class SkyBookSellOne : SkyBookPacket
	{
		public SkyBookSellOne() : base(Proto.SkyBook.Request.SellOne) { }

		public void SetNeedInfo(int type, int index)
		{
			// SellOne takes (type, index), while SkyBookLockPacket.SetNeedInfo takes (index,
			// type). Both write the same two fields, so the argument order must match the method
			// being called.
			Proto.SkyBook.set_type(msg_, type);
			Proto.SkyBook.set_index(msg_, index);
		}
	}

	public abstract class SkyBookLockPacket : SkyBookPacket
	{
		protected SkyBookLockPacket(Proto.SkyBook.Request request) : base(request) { }

		public void SetNeedInfo(int index, int type)
		{
			// Lock and unlock write the same index and type. Only the subid set by the subclass
			// tells them apart.
			Proto.SkyBook.set_index(msg_, index);
			Proto.SkyBook.set_type(msg_, type);
		}
	}

	public class LockSkyBook : SkyBookLockPacket { public LockSkyBook() : base(Proto.SkyBook.Request.Lock) { } }
	public class UnLockSkyBook : SkyBookLockPacket { public UnLockSkyBook() : base(Proto.SkyBook.Request.UnLock) { } }
	#endregion

	#region horse (HORSE, Proto.C2SHorse)
	public abstract class HorsePacket : Packet
	{
		protected HorsePacket(Proto.C2SHorse.Request request)
			: base(Proto.PROTOCAL_TYPE.HORSE, Proto.C2SHorse.Create, Proto.C2SHorse.Free)
		{
			Proto.C2SHorse.set_subid(msg_, (int)request);
		}
	}

	public class HorseRide : HorsePacket
	{
		public HorseRide() : base(Proto.C2SHorse.Request.Ride) { }
		/// <summary>
		/// The bool is written unchanged: true and false are both sent explicitly.
		/// </summary>
		public void SetRide(bool ride) { Proto.C2SHorse.set_ride(msg_, ride); }
	}

	public class HorseTrain : HorsePacket
	{
		public HorseTrain() : base(Proto.C2SHorse.Request.Train) { }
		public void SetCount(int count) { Proto.C2SHorse.set_count(msg_, count); }
		/// <summary>
		/// use_amount is a separate bool written next to the training count.
		/// </summary>
		public void SetUseAmount(bool useAmount) { Proto.C2SHorse.set_use_amount(msg_, useAmount); }
	}

	public class HorseAdvance : HorsePacket { public HorseAdvance() : base(Proto.C2SHorse.Request.Advance) { } }

	public class HorseEquipEnchance : HorsePacket
	{
		public HorseEquipEnchance() : base(Proto.C2SHorse.Request.EquipEnchance) { }
		/// <summary>
		/// The equipment position is a plain int written unchanged.
		/// </summary>
		public void SetEquipPos(int pos) { Proto.C2SHorse.set_equip_pos(msg_, pos); }
	}
	#endregion

	#region farm (FARM, Proto.Farm)
	public abstract class FarmPacket : Packet
	{
		protected FarmPacket(Proto.Farm.Request request, int landIndex)
			: base(Proto.PROTOCAL_TYPE.FARM, Proto.Farm.Create, Proto.Farm.Free)
		{
			Proto.Farm.set_subid(msg_, (int)request);
			// Every farm request names its land plot, so the land index is a constructor argument
			// of the base and is written right after the subid.
			Proto.Farm.set_land_index(msg_, landIndex);
		}
	}

	public class PlantRequest : FarmPacket
	{
		public PlantRequest(int landIndex, int cropId)
			: base(Proto.Farm.Request.Plant, landIndex)
		{
			// Only planting carries a crop. Speed and harvest send the land index alone.
			Proto.Farm.set_crop_id(msg_, cropId);
		}
	}

	public class SpeedRequest : FarmPacket { public SpeedRequest(int landIndex) : base(Proto.Farm.Request.Speed, landIndex) { } }
	public class HarvestRequest : FarmPacket { public HarvestRequest(int landIndex) : base(Proto.Farm.Request.Harvest, landIndex) { } }
	#endregion

	#region PVP (PVP, Proto.PVP)
	public class PVPMsg : Packet
	{
		public PVPMsg() : base(Proto.PROTOCAL_TYPE.PVP, Proto.PVP.Create, Proto.PVP.Free) { }

		/// <summary>Invites the player targetSn to a duel.</summary>
		public void Request(int targetSn)
		{
			// Each method writes the subid, so the last one called decides the request. Refuse
			// writes no sn and leaves any sn set by an earlier call.
			Proto.PVP.set_subid(msg_, (int)Proto.PVP.Request.Ask);
			Proto.PVP.set_sn(msg_, targetSn);
		}

		/// <summary>Accepts the invitation of the player sn.</summary>
		public void Agree(int sn)
		{
			Proto.PVP.set_subid(msg_, (int)Proto.PVP.Request.Agree);
			Proto.PVP.set_sn(msg_, sn);
		}

		/// <summary>Refuses every pending invitation.</summary>
		public void Refuse()
		{
			Proto.PVP.set_subid(msg_, (int)Proto.PVP.Request.Refuse);
		}
	}
	#endregion

	#region god weapon (ERANK, Proto.GodWeapon)
	public class GodWeaponMsg : Packet
	{
		public GodWeaponMsg() : base(Proto.PROTOCAL_TYPE.ERANK, Proto.GodWeapon.Create, Proto.GodWeapon.Free) { }

		public void Increase(int refId)
		{
			// As in PVPMsg, each method picks the request and fills its fields. Increase and Reset
			// use refid, SoulInsert uses from_index and to_index, and SoulLevelUp uses soul_index.
			Proto.GodWeapon.set_subid(msg_, (int)Proto.GodWeapon.Request.Increase);
			Proto.GodWeapon.set_refid(msg_, refId);
		}

		public void Reset(int refId)
		{
			Proto.GodWeapon.set_subid(msg_, (int)Proto.GodWeapon.Request.Reset);
			Proto.GodWeapon.set_refid(msg_, refId);
		}

		public void SoulInsert(int fromIndex, int toIndex)
		{
			Proto.GodWeapon.set_subid(msg_, (int)Proto.GodWeapon.Request.SoulInsert);
			Proto.GodWeapon.set_from_index(msg_, fromIndex);
			Proto.GodWeapon.set_to_index(msg_, toIndex);
		}

		public void SoulLevelUp(int soulIndex)
		{
			Proto.GodWeapon.set_subid(msg_, (int)Proto.GodWeapon.Request.SoulLevelUp);
			Proto.GodWeapon.set_soul_index(msg_, soulIndex);
		}
	}
	#endregion

	#region compound (PRODUCT, Proto.Product)
	public class CompoundMessage : Packet
	{
		public CompoundMessage()
			: base(Proto.PROTOCAL_TYPE.PRODUCT, Proto.Product.Create, Proto.Product.Free)
		{
			// The subid here is Proto.Product.item_compound, written without a cast, not a value
			// of a Request enum.
			Proto.Product.set_subid(msg_, Proto.Product.item_compound);
		}

		/// <summary>Compounds (or breaks down) count times the product productRefId.</summary>
		public void SetCompoundData(Proto.Product.ItemCompound.Type type, int productRefId, int count)
		{
			// The data lives in a nested ItemCompound message. get_item_compound gives its handle,
			// and type, id and count are written into it rather than into msg_; for example, count
			// 3 asks for the product three times.
			IntPtr compound = Proto.Product.get_item_compound(msg_);
			Proto.Product.ItemCompound.set_type(compound, type);
			Proto.Product.ItemCompound.set_id(compound, productRefId);
			Proto.Product.ItemCompound.set_count(compound, count);
		}
	}
	#endregion

	#region other players (QUERY_PLAYER, Proto.PlayerInfo)
	/// <summary>Asks for the data of the player sn; the answer is a Proto.PlayerInfo on the same type.</summary>
	public class QueryPlayerInfo : Packet
	{
		public QueryPlayerInfo()
			: base(Proto.PROTOCAL_TYPE.QUERY_PLAYER, Proto.PlayerInfo.Create, Proto.PlayerInfo.Free) { }

		/// <summary>
		/// QUERY_PLAYER carries no subid, so the sn alone names the player asked about.
		/// </summary>
		public void SetSn(int sn) { Proto.PlayerInfo.set_sn(msg_, sn); }
	}
	#endregion

	#region payment (PAY, Proto.Pay) and operation log (LOG, Proto.Log.ClientAction)
	public class RequestOrder : Packet
	{
		public RequestOrder()
			: base(Proto.PROTOCAL_TYPE.PAY, Proto.Pay.Create, Proto.Pay.Free)
		{
			Proto.Pay.set_subid(msg_, (int)Proto.Pay.Request.Order);
		}

		public void SetTokens(string[] tokens)
		{
			// Appends each token in array order; an empty array adds none.
			foreach (string token in tokens)
				Proto.Pay.add_tokens(msg_, token);
		}

		public void SetAmount(int amount) { Proto.Pay.set_amount(msg_, amount); }
	}

	public class RequestOrderVerify : Packet
	{
		public RequestOrderVerify()
			: base(Proto.PROTOCAL_TYPE.PAY, Proto.Pay.Create, Proto.Pay.Free)
		{
			Proto.Pay.set_subid(msg_, (int)Proto.Pay.Request.Verify);
		}

		public void SetReceipt(string[] receipt)
		{
			// Appends the receipt parts in array order, so they reach the message in the order the
			// caller split them.
			foreach (string part in receipt)
				Proto.Pay.add_receipt(msg_, part);
		}
	}

	public class ClientActionLog : Packet
	{
		public ClientActionLog()
			: base(Proto.PROTOCAL_TYPE.LOG, Proto.Log.ClientAction.Create, Proto.Log.ClientAction.Free) { }

		/// <summary>
		/// The log message has no subid. The action enum and up to three int params describe the
		/// action, each written only if its setter is called.
		/// </summary>
		public void SetAction(Proto.Log.ClientAction.Action action) { Proto.Log.ClientAction.set_action(msg_, action); }
		public void SetParam1(int value) { Proto.Log.ClientAction.set_param1(msg_, value); }
		public void SetParam2(int value) { Proto.Log.ClientAction.set_param2(msg_, value); }
		public void SetParam3(int value) { Proto.Log.ClientAction.set_param3(msg_, value); }
	}
	#endregion
}
