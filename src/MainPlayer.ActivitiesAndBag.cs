/*
 * Sends the player's activity requests to the server (score exchange, warlord, group dungeon and
 * territory, lucky package, tower ranks, contest) and keeps the client copies of the bag,
 * storehouse, equipment and clothes containers in step with server item messages.
 * ProcessOnItemMain reads each item message's sub-id and container type, then hands it to a
 * handler that writes the matching container array and raises that container's change events. Bag
 * slot writes go through BagSetItem, or through BagReadAll for a full load, so that itemSize_
 * tracks how many slots are filled. Query helpers scan the bag, mostly only its first bagSize
 * slots. BagCanUseItem gates SendUseItem, and the sort and stack helpers work out a new bag layout
 * for SendArrangeBagRequestToServer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using static Proto;
using Object = UnityEngine.Object;

//主玩家控制

partial class MainPlayer
{
    //远征积分兑换
    public void ExchangeArrow(int score, Proto.C2SActivity.BoatArrow.ScoreToMoney.Type type)
    {
        // 发包
        using (var sendPck = new MsgPacket.BorrowArrowExchange())
        {
            // The using block disposes the packet once Send returns; every request method in this
            // file builds, fills, sends and disposes its packet the same way.
            sendPck.SetType(type);
            sendPck.SetIntegral(score);
            sendPck.Send();
        }

    }

    //换行帮数据
    public void RequestWarlordData()
    {
        using (var sendPck = new MsgPacket.WarlordsData())
        {
            sendPck.Send();
        }
    }

    /// <summary>
    /// The dungeon id is passed to the packet unchecked.
    /// </summary>
    public void EnterWarlord(int dungeon)
    {
        using (var sendPck = new MsgPacket.WarlordsEnter())
        {
            sendPck.SetDungeonId(dungeon);
            sendPck.Send();
        }
    }

    /// <summary>
    /// 换行帮排行
    /// </summary>
    public void RequestWarlordRank()
    {
        using (var sendPck = new MsgPacket.WarlordsRank())
        {
            sendPck.Send();
        }
    }
    


    public void EnterGroupDungeon()
    {
        using (var sendPck = new MsgPacket.GroupDungeon())
        {
            sendPck.Send();
        }
    }

    public void RequestGroupTerritoryInfo()
    {
        // Logs the request before sending; it is the only request here that logs.
        Debug.Log("send package : request group territoryinfo");
        using (var sendPck = new MsgPacket.GroupTerritoryInfo())
        {
            sendPck.Send();
        }
    }

    public void GetGroupTerritoryAward()
    {
        using (var sendPck = new MsgPacket.GroupTerritoryAward())
        {
            sendPck.Send();
        }
    }

    /// <summary>
    /// The territory id goes into the packet as given.
    /// </summary>
    public void EnterGroupTerritory(int id)
    {
        using (var sendPck = new MsgPacket.EnterGroupTerritory())
        {
            sendPck.SetId(id);
            sendPck.Send();
        }
    }

    public void RequestTerritotyRank()
    {
        using (var sendPck = new MsgPacket.GroupTerritoryRank())
        {
            sendPck.Send();
        }
    }

    // 获取吉祥礼包
    public void GetLuckyPackage()
    {
        using (var sendPck = new MsgPacket.LuckyPackageMsg())
        {
            sendPck.Send();
        }
    }

    public void RequesAresTowerSelfRank()
    {
        using (var sendPck = new MsgPacket.AresTowerSelfRank())
        {
            sendPck.Send();
        }
    }

    public void RequestAresTowerRankList()
    {
        using (var sendPck = new MsgPacket.AresTowerRankList())
        {
            sendPck.Send();
        }
    }


    public void RequestContestSummary()
    {
        using (var sendPck = new MsgPacket.ImperialContestSummary())
        {
            sendPck.Send();
        }
    }

    public void RequestContestDaily()
    {
        using (var sendPck = new MsgPacket.ImperialContestMedalDaily())
        {
            sendPck.Send();
        }
    }

    public void RequestContestWeek()
    {
        using (var sendPck = new MsgPacket.ImperialContestMedalWeek())
        {
            sendPck.Send();
        }
    }

    public void RequestContestTryout()
    {
        using (var sendPck = new MsgPacket.ImperialContestTryoutRank())
        {
            sendPck.Send();
        }
    }

    public void RequestContestKnockout()
    {
        using (var sendPck = new MsgPacket.ImperialContestKnockout())
        {
            sendPck.Send();
        }
    }

    public void EnterContest()
    {
        using (var sendPck = new MsgPacket.ImperialContestEnter())
        {
            sendPck.Send();
        }
    }

    /// <summary>
    /// Subscribers get the slot index and the new occupant, which is null when the slot was
    /// emptied. The quest system is then told that the BagItem player property changed.
    /// </summary>
    void RaiseBagItemChangedEvent(int index, ClientItem item)
    {
		if(BagItemChanged != null)
		    BagItemChanged(index, item);

        OnPlayerPropertyChanged(Quest.PlayerProperty.BagItem, false);
    }
    /// <summary>
    /// ItemLogType is the log type of the item message being handled, set in ProcessOnItemMain, so
    /// a call outside that flow passes whatever value the last message left.
    /// </summary>
    void RaiseObtainNewItem(ClientItem item, int count)
    {
		if(OnObtainNewItemAction != null)
		    OnObtainNewItemAction(item, count, ItemLogType);
    }
    /// <summary>
    /// Like RaiseObtainNewItem, this passes the current ItemLogType along with the item and the
    /// removed amount.
    /// </summary>
    void RaiseRemoveItem(ClientItem item, int count)
    {
		if(OnRemoveItemAction != null)
		    OnRemoveItemAction(item, count, ItemLogType);
    }
	/// <summary>
	/// 此参数只允许在客户端本地存储 其改变由服务器驱动
	/// </summary>
    public int bagSize
    {
        get { return bagSize_; }
        set
        {
			// Sizes above 60 are clamped, so a server value of 72 is stored as 60. BagSizeChanged
			// fires only when the bag grows from a non-zero size: 0 to 36 is silent, 36 to 48
			// raises (36, 48), and shrinking raises nothing.
			value = (value > 60) ? 60 : value;
            if (value > bagSize_ && bagSize_ != 0)
            {
                if (BagSizeChanged != null)
                    BagSizeChanged(bagSize_, value);
            }
            bagSize_ = value;
        }
    }

    /// <summary>
    /// itemSize_ goes up when an empty slot gets an item and down when a filled slot is emptied.
    /// Replacing one item with another leaves it unchanged. Bag writes that skip this method leave
    /// BagGetEmptyGridsFast out of step.
    /// </summary>
    void BagSetItem(int index, ClientItem item)
    {
        if (Bag[index] == null && item != null)
        {
            itemSize_++;
        }
        if (Bag[index] != null && item == null)
        {
            itemSize_--;
        }
        Bag[index] = item;
        RaiseBagItemChangedEvent(index, item);
    }

    /// <summary>
    /// bagType is compared as an int against the BagType values, and any container other than bag
    /// or storehouse is ignored.
    /// </summary>
    public void ProcessExtendsCells(int bagType, int size)
    {
        if (bagType == (int)BagType.BAG)
        {
            bagSize = size;
        }
        else if ((int)BagType.STOREHOUSE == bagType)
        {
            storehouseSize = size;
        }
    }

    public void ProcessOnItemMain(IntPtr ptr)
    {
        // The sub-id picks the operation and the bag type picks which container it applies to.
        int subMsgId = C2SItem.get_subid(ptr);
        var bagType = (BagType)C2SItem.get_bag_type(ptr);
        
        // Reset before each message so that a message with no log type does not keep the previous
        // message's value; the handlers and the Raise helpers read this field.
        ItemLogType = -1;
        if (C2SItem.has_log_type(ptr))
        {
            ItemLogType = C2SItem.get_log_type(ptr);
        }

        // Sub-ids 5 (add or replace), 4 (data change), 6 (time out), 13 (collation), 14 (cell
        // count) and 21 (expiration update) are handled, and any other sub-id is ignored.
        switch (subMsgId)
        {
            case 5: //改变物品
                {
                    var subPckPtr = C2SItem.get_add_item(ptr);
                    // An add for the equipment container matches none of these branches, so only
                    // the log-type check below runs.
                    if (bagType == BagType.BAG)
                    {
                        BagProcessOnItemAdd(subPckPtr, ItemLogType);
                    }
                    else if (bagType == BagType.STOREHOUSE)
                    {
                        StorehouseProcessOnItemAdd(subPckPtr);
                    }
                    else if (bagType == BagType.CLOTHES)
                    {
                        ClothesStoreProcessOnItemAdd(subPckPtr);
                    }

                    // Log type 83 also shows the quick-buy success prompt with the name of the
                    // added item. The name comes from the item reference looked up by refid, and
                    // the prompt is skipped when no reference exists.
                    if (ItemLogType == 83)
                    {
                        int itemID = Proto.Item.get_refid(C2SItem.AddItem.get_item(subPckPtr));
                        ItemReference itemData = Global.item_mgr.GetReference(itemID);
                        if (itemData != null)
                        {
                            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.QuickBuyOK), itemData.Name), false, 0, maxlevelGift, 1.5f);
                        }
                    }

                    break;
                }
            case 4://物品属性值改变物品
                {
                    var subPckPtr = C2SItem.get_item_data(ptr);

                    if (bagType == BagType.BAG)
                    {
                        BagOnItemData(subPckPtr, ItemLogType);
                    }
                    else if (bagType == BagType.STOREHOUSE)
                    {
                        StorehouseProcessItemData(subPckPtr, ItemLogType);
                    }
                    else if (bagType == BagType.EQUIP)
                    {
                    }
                    else if (bagType == BagType.CLOTHES)
                    {
                        ClothesStoreProcessItemData(subPckPtr, ItemLogType);
                    }
                    break;
                }
			case 6://物品时间到
				{
					var ptrSubPck = C2SItem.get_item_time_out(ptr);
                    OnItemTimeOut(ptrSubPck, bagType);
					break;
				}
            case 13:
                {
                    var ptrSubPck = C2SItem.get_collation_bag(ptr);
                    OnCollationItems(ptrSubPck, bagType);
                    break;
                }
			case 14:
				// The new cell count goes to ProcessExtendsCells together with the bag type as an
				// int.
				ProcessExtendsCells((int)bagType, C2SItem.get_size(ptr));
				break;
			case 21:
				var updateExpirationTimeSubPck = C2SItem.get_update_expiration_time(ptr);
				OnUpdateExpirationTime(updateExpirationTimeSubPck, bagType);
				break;
        }
    }
	/// <summary>
	/// GetItem returns null for an out-of-range index or an unsupported container, and then nothing
	/// happens. The prompt is shown before the time is stored. Only clothes and equipment raise a
	/// change event; bag and storehouse items are updated in place silently.
	/// </summary>
	private void OnUpdateExpirationTime(IntPtr subPtr, BagType bt)
	{
		int index = C2SItem.UpdateExpirationTime.get_index(subPtr);
		uint time = C2SItem.UpdateExpirationTime.get_expiration_time(subPtr);
		
		ClientItem item = GetItem(index, bt);
		if (item == null) return;
		
		GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.AddAvtarTimeOK), item.reference.Name), false, 0, maxlevelGift, 1.5f);
		item.expirationTime = time;
		
		if (bt == BagType.CLOTHES)
		{
			RaiseClothesStoreChangedEvent(index, item);
		}
		else if (bt == BagType.EQUIP)
		{
			RaiseEquipPropertyChanged(index, item);
		}
	}


    /// <summary>
    /// Each container bounds-checks the index and ignores it when out of range. The tip is pushed
    /// while the item is still in its slot, and only then is the slot cleared. The bag goes through
    /// BagSetItem so itemSize_ stays right, and equipment also runs DoSyncEquipEvent.
    /// </summary>
    private void OnItemTimeOut(IntPtr ptr, BagType bt)
    {
        int index = C2SItem.ItemTimeOut.get_index(ptr);
        if (bt == BagType.BAG)
        {
            if (index < 0 || index >= this.Bag.Length)
            {
                return;
            }
            PushItemTimeOutMsg(Bag[index]);
            BagSetItem(index, null);
        }
        else if (bt == BagType.EQUIP)
        {
            if (index < 0 || index >= Equip.Length)
            {
                return;
            }
            PushItemTimeOutMsg(Equip[index]);
            Equip[index] = null;
            RaiseEquipPropertyChanged(index, null);
            DoSyncEquipEvent(index);
        }
        else if (bt == BagType.STOREHOUSE)
        {
            if (index < 0 || index >= this.storeHouseItem_.Length)
            {
                return;
            }
            PushItemTimeOutMsg(storeHouseItem_[index]);
            storeHouseItem_[index] = null;
            RaiseStorehouseChangedEvent(index, null);
        }
        else if (bt == BagType.CLOTHES)
        {
            if (index < 0 || index >= this.ClothesStore.Length)
            {
                return;
            }
            PushItemTimeOutMsg(ClothesStore[index]);
            ClothesStore[index] = null;
            RaiseClothesStoreChangedEvent(index, null);
        }
    }

    /// <summary>
    /// An empty slot gives no message. Otherwise the configured timeout tip is formatted with the
    /// item name coloured by quality, then shown as a rolling prompt and added to the system chat.
    /// </summary>
    void PushItemTimeOutMsg(ClientItem itemInfo)
    {
        if (itemInfo != null)
        {
            string content = string.Format(global::Global.config.client_strings.ItemTimeOutTip, ItemReference.GetColorByQulityEn(itemInfo.quality, itemInfo.reference.Name));

            GameMessgeUI.ShowPromptRoll(content, 1, 1, 1);
			Chat.AddChatSystemMsg(content);
        }
    }

    /// <summary>
    /// Builds a new ClientItem from the message and stores it at the given index, replacing
    /// whatever was there.
    /// </summary>
    void BagProcessOnItemAdd(IntPtr ptr, int itemLogType)
    {
        ClientItem item = ClientItem.Create(C2SItem.AddItem.get_item(ptr));
        int index = C2SItem.AddItem.get_index(ptr);
        BagSetItem(index, item);

        // Log types 7, 11 and 50 give no obtain notification. Any other type reports the item's
        // full count, not the difference from a previous occupant: replacing a stack of 5 with a
        // stack of 8 reports 8.
        switch (itemLogType)
        {
            case 7:
            case 11:
			case 50:
                break;
            default:
                RaiseObtainNewItem(item, item.count);
                break;
        }
    }

    /// <summary>
    /// 获取物品数据改变后新的item
    /// </summary>
    /// <param name="item">改变前的item</param>
    /// <returns>改变后的item</returns>
    ClientItem ProcessItemDataChange(ClientItem item, IntPtr ptr, int itemLogType, C2SItem.DataType actionType)
    {
        int value = C2SItem.ItemData.get_value(ptr);

        switch (actionType)
        {
            case C2SItem.DataType.Count:
                item.count = value;
                if (item.count <= 0)
                {
                    item = null;
                }
                break;
            case C2SItem.DataType.Flag:
                item.SetFlag(value);
                break;
        }

        return item;
    }

    void BagOnItemData(IntPtr ptr, int itemLogType)
    {
        int index = C2SItem.ItemData.get_index(ptr);
        C2SItem.DataType actionType = C2SItem.ItemData.get_type(ptr);

        // oldItem refers to the same object as item, not a copy. It is kept so the events and the
        // VIP check still have the object after item may become null.
        ClientItem oldItem = Bag[index];
        ClientItem item = Bag[index];
        if (actionType == C2SItem.DataType.Count)
        {
            // The old count must be read here because ProcessItemDataChange writes the new count
            // into this same object.
            int count = item.count;
            item = ProcessItemDataChange(item, ptr, itemLogType, actionType);
            BagSetItem(index, item);
            switch (itemLogType)
            {
                case 7:
                case 11:
                case 50:
                    break;
                default:
                    {
                        // Works from the count delta. For 10 becoming 4, 6 are reported removed.
                        // For 10 becoming 0 the item is null, currentCount is 0 and 10 are
                        // removed. For 10 becoming 15, 5 are reported obtained, and equal counts
                        // report nothing.
                        int currentCount = item == null ? 0 : item.count;

                        if (count > currentCount)
                        {
                            RaiseRemoveItem(oldItem, count - currentCount);
                        }
                        else if (count < currentCount)
                        {
                            RaiseObtainNewItem(oldItem, currentCount - count);
                        }
                        break;
                    }
            }
            // The answer to a VIP card's use: the main window tells of the card.
            if (itemLogType == (int)Proto.Log.ItemLog.Type.Use && oldItem.reference.HasItemFunc(FunItemConf.Vip) && vipCardUseEvent != null)
            {
                vipCardUseEvent(oldItem.reference.Name);
            }
        }
        else
        {
            // Non-count changes keep the same object, but BagSetItem still runs so that listeners
            // get a change event for the slot.
            item = ProcessItemDataChange(item, ptr, itemLogType, actionType);
            BagSetItem(index, item);
        }
    }

    void BagReadAll(IntPtr obj)
    {
		// The whole bag is rebuilt from the message, the callback raises a change event for each
		// slot, and the returned value replaces itemSize_ instead of being adjusted.
		itemSize_ = ClientItem.ReadItemArray(obj, Bag, delegate(int index, ClientItem item) {
			RaiseBagItemChangedEvent(index, item);
		});
    }
    #region "主玩家取物品相关"
    /// <summary>
    /// /获取指定容器中，指定索引位置中的物品
    /// </summary>
    /// <param name="index">所取在容器中的索引 索引超界则返回null</param>
    /// <param name="bag_type">容器类型</param>
    /// <returns></returns>
    public ClientItem GetItem(int index, BagType bag_type)
    {
        // The index is checked against the full array length, not bagSize, so bag slots past the
        // current size can still be returned. An unsupported container type returns null.
        ClientItem[] items =  null;
        if (bag_type == BagType.BAG)
        {
            items = Bag;
        }
        else if (bag_type == BagType.STOREHOUSE)
        {
            items = storeHouseItem_;
        }
        else if (bag_type == BagType.EQUIP)
        {
            items = Equip;
        }
        else if (bag_type == BagType.CLOTHES)
        {
            items = ClothesStore;
        }
        else
        {
            return null;
        }
        
        if (index >= items.Length || index < 0)
            return null;
       
        return items[index];
    }

    public ClientItem BagGetByRefid(int refid)
    {
        // Returns the first match in slot order within the first bagSize slots, or null.
        for (int i = 0; i < bagSize; i++)
        {
            if (Bag[i] != null && Bag[i].refid == refid)
                return Bag[i];
        }
        return null;
    }

    /// <summary>
    /// Slots whose item has no reference are skipped and never match.
    /// </summary>
    public ClientItem GetFirstPropByIK3(short IK3)
    {
        ClientItem item = null;
		for(int i= 0 ; i < bagSize ; i++)
        {
			if(Bag[i] != null && Bag[i].reference !=null)
			{
				var o = Bag[i].reference;
				if(o.IK3 == IK3)
				{
					item = Bag[i];
					break;
				}
			}
		}
        return item;
	}
	
	public bool HasPropByIK3(short IK3)
    {
		ClientItem p = GetFirstPropByIK3(IK3);
        return p == null ? false : true;
	}

    //返回所在面板页，同时order
    public int GetPropInPageByIK3(short IK3)
    {
		// Each page holds 12 slots, so slot 11 is on page 0 and slot 13 on page 1; the result is
		// -1 when no item matches.
		int pageIndex = -1;
		for(int i= 0 ; i < bagSize ; i++)
        {
			if(Bag[i] != null && Bag[i].reference !=null)
			{
				var o = Bag[i].reference;
				if(o.IK3 == IK3)
				{
					pageIndex = i / 12;
					break;
				}
			}
		}
		return pageIndex;
	}

    //返回所在面板页，同时order
    public int GetPropInPageByIK3(short IK3, out int index)
    {
        // Same search as the overload above, but also gives the slot; both the page and index stay
        // -1 when nothing matches.
        int pageIndex = -1;
        index = -1;
        for (int i = 0; i < bagSize; i++)
        {
            if (Bag[i] != null && Bag[i].reference != null)
            {
                var o = Bag[i].reference;
                if (o.IK3 == IK3)
                {
                    pageIndex = i / 12;
                    index = i;
                    break;
                }
            }
        }
        return pageIndex;
    }

    /// <summary>
    /// Only slots below bagSize are returned; any other index gives null.
    /// </summary>
    public ClientItem BagGetByIndex(int index)
    {
        if (index >= 0 && index < bagSize)
            return Bag[index];
        return null;
    }

    /// <summary>
    /// This overload uses its own int codes: 0 is the bag, 1 equipment and 2 the storehouse. Any
    /// other code returns null, so clothes cannot be reached here. Bounds are checked against the
    /// array length.
    /// </summary>
    public ClientItem BagGetByIndex(int index, int bagType)
    {
        ClientItem[] bag = Bag;
        if (bagType == 0)
        {
            bag = Bag;
        }
        else if (bagType == 1)
        {
            bag = Equip;
        }
        else if (bagType == 2)
        {
            bag = storeHouseItem_;
        }
        else
        {
            return null;
        }
        if (index >= 0 && index < bag.Length)
            return bag[index];
        return null;
    }

    /// <summary>
    /// Adds up the stack counts of every matching slot below bagSize, so several partial stacks are
    /// summed.
    /// </summary>
    public int BagGetTotalNumOfItemByID(int refId)
    {
        int total = 0;
        for (int i = 0; i < bagSize; i++)
        {
            if (Bag[i] != null && Bag[i].refid == refId)
            {
                total += Bag[i].count;
            }
        }
        return total;
    }

    //// 根据Sn查找物品
    //// return bag[i] find success, null fail
    public ClientItem BagGetBySN(long sn)
    {
        // BagGetIndexBySN returns -1 for a missing or non-positive SN, which leads to null here.
        int index = BagGetIndexBySN(sn);
        if (index >= 0)
            return Bag[index];
        return null;
    }

	/// <summary>
	/// Skips UI-locked items and returns the first item with any function entry equal to itemFun.
	/// Unlike BagGetIndexByFunc, it does not skip equipment or sort by expiry.
	/// </summary>
	public ClientItem BagGetByItemFun(int itemFun)
    {
        ClientItem ci = null;
        for (int i = 0; i < bagSize; i++)
        {
            ci = Bag[i];
            if (ci == null)
                continue;
            if (ci.IsUILocked)
                continue;
            if (ci.reference.ItemFunParam == null)
                continue;
            int iLength = ci.reference.ItemFunParam.Length;
            for (short j = 0; j < iLength; j++)
            {
                if (ci.reference.ItemFunParam[j].FuncID == itemFun)
                    return ci;
            }
        }
        return null;
    }

    /// <summary>
    /// The condition is only called for filled slots below bagSize. A new list is returned each
    /// call, and it is empty when nothing matches.
    /// </summary>
    public List<ClientItem> BagGetAllByCondition(GetAllItemConditionDelegate condition)
    {
        List<ClientItem> items = new List<ClientItem>();
        for (int i = 0; i < bagSize; i++)
        {
            if (Bag[i] != null && condition(Bag[i]))
            {
                items.Add(Bag[i]);
            }
        }
        return items;
    }

    public short BagGetIndexByRefid(int refid)
    {
        for (short i = 0; i < bagSize; i++)
        {
            if (Bag[i] != null && Bag[i].refid == refid)
                return i;
        }
        return -1;
    }

    public int BagGetIndexByItem(ClientItem item)
    {
        // Searches the whole Bag array, including slots past bagSize, comparing each slot with ==.
        if (item != null)
            return Array.FindIndex(Bag, ci => ci == item);
        return -1;
    }

    public int BagGetIndexBySN(long sn)
    {
        // A non-positive SN returns -1 without a scan. Otherwise the whole array is searched for
        // the first slot with that SN.
        if (sn <= 0)
            return -1;
        return Array.FindIndex(Bag, ci => ci != null && ci.sn == sn);
    }

    public ClientItem BagGetItemByIK3(int ik3)
    {
        int index = BagGetFirstIndexByIK3(ik3);
        if (index >= 0)
            return Bag[index];
        return null;
    }

    public int BagGetIndexByFunc(int itemFun)
    {
        // The list comes back sorted by IndexAndItemComparer_ByExpire, so this is the slot of the
        // first item in that order, not always the lowest slot.
        List<IndexAndItem> indexAndItems = BagGetItemsByFunc(itemFun);
        if (indexAndItems != null && indexAndItems.Count > 0)
            return indexAndItems[0].IndexOfBag;
        return -1;
    }
    List<IndexAndItem> BagGetItemsByFunc(int itemFun)
    {
        // Skips locked items, items with no function parameters, and equipment. The break after
        // the first matching parameter adds each item only once. The method returns null rather
        // than an empty list when nothing qualifies.
        List<IndexAndItem> indexAndItems = new List<IndexAndItem>(60);
        for (int i = 0; i < bagSize_; i++)
        {
            ClientItem ci = Bag[i];
            
            if (ci == null || ci.reference == null) continue;

            if (ci.IsUILocked || ci.reference.ItemFunParam == null || ci.reference.isEquip) continue;
            foreach (FunItemConf itemParam in ci.reference.ItemFunParam)
            {
                if (itemParam.FuncID == itemFun)
                {
                    indexAndItems.Add(new IndexAndItem(i, ci));
					break;
                }
            }
        }

        if (indexAndItems.Count > 0)
        {
			indexAndItems.Sort(new IndexAndItemComparer_ByExpire());
            return indexAndItems;
        }
        return null;
    }

    /// <summary>
    /// Checks run in order and the first failure code is returned. A dead player may only use items
    /// with function 13. Occupation 100 matches any occupation. MaxUselevel 0 means no upper level
    /// limit: an item with level 20 and max 25 fails for a level-30 player.
    /// </summary>
    public int BagCanUseItem(ClientItem ci)
    {
        if (StateDead && ci != null && ci.reference != null && !ci.reference.HasItemFunc(13))//RelivePlayer
            return ErrorCodes.ITEM_USE_PLAYERDEAD;
        if (ci == null || ci.reference == null)
            return ErrorCodes.ITEM_NOTEXISTS;
        if (ci.reference.CanNotUseInFight && StateInFight)
            return ErrorCodes.ITEM_CANNOT_USE_INFIGHT;
        if (ci.reference.CanUse == false)
            return ErrorCodes.ITEM_USE_UNUSEABLE;
        if ((ci.reference.occupation != this.Occupation) && (ci.reference.occupation != 100))
            return ErrorCodes.ITEM_USE_OCCUPATION;
        if (ci.reference.level > Level || (ci.reference.MaxUselevel != 0 && Level > ci.reference.MaxUselevel))
            return ErrorCodes.ITEM_USE_LEVEL;

		int ret = ErrorCodes.NONE;
        short IK3 = ci.reference.IK3;
        switch (IK3)
        {
            // IK3 22 is handled wholly by Treasury.UseTreasuryItem, so none of the condition or
            // effect checks below apply to it.
            case 22:// 物品类-宝箱
                return Treasury.UseTreasuryItem(ci);
            default:
			    // 这里需要对物品的条件和使用逻辑进行判断
			    ret = ErrorCodes.NONE;
			    // Every UseCondition must pass, and the first failing one's code is returned.
			    ItemUseConditionConfig[] itemUseConditions = ci.reference.UseCondition;
			    if (itemUseConditions != null)
			    {
			    	for (int i = 0; i < itemUseConditions.Length; i++)
			    	{
			    		ret = CheckItemUseCondition(itemUseConditions[i]);
			    		if (ret != ErrorCodes.NONE)
			    		    return ret;
			    	}
			    }
			    {
			    	// When UseConditionOr exists, the method returns here: NONE as soon as one
			    	// condition passes, otherwise the last failure's code. The effect and
			    	// soul-token checks below are then skipped. For an empty array, ret is still
			    	// NONE from above.
			    	itemUseConditions = ci.reference.UseConditionOr;
			    	if (itemUseConditions != null)
			    	{
			    		for (int i = 0; i < itemUseConditions.Length; ++i)
			    		{
			    			ret = CheckItemUseCondition(itemUseConditions[i]);
			    			if (ret == ErrorCodes.NONE)
			    			    break;
			    		}
			    		return ret;
			    	}
			    }
			    if (ci.reference.ItemFunParam != null)
			    {
			    	ret = CheckItemUseEffect(ci.reference.ItemFunParam);
			    	if (ret != ErrorCodes.NONE)
			    	    return ret;
			    }
			    if (ci.reference.ItemFunParamRandom != null)
			    {
			    	ret = CheckItemUseEffect(ci.reference.ItemFunParamRandom);
			    	if (ret != ErrorCodes.NONE)
			    	    return ret;
			    }

                // Soul tokens also need FuncOpenDefine.IsOpen(104) to be true.
                if (ci.reference.isSoulToken && !FuncOpenDefine.IsOpen(104))
                {
                    return ErrorCodes.ITEM_USE_UNUSABLE_SOUL_TOKEN;
                }

                break;
        }

		return ErrorCodes.NONE;
    }

    /// <summary>
    /// The meaning of p1 to p4 depends on the condition. In-package needs p1 free slots.
    /// Item-enough needs BagGetAvailableCount(p1) to be at least p2. Map-and-distance needs map p1
    /// and the player's x and z within p4 of (p2, p3). Map-type needs map type p1. Unknown
    /// conditions pass.
    /// </summary>
    private int CheckItemUseCondition(ItemUseConditionConfig conf)
    {
        switch (conf.cond)
        {
            case (short)C2SItem.ItemUseConditionConfig.ConditionInPackage:
                if (!BagHasEngouhGrids(conf.p1))
                    return ErrorCodes.BAG_NOSPACE_TO_USE;
                break;
            case (short)C2SItem.ItemUseConditionConfig.ConditionItemEnough:
                if (BagGetAvailableCount(conf.p1) < conf.p2)
                    return ErrorCodes.BAG_ITEM_NOT_ENOUGH;
                break;
            case (short)C2SItem.ItemUseConditionConfig.ConditionMapAndDistance:
                if (World.currentMapRefid != conf.p1)
                    return ErrorCodes.ITEM_NOT_IS_MAP;
                if (OutOfDistance(RoleObject.mainPlayer.Transform.position.x, RoleObject.mainPlayer.Transform.position.z, conf.p2, conf.p3, conf.p4))
                    return ErrorCodes.ITEM_TARGET_TOOFAR;
                break;
            case (short)C2SItem.ItemUseConditionConfig.ConditionMapType:
                if (World.currentMap.Type != conf.p1)
                    return ErrorCodes.ITEM_NOT_IS_MAP_TIP;
                break;
        }

        return ErrorCodes.NONE;
    }

    /// <summary>
    /// Function 27 fails when military_orders has reached the configured maximum, and function 3
    /// fails when the player already has buff p1. Any other function id passes.
    /// </summary>
    private int CheckItemUseEffect(FunItemConf[] config)
    {
        for (int i = 0; i < config.Length; i++)
        {
            switch (config[i].FuncID)
            {
                case 27:// 军令都满了，就不让使用了
                    if (this.military_orders >= global::Global.config.military_order_config.MaxOrders)
                    {
                        return ErrorCodes.MILITARY_IS_MAX;
                    }
                    break;
                case 3:// 物品点Buff
                    if (MainPlayer.Instance.HasBuff(config[i].p1))
                    {
                        return ErrorCodes.ITEM_BUFF_ALREADY_HAS;
                    }
                    break;
                default:
                    break;
            }
        }

        return ErrorCodes.NONE;
    }

    void OnCastCallBack()
    {
        // Shows retValue as a prompt and then ends the casting display.
        GameMessgeUI.ShowPrompt(retValue, false, 0, maxlevelGift, 1.5f);
        GameMessgeUI.EndCasting();
    }

    /// <summary>
    /// Uses the first slot holding the refid, with the player's own Sn as target; ITEM_NOTEXISTS is
    /// returned when no slot matches.
    /// </summary>
    public int BagUseItemByRefid(int refid)
    {
        for (short pos = 0; pos < bagSize; pos++)
            if (Bag[pos] != null && Bag[pos].refid == refid)
                return BagUseItem(pos, Sn);
        return ErrorCodes.ITEM_NOTEXISTS;
    }
    public int BagUseItem(int index)
    {
        return BagUseItem(index, Sn);
    }
	/// <summary>
    /// 使用物品
	/// </summary>
	/// <returns></returns>
	public int BagUseItem(int index, int targetSN)
    {
        // result stays NONE when every check passes, and only then is the use packet sent.
        ClientItem item = Bag[index];
        int result = ErrorCodes.NONE;

        if ((result = BagCanUseItem(item)) != ErrorCodes.NONE)
        {
            return result;
        }

        SendUseItem(index);

        return result;
    }

    public void SendUseItem(int itemPos)
    {
        // The quest index stays -1 when the slot is empty or has no reference. Otherwise it is the
        // position in currentQuestList_ of the quest whose completion needs this item's ID, as
        // found by IndexOf.
        int index = -1;
		
		ClientItem clientItem = BagGetByIndex(itemPos);
		if(clientItem != null)
		{
			ItemReference item = clientItem.reference;
			if(item != null)
			{
		        index = currentQuestList_.IndexOf(pcq => pcq.IsItemQuestCompleteNeed(item.ID));
			}
		}
		using(var sendPck = new MsgPacket.UseItem())
		{
	        sendPck.SetItemIndex(itemPos);
	        sendPck.SetQuestIndex(index);
	        sendPck.Send();
		}
    }

    public bool OutOfDistance(float x1, float y1, float x2, float y2, float dist)
    {
        // Compares squared distances, so no square root is taken. For (0,0) against (3,4) with
        // dist 5, 25 > 25 is false, so a point exactly at the radius counts as in range.
        return ((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2))
               > dist * dist;
    }

    /// <summary>
    /// bagClone is the live container array, not a copy. The message lists old slot indexes in
    /// their new order: for [A,B,C] and indexes [2,0,1], newBag becomes [C,A,B] and is written back
    /// to slots 0 to 2.
    /// </summary>
    void OnCollationItems(IntPtr ptr, BagType bagType)
    {
        List<ClientItem> newBag = new List<ClientItem>();
        ClientItem[] bagClone;

        if (bagType == BagType.BAG)
        {
            bagClone = Bag;
        }
        else if (bagType == BagType.STOREHOUSE)
        {
            bagClone = storeHouseItem_;
        }
        else
        {
            // Only the bag and the storehouse can be collated; other types are logged and ignored.
            LOG.Debug("error, OnCollationItems, unsupport bagtype:{0}", bagType);
            return;
        }

        int size = C2SItem.CollationBag.index_size(ptr);
        for (int i = 0; i < size; i++)
        {
            int index = C2SItem.CollationBag.get_index(ptr, i);
            newBag.Add(bagClone[index]);
            bagClone[index] = null;
        }

        for (int i = 0; i < size; i++)
        {
            bagClone[i] = newBag[i];
        }

        // Bag slots were written directly, bypassing BagSetItem and per-slot events, so one
        // OnBagSort notification follows. The storehouse instead raises a change event for each of
        // its slots.
        if (bagType == BagType.BAG)
        {
			if(OnBagSort != null)
				OnBagSort();
        }
        else if (bagType == BagType.STOREHOUSE)
        {
            for (int i = 0; i < storehouseSize_; i++)
            {
                RaiseStorehouseChangedEvent(i, bagClone[i]);
            }
        }
    }

    /// <summary>
    /// Pairs each of the first size slots with its index and sorts with CollationComparer. Entry k
    /// of the result is the old slot that belongs at new position k. items must hold at least size
    /// entries.
    /// </summary>
    public static int[] GetSortItemsIndex(ClientItem[] items, int size)
    {
        int[] indexs = new int[size];
        List<IndexAndItem> indexAndItems = new List<IndexAndItem>(size);
        for (int i = 0; i < size; i++)
        {
            indexAndItems.Add(new IndexAndItem(i, items[i]));
        }

        indexAndItems.Sort(new CollationComparer());

        for (int i = 0; i < size; i++)
        {
            indexs[i] = indexAndItems[i].IndexOfBag;
        }

        return indexs;
    }

    /// <summary>
    /// Works on clones, so the live items are untouched. Each stackable (IK1 not 0), non-full item
    /// pulls from later non-full items with the same ID and bind state. With a stack maximum of 20
    /// and slots 0:12, 3:5, 5:9, slot 0 takes 5 then 3 to reach 20, stacks[0] is [3,5], and slot 5
    /// keeps 6.
    /// </summary>
    public static void GetStackItemsIndex(ClientItem[] items, int size, ref int[] indexs, ref Dictionary<int, ArrayList> stacks)
    {
        ClientItem[] bag = new ClientItem[size];
        for (int i = 0; i < size; i++)
        {
            bag[i] = ClientItem.Clone(items[i]);
        }

        for (int i = 0; i < size; i++)
        {
            ClientItem item = bag[i];
            if (item == null) continue;
            if (item.reference.IK1 == 0) continue;
            if (item.count >= item.reference.Count) continue;
            // Every non-full stackable slot gets an entry, even with no donors. Dictionary.Add
            // throws on a duplicate key, so stacks must not already hold these slots.
            stacks.Add(i, new ArrayList());
            for (int j = i + 1; j < size; j++)
            {
                ClientItem citem = bag[j];
                if (citem == null) continue;
                if (citem.reference.IK1 == 0) continue;
                if (citem.count >= citem.reference.Count) continue;

                if (item.reference.ID == citem.reference.ID && item.IsBinded() == citem.IsBinded())
                {
                    int rest = item.reference.Count - item.count;
                    int count = citem.count <= rest ? citem.count : rest;
                    item.count += count;
                    citem.count -= count;
                    stacks[i].Add(j);
                    if (citem.count == 0)
                    {
                        bag[j] = null;
                    }

                    if (item.count == item.reference.Count)
                    {
                        break;
                    }
                }
            }
        }

        // Sorting happens after merging, so donor slots emptied above are ordered as nulls. indexs
        // must hold at least size entries.
        List<IndexAndItem> indexAndItems = new List<IndexAndItem>(size);
        for (int i = 0; i < size; i++)
        {
            indexAndItems.Add(new IndexAndItem(i, bag[i]));
        }

        indexAndItems.Sort(new CollationComparer());

        for (int i = 0; i < size; i++)
        {
            indexs[i] = indexAndItems[i].IndexOfBag;
        }
    }

    public void SendArrangeBagRequestToServer(int[] newIndexs,  Dictionary<int, ArrayList> stacks, BagType bagType)
    {
        // The bag type is given to the packet constructor, and the donor map and new order are
        // sent together in one request.
        using (var sendPck = new MsgPacket.ArrangeBag(bagType))
        {
            sendPck.SetStacks(stacks);
            sendPck.SetNewIndex(newIndexs);
            sendPck.Send();
        }
    }

    /// <summary>
    /// Occupied slots within the current size, counted by a full scan on each access.
    /// </summary>
    public int curBagSize { get { return bagSize - BagGetEmptyGrids(); } }

    public bool CheckBagFull()
    {
        return BagGetEmptyGrids() <= 0;
    }

	/// <summary>
	/// 计算有多少空格
	/// </summary>
	/// <returns></returns>
    public int BagGetEmptyGrids()
    {
        int emptys = 0;
        for (int i = 0; i < bagSize; i++)
        {
            if (Bag[i] == null)
                emptys++;
        }
        return emptys;
    }

    /// <summary>
    /// Constant-time version built on itemSize_. It agrees with BagGetEmptyGrids only while every
    /// bag write goes through BagSetItem or BagReadAll.
    /// </summary>
    public int BagGetEmptyGridsFast()
    {
        return bagSize - itemSize_;
    }


	/// <summary>
	/// 背包是否有足够空位
	/// </summary>
	/// <returns></returns>
    public bool BagHasEngouhGrids(int need)
    {
        return BagGetEmptyGrids() >= need;
    }

    public int BagGetFirstEmpty()
    {
        for (int i = 0; i < bagSize; i++)
        {
            if (Bag[i] == null)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Scans the whole Bag array, not just the first bagSize slots. With bIgnoreLock true,
    /// UI-locked items are counted too.
    /// </summary>
    public int BagGetAvailableCountByIK3(int IK3, bool bIgnoreLock)
    {
        int count = 0;
        foreach (ClientItem item in Bag)
        {
            if (item == null)
                continue;
            if (!bIgnoreLock && item.IsUILocked)
                continue;
            if (item.reference.IK3 == IK3)
                count += item.count;
        }
        return count;
    }

    public int BagGetFirstIndexByIK3(int ik3)
    {
        for (int i = 0; i < bagSize; i++)
            if (Bag[i] != null && Bag[i].reference.IK3 == ik3)
                return i;
        return -1;
    }

    /// <summary>
    /// Returns every matching slot below bagSize in ascending order, and an empty list when none
    /// match.
    /// </summary>
    public List<int> BagGetIndexsByIK3(int ik3)
    {
        List<int> result = new List<int>();
        for (int i = 0; i < bagSize; i++)
            if (Bag[i] != null && Bag[i].reference.IK3 == ik3)
                result.Add(i);
        return result;
    }

    public void BagQuickSellItems(int[] indexs)
    {
        using (var sendPck = new MsgPacket.QuickSellItems())
        {
            sendPck.SetIndex(indexs);
            sendPck.Send();
        }
    }
    /// <summary>
    /// 快速购买背包格子
    /// </summary>
    /// <returns></returns>
    public int QuickBuyGrids(BagType type)
    {
        // Purchases are capped at 60 bag slots and 32 storehouse slots. For example, a buy count
        // of 8 with bagSize 56 gives canBuyMax 4, so 4 slots at four times the price. For other
        // types needAmount stays 0, so AmountIsEnough(0) alone decides.
        int needAmount = 0;
        int need = 0;
        int canBuyMax = 0;

        switch (type)
        {
            case BagType.BAG:
                need = global::Global.config.quick_buygrids_config.BagBuyCount;
                canBuyMax = 60 - Instance.bagSize;
                need = need < canBuyMax ? need : canBuyMax;

                needAmount = global::Global.config.quick_buygrids_config.BagBuyPrice * need;
                break;
            case BagType.STOREHOUSE:
                need = global::Global.config.quick_buygrids_config.StoreBuyCount;
                canBuyMax = 32 - Instance.storehouseSize;
                need = need < canBuyMax ? need : canBuyMax;

                needAmount = global::Global.config.quick_buygrids_config.StoreBuyPrice * need;
                break;
        }

        if (!AmountIsEnough(needAmount))
        {
            return ErrorCodes.MONEY_NOT_ENOUGH_CANNOT_UNLUCKGRIDS;
        }

        //发包
        using (var sendPck = new MsgPacket.QuickBuyGridsMsg(type))
        {
            sendPck.Send();
        }

        return ErrorCodes.NONE;
    }

    /// <summary>
    /// 判断是否有足够的空格位来包下所有道具
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="itemCnt"></param>
    /// <returns></returns>
    public bool HasEmptyPosInBag(int itemID, int itemCnt)
    {
        List<ItemCheck> tmp = new List<ItemCheck>();
        // ItemCheck is a struct, so setting both fields makes the local usable without a
        // constructor.
        ItemCheck item_check;
        item_check.itemRef = itemID;
        item_check.itemCnt = itemCnt;
        tmp.Add(item_check);

        return HasEmptyPosInBag(tmp);
    }

    public bool HasEmptyPosInBag(List<ItemCheck> item_checks)
    {
        // Unknown references are skipped, and items with IK1 2, 3 or 4 need no slot. Stackable
        // items first fill leftover room in existing stacks with the same refid and bind flag,
        // scanning from the last slot down.
        int needslot = 0;
        int cnt = 0;
        for (int i = 0; i < item_checks.Count; i++)
        {
            cnt = item_checks[i].itemCnt;
            ItemReference item_ref = Global.item_mgr.GetReference(item_checks[i].itemRef);
            if (item_ref == null) continue;
            // 判断是否计入计算的item
            if (item_ref.IK1 == 3 ||
                item_ref.IK1 == 4 ||
                item_ref.IK1 == 2)
            {
                continue;
            }

            if (item_ref.IK1 != 0 && item_ref.Count > 1)
            {
                for (int j = (this.bagSize - 1); j >= 0; j--)
                {
                    ClientItem bag_item = Bag[j];
                    if (bag_item == null) continue;
                    if (bag_item.refid != item_checks[i].itemRef) continue;
                    if (item_ref.HasFlag((uint)ItemReference.Flag.Bind) != bag_item.HasFlag((uint)ItemReference.Flag.Bind))
                    {
                        continue;
                    }
                    cnt -= (short)(item_ref.Count - Bag[j].count);
                    if (cnt <= 0)
                    {
                        break;
                    }
                }
            }
            // The remainder uses whole new slots. With a stack of 20, 45 wanted and an existing
            // stack of 15, 5 fit into that stack and the remaining 40 need 2 slots. Items that do
            // not stack need one slot each.
            while (cnt > 0)
            {
                cnt -= item_ref.Count;
                needslot++;
            }
        }
        return BagHasEngouhGrids(needslot);
    }

    /// <summary>
    /// Sums the counts for the refid across the whole Bag array, where BagGetTotalNumOfItemByID
    /// stops at bagSize.
    /// </summary>
    public int FindItem(int itemTypeId)
    {
        int num = 0;
        foreach (ClientItem item in Bag)
        {
            if (item == null)
                continue;
            if (item.refid != itemTypeId)
                continue;
            num += item.count;
        }
        return num;
    }
    #endregion
}
