using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SchemaInstance;


partial class MainPlayer : ClientRole
{	
	#region 快速获取信息接口
	/// <summary>
	/// 获得空装备栏位
	/// </summary>
	/// <returns></returns>
	public ClientItem GetEquipItem()
	{
		for(int i=0;i<Instance.Bag.Length;i++)
		{
			if(Instance.Bag[i]==null)
				continue;
			if(Instance.Bag[i].reference.IK1==0)
			{
				return Instance.Bag[i];
			}
		}
		return null;
	}
	
	public bool CanCompound(ClientItem item)
	{
		int refid = Global.product_mgr.GetProductReferenceIdByItemID(item.reference.ID);
			
		ProductReference compoundRef = Global.product_mgr.GetReference(refid);	
		if(compoundRef == null)	return false;			
		if(!compoundRef.IsCompound) return false;
			
		MaterialListConfig[] materialList = compoundRef.MaterialList;
		MaterialListConfig[] productItemRef = compoundRef.ProductItemRef;
		
		if(materialList == null || productItemRef == null)			
			return false;	
			
		return true;
	}
	
	public bool CanDeCompound(ClientItem item)
	{
		int refid = Global.product_mgr.GetProductReferenceIdByItemID(item.reference.ID);
			
		ProductReference compoundRef = Global.product_mgr.GetReference(refid);	
		if(compoundRef == null)	return false;			
		if(!compoundRef.IsCompound) return false;
			
		MaterialListConfig[] DecompoundList = compoundRef.DecompoundRef;
		if(DecompoundList == null)			
			return false;	
			
		return true;
	}
	
	
	/// <summary>
	/// 获得身上装备的某个物品的下标
	/// </summary>
	/// <param name="refid"></param>
	/// <returns></returns>
	public bool GetItemPosByRef(int refid,ref int bagType,ref int pos)
	{
		for (short i = 0;i<Equip.Length;i++)
		{
			if(Equip[i]!=null)
			{
				if(Equip[i].refid==refid)
				{
					bagType=(int)BagType.CARRAY;
					pos=i;
					return true;
				}
			}
		}
		for (short i = 0;i<bagSize;i++)
		{
			if(Bag[i]!=null)
			{
				if(Bag[i].refid==refid)
				{
					bagType=(int)BagType.BAG;
					pos = i;
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// 计算背包中指定物品的数量
	/// </summary>
	/// <returns>背包中的指定物品的数量</returns>
	/// <param name="refid">物品id</param>
	public int BagGetItemCountsByRef(int refid)
	{
		int count = 0;
		 
		for (short i = 0; i < bagSize; i++)
		{
			if(Bag[i]!=null)
			{
				if(Bag[i].refid==refid)		
				{					
					count+=Bag[i].count;
				}
			}
		}
		
		return count;
	}
	/// <summary>
	/// 计算背包中可用的物品的数量
	/// </summary>
	/// <param name="refid">物品refid</param>
	/// <returns></returns>
	public int BagGetAvailableCount(int refid)
	{
		int count = 0;
		foreach(ClientItem item in Bag)
		{
			if(item == null) continue;
			if(item.refid!=refid) continue;
			if(!item.IsUILocked)
				count+=item.count;
		}
		return count;
	}
	/// <summary>
	/// 检查物品数量是否满足需求（非绑类物品）,绑定物品与非绑物品当作不同物品检查
	/// </summary>
	/// <param name="refid">物品refid</param>
	/// <param name="needCount">需求数量</param>
	/// <returns>满足返回true,否则返回false.</returns>
	public bool CheckItemEnoughNormal(int refid, int needCount)
	{

		var availCount = BagGetAvailableCount(refid);
		
		if(needCount<=availCount)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 获取指定数量物品,并返回它们的位置.
	/// </summary>
	/// <param name="refid">物品refid</param>
	/// <param name="needCount">物品数量</param>
	/// <param name="ret">返回的物品位置数组</param>
	/// <returns>成功返回true,否则返回false,同时将不足的物品引导去提示界面.</returns>
	public bool BagGetIndexsByRefid(int refid, int needCount, out int[] ret)
	{
		int[] indexs = new int[needCount];
		short index = 0;
		ret = null;
		
		for (short i = 0; i < bagSize; i++)
		{
			if(Bag[i]!=null)
			{
				if(Bag[i].refid==refid)		
				{
					needCount -= (Bag[i].count == 0 ? 1 : Bag[i].count);
					indexs[index++] = i;
					
					if(needCount <= 0)
					{
						ret = new int[index];
						for (int j = 0; j < index; j++)
						{
							ret[j] = indexs[j];
						}
						return true;	
					}
				}
			}
		}

		if(!NoviceGuideUI.IsDoNoviceGuideOrFuncOpen())
		{
			var itemRef = Global.item_mgr.GetReference(refid);
			QuickGetItemUI.CheckShow(itemRef);
			QuickBuyItemUI.CheckShow(itemRef, needCount);
		}

		return false;
	}
	
		/// <summary>
	/// 检查物品数量是否满足需求（非绑类物品）,绑定物品与非绑物品当作不同物品检查
	/// </summary>
	/// <param name="refid">物品refid</param>
	/// <param name="needCount">需求数量</param>
	/// <returns>满足返回true,否则返回false.</returns>
	public bool CheckItemEnough(int refid, int needCount)
	{

		var availCount = BagGetAvailableCount(refid);
		
		if(needCount <= availCount)
		{
			return true;
		}

		if(!NoviceGuideUI.IsDoNoviceGuideOrFuncOpen())
		{	
			var itemRef = Global.item_mgr.GetReference(refid);

			QuickGetItemUI.CheckShow(itemRef);
			QuickBuyItemUI.CheckShow(itemRef, needCount - availCount);		//使用背包中的可用数量并检查不足数量
		}
		return false;
	}
	#endregion
	
	#region override from roleobject
	public override void OnLevelUp(int level)
	{
		base.OnLevelUp(level);
		
		OnPlayerPropertyChanged(Quest.PlayerProperty.Level);
		
		if(OnEvent_LevelUp!=null)
			OnEvent_LevelUp(level);
#if UNITY_EDITOR || UNITY_STANDALONE_WIN || UNITY_IOS || UNITY_ANDROID
        GamePL.StatisticsLevelUp(MainPlayer.instance_.Name, level);
#endif
	}

	public override int Camp
	{
		get
		{
			return base.Camp;
		}
		set
		{
			if(base.Camp!=value)
			{	
				base.Camp = value;
				OnPlayerPropertyChanged(Quest.PlayerProperty.Camp);
			}
		}
	}
	public override int GroupSn
	{
		get
		{
			return base.GroupSn;
		}
		set
		{
			if(base.GroupSn!=value)
			{
				base.GroupSn = value;
				OnPlayerPropertyChanged(Quest.PlayerProperty.Group);
			}
		}
	}
	
	protected override void OnStateChanged(int stateValue, bool added)
	{
		base.OnStateChanged(stateValue, added);
		switch (stateValue)
		{			
			
		case (int)EntityStateMask.RESTRICT_MOVE:

			LOG.Debug("StateChange,RESTRICT_MOVE:{0}", added);
			break;
		case (int)EntityStateMask.FIGHT:
			OnStateFightChanged(added);
			break;
		case (int)EntityStateMask.DEAD:

			System.Action<bool>	temp=OnEvent_MainPlayerDeadStateChanged;
			if(temp!=null)
				temp(added);

			break;

		case (int)EntityStateMask.TURN_SOUL:
			
			if (OnEvent_TurnSoul != null)
				OnEvent_TurnSoul(added);

			break;

		}
	}
	#endregion
	

	#region FightState
	void OnStateFightChanged(bool added)
	{
		RaiseEnterFightEvent(added);
	}
	#endregion

	#region 充值奖励
	private void ReadChargeAwards(IntPtr extDataPtr)
	{
		if(!Proto.ExtData.has_pay_amount_data(extDataPtr))
			return;

		IntPtr amountDataPtr = Proto.ExtData.get_pay_amount_data(extDataPtr);
		int size = Proto.IntArray.value_size(amountDataPtr);
		for (int i = 0; i < size; ++i)
		{
			int amount = Proto.IntArray.get_value(amountDataPtr, i);
			rcvdChargeAwardList.Add(amount);
        }
	}
	private void ReadFirstPay(IntPtr extDataPtr)
	{
		firstPayAward = Proto.ExtData.get_first_pay_gift(extDataPtr);
	}
	/// <summary>
	/// 检查累积奖励状态
	/// </summary>
	/// <param name="amount"></param>
	/// <returns></returns>
	public ChargeAwardStatus GetChargeAwardStatus(int amount)
	{
		if (MainPlayer.Instance.AccumulatePay < amount)
		{
			return ChargeAwardStatus.NOT_CHARGE_ENOUGH;
		}
		else if (IsRcvdChargeAward(amount))
		{
			return ChargeAwardStatus.RECEIVED;
		}
		else
		{
			return ChargeAwardStatus.CAN_RECEIVE;
		}
	}

	/// <summary>
	/// 是否已领取累积充值奖励
	/// </summary>
	/// <param name="amount"></param>
	/// <returns></returns>
	public bool IsRcvdChargeAward(int amount)
	{
		bool ret = rcvdChargeAwardList.Exists(delegate(int sp) { 
			return sp == amount; 
		});
		
		return ret;
	}

	public bool HasChargeAward()
	{
		bool ret = false;
		MiscPayConfig.ForEachAward((award) =>
		{
			if(GetChargeAwardStatus(award.amount) == ChargeAwardStatus.CAN_RECEIVE)
				ret = true;
		});
		return ret;
	}
	
	public bool HasReceiveChargeAward()
	{
		bool ret = false;
		MiscPayConfig.ForEachAward((award) =>
		{
			ChargeAwardStatus status = GetChargeAwardStatus(award.amount);
               if (status == ChargeAwardStatus.CAN_RECEIVE || status == ChargeAwardStatus.RECEIVED)
                ret = true;
		});
		return ret;
	}
	/// <summary>
	/// 领取累积充值奖励
	/// </summary>
	/// <param name="amount"></param>
	public void RcvSpecifyAward(int amount)
	{
		if (GetChargeAwardStatus(amount) == ChargeAwardStatus.CAN_RECEIVE)
		{
			using(MsgPacket.ChargeAwardMsg msg = new MsgPacket.ChargeAwardMsg()) {
				msg.SetAmount(amount);
				msg.Send();	
			}

			rcvdChargeAwardList.Add(amount);

			if(OnEventRecChargeAward != null)
				OnEventRecChargeAward();
		}
	}
	
	
	#endregion
	#region Vip奖励
	
	void ReadVipTLAward(IntPtr extDataPtr)
	{
		if(!Proto.ExtData.has_tl_vip_lvup_falg(extDataPtr))
			return;
		IntPtr flagInfoPrt  = Proto.ExtData.get_tl_vip_lvup_falg(extDataPtr);
		rcvdVipTLAwardList.Read(flagInfoPrt);
	}
	public void OnRcvVipTLAwardFlag(IntPtr tlVipLvUpAwardPtr)
	{
		IntPtr flagInfoPrt = Proto.C2SActivity.TLVipLvUpAward.get_flag_info(tlVipLvUpAwardPtr);
		rcvdVipTLAwardList.Reset();
		rcvdVipTLAwardList.Read(flagInfoPrt);

		if (actionRcvVipUpTLAward != null)
			actionRcvVipUpTLAward();
	}
	/// <summary>
	/// 检查累积奖励状态
	/// </summary>
	public AwardStatus GetVipTLAwardStatus(int lv)
	{
		if (IsRcvdVipTLAward(lv))
		{
			return AwardStatus.RECEIVED;
		}
		else if (MainPlayer.Instance.vipLevel< lv)
		{
			return AwardStatus.PREMISSION_NOT_OK;
		}
		else
		{
			return AwardStatus.CAN_RECEIVE;
		}
	}
	/// <summary>
	/// 是否已领取Vip等级奖励
	/// </summary>
	/// <param name="lv"></param>
	/// <returns></returns>
	public bool IsRcvdVipTLAward(int lv)
	{
		return rcvdVipTLAwardList.IsSet(lv);
	}

	public int GetVipTLAwardCount()
	{
		int n = 0;
		MiscVipTLAwardConfig.ForEachAward((award) =>
		{
			if(GetVipTLAwardStatus(award.value) == AwardStatus.CAN_RECEIVE)
				n++;
		});
		return n;

	}

	public bool IsRecvdAllVipTLAward()
	{
		bool isRcvdAll = true;
		SchemaInstance.MiscVipTLAwardConfig.ForEachAward((award) =>
		{
			if (IsRcvdVipTLAward(award.value) == false)
			{
				isRcvdAll = false;
			}
		});
		return isRcvdAll;
	}

	public int GetVipTLAmountAwardCount(int lv)
	{
		int amount = 0;
		SchemaInstance.MiscVipTLAwardConfig.ForEachAward((award) =>
		{
			if (award.value == lv)
				amount =  award.amount;
		});
		return amount;
    }
	/// <summary>
	/// 领取Vip等级奖励
	/// </summary>
	/// <param name="lv"></param>
	public void RcvVipTLAward(int lv)
	{
		using (MsgPacket.VipTLAward msg = new MsgPacket.VipTLAward())
		{
			msg.SetLevel(lv);
			msg.Send();
		}
	}
	
	#endregion
	
		#region Vip新手衣橱
	 void RaiseClothesStoreChangedEvent(int index,ClientItem item)
	{
		if(ClothesStoreChanged!=null)
			ClothesStoreChanged(index,item);
	}
	
	/// <summary>
	/// 时装包满了
	/// </summary>
	/// <returns></returns>
	public bool CheckClothesStoreHasPos()
	{
		for(int i = 0; i < ClothesStore.Length; i++)
		{
			if(ClothesStore[i] == null) 
				return false;
		}
		return true;
	}
	
	
	
	void ClothesStoreReadAll(IntPtr obj)
	{
		ClientItem.ReadItemArray(obj, ClothesStore, (int index, ClientItem item) =>{
				
					RaiseClothesStoreChangedEvent(index,item);
		});
		
	}
		/// <summary>
	/// 对所有可视化装备的回调定义
	/// 参数为 部位 背包类型 物品 用到的事情尽管把客户端的接口传进来防问
	/// </summary>
	/// <param name="callBack"></param>
	public void ForEachClothes(Action<int, BagType ,ClientItem> callBack)
	{
		//0.装的上去的东西
		if(Equip!=null&&Equip[10]!=null)
		{
			callBack(10,BagType.EQUIP,Equip[10]);
		}
		//1.衣橱里的东西
		for(int i=0;i<ClothesStore.Length;i++)
		{
			if( ClothesStore[i]==null)
				continue;
			callBack(i,BagType.CLOTHES,ClothesStore[i]);
		}
	}
	
	#region 衣橱操作
	
	void ClothesStoreProcessOnItemAdd (IntPtr ptr)
	{
		ClientItem item = ClientItem.Create(Proto.C2SItem.AddItem.get_item(ptr));
		int index = Proto.C2SItem.AddItem.get_index(ptr);
		//更新本地物品数据
		ClothesStore[index] = item;
		RaiseClothesStoreChangedEvent(index, item);
		
		EquipAVItem(index);
	}
	
		/// <summary>
	/// 处理衣橱内道具变化
	/// </summary>
	void ClothesStoreProcessItemData(IntPtr ptr,int logType)
	{
		int index = Proto.C2SItem.ItemData.get_index(ptr);
		ClientItem newItem = ClothesStore[index];
		Proto.C2SItem.DataType dataType = Proto.C2SItem.ItemData.get_type(ptr);

		newItem  = ProcessItemDataChange(newItem, ptr, logType, dataType);
			
		//更新本地物品数据
		ClothesStore[index] = newItem;
		
		//触发衣橱内容变化事件
		RaiseClothesStoreChangedEvent(index,newItem);
	}
	
	public int EquipAVItem(int index)
	{
		if (index == ClientItem.ITEM_POS_INVALID)
			return ErrorCodes.EQUIP_NOTEXISTS;
		
		ClientItem item = ClothesStore[index];		
		int errCode = CanEquipItem(item);
		
		if (errCode != ErrorCodes.NONE)
			return errCode;
		
		using(MsgPacket.EquipAVItem msg = new MsgPacket.EquipAVItem()){
			msg.AddEquipItem(index);
			msg.Send();
		}
		return ErrorCodes.NONE;
	}
	
	public int UnEquipAVItem()
	{
		if(CheckClothesStoreHasPos()==true)
		{
			return ErrorCodes.BAG_NOSPACE;
		}
		if(Equip[10] == null)
			return ErrorCodes.ITEM_NOTEXISTS;
		if (!CanActionNow_Equip())
			return ErrorCodes.EQUIP_MUTEX;

		using(MsgPacket.UnEquipItemAV msg = new MsgPacket.UnEquipItemAV()){
			msg.SetEquipIndex(ClientItem.ITEM_POS_AVEQUIP);
			msg.Send();
		}
		
		return ErrorCodes.NONE;
	}
	
	#endregion
	#endregion	
	#region 补偿
	public CompensateCacheList CompensateCache
	{
		get{ return CompensateCache_; }
	}

	public void DebugCompensateCache()
	{
		MainPlayer inst = MainPlayer.Instance;
		if (inst == null)
			return;
		
		instance_.CompensateCache_.Clear();
		for (int i = 0; i < 11; ++i)
		{
			CompensateData data = new CompensateData("id", "comment", 0, 0, i);
			instance_.CompensateCache_.Add(data);
		}
    }

    public void  OnNotifyCompensate(IntPtr ptr)
	{
		MainPlayer inst = MainPlayer.Instance;
		if (inst == null)
			return;
	
		Debug.Log("MainPlayer.OnNotifyCompensate compensates_size=" + Proto.CompensateList.compensates_size(ptr));
		instance_.CompensateCache_.Clear();
		for (int i = 0; i < Proto.CompensateList.compensates_size(ptr); ++i)
		{
			Debug.Log("MainPlayer.OnNotifyCompensate No. " + i + " : ");
			IntPtr compensate = Proto.CompensateList.get_compensates(ptr, i);

			CompensateData data = new CompensateData(compensate);
			instance_.CompensateCache_.Add(data);
			
		}
    }

    public void  OnResponseCompensate(IntPtr ptr)
	{
		MainPlayer inst = MainPlayer.Instance;
		if (inst == null)
			return;

		Debug.Log("MainPlayer.OnResponseCompensate id=" + Proto.Compensate.get_id(ptr));
		string id = Proto.Compensate.get_id(ptr);
		CompensateCache_.Remove(id);
		if (ResponseCompensateResultEvent != null)
			ResponseCompensateResultEvent(id);
    }
	#endregion

	#region 累积消费
	private void ReadConsumeAwards(IntPtr extDataPtr)
	{
		if(!Proto.ExtData.has_cost_amount_data(extDataPtr))
			return;
		
		IntPtr amountDataPtr = Proto.ExtData.get_cost_amount_data(extDataPtr);
		IntPtr flagInfoPrt  = Proto.TLCostAmountData.get_cost_amount_data(amountDataPtr);
		rcvdConsumeAwardFlag.Read(flagInfoPrt);
	}

	public void OnHandleConstAmount(IntPtr ptr)
	{		
		int subid = Proto.C2SActivity.CostAmount.get_subid(ptr);
		
		switch(subid)
		{
		case 3:
			{
				IntPtr flagInfoPrt  = Proto.C2SActivity.CostAmount.get_flag_info(ptr);
				int size = Proto.C2SActivity.CostAmount.FlagInfo.flag_size(flagInfoPrt);
				for(int i=0; i<size; i++)
				{
					int index = Proto.C2SActivity.CostAmount.FlagInfo.get_index(flagInfoPrt, i);
					bool isOn = Proto.C2SActivity.CostAmount.FlagInfo.get_flag(flagInfoPrt, i);
					rcvdConsumeAwardFlag.Set((index+1),isOn);
				}
				break;
			}
		case 4:			
			{
				rcvdConsumeAwardFlag.Reset();
				break;
			}
		default:
			break;
		}
		
		if(OnConsumeAwardFlagChangedEvent != null)
			OnConsumeAwardFlagChangedEvent();

	}
	/// <summary>
	/// 检查累积奖励状态
	/// </summary>
	/// <param name="index"></param>
	/// <param name="amount"></param>
	/// <returns></returns>
	public ChargeAwardStatus GetConsumeAwardStatus(int index, int amount)
	{
		if (MainPlayer.Instance.AccumulateConsume < amount)
		{
			return ChargeAwardStatus.NOT_CHARGE_ENOUGH;
		}
		else if (IsRcvdConsumeAward(index))
		{
			return ChargeAwardStatus.RECEIVED;
		}
		else
		{
			return ChargeAwardStatus.CAN_RECEIVE;
		}
	}
	
	/// <summary>
	/// 是否已领取累积消费奖励
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public bool IsRcvdConsumeAward(int index)
	{
		return rcvdConsumeAwardFlag.IsSet(index + 1);
	}
	
	public void RcvConsumeAward(int index, int amount)
	{
		if (GetConsumeAwardStatus(index, amount) == ChargeAwardStatus.CAN_RECEIVE)
		{
			using(MsgPacket.ConsumeAwardMsg msg = new MsgPacket.ConsumeAwardMsg()) {
				msg.SetIndex(index);
				msg.Send();	
			}
		}
	}
	#endregion
	#region 冷却CD
	public int publicCDEndTime
	{
		get { return publicCDEndTime_; }
		set
		{
			if (value > GameTimer.mtime && PublicCDUpdated != null)
				PublicCDUpdated((float)value);
			publicCDEndTime_ = value;
		}
	}

	public float publicItemCDEndTime
	{
		get { return publicItemCDEndTime_; }
		set
		{
			if (value > GameTimer.time && PublicItemCDUpdated != null)
				PublicItemCDUpdated(value);
			publicItemCDEndTime_ = value;
		}
	}

	public void PresetCD(ClientSkill skill)
	{
		if (skill == null)
			return;

		int cdValue = skill.cooldown;
		if (skill.IsNormalAttack)
			cdValue = AtkSpeed;

		if (skill.cooldown > 0)
		{
			int skillId = skill.refid;
			int yb = cdValue;
			skillCD_[skillId] = new CDObject(yb);
			RaiseSkillCDUpdatedEvent(skillId);
		}
		if (!skill.reference.IgnorePublicCD)
			publicCDEndTime = GameTimer.mtime + 600;
	}


	public void ClearCD(int cdValue)
	{
		var obj = skillCD_[cdValue];
		if (obj != CoolDownManager.ZeroCD) obj.Reset();

	}

	public void OnSetCD(IntPtr ptr)
	{
		ReadCDData(ptr);
	}

	public void OnClearCD(IntPtr ptr)
	{
		int type = Proto.Misc.ClearCD.get_type(ptr);
		LOG.Debug("OnClearCD,{0}", type);
		if (type == 1)
		{
			foreach (var entry in skillCD_)
			{
				entry.Value.Reset();
			}
		}
		else if (type == 3)
		{
			foreach (var entry in itemCD_)
			{
				entry.Value.Reset();
			}
		}
		RefreshAllCD();
	}

	void CDReadAll(IntPtr obj)
	{
		int size = Proto.ExtData.cd_size(obj);
		for (int i = 0; i < size; i++)
		{
			IntPtr curPtr = Proto.ExtData.get_cd(obj, i);
			CDRead(curPtr);
		}
	}

	void CDRead(IntPtr obj)
	{
		int type = Proto.Cooldown.get_type(obj);
		int kind = Proto.Cooldown.get_kind(obj);
		int remain = Proto.Cooldown.get_remain(obj);
		if (type == 3)
		{
			itemCD_[kind] = new CDObject(remain);
			RaiseItemCDUpdatedEvent(kind);
		}
		else if (type == 1)
		{
			skillCD_[kind] = new CDObject(remain);
			RaiseSkillCDUpdatedEvent(kind);
		}
		else if (type == (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_SOULCD)
		{
			soulCD_[kind] = new CDObject(remain);
		}
		else if (type == (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_WIPEDUNGEON)
		{
			wipeDungeonCD_[kind] = new CDObject(remain);
		}
		else if (type == (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_ACTIVITY)
		{
			var o = new CDObject(remain);
			switch (kind)
			{
				case (int)Proto.C2SMisc.ClearCD.CDKind.MAZE_FIND_GEM:
					activityCD_[kind] = o;
					CDScheduleManager.Add(CDScheduleType.MazeFindGem, o);
					break;
				case (int)Proto.C2SMisc.ClearCD.CDKind.SLIDE_BOTTLE:
					activityCD_[kind] = o;
					break;
				case (int)Proto.C2SMisc.ClearCD.CDKind.ACT_ONLINE_GIFT:
					activityCD_[kind] = o;
					break;
			}
		}
		else if (type == (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_RECHARGE)
		{
			HpBottleCD_[kind] = new CDObject(remain);
		}

	}

	void ReadCDData(IntPtr ptr)
	{
		int type = Proto.Misc.SetCD.get_type(ptr);
		int kind = Proto.Misc.SetCD.get_kind(ptr);
		int cd = Proto.Misc.SetCD.get_cd(ptr);

		switch (type)
		{
			case (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_ITEM:
				itemCD_[kind] = new CDObject(cd);
				RaiseItemCDUpdatedEvent(kind);
				break;
			case (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_SKILL:
				skillCD_[kind] = new CDObject(cd);
				RaiseSkillCDUpdatedEvent(kind);
				break;
			case (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_SOULCD:
				soulCD_[kind] = new CDObject(cd);
				RaiseSoulCDUpdatedEvent(cd);
				break;
			case (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_WIPEDUNGEON:
				wipeDungeonCD_[kind] = new CDObject(cd);
				break;
			case (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_ACTIVITY:
				switch (kind)
				{
					case (int)Proto.C2SMisc.ClearCD.CDKind.MAZE_FIND_GEM:

						activityCD_[kind] = new CDObject(cd);

						CDScheduleManager.Add(CDScheduleType.MazeFindGem, activityCD_[kind]);

						RaiseMazeCDUpdatedEvent(cd);

						break;

					case (int)Proto.C2SMisc.ClearCD.CDKind.SLIDE_BOTTLE:
						activityCD_[kind] = new CDObject(cd);
						RaiseSlideBottleCDUpdateEvent(cd);
						break;
					case (int)Proto.C2SMisc.ClearCD.CDKind.ACT_ONLINE_GIFT:
						activityCD_[kind] = new CDObject(cd);
						RaiseOnlineGiftCDUpdateEvent(cd);
						break;

				}
				break;
			case (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_RECHARGE:	//拾取血瓶
				HpBottleCD_[kind] = new CDObject(cd);
				break;
			default:
				break;
		}
	}

	public void RefreshAllCD()
	{
		foreach (var entry in itemCD_)
		{
			RaiseItemCDUpdatedEvent(entry.Key);
		}
		foreach (var entry in skillCD_)
		{
			RaiseSkillCDUpdatedEvent(entry.Key);
		}
		var soulEntry = soulCD_[0];
		RaiseSoulCDUpdatedEvent(soulEntry.remain);

	}
	public CDObject CDGetSkill(int refid)
	{
		return skillCD_[refid];
	}

	public CDObject CDGetItem(int refid)
	{
		return itemCD_[refid];
	}

	public CDObject CDGetSoul()
	{
		return soulCD_[0];
	}

	public CDObject CDGetWipeDungeon(int refid)
	{
		return wipeDungeonCD_[refid];
	}
	
	public CDObject CDGetMaze()
	{
		return activityCD_[(int)Proto.C2SMisc.ClearCD.CDKind.MAZE_FIND_GEM];
	}

	public CDObject CDGetSlideBottle()
	{
		return activityCD_[(int)Proto.C2SMisc.ClearCD.CDKind.SLIDE_BOTTLE];
	}

	public CDObject CDGetOnlineGift()
	{
		return activityCD_[(int)Proto.C2SMisc.ClearCD.CDKind.ACT_ONLINE_GIFT];
	}

	public CDObject CDGetHpBottle(int refid)
	{
		return HpBottleCD_[refid];
	}

	void RaiseSkillCDUpdatedEvent(int refid)
	{
		if (SkillCDUpdated != null)
			SkillCDUpdated(refid);
	}

	void RaiseItemCDUpdatedEvent(int ik3)
	{
		if (ItemCDUpdated != null)
			ItemCDUpdated(ik3);
	}

	void RaiseSoulCDUpdatedEvent(int cdRemain)
	{
		if (SoulCDUpdated != null)
			SoulCDUpdated(cdRemain);
	}

	void RaiseMazeCDUpdatedEvent(int cdRemain)
	{
		if (MazeFindGemCDUpdated != null)
			MazeFindGemCDUpdated(cdRemain);
	}
	
	void RaiseSlideBottleCDUpdateEvent(int cdRemain)
	{		
		if (SlideBottleCDUpdated != null)
			SlideBottleCDUpdated(cdRemain);

		if (OnSlideBottleEvent != null)
			OnSlideBottleEvent(true);
	}
	
	void RaiseOnlineGiftCDUpdateEvent(int cdRemain)
	{
		if (OnlineGiftCDUpdate != null)
			OnlineGiftCDUpdate(cdRemain);
	}

	#endregion

	#region 国王选举

	public string VoteTimeTips { get; private set; }

	public void OnCandidateList(IntPtr obj)
	{
		candidate_list.Clear();
		int cnt = Proto.C2SCountry.CandidateList.candidates_size(obj);
		for (int i = 0; i < cnt; i++)
		{
			IntPtr candidate = Proto.C2SCountry.CandidateList.get_candidates(obj, i);
			KingCandidate item = new KingCandidate();
			item.Read(candidate);
			candidate_list.Add(item);
		}
		vote_begin_time = (uint)Proto.C2SCountry.CandidateList.get_vote_begin_time(obj);
		vote_end_time = (uint)Proto.C2SCountry.CandidateList.get_vote_end_time(obj);
		if (vote_begin_time < XYTime.ServerTick)
		{
			VoteTimeTips = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_ELECTION_END_TIME), XYTime.SecondsToFullString(vote_end_time));
		}
		else
		{
			VoteTimeTips = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_ELECTION_BEGIN_TIME), XYTime.SecondsToFullString(vote_begin_time));
		}

		if (OnEventKingCandList != null)
			OnEventKingCandList();
	}

	public void OnUpdateCandidate(IntPtr obj)
	{
		int player_sn = Proto.KingCandidate.get_player_sn(obj);
		int score = Proto.KingCandidate.get_score(obj);
		for (int i = 0; i < candidate_list.Count; i++)
		{
			if (candidate_list[i].player_sn == player_sn)
			{
				KingCandidate candidate = candidate_list[i];
				candidate.Update(score);
				candidate_list[i] = candidate;
				if (OnEventUpdateCandidate != null)
					OnEventUpdateCandidate(player_sn, score);
				break;
			}
		}
	}

	public bool InVoting
	{
		get
		{
			if (vote_begin_time != 0 && vote_begin_time <= XYTime.ServerTick && XYTime.ServerTick < vote_end_time)
				return true;
			return false;
		}
	}

	public IEnumerable<KingCandidate> GetCandidateEnumerator()
	{
		for (int i = 0; i < candidate_list.Count; i++)
		{
			yield return candidate_list[i];
		}
	}

	public KingCandidate GetCandidateBySN(int player_sn)
	{
		for (int i = 0; i < candidate_list.Count; i++)
		{
			if (candidate_list[i].player_sn == player_sn)
				return candidate_list[i];
		}
		return new KingCandidate();
	}
	#endregion

	#region 官职列表
	public int my_prestige_rank { get { return _my_prestige_rank; } }

	public void OnOfficialList(IntPtr obj)
	{
		_my_prestige_rank = -1;

		official_list.Clear();
		int size = Proto.OfficialPositionList.op_size(obj);
		LOG.Trace("官职列表返回 size={0}", size);
		for (int i = 0; i < size; i++)
		{
			IntPtr candidate = Proto.OfficialPositionList.get_op(obj, i);
			OfficialPosition item = new OfficialPosition();
			item.Read(candidate);
			official_list.Add(item);

			if (item.player_sn == Sn)
			{
				_my_prestige_rank = i + 1;
			}
		}

		if (OnEventOfficialList != null)
			OnEventOfficialList();
	}

	public void OnReputRank(IntPtr obj)
	{
		prestigeRankList.Clear();
		int size = Proto.OfficialPositionList.op_size(obj);
		for (int i = 0; i < size; i++)
		{
			IntPtr candidate = Proto.OfficialPositionList.get_op(obj, i);
			OfficialPosition item = new OfficialPosition();
			item.Read(candidate);
			prestigeRankList.Add(item);
		}

		if (OnEventPrestigeRank != null)
			OnEventPrestigeRank();
	}

	public IEnumerable<OfficialPosition> GetOfficialEnumerator()
	{
		for (int i = 0; i < official_list.Count; i++)
		{
			yield return official_list[i];
		}
	}

	public IEnumerable<OfficialPosition> GetPrestigeRankEnumerator()
	{
		for (int i = 0; i < prestigeRankList.Count; i++)
		{
			yield return prestigeRankList[i];
		}
	}

	public int prestigeRankCount
	{
		get { return prestigeRankList.Count; }
	}

	public OfficialPosition GetPrestigeRankByIndex(int index)
	{
		if (index < 0 || index >= prestigeRankCount)
			return new OfficialPosition();

		return prestigeRankList[index];
	}

	#endregion

	#region 发布国情任务
	public int PublishedQuestID { get; private set; }

	public void OnRecvPublishedQuest(int quest_id)
	{
		PublishedQuestID = quest_id;
		published_quest_expire_time = GameTimer.time + MiscCountryConfig.config.PublishExpireTime;

		if (OnEventCountryPublishQuest != null)
			OnEventCountryPublishQuest();
	}

	public float PublishQuestCD
	{
		get
		{
			if (GameTimer.time > published_quest_expire_time) return 0f;
			return published_quest_expire_time - GameTimer.time;
		}
	}
	#endregion

	#region 国战
	public IEnumerable<CountryWarLogInfo> GetCountryWarLogEnumerator()
	{
		int count = _countryWarLogList.Count;
		for (int i = 0; i < count; i++)
		{
			yield return _countryWarLogList[i];
		}
	}

	public IEnumerable<CountryWarRankInfo> GetCountryWarRankEnumerator()
	{
		int count = _countryWarRankList.Count;
		for (int i = 0; i < count; i++)
		{
			yield return _countryWarRankList[i];
		}
	}

	public IEnumerable<CountryWarDefenceInfo> GetCountryWarDefenceEnumerator()
	{
		int count = _countryWarDefenceList.Count;
		for (int i = 0; i < count; i++)
		{
			yield return _countryWarDefenceList[i];
		}
	}

	public CountryWarLogInfo warSummary
	{
		get { return _warSummary; }
		private set { _warSummary = value; }
	}
	#endregion
}
