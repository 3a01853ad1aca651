/*
 * Tests the client role layer: cooldowns, bit masks, items, role property and state events,
 * queried players, the main player's bag, and how requests are framed when sent. Helpers build
 * server messages through the Proto bindings, pass them to MainPlayer.ProcessOnItemMain and free
 * the native objects afterwards. Tests that subscribe to MainPlayer's static events restore them
 * and call MainPlayer.Release in finally, so one test's player state cannot reach the next. The
 * network test uses a loopback TcpListener as the server, connects NetworkManager to it, and
 * parses the frames it receives with the same bindings.
 */
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Xunit;

[Collection("PlayerLoop")]
public class RolesTests
{
	/// <summary>
	/// One limit serves both for waiting on the accept and as the server stream's read timeout.
	/// </summary>
	const int TimeoutMs = 5000;

	/// <summary>The main player as entering the game makes it: level, occupation and bag size from the server's messages.</summary>
	static MainPlayer EnterPlayer(int level, int occupation, int bagSize)
	{
		// The native messages are freed in finally whether MainPlayer.Create returns or throws.
		IntPtr info = Proto.PlayerInfo.Create();
		IntPtr bas = Proto.PlayerBase.Create();
		Proto.PlayerInfo.set_sn(info, 9001);
		Proto.PlayerInfo.set_level(info, level);
		Proto.PlayerInfo.set_occupation(info, occupation);
		Proto.PlayerBase.set_bag_size(bas, bagSize);
		try
		{
			return MainPlayer.Create(info, bas, IntPtr.Zero);
		}
		finally
		{
			Proto.PlayerInfo.Free(info);
			Proto.PlayerBase.Free(bas);
		}
	}

	/// <summary>The shipped item table (res/table): 1001 a stackable potion (99), 2001 a bound sword.</summary>
	static void LoadItems()
	{
		// Tests call this first whenever they need references resolved from the table, such as the
		// item name checked after an add.
		Global.item_mgr.Load(ConfigTests.TableFolder());
	}

	/// <summary>Hands the player an ITEM_MAIN message for the bag, built through the bindings.</summary>
	static void ItemMain(MainPlayer mp, int subid, Action<IntPtr> fill)
	{
		IntPtr msg = Proto.C2SItem.Create();
		Proto.C2SItem.set_subid(msg, subid);
		// Every message built here targets the bag; the fill callback then writes the body that
		// matches the subid.
		Proto.C2SItem.set_bag_type(msg, (int)BagType.BAG);
		fill(msg);
		try
		{
			mp.ProcessOnItemMain(msg);
		}
		finally
		{
			Proto.C2SItem.Free(msg);
		}
	}

	/// <summary>
	/// Sends subid 5 with add_item holding the slot index and the item's refid, count and sn.
	/// </summary>
	static void AddItem(MainPlayer mp, int index, int refid, int count, long sn)
	{
		ItemMain(mp, 5, msg =>
		{
			IntPtr add = Proto.C2SItem.get_add_item(msg);
			Proto.C2SItem.AddItem.set_index(add, index);
			IntPtr item = Proto.C2SItem.AddItem.get_item(add);
			Proto.Item.set_refid(item, refid);
			Proto.Item.set_count(item, count);
			Proto.Item.set_sn(item, sn);
		});
	}

	/// <summary>
	/// Sends subid 4 with item_data of type Count, which sets the slot's count to an absolute
	/// value; the bag test shows that 0 empties the slot.
	/// </summary>
	static void SetCount(MainPlayer mp, int index, int count)
	{
		ItemMain(mp, 4, msg =>
		{
			IntPtr data = Proto.C2SItem.get_item_data(msg);
			Proto.C2SItem.ItemData.set_index(data, index);
			Proto.C2SItem.ItemData.set_type(data, Proto.C2SItem.DataType.Count);
			Proto.C2SItem.ItemData.set_value(data, count);
		});
	}

	static ClientItem Item(int id, int ik1, int stack, int count, int quality)
	{
		// The reference is built in memory rather than from the table, with CanUse on; stack
		// becomes the reference's Count, so 15 + 8 + 10 = 33 of a stack of 20 fits in two slots in
		// the merge test.
		ItemReference r = new ItemReference { ID = id, IK1 = ik1, Count = stack, CanUse = true };
		return new ClientItem { refid = id, reference = r, count = count, quality = quality };
	}

	[Fact]
	public void CoolDownManager_UnsetIdReadsZeroCD_SetIdCountsDown_ResetEndsIt()
	{
		CoolDownManager cds = new CoolDownManager();
		// An id that was never set reads as the shared ZeroCD instance rather than a new entry,
		// which is why only the set id counts in Single below.
		Assert.Same(CoolDownManager.ZeroCD, cds[7]);
		Assert.Equal(0, cds[7].remain);

		cds[7] = new CDObject(5000);
		Assert.Equal(5000, cds[7].total);
		Assert.InRange(cds[7].remain, 1, 5000);
		// Read straight after it is set, a 5000 ms cooldown shows 5 in remainSecond.
		Assert.Equal(5, cds[7].remainSecond);
		Assert.Single(cds);

		cds[7].Reset();
		Assert.Equal(0, cds[7].remain);
	}

	[Fact]
	public void BitMask_SetsAndResetsInRange_IgnoresOutOfRange()
	{
		// A mask of 7 covers bits 0 to 6; setting 7 or -1 is ignored without throwing, as the
		// asserts below show.
		BitMask mask = new BitMask(7);
		mask.Set(0, true);
		mask.Set(6, true);
		mask.Set(7, true);
		mask.Set(-1, true);
		Assert.True(mask.IsSet(0));
		Assert.True(mask.IsSet(6));
		Assert.False(mask.IsSet(7));
		Assert.False(mask.IsSet(3));
		mask.Reset();
		Assert.False(mask.IsSet(0));
	}

	[Fact]
	public void ClientItem_DynamicBindFlag_AndCloneKeepsOwnAttributes()
	{
		ClientItem item = new ClientItem();
		item.count = 3;
		Assert.False(item.IsBinded());
		item.SetFlag(ItemDynamicFlagType.ITEM_BIND);
		Assert.True(item.IsBinded());

		item.randomAttribute[0] = 11;
		// The clone has its own randomAttribute array and count but keeps the bind flag; cloning
		// null gives null.
		ClientItem copy = ClientItem.Clone(item);
		copy.randomAttribute[0] = 22;
		copy.count = 1;
		Assert.Equal(11, item.randomAttribute[0]);
		Assert.Equal(3, item.count);
		Assert.True(copy.IsBinded());
		Assert.Null(ClientItem.Clone(null));
	}

	[Fact]
	public void ClientRole_PropertyHandlersGetOldValue_AndDeadStateRaisesEvent()
	{
		ClientRole cr = new ClientRole(0);
		List<object> olds = new List<object>();
		System.Action<ClientRole, int, object> h = (r, type, old) => olds.Add(old);
		cr.RegBasePropertyHandler(h, (int)ClientRole.Property.BI_HpNow);

		// The handler receives the previous value: 0 on the first sync, because the role starts at
		// 0 HP, and 50 on the change to 20.
		cr.SyncProperty(PropertyType.HP, 50);
		cr.SyncProperty(PropertyType.HP, 50);   // unchanged: no call
		cr.SyncProperty(PropertyType.HP, 20);
		Assert.Equal(new object[] { 0, 50 }, olds.ToArray());
		Assert.Equal(20, cr.Hp);

		cr.UnregBasePropertyHandler(h, (int)ClientRole.Property.BI_HpNow);
		cr.Hp = 5;
		Assert.Equal(2, olds.Count);

		// A nullable flag tells "event not raised" apart from "raised with false".
		bool? dead = null;
		cr.DeathStateChanged += (r, d) => dead = d;
		// Setting the DEAD bit raises DeathStateChanged with true and leaves the other state bits,
		// such as attack, clear.
		cr.SetState((int)EntityStateMask.DEAD, true);
		Assert.True(dead);
		Assert.True(cr.StateDead);
		Assert.False(cr.StateAttack);
	}

	[Fact]
	public void BaseObject_LaterPartTakesItsSlot_AndDisposedObjectReadsFalse()
	{
		G9ZModel.RoleConfig cfg = new G9ZModel.RoleConfig();
		cfg.ApprId = 10004;
		BaseObject bo = new BaseObject(cfg);
		// The bool conversion is true for a live object that has a config; setting optimized turns
		// Active off without disposing it.
		Assert.True(bo);
		Assert.True(bo.Active);
		bo.optimized = true;
		Assert.False(bo.Active);

		G9ZModel.Equip body = new G9ZModel.Equip();
		G9ZModel.Equip.ModelConfig left = new G9ZModel.Equip.ModelConfig { Mask = 1 };
		G9ZModel.Equip.ModelConfig right = new G9ZModel.Equip.ModelConfig { Mask = 2 };
		G9ZModel.Equip.ModelConfig right2 = new G9ZModel.Equip.ModelConfig { Mask = 2 };
		body.Models = new[] { left, right };
		G9ZModel.Equip weapon = new G9ZModel.Equip();
		weapon.Models = new[] { right2 };
		Dictionary<int, G9ZModel.Equip.ModelConfig> parts = null;
		// The parts dictionary is created through ref when it is null, keyed by Mask; a later part
		// with the same mask replaces the earlier one (right2 over right), and a null equip adds
		// nothing.
		bo.AddModelConfig(body, ref parts);
		bo.AddModelConfig(weapon, ref parts);
		bo.AddModelConfig(null, ref parts);
		Assert.Equal(2, parts.Count);
		Assert.Same(left, parts[1]);
		Assert.Same(right2, parts[2]);

		bo.Dispose();
		Assert.False(bo);
		Assert.True(bo.Disposed);
		// A disposed object and one built from a null config both convert to false.
		Assert.False(new BaseObject(null));
	}

	[Fact]
	public void QueryPlayer_AnswerFillsTheInstance_AndRaisesQueryResult()
	{
		System.IntPtr msg = Proto.PlayerInfo.Create();
		Proto.PlayerInfo.set_sn(msg, 77);
		Proto.PlayerInfo.set_name(msg, "looked");
		Proto.PlayerInfo.set_level(msg, 31);
		Proto.PlayerInfo.set_maxhp(msg, 900);
		Proto.PlayerInfo.set_hp(msg, 450);
		Proto.PlayerInfo.set_honor(msg, 12);
		QueryPlayer got = null;
		System.Action<QueryPlayer> h = q => got = q;
		// QueryResult is static and outlives the test, so the handler is removed in finally.
		QueryPlayer.QueryResult += h;
		try
		{
			QueryPlayer.OnQueryResult(msg);
		}
		finally
		{
			QueryPlayer.QueryResult -= h;
			Proto.PlayerInfo.Free(msg);
		}
		// The answer fills the GetInstance singleton instead of a new object; the message carries
		// no soul or equipment, so those read as empty.
		Assert.Same(QueryPlayer.GetInstance(), got);
		Assert.Equal("looked", got.name_);
		Assert.Equal(31, got.level_);
		Assert.Equal(450, got.hp_);
		Assert.Equal(900, got.maxHp_);
		Assert.Equal(12, got.honor);
		Assert.False(got.hasSoul());
		Assert.Equal(0f, got.GetTotalSoulFightValue());
		Assert.All(got.Equip, e => Assert.Null(e));
	}

	[Fact]
	public void ItemMainAddMessage_FillsTheBagSlot_RaisesBagItemChangedAndObtain()
	{
		LoadItems();
		MainPlayer mp = EnterPlayer(20, 0, 8);
		List<KeyValuePair<int, ClientItem>> changed = new List<KeyValuePair<int, ClientItem>>();
		List<int> obtained = new List<int>();
		Action<int, ClientItem> onChanged = (i, ci) => changed.Add(new KeyValuePair<int, ClientItem>(i, ci));
		Action<ClientItem, int, int> onObtain = (ci, n, log) => obtained.Add(n);
		MainPlayer.BagItemChanged += onChanged;
		MainPlayer.OnObtainNewItemAction += onObtain;
		try
		{
			// Slot 3 gets 7 of item 1001; BagItemChanged fires once with the slot and the very
			// instance now stored in Bag, and the obtain action gets the count 7.
			AddItem(mp, 3, 1001, 7, 555);
		}
		finally
		{
			MainPlayer.BagItemChanged -= onChanged;
			MainPlayer.OnObtainNewItemAction -= onObtain;
			MainPlayer.Release();
		}
		ClientItem item = mp.Bag[3];
		Assert.Equal(1001, item.refid);
		Assert.Equal(7, item.count);
		Assert.Equal(555, item.sn);
		// The name comes from the table loaded by LoadItems.
		Assert.Equal("小还丹", item.reference.Name);
		Assert.Equal(3, Assert.Single(changed).Key);
		Assert.Same(item, changed[0].Value);
		Assert.Equal(new[] { 7 }, obtained.ToArray());
	}

	[Fact]
	public void BagCountDropsReportRemovalAndZeroEmptiesTheSlot_EmptySlotSearchesFollow()
	{
		LoadItems();
		MainPlayer mp = EnterPlayer(20, 0, 4);
		List<int> removed = new List<int>();
		Action<ClientItem, int, int> onRemove = (ci, n, log) => removed.Add(n);
		MainPlayer.OnRemoveItemAction += onRemove;
		try
		{
			// Slots 0 to 2 are filled, leaving only slot 3 of the four free; item 1001 totals 90 +
			// 5 = 95.
			AddItem(mp, 0, 1001, 90, 1);
			AddItem(mp, 1, 2001, 1, 2);
			AddItem(mp, 2, 1001, 5, 3);
			Assert.Equal(3, mp.BagGetFirstEmpty());
			Assert.Equal(1, mp.BagGetEmptyGrids());
			Assert.Equal(95, mp.BagGetTotalNumOfItemByID(1001));
			// 9 more fill the stack of 90 and 4 more the stack of 5; 99 more need the one free slot, 100 two.
			Assert.True(mp.HasEmptyPosInBag(1001, 9 + 94 + 99));
			Assert.False(mp.HasEmptyPosInBag(1001, 9 + 94 + 100));

			// Dropping the count from 90 to 60 reports 30 removed; setting it to 0 then reports 60
			// and clears the slot.
			SetCount(mp, 0, 60);
			Assert.Equal(60, mp.Bag[0].count);
			SetCount(mp, 0, 0);
			Assert.Null(mp.Bag[0]);
			Assert.Equal(new[] { 30, 60 }, removed.ToArray());
			// After the clear, slot 0 is the first empty slot, and the slow and fast empty-slot
			// counts both give 2.
			Assert.Equal(0, mp.BagGetFirstEmpty());
			Assert.Equal(2, mp.BagGetEmptyGrids());
			Assert.Equal(2, mp.BagGetEmptyGridsFast());
			Assert.Equal(5, mp.BagGetTotalNumOfItemByID(1001));
		}
		finally
		{
			MainPlayer.OnRemoveItemAction -= onRemove;
			MainPlayer.Release();
		}
	}

	[Fact]
	public void StackPlan_MergesSameItemOfSameBindingOnCopies_AndOrdersTheMergedBag()
	{
		ClientItem bound = Item(1001, 1, 20, 5, 0);
		bound.SetFlag(ItemDynamicFlagType.ITEM_BIND);
		ClientItem[] bag =
		{
			Item(1001, 1, 20, 15, 1),
			Item(2001, 0, 1, 1, 1),
			Item(1001, 1, 20, 8, 2),
			null,
			Item(1001, 1, 20, 10, 1),
			bound,
		};
		int[] order = new int[bag.Length];
		Dictionary<int, ArrayList> stacks = new Dictionary<int, ArrayList>();
		// Planning works on copies: the counts in the bag are unchanged afterwards, and the bound
		// stack in slot 5 gets its own empty merge list because its binding differs.
		MainPlayer.GetStackItemsIndex(bag, bag.Length, ref order, ref stacks);

		Assert.Equal(new[] { 0, 2, 5 }, new List<int>(stacks.Keys).ToArray());
		Assert.Equal(new object[] { 2 }, stacks[0].ToArray());
		Assert.Equal(new object[] { 4 }, stacks[2].ToArray());
		Assert.Empty(stacks[5]);
		// Equipment (IK1 0) first, then quality descending; slot 4, drained by the merge, sorts with the empty ones.
		Assert.Equal(new[] { 1, 2, 0, 5 }, order[..4]);
		Assert.Equal(new[] { 3, 4 }, new SortedSet<int>(order[4..]));
		Assert.Equal(15, bag[0].count);
		Assert.Equal(10, bag[4].count);
	}

	[Fact]
	public void SortOrder_AppliedByTheCollationMessage_ReordersTheBagAndRaisesOnBagSort()
	{
		LoadItems();
		MainPlayer mp = EnterPlayer(20, 0, 4);
		int sorted = 0;
		Action onSort = () => sorted++;
		// OnBagSort is an assignable delegate rather than an event, so the previous value is saved
		// and put back in finally.
		Action prev = MainPlayer.OnBagSort;
		MainPlayer.OnBagSort = onSort;
		try
		{
			AddItem(mp, 0, 1001, 3, 1);
			AddItem(mp, 2, 2001, 1, 2);
			ClientItem potion = mp.Bag[0], sword = mp.Bag[2];
			int[] order = MainPlayer.GetSortItemsIndex(mp.Bag, mp.bagSize);
			// The sword at slot 2 sorts ahead of the potion at slot 0.
			Assert.Equal(new[] { 2, 0 }, order[..2]);

			// Subid 13 carries the computed order in collation_bag: new slot i takes the item from
			// old slot order[i], so the sword moves to 0, the potion to 1, and the empty slots
			// fill the rest.
			ItemMain(mp, 13, msg =>
			{
				IntPtr collation = Proto.C2SItem.get_collation_bag(msg);
				foreach (int index in order)
					Proto.C2SItem.CollationBag.add_index(collation, index);
			});
			Assert.Same(sword, mp.Bag[0]);
			Assert.Same(potion, mp.Bag[1]);
			Assert.Null(mp.Bag[2]);
			Assert.Null(mp.Bag[3]);
			Assert.Equal(1, sorted);
		}
		finally
		{
			MainPlayer.OnBagSort = prev;
			MainPlayer.Release();
		}
	}

	[Fact]
	public void BagCanUseItem_ChecksDeathExistenceUsabilityOccupationLevelAndConditions()
	{
		// The player has occupation 1, level 20 and two bag slots.
		MainPlayer mp = EnterPlayer(20, 1, 2);
		try
		{
			ClientItem usable = Item(1001, 1, 99, 1, 1);
			// An item with occupation 100 passes for this player, while occupation 2 fails below.
			usable.reference.occupation = 100;
			Assert.Equal(ErrorCodes.NONE, mp.BagCanUseItem(usable));
			Assert.Equal(ErrorCodes.ITEM_NOTEXISTS, mp.BagCanUseItem(null));

			ClientItem unusable = Item(1002, 1, 99, 1, 1);
			// The occupation matches here, so the result comes from CanUse alone.
			unusable.reference.occupation = 1;
			unusable.reference.CanUse = false;
			Assert.Equal(ErrorCodes.ITEM_USE_UNUSEABLE, mp.BagCanUseItem(unusable));

			ClientItem otherClass = Item(1003, 1, 99, 1, 1);
			otherClass.reference.occupation = 2;
			Assert.Equal(ErrorCodes.ITEM_USE_OCCUPATION, mp.BagCanUseItem(otherClass));

			ClientItem tooHigh = Item(1004, 1, 99, 1, 1);
			tooHigh.reference.occupation = 1;
			// A required level of 21 is one above the player's 20.
			tooHigh.reference.level = 21;
			Assert.Equal(ErrorCodes.ITEM_USE_LEVEL, mp.BagCanUseItem(tooHigh));

			// Both bag slots are free: a need for three fails; of the "or" conditions one passing is enough.
			ClientItem needsRoom = Item(1005, 1, 99, 1, 1);
			needsRoom.reference.occupation = 1;
			// ConditionInPackage checks p1 free bag slots, and only two exist.
			needsRoom.reference.UseCondition = new[] { new ItemUseConditionConfig { cond = (short)Proto.C2SItem.ItemUseConditionConfig.ConditionInPackage, p1 = 3 } };
			Assert.Equal(ErrorCodes.BAG_NOSPACE_TO_USE, mp.BagCanUseItem(needsRoom));
			needsRoom.reference.UseCondition = null;
			needsRoom.reference.UseConditionOr = new[]
			{
				new ItemUseConditionConfig { cond = (short)Proto.C2SItem.ItemUseConditionConfig.ConditionInPackage, p1 = 3 },
				new ItemUseConditionConfig { cond = (short)Proto.C2SItem.ItemUseConditionConfig.ConditionInPackage, p1 = 2 },
			};
			Assert.Equal(ErrorCodes.NONE, mp.BagCanUseItem(needsRoom));

			// While dead only an item with function 13 (relive) may be used.
			mp.SetState((int)EntityStateMask.DEAD, true);
			// Death is checked before the other rules, so even the item that passed earlier is
			// refused now.
			Assert.Equal(ErrorCodes.ITEM_USE_PLAYERDEAD, mp.BagCanUseItem(usable));
			ClientItem relive = Item(1006, 1, 99, 1, 1);
			relive.reference.occupation = 100;
			relive.reference.ItemFunParam = new[] { new FunItemConf { FuncID = 13 } };
			Assert.Equal(ErrorCodes.NONE, mp.BagCanUseItem(relive));
		}
		finally
		{
			MainPlayer.Release();
		}
	}

	/// <summary>Connects NetworkManager to the listener standing for the server; returns the server's end.</summary>
	static TcpClient Open(TcpListener listener)
	{
		// Port 0 lets the system pick a free port, which is then read from LocalEndpoint.
		listener.Start();
		Assert.True(NetworkManager.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
		// Connect runs before the accept starts; the pending connection waits in the listener's
		// backlog until it is accepted.
		var accept = listener.AcceptTcpClientAsync();
		Assert.True(accept.Wait(TimeoutMs));
		// The read timeout makes a missing frame fail the test instead of hanging it.
		accept.Result.GetStream().ReadTimeout = TimeoutMs;
		return accept.Result;
	}

	static byte[] ReadExactly(NetworkStream stream, int count)
	{
		byte[] buf = new byte[count];
		// Read can return fewer bytes than asked, so it loops; 0 means the peer closed the
		// connection.
		for (int done = 0; done < count; )
		{
			int n = stream.Read(buf, done, count - done);
			Assert.True(n > 0, "connection closed inside a frame");
			done += n;
		}
		return buf;
	}

	/// <summary>Reads one frame (u32 length | u32 protocol type | payload) and parses its payload.</summary>
	static IntPtr ReadFrame(NetworkStream stream, Proto.PROTOCAL_TYPE expected, Func<IntPtr> create, Func<IntPtr, IntPtr, int, int> parse)
	{
		byte[] header = ReadExactly(stream, 8);
		// The length is little-endian and counts only the payload after the 8-byte header.
		int length = (int)BinaryPrimitives.ReadUInt32LittleEndian(header);
		Assert.Equal((uint)expected, BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(4)));
		byte[] payload = ReadExactly(stream, length);
		IntPtr msg = create();
		// At least one byte is allocated, so an empty payload still gets a valid buffer.
		IntPtr buf = Marshal.AllocHGlobal(Math.Max(length, 1));
		Marshal.Copy(payload, 0, buf, length);
		// Parse returns 1 on success; the caller owns the returned message and frees it.
		Assert.Equal(1, parse(msg, buf, length));
		Marshal.FreeHGlobal(buf);
		return msg;
	}

	[Fact]
	public void BagEquipAndGroupRequestsLeaveFramedThroughTheirPackets()
	{
		LoadItems();
		MainPlayer mp = EnterPlayer(20, 0, 4);
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		try
		{
			AddItem(mp, 0, 1001, 3, 1);
			AddItem(mp, 2, 2001, 1, 2);
			using (TcpClient server = Open(listener))
			{
				NetworkStream stream = server.GetStream();

				// Use, equip and join are sent in this order, and the frames are read back in the
				// same order.
				Assert.Equal(ErrorCodes.NONE, mp.BagUseItem(0));
				Assert.Equal(ErrorCodes.NONE, mp.EquipItem(2));
				mp.JoinGroup(31);

				IntPtr use = ReadFrame(stream, Proto.PROTOCAL_TYPE.ITEM_MAIN, Proto.C2SItem.Create, Proto.C2SItem.Parse);
				Assert.Equal((int)Proto.C2SItem.Request.UseItem, Proto.C2SItem.get_subid(use));
				Assert.Equal(0, Proto.C2SItem.get_item_index(use));
				// The plain bag use sends -1 as the quest index.
				Assert.Equal(-1, Proto.C2SItem.get_quest_index(use));
				Proto.C2SItem.Free(use);

				IntPtr equip = ReadFrame(stream, Proto.PROTOCAL_TYPE.EQUIP, Proto.Equip.Create, Proto.Equip.Parse);
				Assert.Equal((int)Proto.Equip.Request.EquipItem, Proto.Equip.get_subid(equip));
				Assert.Equal(1, Proto.Equip.equip_item_size(equip));
				Assert.Equal(2, Proto.Equip.get_equip_item(equip, 0));
				Proto.Equip.Free(equip);

				IntPtr group = ReadFrame(stream, Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Parse);
				Assert.Equal((int)Proto.Group.Request.Join, Proto.Group.get_subid(group));
				Assert.Equal(31, Proto.Group.get_req_group_sn(group));
				Proto.Group.Free(group);
			}
		}
		finally
		{
			// Disconnecting comes before stopping the listener, and the player is released last.
			NetworkManager.Disconnect();
			listener.Stop();
			MainPlayer.Release();
		}
	}
}
