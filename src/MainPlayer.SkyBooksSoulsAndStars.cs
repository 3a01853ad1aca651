/*
 * Keeps the client-side copy of the player's sky books, souls, soul deploy positions and stars in
 * step with server messages, and sends the matching requests. Full snapshots arrive through the
 * ReadAll methods, which clear a slot array and refill it by index. Incremental messages
 * (OnSkyBook, OnSetSoul, OnExchangeSoul, OnSetDeploy, ProcessStars) patch single slots and then
 * raise change events. Each of the three sky book arrays has a packed view (SkyBook, SkyBookStore,
 * SkyBookStorehouse) that is rebuilt with the matching Refresh method after its slots change. The
 * savvyBooks array collects up to three newly gained books per update until GetSavvyAwardDes
 * consumes them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal partial class MainPlayer : ClientRole
{
	/// <summary>
	/// Dispatches a sky book message by sub id: 6 is a slot update and 7 a swap. Any other sub id
	/// changes nothing but still raises OnSkyChangedEvent.
	/// </summary>
	private void OnSkyBook(IntPtr ptr)
	{
		// Reset here so the flag reflects only this message; OnSkyBookUpdate sets it when a slot
		// is cleared.
		isRemoveBookBack = false;
		int subid = Proto.SkyBook.get_subid(ptr);
		switch (subid)
		{
		case 6:
		{
			IntPtr skybook_update = Proto.SkyBook.get_skybook_update(ptr);
			OnSkyBookUpdate(skybook_update);
			break;
		}
		case 7:
		{
			IntPtr skybook_exchange = Proto.SkyBook.get_skybook_exchange(ptr);
			OnSkyBookExchange(skybook_exchange);
			break;
		}
		}
		if (this.OnSkyChangedEvent != null)
		{
			this.OnSkyChangedEvent();
		}
		// The event runs before isEatBook is cleared, so handlers still see the flag set by
		// EatSkyBook or FusionAllSkyBook. The flag is cleared only once an update removes a book.
		if (isRemoveBookBack)
		{
			isEatBook = false;
		}
	}

	/// <summary>
	/// Applies per-slot changes. Each entry names an array (type 0 skybook_, 1 skybooks_store_, 2
	/// skybooks_storehouse_) and a slot. A ref_id of -1 empties the slot, another ref_id in an
	/// empty slot creates a book, and exp, level and locked are copied only when present. Packed
	/// views are rebuilt once after the loop for each touched type.
	/// </summary>
	private void OnSkyBookUpdate(IntPtr ptr)
	{
		int bookCount = Proto.SkyBook.SkyBookUpdate.sky_books_size(ptr);
		bool storeChanged = false;
		bool equippedChanged = false;
		bool storehouseChanged = false;
		int newBookCount = 0;
		// savvyBooks is emptied on every update, so anything GetSavvyAwardDes has not yet read is
		// dropped here.
		for (int i = 0; i < 3; i++)
		{
			savvyBooks[i] = null;
		}
		for (int j = 0; j < bookCount; j++)
		{
			IntPtr sky_books = Proto.SkyBook.SkyBookUpdate.get_sky_books(ptr, j);
			int skybook_type = Proto.SkyBook.SkyBookInfo.get_skybook_type(sky_books);
			int skybook_index = Proto.SkyBook.SkyBookInfo.get_skybook_index(sky_books);
			// The flags are set before the entry is validated; an early return below skips the
			// refresh calls anyway.
			if (skybook_type == 1)
			{
				storeChanged = true;
			}
			if (skybook_type == 0)
			{
				equippedChanged = true;
			}
			if (skybook_type == 2)
			{
				storehouseChanged = true;
			}
			ClientSkyBook[] skyBookListByType = GetSkyBookListByType(skybook_type);
			// An unknown type or an out-of-range index ends the whole method, so later entries,
			// the refresh calls and DelDuplSavvy do not run.
			if (skyBookListByType == null)
			{
				return;
			}
			if (skybook_index < 0 || skybook_index >= skyBookListByType.Length)
			{
				return;
			}
			if (Proto.SkyBook.SkyBookInfo.has_ref_id(sky_books))
			{
				int ref_id = Proto.SkyBook.SkyBookInfo.get_ref_id(sky_books);
				if (ref_id == -1)
				{
					skyBookListByType[skybook_index] = null;
					isRemoveBookBack = true;
					LOG.Trace("删除天书");
					continue;
				}
				ClientSkyBook clientSkyBook = skyBookListByType[skybook_index];
				// A book is created only when the slot is empty. A ref_id for an occupied slot
				// keeps the existing object and just updates its fields below.
				if (clientSkyBook == null)
				{
					clientSkyBook = ClientSkyBook.Create(ref_id);
					if (clientSkyBook == null)
					{
						return;
					}
					skyBookListByType[skybook_index] = clientSkyBook;
					// Only the first three new books are recorded, each with num 1; DelDuplSavvy
					// later merges repeats by name.
					if (newBookCount < 3)
					{
						SavvyBook savvyBook = new SavvyBook();
						savvyBook.num = 1;
						savvyBook.name = clientSkyBook.Prop.Name;
						savvyBook.quality = clientSkyBook.Prop.Quality;
						savvyBooks[newBookCount++] = savvyBook;
					}
				}
			}
			// Reached both after a creation and for entries with no ref_id, which must target an
			// already filled slot.
			ClientSkyBook clientSkyBook2 = skyBookListByType[skybook_index];
			if (clientSkyBook2 == null)
			{
				return;
			}
			if (Proto.SkyBook.SkyBookInfo.has_exp(sky_books))
			{
				clientSkyBook2.exp = Proto.SkyBook.SkyBookInfo.get_exp(sky_books);
			}
			if (Proto.SkyBook.SkyBookInfo.has_level(sky_books))
			{
				clientSkyBook2.level = (short)Proto.SkyBook.SkyBookInfo.get_level(sky_books);
			}
			if (Proto.SkyBook.SkyBookInfo.has_locked(sky_books))
			{
				clientSkyBook2.locked = Proto.SkyBook.SkyBookInfo.get_locked(sky_books);
			}
			LOG.Trace("Server同步[天书] type={0}, index={1}, locked={2}", skybook_type, skybook_index, clientSkyBook2.locked);
		}
		if (storeChanged)
		{
			RefreshSkyBookStore();
		}
		if (equippedChanged)
		{
			RefreshSkyBook();
		}
		if (storehouseChanged)
		{
			RefreshSkyBookStorehouse();
		}
		DelDuplSavvy();
	}

	/// <summary>
	/// Swaps the contents of two slots, possibly across arrays, then rebuilds the packed views of
	/// the arrays involved. Null slots are swapped too, so moving a book into an empty slot leaves
	/// the source slot empty.
	/// </summary>
	private void OnSkyBookExchange(IntPtr ptr)
	{
		int from_type = Proto.SkyBook.SkyBookExchange.get_from_type(ptr);
		int from_index = Proto.SkyBook.SkyBookExchange.get_from_index(ptr);
		int to_type = Proto.SkyBook.SkyBookExchange.get_to_type(ptr);
		int to_index = Proto.SkyBook.SkyBookExchange.get_to_index(ptr);
		ClientSkyBook[] skyBookListByType = GetSkyBookListByType(from_type);
		ClientSkyBook[] skyBookListByType2 = GetSkyBookListByType(to_type);
		if (skyBookListByType == null || skyBookListByType2 == null)
		{
			return;
		}
		if (from_index < 0 || from_index >= skyBookListByType.Length)
		{
			return;
		}
		if (to_index < 0 || to_index >= skyBookListByType2.Length)
		{
			return;
		}
		ClientSkyBook clientSkyBook = skyBookListByType[from_index];
		skyBookListByType[from_index] = skyBookListByType2[to_index];
		skyBookListByType2[to_index] = clientSkyBook;
		// Some type pairs trigger more than one refresh; a repeated refresh only rebuilds the same
		// view again.
		if (from_type == 1 || to_type == 1)
		{
			RefreshSkyBookStore();
		}
		if (from_type == 0 || to_type == 0)
		{
			RefreshSkyBook();
		}
		if (from_type == 1 || to_type == 2)
		{
			RefreshSkyBookStorehouse();
			RefreshSkyBookStore();
		}
		if (from_type == 2 || to_type == 1)
		{
			RefreshSkyBookStorehouse();
			RefreshSkyBookStore();
		}
	}

	private ClientSkyBook[] GetSkyBookListByType(int type)
	{
		return type switch
		{
			1 => skybooks_store_, 
			0 => skybook_, 
			2 => skybooks_storehouse_, 
			_ => null, 
		};
	}

	/// <summary>
	/// Rebuilds SkyBook as a packed list: filled slots of skybook_ move to the front in slot order,
	/// each remembering its real slot, and the rest keep skybook null. Example: skybook_ = [A,
	/// null, B] gives SkyBook[0] = (0, A), SkyBook[1] = (2, B), SkyBook[2] = (2, null).
	/// </summary>
	private void RefreshSkyBook()
	{
		// The reset covers all of SkyBook, so entries past the packed count never keep a stale
		// book.
		for (int i = 0; i < SkyBook.Length; i++)
		{
			SkyBook[i].index = i;
			SkyBook[i].skybook = null;
		}
		int slot = 0;
		int packed = 0;
		while (slot < skybook_.Length)
		{
			if (skybook_[slot] != null)
			{
				SkyBook[packed].index = slot;
				SkyBook[packed].skybook = skybook_[slot];
				packed++;
			}
			slot++;
		}
	}

	/// <summary>
	/// Counts how many leading entries of SkyBookHoleOpen the player's level meets, minus one; the
	/// first unmet level stops the scan. Example: thresholds [1, 10, 30] at level 15 give 1. Below
	/// the first threshold, or with no config array, the result is -1.
	/// </summary>
	public int OpenSkyBookMaxIndex()
	{
		int maxIndex = -1;
		int[] skyBookHoleOpen = Global.config.sky_book_config.SkyBookHoleOpen;
		if (skyBookHoleOpen != null)
		{
			for (int i = 0; i < skyBookHoleOpen.Length; i++)
			{
				int openLevel = skyBookHoleOpen[i];
				if (Instance.Level >= openLevel)
				{
					maxIndex++;
					continue;
				}
				break;
			}
		}
		return maxIndex;
	}

	/// <summary>
	/// Returns the first empty equipped slot only when it lies within the open range from
	/// OpenSkyBookMaxIndex. If that first empty slot is beyond the range, or no slot is empty, the
	/// result is -1. Later empty slots are never considered.
	/// </summary>
	public int GetSkyBookNullPos()
	{
		int num = OpenSkyBookMaxIndex();
		int result = -1;
		for (int i = 0; i < skybook_.Length; i++)
		{
			LOG.Trace("skybook_[{0}]={1}", i, skybook_[i]);
			if (skybook_[i] == null)
			{
				if (i <= num)
				{
					result = i;
				}
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Same packing as RefreshSkyBook, from skybooks_store_ into SkyBookStore.
	/// </summary>
	private void RefreshSkyBookStore()
	{
		for (int i = 0; i < SkyBookStore.Length; i++)
		{
			SkyBookStore[i].index = i;
			SkyBookStore[i].skybook = null;
		}
		int slot = 0;
		int packed = 0;
		while (slot < skybooks_store_.Length)
		{
			if (skybooks_store_[slot] != null)
			{
				SkyBookStore[packed].index = slot;
				SkyBookStore[packed].skybook = skybooks_store_[slot];
				packed++;
			}
			slot++;
		}
	}

	/// <summary>
	/// Same packing, from skybooks_storehouse_ into SkyBookStorehouse.
	/// </summary>
	private void RefreshSkyBookStorehouse()
	{
		for (int i = 0; i < SkyBookStorehouse.Length; i++)
		{
			SkyBookStorehouse[i].index = i;
			SkyBookStorehouse[i].skybook = null;
		}
		int slot = 0;
		int packed = 0;
		while (slot < skybooks_storehouse_.Length)
		{
			if (skybooks_storehouse_[slot] != null)
			{
				SkyBookStorehouse[packed].index = slot;
				SkyBookStorehouse[packed].skybook = skybooks_storehouse_[slot];
				packed++;
			}
			slot++;
		}
	}

	/// <summary>
	/// Replaces the equipped array from a snapshot. All slots are cleared first, so slots missing
	/// from the snapshot end up empty; each entry is then placed at its own index and the packed
	/// view is rebuilt.
	/// </summary>
	private void SkyBooksReadAll(IntPtr extPtr)
	{
		IntPtr sky_book = Proto.ExtData.get_sky_book(extPtr);
		for (int i = 0; i < skybook_.Length; i++)
		{
			skybook_[i] = null;
		}
		int num = Proto.SkyBookData.books_size(sky_book);
		for (int j = 0; j < num; j++)
		{
			int index = Proto.SkyBookData.get_index(sky_book, j);
			IntPtr books = Proto.SkyBookData.get_books(sky_book, j);
			skybook_[index] = ClientSkyBook.ReadFromProto(books);
		}
		RefreshSkyBook();
	}

	/// <summary>
	/// Same snapshot load for the store array.
	/// </summary>
	private void SkyBooksStoreReadAll(IntPtr extPtr)
	{
		IntPtr sky_book_store = Proto.ExtData.get_sky_book_store(extPtr);
		for (int i = 0; i < skybooks_store_.Length; i++)
		{
			skybooks_store_[i] = null;
		}
		int num = Proto.SkyBookData.books_size(sky_book_store);
		for (int j = 0; j < num; j++)
		{
			int index = Proto.SkyBookData.get_index(sky_book_store, j);
			IntPtr books = Proto.SkyBookData.get_books(sky_book_store, j);
			skybooks_store_[index] = ClientSkyBook.ReadFromProto(books);
		}
		RefreshSkyBookStore();
	}

	/// <summary>
	/// Same snapshot load for the storehouse array.
	/// </summary>
	private void SkyBookStoreHouseReadAll(IntPtr extPtr)
	{
		IntPtr sky_book_storehouse = Proto.ExtData.get_sky_book_storehouse(extPtr);
		for (int i = 0; i < skybooks_storehouse_.Length; i++)
		{
			skybooks_storehouse_[i] = null;
		}
		int num = Proto.SkyBookData.books_size(sky_book_storehouse);
		for (int j = 0; j < num; j++)
		{
			int index = Proto.SkyBookData.get_index(sky_book_storehouse, j);
			IntPtr books = Proto.SkyBookData.get_books(sky_book_storehouse, j);
			skybooks_storehouse_[index] = ClientSkyBook.ReadFromProto(books);
		}
		RefreshSkyBookStorehouse();
	}

	/// <summary>
	/// Merges entries with the same name into the earliest one, adding to its num and clearing the
	/// later slot. Example: [X, Y, X] becomes [X with num 2, Y, null].
	/// </summary>
	private void DelDuplSavvy()
	{
		for (int i = 0; i < 3; i++)
		{
			if (savvyBooks[i] == null)
			{
				continue;
			}
			for (int j = i + 1; j < 3; j++)
			{
				if (savvyBooks[j] != null && savvyBooks[j].name == savvyBooks[i].name)
				{
					savvyBooks[i].num++;
					savvyBooks[j] = null;
				}
			}
		}
	}

	/// <summary>
	/// Builds one display line per recorded book as colour prefix, name, "x" and count. It clears
	/// each slot it reads, so a second call returns an empty list.
	/// </summary>
	public List<string> GetSavvyAwardDes()
	{
		List<string> list = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			SavvyBook savvyBook = savvyBooks[i];
			if (savvyBook != null)
			{
				string item = ItemReference.GetColorStrByQulity(savvyBook.quality) + savvyBook.name + "x" + savvyBook.num;
				list.Add(item);
				savvyBooks[i] = null;
			}
		}
		return list;
	}

	public bool HasSavvyBook()
	{
		bool result = false;
		for (int i = 0; i < savvyBooks.Length; i++)
		{
			if (savvyBooks[i] != null)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Picks the store book to feed from books with quality above 0 that are below max level. The
	/// highest quality wins; on equal quality, a later book wins if its level is at least as high.
	/// The returned total is the exp from every other unlocked store book at level 1 or below with
	/// quality 1 to 3. Both results are also kept in outExp and eatBook; with no candidate the
	/// total is 0.
	/// </summary>
	public int GetAutoSwallowExpOut(out ClientSkyBook skyBook)
	{
		int expOut = 0;
		int count = skybooks_store_.Length;
		skyBook = null;
		for (int i = 0; i < count; i++)
		{
			ClientSkyBook clientSkyBook = skybooks_store_[i];
			if (clientSkyBook == null || clientSkyBook.Prop.Quality <= 0 || clientSkyBook.level >= clientSkyBook.Prop.MaxLevel)
			{
				continue;
			}
			if (skyBook == null)
			{
				skyBook = clientSkyBook;
			}
			else if (skyBook.Prop.Quality < clientSkyBook.Prop.Quality || (skyBook.Prop.Quality == clientSkyBook.Prop.Quality && skyBook.level <= clientSkyBook.level))
			{
				skyBook = clientSkyBook;
			}
		}
		if (skyBook != null)
		{
			for (int j = 0; j < count; j++)
			{
				ClientSkyBook clientSkyBook2 = skybooks_store_[j];
				if (clientSkyBook2 != null && clientSkyBook2 != skyBook && !clientSkyBook2.locked && clientSkyBook2.level <= 1 && clientSkyBook2.Prop.Quality > 0 && clientSkyBook2.Prop.Quality <= 3)
				{
					expOut += clientSkyBook2.GetExpOut();
				}
			}
		}
		outExp = expOut;
		eatBook = skyBook;
		return expOut;
	}

	public bool HasBookOfBag()
	{
		bool result = false;
		int num = skybooks_store_.Length;
		for (int i = 0; i < num; i++)
		{
			ClientSkyBook clientSkyBook = skybooks_store_[i];
			if (clientSkyBook != null)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// True when any store book has quality 0.
	/// </summary>
	public bool IsAutoSell()
	{
		bool result = false;
		int num = skybooks_store_.Length;
		for (int i = 0; i < num; i++)
		{
			ClientSkyBook clientSkyBook = skybooks_store_[i];
			if (clientSkyBook != null && clientSkyBook.Prop.Quality == 0)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// The request methods below only build a packet, fill it and send it. The using declaration
	/// disposes the packet when the method returns, and the resulting state changes arrive later
	/// through the server handlers above.
	/// </summary>
	public void GraspSkyBook()
	{
		using MsgPacket.SkyBookGrasp skyBookGrasp = new MsgPacket.SkyBookGrasp();
		skyBookGrasp.Send();
	}

	/// <summary>
	/// Sets isEatBook before sending; OnSkyBook clears it once a later update removes a book.
	/// </summary>
	public void EatSkyBook(int fromType, int fromIndex, int toType, int toIndex)
	{
		isEatBook = true;
		using MsgPacket.SkyBookFusion skyBookFusion = new MsgPacket.SkyBookFusion();
		skyBookFusion.SetNeedInfo(fromType, fromIndex, toType, toIndex);
		skyBookFusion.Send();
	}

	public void EquipSkyBook(int fromIndex, int toIndex)
	{
		using MsgPacket.SkyBookEquip skyBookEquip = new MsgPacket.SkyBookEquip();
		skyBookEquip.SetNeedInfo(fromIndex, toIndex);
		skyBookEquip.Send();
	}

	public void UnEquipSkyBook(int index)
	{
		using MsgPacket.SkyBookUnEquip skyBookUnEquip = new MsgPacket.SkyBookUnEquip();
		skyBookUnEquip.SetNeedInfo(index);
		skyBookUnEquip.Send();
	}

	public void SellAllSkyBook()
	{
		using MsgPacket.SkyBookSellAll skyBookSellAll = new MsgPacket.SkyBookSellAll();
		skyBookSellAll.Send();
	}

	public void FusionAllSkyBook()
	{
		isEatBook = true;
		using MsgPacket.SkyFusionAll skyFusionAll = new MsgPacket.SkyFusionAll();
		skyFusionAll.Send();
	}

	public void SellSkyBook(int type, int index)
	{
		using MsgPacket.SkyBookSellOne skyBookSellOne = new MsgPacket.SkyBookSellOne();
		skyBookSellOne.SetNeedInfo(type, index);
		skyBookSellOne.Send();
	}

	public void StoreSkyBook(int index)
	{
		using MsgPacket.SkyBookStore skyBookStore = new MsgPacket.SkyBookStore();
		skyBookStore.SetNeedInfo(index);
		skyBookStore.Send();
	}

	public void FetchSkyBook(int index)
	{
		using MsgPacket.SkyBookFetch skyBookFetch = new MsgPacket.SkyBookFetch();
		skyBookFetch.SetNeedInfo(index);
		skyBookFetch.Send();
	}

	public void LockSkyBook(int index, int type)
	{
		using MsgPacket.LockSkyBook lockSkyBook = new MsgPacket.LockSkyBook();
		lockSkyBook.SetNeedInfo(index, type);
		lockSkyBook.Send();
	}

	public void UnLockSkyBook(int index, int type)
	{
		using MsgPacket.UnLockSkyBook unLockSkyBook = new MsgPacket.UnLockSkyBook();
		unLockSkyBook.SetNeedInfo(index, type);
		unLockSkyBook.Send();
	}

	/// <summary>
	/// True only while the player's level is below maxlevelGift and the player's money covers
	/// sky_book_config.money.
	/// </summary>
	public bool IsSkyBook()
	{
		bool result = false;
		if (Instance.Level < maxlevelGift)
		{
			int money = Global.config.sky_book_config.money;
			if (Instance.Money >= money)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// The loops here treat soul_ as five slots, with slot 0 as the main soul.
	/// </summary>
	public Soul MainSoul => soul_[0];

	private void RaiseSoulChangedEvent(int index1, int index2)
	{
		if (OnSoulChanged != null)
		{
			OnSoulChanged(index1, index2);
		}
	}

	public IEnumerable<Soul> GetSoulEnumerator()
	{
		for (int i = 0; i < 5; i++)
		{
			if (soul_[i] != null)
			{
				yield return soul_[i];
			}
		}
	}

	public Soul GetSoul(int index)
	{
		if (index >= 0 && index < 5)
		{
			return soul_[index];
		}
		return null;
	}

	/// <summary>
	/// Walks from index in the chosen direction, wrapping between 0 and 4, and returns the first
	/// filled slot. After four empty steps the fifth lands on the start slot, so a lone soul
	/// returns itself; an out-of-range index or empty start slot gives null. Example: index 1 with
	/// front true, and souls only in slots 1 and 3, checks slot 0, then 4, then 3, and returns slot
	/// 3.
	/// </summary>
	public Soul GetNextSoul(int index, bool front)
	{
		if (index < 0 || index >= 5)
		{
			return null;
		}
		Soul soul = soul_[index];
		if (soul == null)
		{
			return null;
		}
		for (int i = 0; i < 5; i++)
		{
			if (front)
			{
				index--;
				if (index < 0)
				{
					index = 4;
				}
			}
			else
			{
				index++;
				if (index >= 5)
				{
					index = 0;
				}
			}
			if (soul_[index] != null)
			{
				return soul_[index];
			}
		}
		return soul;
	}

	/// <summary>
	/// Compares with == through GetSoul and returns -1 when the soul is null or not held.
	/// </summary>
	public int GetSoulIndex(Soul soul)
	{
		if (soul == null)
		{
			return -1;
		}
		for (int i = 0; i < 5; i++)
		{
			if (GetSoul(i) == soul)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Excludes slot 0 and sorts with List.Sort's default comparer for Soul.
	/// </summary>
	public List<Soul> GetSubsoul()
	{
		List<Soul> list = new List<Soul>();
		for (int i = 1; i < soul_.Length; i++)
		{
			if (soul_[i] != null)
			{
				list.Add(soul_[i]);
			}
		}
		list.Sort();
		return list;
	}

	public int GetSoulCount()
	{
		int num = 0;
		for (int i = 0; i < 5; i++)
		{
			Soul soul = GetSoul(i);
			if (soul != null)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Clears every slot, places each soul from the snapshot at its index, then rebuilds soul
	/// skills and shortcuts from the filled slots.
	/// </summary>
	public void SoulReadAll(IntPtr obj)
	{
		for (int i = 0; i < soul_.Length; i++)
		{
			soul_[i] = null;
		}
		int num = Proto.SoulArray.index_size(obj);
		for (int j = 0; j < num; j++)
		{
			int index = Proto.SoulArray.get_index(obj, j);
			IntPtr soul = Proto.SoulArray.get_soul(obj, j);
			int refid = Proto.Soul.get_refid(soul);
			Soul soul2 = Soul.Create(refid);
			soul2.ReadFromProto(soul);
			soul_[index] = soul2;
		}
		InitSoulSkill();
		InitSoulShortCut();
	}

	/// <summary>
	/// Sets or clears one soul slot. Before a new soul is stored, any soul already bound to the
	/// same deploy position is unbound, so the position passes to the new soul. Afterwards the
	/// deploy view for that position is refreshed, and skills are rebuilt if the main soul's RefId
	/// changed.
	/// </summary>
	public void OnSetSoul(IntPtr obj)
	{
		int index = Proto.Misc.SetSoul.get_index(obj);
		int mainSoulRefId = -1;
		// Captured only for slot 0. For other slots it stays -1, so skills are rebuilt whenever a
		// main soul exists with a RefId other than -1.
		if (index == 0 && MainSoul != null)
		{
			mainSoulRefId = MainSoul.RefId;
		}
		int deployPos = -1;
		if (!Proto.Misc.SetSoul.has_soul(obj))
		{
			// On removal, deployPos keeps the removed soul's deploy position so that position's view is
			// refreshed.
			if (soul_[index] != null)
			{
				deployPos = soul_[index].BindDeploy;
			}
			soul_[index] = null;
		}
		else
		{
			IntPtr soul = Proto.Misc.SetSoul.get_soul(obj);
			int refid = Proto.Soul.get_refid(soul);
			Soul soul2 = Soul.Create(refid);
			soul2.ReadFromProto(soul);
			deployPos = soul2.BindDeploy;
			if (deployPos != -1)
			{
				// Runs before the new soul is stored, so the search finds only the previous
				// holder, which may be the soul being replaced in this same slot.
				GetSoulBindDeploy(deployPos, out var soul_index);
				if (soul_index != -1)
				{
					soul_[soul_index].BindDeploy = -1;
				}
			}
			soul_[index] = soul2;
		}
		if (deployPos != -1)
		{
			SoulDeploy deployByPos = GetDeployByPos(deployPos);
			RaiseUpdateDeployEvent(deployByPos, deployPos);
		}
		if (MainSoul != null && MainSoul.RefId != mainSoulRefId)
		{
			InitSoulSkill();
			InitSoulShortCut();
		}
		RaiseSoulChangedEvent(index, index);
	}

	/// <summary>
	/// Swaps two slots and rebuilds skills only if the main soul's RefId differs afterwards, for
	/// example when slot 0 was one of the pair.
	/// </summary>
	public void OnExchangeSoul(IntPtr obj)
	{
		int index = Proto.Misc.ExchangeSoul.get_index1(obj);
		int index2 = Proto.Misc.ExchangeSoul.get_index2(obj);
		int num = -1;
		if (MainSoul != null)
		{
			num = MainSoul.RefId;
		}
		Soul soul = soul_[index];
		Soul soul2 = soul_[index2];
		soul_[index] = soul2;
		soul_[index2] = soul;
		if (MainSoul != null && MainSoul.RefId != num)
		{
			InitSoulSkill();
			InitSoulShortCut();
		}
		RaiseSoulChangedEvent(index, index2);
	}

	/// <summary>
	/// Shows a success prompt, or on failure a lucky-value prompt with +1.
	/// </summary>
	public void SoulLevelupResult(IntPtr obj)
	{
		IntPtr soul_levelup_result = Proto.Misc.get_soul_levelup_result(obj);
		bool result = Proto.Misc.SoulLevelupResult.get_result(soul_levelup_result);
		if (result)
		{
			GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.LEVEL_UP_OK)), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder, 1f);
		}
		else
		{
			GameMessgeUI.ShowGamePromptInfo(string.Format("{0}+{1}", ErrorCodes.GetText(ErrorCodes.SOUL_LUCKY_VALUE), 1), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder, 1f);
		}
	}

	/// <summary>
	/// The main soul counts in full. Each other soul counts its FightValue times its deploy's
	/// PropAddRate percent, or 5 percent with no deploy, truncated to int. Example: FightValue 1000
	/// at rate 5 gives 50.
	/// </summary>
	public int GetTotalSoulFightValue()
	{
		int total = 0;
		for (int i = 0; i < 5; i++)
		{
			Soul soul = GetSoul(i);
			if (soul != null)
			{
				if (i == 0)
				{
					total += soul.FightValue;
					continue;
				}
				int rate = 5;
				SoulDeploy deployByPos = GetDeployByPos(soul.BindDeploy);
				if (deployByPos != null)
				{
					rate = deployByPos.PropAddRate;
				}
				total += (int)((float)soul.FightValue * ((float)rate / 100f));
			}
		}
		return total;
	}

	/// <summary>
	/// Checks run in order (dead state, missing main soul, missing Prop), and the TurnSoul packet
	/// is sent only when all pass.
	/// </summary>
	public void SendTurnSoul()
	{
		if (StateDead)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.EQUIP_NOTSHOWEQUIP, isNeedLog: false, 0, 40, 1.5f);
		}
		else if (MainSoul == null)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.SOUL_NOTEXISTS, isNeedLog: false, 0, 40, 1.5f);
		}
		else if (MainSoul.Prop == null)
		{
			LOG.Debug("SoulReference null");
		}
		else
		{
			using MsgPacket.TurnSoul turnSoul = new MsgPacket.TurnSoul();
			turnSoul.Send();
		}
	}

	/// <summary>
	/// A soul cannot be upgraded once its level reaches the player's Level.
	/// </summary>
	public void SendUpgradeSoul(int index, int prop)
	{
		if (StateDead)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.EQUIP_NOTSHOWEQUIP, isNeedLog: false, 0, 40, 1.5f);
			return;
		}
		if (IsSoulMode())
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.INVALID_UP_SOUL, isNeedLog: false, 0, 40, 1.5f);
			return;
		}
		Soul soul = soul_[index];
		if (soul == null)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.SOUL_NOTEXISTS, isNeedLog: false, 0, 40, 1.5f);
		}
		else if (soul.Level >= Level)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.SOUL_LEVEL_LIMITED, isNeedLog: false, 0, 40, 1.5f);
		}
		else if (soul.Prop == null)
		{
			LOG.Debug("SoulReference null");
		}
		else
		{
			using MsgPacket.UpgradeSoul upgradeSoul = new MsgPacket.UpgradeSoul();
			upgradeSoul.SetSoulIndex(index);
			upgradeSoul.SetSoulProp(prop);
			upgradeSoul.Send();
		}
	}

	public void SendRiseSoul(int index)
	{
		if (StateDead)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.EQUIP_NOTSHOWEQUIP, isNeedLog: false, 0, 40, 1.5f);
			return;
		}
		if (IsSoulMode())
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.INVALID_CHANGE_SOUL, isNeedLog: false, 0, 40, 1.5f);
			return;
		}
		Soul soul = soul_[index];
		if (soul == null)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.SOUL_NOTEXISTS, isNeedLog: false, 0, 40, 1.5f);
		}
		else if (soul.Prop == null)
		{
			Debug.Log("SoulReference null");
		}
		else
		{
			using MsgPacket.RiseSoul riseSoul = new MsgPacket.RiseSoul();
			riseSoul.SetSoulIndex(index);
			riseSoul.Send();
		}
	}

	public void ObtainSoul(int soul_ref)
	{
		using MsgPacket.ObtainSoul obtainSoul = new MsgPacket.ObtainSoul();
		obtainSoul.SetSoulRef(soul_ref);
		obtainSoul.Send();
	}

	/// <summary>
	/// Before sending, sums the seal yield by item RefId and asks HasEmptyPosInBag whether the bag
	/// can take it. Example: yields A×2, B×1, A×3 give checks A×5 and B×1.
	/// </summary>
	public void SendSealSoul(int index)
	{
		if (StateDead)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.EQUIP_NOTSHOWEQUIP, isNeedLog: false, 0, 40, 1.5f);
			return;
		}
		if (IsSoulMode())
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.INVALID_DELETE_SOUL, isNeedLog: false, 0, 40, 1.5f);
			return;
		}
		Soul soul = soul_[index];
		if (soul == null)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.SOUL_NOTEXISTS, isNeedLog: false, 0, 40, 1.5f);
			return;
		}
		if (soul.Prop == null)
		{
			LOG.Debug("SoulReference null");
			return;
		}
		List<Soul.ItemCount> getObjList = soul.SealGet();
		List<ItemCheck> list = new List<ItemCheck>();
		for (int i = 0; i < getObjList.Count; i++)
		{
			bool flag = true;
			for (int j = 0; j < list.Count; j++)
			{
				// The entry is copied out, updated and written back with list[j] = value, so the
				// list holds the new count.
				ItemCheck value = list[j];
				if (list[j].itemRef == getObjList[i].RefId)
				{
					value.itemCnt += getObjList[i].Count;
					list[j] = value;
					flag = false;
					break;
				}
			}
			if (flag)
			{
				ItemCheck item = default(ItemCheck);
				item.itemRef = getObjList[i].RefId;
				item.itemCnt = getObjList[i].Count;
				list.Add(item);
			}
		}
		if (!HasEmptyPosInBag(list))
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.BAG_NOSPACE, isNeedLog: false, 0, 40, 1.5f);
			return;
		}
		using MsgPacket.SealSoul sealSoul = new MsgPacket.SealSoul();
		sealSoul.SetSoulIndex(index);
		sealSoul.Send();
	}

	private void RaiseUpdateDeployEvent(SoulDeploy sd, int pos, int leveloffset = 0, int spiritoffset = 0)
	{
		if (OnUpdateDeployEvent != null)
		{
			OnUpdateDeployEvent(sd, pos, leveloffset, spiritoffset);
		}
	}

	/// <summary>
	/// Clears the four deploy positions and places each parsed deploy at its own pos; entries that
	/// fail to parse are skipped.
	/// </summary>
	public void DeployReadAll(IntPtr extobj)
	{
		for (int i = 0; i < 4; i++)
		{
			soul_deploy_[i] = null;
		}
		IntPtr deploy_data = Proto.ExtData.get_deploy_data(extobj);
		int num = Proto.DeployArray.deploys_size(deploy_data);
		for (int j = 0; j < num; j++)
		{
			IntPtr deploys = Proto.DeployArray.get_deploys(deploy_data, j);
			SoulDeploy soulDeploy = SoulDeploy.ReadFromProto(deploys);
			if (soulDeploy != null)
			{
				soul_deploy_[soulDeploy.pos] = soulDeploy;
			}
		}
	}

	/// <summary>
	/// A deploy that SoulDeploy.Create cannot build is ignored and raises no event.
	/// </summary>
	public void OnAddDeploy(IntPtr obj)
	{
		int pos = Proto.Misc.SetDeploy.get_pos(obj);
		int level = Proto.Misc.SetDeploy.get_level(obj);
		SoulDeploy soulDeploy = SoulDeploy.Create(pos, level);
		if (soulDeploy != null)
		{
			soul_deploy_[pos] = soulDeploy;
			RaiseUpdateDeployEvent(soulDeploy, pos);
		}
	}

	/// <summary>
	/// Applies a level and/or spirit change to an existing deploy, raising one event per change
	/// with the difference from the old value. Example: a level change from 3 to 5 raises
	/// leveloffset 2.
	/// </summary>
	public void OnSetDeploy(IntPtr obj)
	{
		int pos = Proto.Misc.SetDeploy.get_pos(obj);
		if (pos >= 0 && pos < 4)
		{
			SoulDeploy soulDeploy = soul_deploy_[pos];
			if (soulDeploy != null && Proto.Misc.SetDeploy.has_level(obj))
			{
				int newLevel = Proto.Misc.SetDeploy.get_level(obj);
				int level = soulDeploy.level;
				soulDeploy.level = newLevel;
				// Looks up the reference for the new level using the current Prop's DeployPos.
				// With no table entry, the deploy is removed and the spirit part is skipped, with
				// no event raised.
				soulDeploy.Prop = GetSoulDeployReference(soulDeploy);
				if (soulDeploy.Prop == null)
				{
					soul_deploy_[pos] = null;
					return;
				}
				RaiseUpdateDeployEvent(soulDeploy, pos, newLevel - level);
			}
			if (soulDeploy != null && Proto.Misc.SetDeploy.has_spirit(obj))
			{
				int spirit = Proto.Misc.SetDeploy.get_spirit(obj);
				int spirit_value = soulDeploy.spirit_value;
				soulDeploy.spirit_value = spirit;
				RaiseUpdateDeployEvent(soulDeploy, pos, 0, spirit - spirit_value);
			}
		}
	}

	/// <summary>
	/// Max level is 12, or lower if the property table has no entry for the next level.
	/// </summary>
	public bool IsSoulDeployMaxLevel(SoulDeploy deploy)
	{
		if (deploy == null)
		{
			return false;
		}
		if (deploy.level >= 12)
		{
			return true;
		}
		if (Global.deploy_property[deploy.Prop.DeployPos, deploy.level + 1] == null)
		{
			return true;
		}
		return false;
	}

	public SoulDeployReference GetSoulDeployReference(SoulDeploy deploy)
	{
		return Global.deploy_property[deploy.Prop.DeployPos, deploy.level];
	}

	public SoulDeployReference GetNextSoulDeployReference(SoulDeploy deploy)
	{
		if (IsSoulDeployMaxLevel(deploy))
		{
			return null;
		}
		return Global.deploy_property[deploy.Prop.DeployPos, deploy.level + 1];
	}

	public void SendDeploySoul(int dpos, int bind_soul)
	{
		using MsgPacket.DeploySoul deploySoul = new MsgPacket.DeploySoul();
		deploySoul.SetDeploy(dpos, bind_soul);
		deploySoul.Send();
	}

	public void SendSpiritDeploy(int dpos)
	{
		using MsgPacket.SpiritDeploy spiritDeploy = new MsgPacket.SpiritDeploy();
		spiritDeploy.SetDeploy(dpos);
		spiritDeploy.Send();
	}

	/// <summary>
	/// Same as SendSpiritDeploy, but marks the request as one-key.
	/// </summary>
	public void SendOneSpiritDeploy(int dpos)
	{
		using MsgPacket.SpiritDeploy spiritDeploy = new MsgPacket.SpiritDeploy();
		spiritDeploy.SetDeploy(dpos);
		spiritDeploy.SetOneKey();
		spiritDeploy.Send();
	}

	public SoulDeploy GetDeployByPos(int dpos)
	{
		if (dpos < 0 || dpos >= 4)
		{
			return null;
		}
		return soul_deploy_[dpos];
	}

	public List<SoulDeploy> Getsouldeploy()
	{
		List<SoulDeploy> list = new List<SoulDeploy>();
		for (int i = 0; i < soul_deploy_.Length; i++)
		{
			if (soul_deploy_[i] != null)
			{
				list.Add(soul_deploy_[i]);
			}
		}
		list.Sort();
		return list;
	}

	/// <summary>
	/// Returns the first soul bound to dpos and its slot, or null with -1.
	/// </summary>
	public Soul GetSoulBindDeploy(int dpos, out int soul_index)
	{
		for (int i = 0; i < soul_.Length; i++)
		{
			if (soul_[i] != null && soul_[i].BindDeploy == dpos)
			{
				soul_index = i;
				return soul_[i];
			}
		}
		soul_index = -1;
		return null;
	}

	/// <summary>
	/// Creates five star entries with ids 1 to 5 for slots 0 to 4 before reading; if any creation
	/// fails, the whole load stops there. Entries whose index is not below stars_.Length are
	/// ignored.
	/// </summary>
	private void StarsReadAll(IntPtr obj)
	{
		for (short i = 0; i < 5; i = (short)(i + 1))
		{
			stars_[i] = ClientStars.Create(i + 1);
			if (stars_[i] == null)
			{
				return;
			}
		}
		int count = Proto.StarsArray.index_size(obj);
		for (short j = 0; j < count; j = (short)(j + 1))
		{
			int index = Proto.StarsArray.get_index(obj, j);
			IntPtr stars = Proto.StarsArray.get_stars(obj, j);
			if (index < stars_.Length)
			{
				stars_[index].ReadFromProto(stars);
			}
		}
	}

	public int GetStarsFightValue()
	{
		int num = 0;
		for (int i = 0; i < stars_.Length; i++)
		{
			if (stars_[i] != null)
			{
				num += stars_[i].GetFightValue();
			}
		}
		return num;
	}

	/// <summary>
	/// Only sub ids 3 and 5 are handled; other sub ids are ignored.
	/// </summary>
	public void ProcessStars(IntPtr ptr)
	{
		int subid = Proto.C2SStars.get_subid(ptr);
		switch (subid)
		{
		case 3:
		{
			IntPtr soul_result = Proto.C2SStars.get_soul_result(ptr);
			OnReciveSoulResult(soul_result);
			break;
		}
		case 5:
		{
			IntPtr one_click_soul_result = Proto.C2SStars.get_one_click_soul_result(ptr);
			OnReciveOneClickSoulResult(one_click_soul_result);
			break;
		}
		}
	}

	/// <summary>
	/// Order matters here: success and oldLevel read the stored level before it is overwritten, and
	/// addExp uses the stored exp before it is replaced. addExp can be negative when a level-up
	/// resets exp; for example, exp going from 80 to 20 gives -60.
	/// </summary>
	private void OnReciveSoulResult(IntPtr sub_obj)
	{
		StarSoulResult starSoulResult = new StarSoulResult();
		starSoulResult.starPos = Proto.C2SStars.StarsSoulUpResult.get_star_pos(sub_obj);
		starSoulResult.exp = Proto.C2SStars.StarsSoulUpResult.get_exp(sub_obj);
		starSoulResult.level = Proto.C2SStars.StarsSoulUpResult.get_level(sub_obj);
		starSoulResult.crit = Proto.C2SStars.StarsSoulUpResult.get_crit(sub_obj);
		starSoulResult.success = ((stars_[starSoulResult.starPos].level < starSoulResult.level) ? true : false);
		starSoulResult.oldLevel = stars_[starSoulResult.starPos].level;
		stars_[starSoulResult.starPos].level = (short)starSoulResult.level;
		int addExp = starSoulResult.exp - stars_[starSoulResult.starPos].exp;
		starSoulResult.addExp = addExp;
		stars_[starSoulResult.starPos].exp = starSoulResult.exp;
		if (StarSoulChanged != null)
		{
			StarSoulChanged(starSoulResult);
		}
	}

	/// <summary>
	/// Same update as OnReciveSoulResult for the one-click result. That result carries no crit, so
	/// crit keeps its default.
	/// </summary>
	private void OnReciveOneClickSoulResult(IntPtr sub_obj)
	{
		StarSoulResult starSoulResult = new StarSoulResult();
		starSoulResult.starPos = Proto.C2SStars.OneClickStarsSoulUpResult.get_star_pos(sub_obj);
		starSoulResult.exp = Proto.C2SStars.OneClickStarsSoulUpResult.get_exp(sub_obj);
		starSoulResult.level = Proto.C2SStars.OneClickStarsSoulUpResult.get_level(sub_obj);
		starSoulResult.success = ((stars_[starSoulResult.starPos].level < starSoulResult.level) ? true : false);
		starSoulResult.oldLevel = stars_[starSoulResult.starPos].level;
		stars_[starSoulResult.starPos].level = (short)starSoulResult.level;
		int addExp = starSoulResult.exp - stars_[starSoulResult.starPos].exp;
		starSoulResult.addExp = addExp;
		stars_[starSoulResult.starPos].exp = starSoulResult.exp;
		if (StarSoulChanged != null)
		{
			StarSoulChanged(starSoulResult);
		}
	}
}
