/*
 * Keeps the main player's client-side state for PVP invitations, rankings, the friend and block
 * lists, one-time recharge tiers, the provender activity, shortcuts, daily sign-in and skills, and
 * sends the matching requests. Outgoing actions build a MsgPacket inside a using block and send
 * it. Results come back as native proto pointers to the On... handlers. The handlers read the
 * pointers through Proto accessors, update the dictionaries and arrays on the instance, and raise
 * events so the UI can redraw. Many methods pick soul_skills_ and soul_short_cuts_ instead of
 * Skills and shortCuts_ while StateSoul is set. The friend and block lists only count as loaded
 * once a non-empty digest list has cleared isRequestedList_.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Proto;

partial class MainPlayer : ClientRole
{
	/// <summary>
	/// Sends a refuse-all packet and then drops every pending invitation locally without waiting
	/// for a reply, so listeners are told the count is now 0.
	/// </summary>
	public void PVPRefuseAll()
	{
		using (MsgPacket.PVPMsg msg = new MsgPacket.PVPMsg())
		{
			msg.Refuse();
			msg.Send();
		}
		sn2pvpInfo.Clear();
		if (OnPVPDataChg != null)
			OnPVPDataChg(0);
	}
	/// <summary>
	/// Static so it can run when no player exists; it returns silently if Instance is null and
	/// otherwise clears the invitations and reports a count of 0.
	/// </summary>
	public static void PVPDataClear()
	{
		if (Instance == null)
			return;
		Instance.sn2pvpInfo.Clear();
		if (OnPVPDataChg != null)
			OnPVPDataChg(0);
	}
	/// <summary>
	/// Removes every timed-out invitation and reports whether any was found.
	/// </summary>
	private bool PVPCheckTimeOut()
	{
		bool timeOut = false;
		// Keys are gathered first because removing entries from a Dictionary while a foreach is
		// running over it throws InvalidOperationException; count always equals
		// keysToRemove.Count.
		List<int> keysToRemove = new List<int>();
		int count = 0;
		foreach (var pair in sn2pvpInfo)
		{
			if (pair.Value.IsTimeOut)
			{
				timeOut = true;
				keysToRemove.Add(pair.Key);
				count++;
			}
		}
		for (int i = 0; i < count; i++)
		{
			sn2pvpInfo.Remove(keysToRemove[i]);
		}
		return timeOut;
	}
	/// <summary>
	/// Meant to be polled; listeners hear only when at least one entry expired, and they receive
	/// the number of invitations that are left.
	/// </summary>
	public void PVPUpdateTimeOut()
	{
		if (PVPCheckTimeOut() && OnPVPDataChg != null)
			OnPVPDataChg(sn2pvpInfo.Count);
	}

	public void QueryRankInfo(RankInfo.Type rank_type)
	{
		using (MsgPacket.QueryRankInfo msg = new MsgPacket.QueryRankInfo(rank_type))
		{
			msg.Send();
		}
	}
	/// <summary>
	/// Group ranks and player ranks use different proto lists and element types, so the rank type
	/// picks both the reader and the event to raise.
	/// </summary>
	public void OnRankInfoResult(IntPtr obj)
	{
		RankInfo.Type type = Misc.QueryRankInfoResult.get_type(obj);
		if (type == RankInfo.Type.Group)
		{
			int count = Misc.QueryRankInfoResult.group_rank_size(obj);
			// selfrank is the zero-based index of the entry that matches the player's group or
			// player sn, or -1 if none matches; if several match, the last one wins because the
			// loop keeps overwriting it.
			int selfrank = -1;
			global::GroupRankInfo[] array = new global::GroupRankInfo[count];
			for(int i = 0; i < array.Length; i++)
			{
				IntPtr pInfo = Misc.QueryRankInfoResult.get_group_rank(obj, i);
				array[i] = global::GroupRankInfo.ReadRankInfo(pInfo);
				if(array[i].sn == Instance.GroupSn)
					selfrank = i;
			}
			if(OnUpdateGroupRankEvent != null)
				OnUpdateGroupRankEvent(array, selfrank);
		}
		else
		{
			int count = Misc.QueryRankInfoResult.rank_info_size(obj);
			int selfrank = -1;
			global::PlayerRankInfo[] array = new global::PlayerRankInfo[count];
			for(int i = 0; i < array.Length; i++)
			{
				IntPtr pInfo = Misc.QueryRankInfoResult.get_rank_info(obj, i);
				array[i] = global::PlayerRankInfo.ReadRankInfo(pInfo);
				if(array[i].sn == Instance.Sn)
					selfrank = i;
			}
			if(OnUpdateRankEvent != null)
				OnUpdateRankEvent(type, array, selfrank);
		}
	}

	public void QueryRankDigest(RankInfo.Type rank_type, int count)
	{
		Debug.Log("*** QueryRankDigest type " + (int)rank_type);
		using (MsgPacket.QueryRankDigest msg = new MsgPacket.QueryRankDigest(rank_type, count))
		{
			msg.Send();
		}
	}
	/// <summary>
	/// Builds one RankDigest for each entry, in server order, and finds the player's own position
	/// the same way OnRankInfoResult does; myRank stays -1 when the player is absent.
	/// </summary>
	public void OnRankDigestResult(IntPtr obj)
	{
		RankInfo.Type type = Misc.RankDigestList.get_type(obj);
		int count = Misc.RankDigestList.rank_list_size(obj);
		int myRank = -1;
		RankDigest[] result = new RankDigest[count];
		for(int i = 0; i < count; i++)
		{
			IntPtr pInfo = Misc.RankDigestList.get_rank_list(obj, i);
			int sn = Misc.RankDigestList.RankDigest.get_sn(pInfo);
			string name = Misc.RankDigestList.RankDigest.get_name(pInfo);
			result[i] = new RankDigest(sn, name);

			if(Instance.Sn == sn)
				myRank = i;
		}
		Debug.Log(string.Format("*** OnRankDigestResult type {0} size {1}", (int)type, count));
		if(OnRankDigestEvent != null)
			OnRankDigestEvent(type, result, myRank);
	}

	/// <summary>
	/// Loads the tiers already bought into rechargeOnlyOneDic; each value is divided by 100 with
	/// integer truncation before it is used as a key, and repeated tiers are skipped.
	/// </summary>
	void ReadRecharge(IntPtr extObj)
	{
		IntPtr limited_buy_one = ExtData.get_limited_pay_one(extObj);
		int count = IntArray.value_size(limited_buy_one);

		for(int i = 0; i < count; ++i)
		{
			int rmb = IntArray.get_value(limited_buy_one, i);
			rmb /= 100;
			if(!rechargeOnlyOneDic.ContainsKey(rmb))
				rechargeOnlyOneDic.Add(rmb, true);
		}
	}

	/// <summary>
	/// Stores the same divided key as ReadRecharge, for example 600 and 650 both become 6, so a
	/// second tier that maps to the same key adds nothing.
	/// </summary>
	public void AddRechargeOnlyonePay(int rmb)
	{
		rmb /= 100;
		if (!rechargeOnlyOneDic.ContainsKey(rmb))
			rechargeOnlyOneDic.Add(rmb, true);
	}

	//是否购买过档位为{rmb}的首冲，同时只针对可以一次性购买完的档次
	public bool RechargeOnlyOnePayed(int rmb)
	{
		// The argument is looked up exactly as passed, without dividing by 100, so callers must
		// pass the divided value: after AddRechargeOnlyonePay(600), a call with 6 returns true and
		// a call with 600 returns false.
		if (rechargeOnlyOneDic.ContainsKey(rmb))
			return true;
		return false;
	}

	/// <summary>
	/// Routes one relation packet by its action code; an action with no case here is logged and
	/// then ignored.
	/// </summary>
	public void ProcessRelation(IntPtr ptr)
	{
		Proto.Relation.Action action = (Proto.Relation.Action)Proto.Relation.get_action(ptr);
		Debug.Log("Relation Action = " + action);
		switch (action)
		{
		case Proto.Relation.Action.DigestList:
			OnReciveDigestList(ptr);
			break;
		case Proto.Relation.Action.Add:
			OnReciveAddRelation(ptr);
			break;
		case Proto.Relation.Action.Delete:
			OnReciveRemoveRelation(ptr);
			break;
		case Proto.Relation.Action.Info:
			OnRecivePlayerInfo(ptr);
			break;
		case Proto.Relation.Action.BacameFriend:
			OnBecameFriend(ptr);
			break;
		case Proto.Relation.Action.PeerOnlineChange:
			OnPeerOnlineChange(ptr);
			break;
		}
	}

	public void OnPeerOnlineChange(IntPtr obj)
	{
		// Online flags are only updated once the list has been loaded; before that the change is
		// dropped, because the next digest list will carry the current state.
		if (!isRequestedList_)
		{
			bool isOnline = Proto.Relation.get_online(obj);
			int sn = Proto.Relation.get_sn(obj);
			// Only the values are changed during the loop, not the dictionary itself, so changing
			// a value inside a foreach over the keys is allowed.
			foreach (int _sn in Friends.Keys)
			{
				if (Friends[_sn].YourSN == sn)
				{
					Friends[_sn].OnLine = isOnline;
				}
			}
			if (RelationShipChanged != null)
				RelationShipChanged();
		}
	}

	/// <summary>
	/// Only posts a chat notice that someone added the player; Friends is not changed here.
	/// </summary>
	public void OnBecameFriend(IntPtr ptr)
	{
		IntPtr mem = Proto.Relation.get_mem(ptr);
		ClientRelationMem cMem = new ClientRelationMem();
		cMem.ReadFromMemProto(mem);
		Chat.AddChatSystemMsg(String.Format(ErrorCodes.GetText(ErrorCodes.RELATION_WHO_ADD_YOU), cMem.YourName));
	}
	
    public void FindPlayerInfo(string name)
    {
		using (MsgPacket.Relations msg = new MsgPacket.Relations(Proto.Relation.Action.Info))
		{
			msg.SetName(name);
			msg.Send();
		}
	}

	/// <summary>
	/// FindPlayerInfoBack gets (true, member) on error code 0, and (false, null) on any other code.
	/// </summary>
	private void OnRecivePlayerInfo(IntPtr ptr)
	{
		int errorCode = Proto.Relation.get_errorcode(ptr);
		if (errorCode == 0)
		{
			IntPtr mem = Proto.Relation.get_mem(ptr);
			ClientRelationMem cMem = new ClientRelationMem();
			cMem.ReadFromMemProto(mem);
			if (FindPlayerInfoBack != null)
				FindPlayerInfoBack(true, cMem);
		}
		else
		{
			if (FindPlayerInfoBack != null)
				FindPlayerInfoBack(false, null);
		}
	}

	/// <summary>
	/// If both bits are set, the Friend bit wins and only Friends is changed; on a non-zero error
	/// code nothing is shown or changed and no event is raised.
	/// </summary>
	private void OnReciveRemoveRelation(IntPtr ptr)
	{
		int rs = Proto.Relation.get_rs(ptr);
		string name = Proto.Relation.get_name(ptr);
		int errorCode = Proto.Relation.get_errorcode(ptr);
		if (errorCode == 0)
		{
			int sn = Proto.Relation.get_sn(ptr);
			if ((rs & (int)Proto.Relation.RelationBits.Friend) != 0)
			{
				GameMessgeUI.ShowPrompt(String.Format(ErrorCodes.GetText(ErrorCodes.RELATION_DELETE_IN_FRIEND_LIST), name), false, 0, maxlevelGift, 1.5f);
				Friends.Remove(sn);
			}
			else if ((rs & (int)Proto.Relation.RelationBits.Black) != 0)
			{
				GameMessgeUI.ShowPrompt(String.Format(ErrorCodes.GetText(ErrorCodes.RELATION_DELETE_IN_BLACK_LIST), name), false, 0, maxlevelGift, 1.5f);
				Blacks.Remove(sn);
			}
			if (RelationShipChanged != null)
				RelationShipChanged();
		}
	}

	/// <summary>
	/// Turns a relation error into the Name that EnumDescribe has for that enum value, which is
	/// then shown to the player as the prompt text.
	/// </summary>
	private static string ErrorCodeToStr(Relation.ErrorCode error)
	{
		return EnumDescribe<Relation.ErrorCode>.Get(error).Name;
	}

	/// <summary>
	/// On success the member is first taken out of the opposite list so one sn is never in both
	/// Friends and Blacks, and then it is added to the list its bits choose.
	/// </summary>
	private void OnReciveAddRelation(IntPtr ptr)
	{
		string msg = string.Empty;
		int new_rs = Proto.Relation.get_rs(ptr);
		Relation.ErrorCode errorCode = (Relation.ErrorCode)Proto.Relation.get_errorcode(ptr);
		IntPtr mem = Proto.Relation.get_mem(ptr);
		ClientRelationMem cMem = new ClientRelationMem();
		cMem.ReadFromMemProto(mem);
		if (errorCode == Relation.ErrorCode.OK)
		{
			CheckRelationShipAsSame(new_rs, cMem);

			if ((new_rs & (int)Proto.Relation.RelationBits.Friend) != 0)
			{
				msg = String.Format(ErrorCodes.GetText(ErrorCodes.RELATION_ADD_FREIEND), cMem.YourName);
				GameMessgeUI.ShowPrompt(msg, false, 0, maxlevelGift, 1.5f);
				Chat.AddChatSystemMsg(msg);
				// Dictionary.Add throws if the key is already there; SendAddRelationMsg rejects
				// adding an sn that is already listed before the request goes out.
				Friends.Add(cMem.YourSN, cMem);
			}
			else if ((new_rs & (int)Proto.Relation.RelationBits.Black) != 0)
			{
				msg = String.Format(ErrorCodes.GetText(ErrorCodes.RELATION_ADD_BLACK), cMem.YourName);
				GameMessgeUI.ShowPrompt(msg, false, 0, maxlevelGift, 1.5f);
				Chat.AddChatSystemMsg(msg);
				Blacks.Add(cMem.YourSN, cMem);
			}
			if (RelationShipChanged != null)
				RelationShipChanged();
		}
		else
		{
			GameMessgeUI.ShowPrompt(ErrorCodeToStr(errorCode), false, 0, maxlevelGift, 1.5f);
		}
	}

	/// <summary>
	/// Replaces both lists with the server's digests, but only when at least one entry arrives.
	/// </summary>
	private void OnReciveDigestList(IntPtr ptr)
	{
		int count = Proto.Relation.digests_size(ptr);
		// An empty digest list keeps the old entries and leaves isRequestedList_ set, so the next
		// GetReletionList call asks again.
		if (count > 0)
		{
			Friends.Clear();
			Blacks.Clear();
		}
		for (int index = 0; index < count; index++)
		{
			ClientRelationMem cMem = new ClientRelationMem();
			IntPtr memPtr = Proto.Relation.get_digests(ptr, index);
			cMem.ReadFromProto(memPtr);

			// The Friend bit is checked first, so an entry that carries both bits goes into
			// Friends only.
			if ((cMem.YourRelationBits & (int)Proto.Relation.RelationBits.Friend) == (int)Proto.Relation.RelationBits.Friend)
				Friends.Add(cMem.YourSN, cMem);
			else if ((cMem.YourRelationBits & (int)Proto.Relation.RelationBits.Black) == (int)Proto.Relation.RelationBits.Black)
				Blacks.Add(cMem.YourSN, cMem);
		}

		if (count > 0)
			isRequestedList_ = false;

		if (RelationShipChanged != null)
			RelationShipChanged();
	}

    /// <summary>
    /// Checks locally so that nothing is sent when the sn is already in the list the requested bits
    /// point to; the lists themselves change only when OnReciveAddRelation gets the reply.
    /// </summary>
    public void SendAddRelationMsg(int sn, string name, int rs)
    {
		if ((rs & (int)Proto.Relation.RelationBits.Friend) != 0)
		{
			if (Friends.ContainsKey(sn))
			{
				GameMessgeUI.ShowPrompt(String.Format(ErrorCodes.GetText(ErrorCodes.RELATION_FRIEND_IN_FRIEND_LIST), name), false, 0, maxlevelGift, 1.5f);
				return;
			}
		}
		if ((rs & (int)Proto.Relation.RelationBits.Black) != 0)
		{
			if (Blacks.ContainsKey(sn))
			{
				GameMessgeUI.ShowPrompt(String.Format(ErrorCodes.GetText(ErrorCodes.RELATION_BLACK_IN_BLACK_LIST), name), false, 0, maxlevelGift, 1.5f);
				return;
			}
		}
		using (MsgPacket.Relations msg = new MsgPacket.Relations(Proto.Relation.Action.Add))
		{
			msg.SetSn(sn);
			msg.SetName(name);
			msg.SetRs(rs);
			msg.Send();
		}
    }

	/// <summary>
	/// Returns true if the lists are already loaded, or if there is no instance. Otherwise it sends
	/// a DigestList request and returns false, and each such call sends one more request.
	/// </summary>
	public bool GetReletionList()//是否已拿到
	{
		if (instance_ != null)
		{
			if (isRequestedList_)
			{
				using (MsgPacket.Relations msg = new MsgPacket.Relations(Proto.Relation.Action.DigestList))
				{
					msg.Send();
				}
				return false;
			}
			else
				return true;
		}
		else//找不到主人物
			return true;
	}

    public void SendRemoveRelationMsg(int sn, int rs)
    {
		using (MsgPacket.Relations msg = new MsgPacket.Relations(Proto.Relation.Action.Delete))
		{
			msg.SetSn(sn);
			msg.SetRs(rs);
			msg.Send();
		}
    }

    /// <summary>
    /// While the lists are pending it starts a request and returns false; once they are loaded it
    /// raises RelationShipChanged so listeners reread Friends and Blacks, and returns true.
    /// </summary>
    public bool RequestRelationships()
    {
        if(isRequestedList_)
        {
            GetReletionList();
            return false;
        }

        if (RelationShipChanged != null)
            RelationShipChanged();
        return true;
    }

    /// <summary>
    /// Collects the online members of the given map into an ArrayList; GetOnlineFriendsEvent is
    /// raised even when nobody is online, with an empty list.
    /// </summary>
    private void dealwithFriendList(Dictionary<int, ClientRelationMem> MemList)
    {
        ArrayList friends = new ArrayList();
        foreach (int _sn in MemList.Keys)
        {
            if (MemList[_sn].OnLine)
            {
                friends.Add(MemList[_sn]);
            }
        }
        if (GetOnlineFriendsEvent != null)
            GetOnlineFriendsEvent(friends);
    }

	/// <summary>
	/// TryGetValue leaves tmpMem null when the key is missing, so a member is removed only if the
	/// opposite list already holds it; the Friend bit takes priority, as it does elsewhere.
	/// </summary>
	private void CheckRelationShipAsSame(int newRs, ClientRelationMem newMem)
	{
		LOG.Trace("正要检查这些数据：{0}", newMem.YourSN);
		ClientRelationMem tmpMem;
		if ((newRs & (int)Proto.Relation.RelationBits.Friend) != 0)
		{
			Blacks.TryGetValue(newMem.YourSN, out tmpMem);
			if (tmpMem != null)
				Blacks.Remove(newMem.YourSN);
		}
		else if ((newRs & (int)Proto.Relation.RelationBits.Black) != 0)
		{
			Friends.TryGetValue(newMem.YourSN, out tmpMem);
			if (tmpMem != null)
				Friends.Remove(newMem.YourSN);
		}
	}

	private void RrovenderData(IntPtr obj)
	{
		IntPtr provenderData = ExtData.get_provender_data(obj);
		// The provender state is reset before the three fields are assigned, so any other
		// provender state starts from the reset values.
		ActivityData.Instance.ResetProvender();
		ActivityData.Instance.ProvId = ProvenderData.get_provender_id(provenderData);
		ActivityData.Instance.CompleteTime = ProvenderData.get_complete_time(provenderData);
		ActivityData.Instance.ProvenderCDTime = ProvenderData.get_refresh_cd(provenderData);
		LOG.Trace("MPRrovender押粮数据 ProvId={0}, CompleteTime={1}, ProvenderCDTime={2}", ActivityData.Instance.ProvId,
			ActivityData.Instance.CompleteTime, ActivityData.Instance.ProvenderCDTime);
	}

	void RaiseShortCutChangedEvent(int index, ShortCut sc)
	{
		if (OnEvent_ShortCutChanged != null)
			OnEvent_ShortCutChanged(index, sc);
	}

	/// <summary>
	/// Slot i gets a ShortCut at position i+1 whose id is the low 16 bits of the stored int, for
	/// example 0x00010005 becomes 5. The server's list must not be longer than shortCuts_.
	/// </summary>
	void ShortCutReadAll(IntPtr obj)
	{
		int s = Proto.ExtData.shortcut_size(obj);
		for (int i = 0; i < s; ++i)
		{
			int v = Proto.ExtData.get_shortcut(obj, i);
			shortCuts_[i] = new ShortCut(i+1, (short)(v & 0xFFFF));
		}
	}

    public void OnShortCut(IntPtr ptr)
    {
        int index = Proto.Misc.Shortcut.get_index(ptr);
        int type = Proto.Misc.Shortcut.get_type(ptr);
        int id = Proto.Misc.Shortcut.get_id(ptr);
        // The index from the server is used both as the array slot and as the ShortCut's position
        // argument.
        shortCuts_[index] = new ShortCut(index, id);
        RaiseShortCutChangedEvent(index, shortCuts_[index]);
    }

    /// <summary>
    /// Resets every player shortcut in place and raises one change event for each slot, so the UI
    /// redraws all of them.
    /// </summary>
    public void ClearShortCut()
    {
        for(int i = 0; i < shortCuts_.Length; i++)
        {
            shortCuts_[i].Reset();
            RaiseShortCutChangedEvent(i, shortCuts_[i]);
        }
    }

    /// <summary>
    /// Only asks the server; shortCuts_ changes when the reply reaches OnShortCut.
    /// </summary>
    public void ShortcutSet(int shortcutIndex, int shortcutType, int targetID)
    {
        using(MsgPacket.SetShortcut set = new MsgPacket.SetShortcut())
        {
            set.SetIndex(shortcutIndex);
            set.SetId(targetID);
            set.SetType(shortcutType);
            set.Send();
        }
    }

    /// <summary>
    /// Type 1 is used for an item and refers to the refid of the item in that bag slot;
    /// ShortcutSetSkill uses type 0 with the skill refid.
    /// </summary>
    public void ShortcutSetItem(short bagIndex, short shortcutIndex)
    {
        ShortcutSet(shortcutIndex, 1, MainPlayer.Instance.Bag[bagIndex].refid);
    }

    public void ShortcutSetSkill(short skillRefid, short shortcutIndex)
    {
        ShortcutSet(shortcutIndex, 0, skillRefid);
    }

	public void ShortcutMove(short oldIndex, short newIndex)
	{
	}

    /// <summary>
    /// In soul state the soul bar is returned, not the player bar, for the same index.
    /// </summary>
    public ShortCut GetShortCut(int index)
    {
        if (StateSoul)
            return soul_short_cuts_[index];
        return shortCuts_[index];
    }
    
	public ShortCut[] GetshortCuts()
	{
		return shortCuts_;
	}

	/// <summary>
	/// Clears every soul slot, then packs the soul skills with the LSHIFT trigger into slots from 0
	/// upward in skill order; for example, qualifying skills at 2 and 4 end up in slots 0 and 1.
	/// </summary>
	public void InitSoulShortCut()
	{
		if (MainSoul == null)
			return;
		for (int i = 0; i < soul_short_cuts_.Length; i++)
		{
			soul_short_cuts_[i].refid = 0;
			soul_short_cuts_[i].Pos_ = 0;
		}
		int index = 0;
		// The scan starts at 1 because slot 0 is the normal attack, as NormalAttack shows.
		for (int i = 1; i < soul_skills_.Length; i++)
		{
			if (soul_skills_[i] != null) {
				SkillReference skill = soul_skills_[i].reference;
				if(skill.TriggerType == (int)SkillReference.TriggerTypes.TRIGGER_LSHIFT){
					soul_short_cuts_[index] = new ShortCut(index, skill.ID);
					index += 1;
				}
			}
		}
	}

	void SignInReadAll(IntPtr obj)
	{
		signIn_.signTime_ = ExtData.get_sign_time(obj);
		signIn_.signCount = ExtData.get_sign_count(obj);
		// Bit 0 of the sign-in count marks whether today is signed, so an odd count means signed.
		signIn_.isToday_ = ((signIn_.signCount & 0x01) == 0 ? false : true);
	}

	public void OnSignInProto(IntPtr ptr)
	{
		int isToday = 0;
		int count = Proto.Misc.Sign.get_count(ptr);
		bool is_today = Proto.Misc.Sign.get_is_today(ptr);
		signIn_.isToday_ = is_today;


		// With count 1 and not signed today, signCount_ is set to 0; in the other cases that are
		// not signed today, bits 1 to count-1 are set and bit 0 is left clear, for example count 4
		// gives 0b1110, which is 14.
		if (count == 1 && !is_today)
		{
            signIn_.signCount_ = 0;
		}
		else if (!is_today)
		{
			for (int i = 1; i < count; ++i)
				isToday |= (1 << (i & 0x1F));
			signIn_.signCount = isToday;
		}
		else if (is_today && signIn_.signCount % 2 != 1)
			signIn_.signCount += 1;

		if (SignInChangedEvent != null)
			SignInChangedEvent(is_today, count);
	}

	public void OnSignInSet()
	{
        using (MsgPacket.SetSignIn set = new MsgPacket.SetSignIn())
        {
            set.Send();
        }
	}

    /// <summary>
    /// Slot 0 of the active array holds the normal attack, and the skill-level reset in
    /// OnSkillClear skips it for that reason.
    /// </summary>
    public ClientSkill NormalAttack
    {
        get
        {
            if (StateSoul)
                return soul_skills_[0];
            return Skills[0];
        }
    }

    /// <summary>
    /// Sub-types Learn and Set are accepted but do nothing here; Remove nulls the matching slots
    /// and then refreshes the list.
    /// </summary>
    public void OnSkill(IntPtr ptr)
	{
		int subid = Proto.C2SSkill.get_subid(ptr);
		switch(subid)
		{
		case (int)Proto.C2SSkill.Type.Clear:
			OnSkillClear(Proto.C2SSkill.get_clear(ptr));
			break;
		case (int)Proto.C2SSkill.Type.Info:
			OnSkillInfo(Proto.C2SSkill.get_skill_info(ptr));
			break;
		case (int)Proto.C2SSkill.Type.Learn:
			break;
		case (int)Proto.C2SSkill.Type.Set:
			break;
        case (int)Proto.C2SSkill.Type.Remove:
            OnSkillRemoved(Proto.C2SSkill.get_clear_skill(ptr));
            RaiseUpdateList(true);
            break;
		}
	}

	/// <summary>
	/// An empty slot gets a new ClientSkill, and the new-skill events fire only when the server
	/// flags success; a filled slot is reread in place.
	/// </summary>
	private void OnSkillInfo(IntPtr ptr)
	{
		int index = Proto.C2SSkill.SkillInfo.get_index(ptr);
		IntPtr skillPtr = Proto.C2SSkill.SkillInfo.get_skill(ptr);
        bool isNew = Proto.C2SSkill.SkillInfo.get_success(ptr);
		ClientSkill skill = Skills[index];

		if (skill == null)
		{
			skill = new ClientSkill();
			skill.Read(skillPtr);
			Skills[index] = skill;
            if (isNew)
            {
                if (AddNewSkillEvent != null)
                    AddNewSkillEvent(skill.reference);
                if (skill.reference.Type == (int)SkillReference.SkillType.Special && AddNewSpecialSkillEvent != null)
                    AddNewSpecialSkillEvent(skill);
            }
		}
		else
		{
			skill.Read(skillPtr);
		}

		// The level-up prompt appears for any level above 1, whether the skill is new or reread.
		if (skill.level > 1)
		{
			GameMessgeUI.ShowPrompt(String.Format(ErrorCodes.GetText(ErrorCodes.SKILL_LEVEL_UPGRADE_OK), skill.reference.Name), false, 0, maxlevelGift, 1.5f);
		}

		RaiseUpdateList(true);
		OnPlayerPropertyChanged(Quest.PlayerProperty.Skill);
	}

	private void OnSkillClear(IntPtr ptr)
	{
		// Resets every skill except slot 0, the normal attack, to level 1.
		for(int index = 1; index < Skills.Length; ++index) {
            if(Skills[index] != null)
			    Skills[index].level = 1;
        }
		RaiseUpdateList(true);
	}

	/// <summary>
	/// Clears every slot with that refid, not just the first one, and leaves the array the same
	/// length.
	/// </summary>
	private void OnSkillRemoved(IntPtr ptr)
	{
		int refid = Proto.RefID.get_refid(ptr);
		for(int index = 0; index < Skills.Length; ++index) {
			if(Skills[index] != null && Skills[index].refid == refid)
				Skills[index] = null;
		}
	}

	/// <summary>
	/// Fills slots 0 to len-1 in server order; any slots beyond len keep what they held.
	/// </summary>
	private void SkillReadAll(IntPtr obj)
	{
		int len = Proto.SkillArray.skill_size(obj);

		for(int i = 0; i < len; ++i)
		{
			IntPtr skillPtr = Proto.SkillArray.get_skill(obj, i);
			ClientSkill skill = new ClientSkill();
			skill.Read(skillPtr);
			Skills[i] = skill;
		}
	}

	/// <summary>
	/// Returns the first match in the active array; isPlayer forces a search of the player array
	/// even in soul state, and null means no match.
	/// </summary>
	public ClientSkill SkillGetByRefid(int refid, bool isPlayer = false)
	{
		if (StateSoul && !isPlayer)
		{
			for (int i = 0; i < soul_skills_.Length; ++i)
			{
				if (soul_skills_[i] != null && soul_skills_[i].refid == refid)
					return soul_skills_[i];
			}
			return null;
		}
		
		for(int i = 0; i < Skills.Length; ++i) {
			if(Skills[i] != null && Skills[i].refid == refid)
				return Skills[i];
		}
		
		return null;
	}

	/// <summary>
	/// Searches the same array SkillGetByRefid would search, and returns the slot index or -1.
	/// </summary>
	public int SkillGetIndex(int refid, bool isPlayer = false)
	{
        if (StateSoul && !isPlayer)
        {
            for (int i = 0; i < soul_skills_.Length; ++i)
            {
                if (soul_skills_[i] != null && soul_skills_[i].refid == refid)
                {
                    return i;
                }
            }
        }
        else
        {
            for (int i = 0; i < Skills.Length; ++i)
            {
                if (Skills[i] != null && Skills[i].refid == refid)
                {
                    return i;
                }
            }
        }
        return -1;
    }

	public ClientSkill[] GetSkillArray()
	{
		return Skills;
	}

	/// <summary>
	/// Rebuilds the soul skills from MainSoul.Prop.Skill in order, so soul_skills_ must be at least
	/// as long as that list.
	/// </summary>
	public void InitSoulSkill()
	{
		if (MainSoul == null)
			return;
		for (int i = 0; i < soul_skills_.Length; ++i)
			soul_skills_[i] = null;
		SoulReference refer = MainSoul.Prop;
		for (int i = 0; i < refer.Skill.Length; i++)
		{
            int id = refer.Skill[i].skill_ref;
			ClientSkill cs = ClientSkill.Create(id);
			soul_skills_[i] = cs;
		}

	}

	/// <summary>
	/// Always null in soul state; otherwise it returns the first skill whose reference type is
	/// Special.
	/// </summary>
	public ClientSkill GetSpecialSkill()
	{
		if (StateSoul)
			return null;
		for(int i = 0; i < Skills.Length; ++i) 
		{
			if(Skills[i] != null && Skills[i].reference.Type == (int)SkillReference.SkillType.Special)
				return Skills[i];
		}
		return null;
	}
	
	/// <summary>
	/// Both failure cases return ACTION_MUTEX, so the caller cannot tell which check failed;
	/// CanCastSkill follows the same pattern.
	/// </summary>
	public int CanAttack()
	{
		if(!CanActionNow_Skill())
			return ErrorCodes.ACTION_MUTEX;
		if(! StateAttack)
			return ErrorCodes.ACTION_MUTEX;
		return ErrorCodes.NONE;
	}

	public int CanCastSkill()
	{
		if(! CanActionNow_Skill())
			return ErrorCodes.ACTION_MUTEX;
		
		if(! StateSkill)
			return ErrorCodes.ACTION_MUTEX;

		return ErrorCodes.NONE;
	}

	/// <summary>
	/// The public cooldown is checked first unless the skill ignores it, then the skill's own
	/// cooldown; NONE means ready.
	/// </summary>
	public int IsSkillReady(ClientSkill skill)
	{
		if(! skill.reference.IgnorePublicCD && GameTimer.mtime < publicCDEndTime_)
		{
			return ErrorCodes.IN_PUBLIC_CD;
		}
		
		if(skill.cdremain > 0)
		{
			return ErrorCodes.SKILL_IN_CD;
		}
		
		return ErrorCodes.NONE;
	}

	public bool InSkillDistance(ClientSkill skill, ClientRole target)
	{
		// Turns the ClientRole into its RoleObject, and returns false if either is missing.
		if (target == null || target.RoleRef == null) return false;
		RoleObject tar = RoleObject.Getrole(target);
		if (tar == null) return false;
		return InSkillDistance(skill, tar);
	}

	public bool InSkillDistance(ClientSkill skill, RoleObject target)
	{
		//计算施法距离
		if(skill == null || target == null || target.cr == null || target.cr.RoleRef == null)
			return false;
		RoleObject player = RoleObject.mainPlayer;
		float refRadius = target.cr.RoleRef.BodyRadius;
		// Only the x and z difference is used, so height is ignored; comparing squared values
		// avoids a square root.
		float x = player.Transform.position.x - target.Transform.position.x;
		float z = player.Transform.position.z - target.Transform.position.z;
		float dist2 = x * x + z * z;
		// The target's body radius is divided by 100 and added to the range. For example, distance
		// 3 and radius 50 give 3.5, and a gap of dx 3 and dz 2 gives 13, which is not below 12.25,
		// so the target is out of range.
		float skillDistance = (float)skill.distance + (float)refRadius / 100f;
		if (dist2 < skillDistance * skillDistance)
			return true;
		return false;
	}

	/// <summary>
	/// The order of the checks decides which error is reported: self-only first, then a missing
	/// target, then PVP/PVE filter, relation, death and protection. Skills that need no target
	/// return NONE.
	/// </summary>
	public int CanCastSkillOnTarget(ClientSkill skill, ClientRole target)
	{
		if(skill.CastOnSelf)
		{
			if(target.Sn != MainPlayer.Instance.Sn)
				return ErrorCodes.SKILL_SELF_CAST_ONLY;
		}
		else if(skill.NeedTarget)
		{
			if(target == null)
				return ErrorCodes.SKILL_NEED_TARGET;
			
			// Monsters and NPCs fail a PVP-filtered skill, and only count as valid friendly
			// targets when IsDefinitelyFriend says so.
			if (target.IsMonster || target.IsNpc)
			{
				if (skill.reference.Filter == (int)SkillReference.FilterType.PVP)
					return ErrorCodes.SKILL_NEED_PVP;

				if (IsDefinitelyFriend(target))
				{
                    if (skill.CastOnFriend)
                        return ErrorCodes.NONE;
                    return ErrorCodes.SKILL_NEED_ENEMY_TARGET;
				}
		
				if (skill.CastOnFriend)
					return ErrorCodes.SKILL_NEED_FRIENDLY_TARGET;
				
				if (target.StateDead)
					return ErrorCodes.TARGET_DEAD;
			}
			else
			{
				if (skill.reference.Filter == (int)SkillReference.FilterType.PVE)
					return ErrorCodes.SKILL_NEED_PVE;
				
				if (IsDefinitelyEnemy(target))
				{
					if (skill.CastOnFriend)
						return ErrorCodes.SKILL_NEED_FRIENDLY_TARGET;
					
					if (target.StateDead)
						return ErrorCodes.TARGET_DEAD;

					if (InProtectMode())
						return ErrorCodes.CANNOT_ATTACK_PLAYER_FROM_PROTECT_MODE;
					
					if (target.InProtectMode())
						return ErrorCodes.CANNOT_ATTACK_PLAYER_IN_PROTECT_MODE;

					if (PvpProtectMode())
						return ErrorCodes.CANNOT_ATTACK_PLAYER_FROM_PROTECT_ITEM;
					
					if (target.PvpProtectMode())
						return ErrorCodes.CANNOT_ATTACK_PLAYER_IN_PROTECT_ITEM;
				}
				else if (IsDefinitelyFriend(target))
				{
                    if (skill.CastOnFriend)
                        return ErrorCodes.NONE;
                    return ErrorCodes.SKILL_NEED_ENEMY_TARGET;
				}
				else
					return ErrorCodes.SKILL_NEED_TARGET;
			}
		}
		return ErrorCodes.NONE;
	}

	/// <summary>
	/// Quest NPCs are always friends and the player counts as its own friend. In the arena no other
	/// player is a friend, and elsewhere friendship comes from camp. A monster is a friend only by
	/// camp, and every other role type is not.
	/// </summary>
	public bool IsDefinitelyFriend(ClientRole role)
	{
		if (role.IsQuestNpc)
			return true;

		if (role.IsPlayer)
		{
			if (role.Sn == Sn)
				return true;
			if (World.IsArena())
				return false;
			return IsFriendlyCamp(this, role);
		}
		else if (role.IsMonster && IsFriendlyCamp(this, role))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// In the arena every other player is an enemy. Outside border, battlefield and country-war
	/// maps no player is an enemy, and on those maps camp decides.
	/// </summary>
	public bool IsDefinitelyEnemy(ClientRole role)
	{
		if (role.IsQuestNpc)
			return false;

		if (role.IsPlayer)
		{
			if (role.Sn == Sn)
				return false;
			if (World.IsArena())
				return true;
			if (!World.IsBorder() && !World.IsBattleField() && !World.IsCountryWar())
				return false;
			return IsEnemyCamp(this, role);
		}
		else if (role.IsMonster && IsEnemyCamp(this, role))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true only when errorCode stays NONE, but a self or dead enemy target returns false
	/// with errorCode still NONE, so callers must not read NONE as success.
	/// </summary>
	public bool CastOnPlayerTarget(ClientRole role, bool damage, out int errorCode)
	{
		errorCode = ErrorCodes.NONE;

		if (IsDefinitelyEnemy(role))
		{
			if (damage)
			{
                if (MainPlayer.Instance.Sn == role.Sn)
                {
                    return false;
                }
				if (role.StateDead)
				{
					return false;
				}
				// The protection checks go in a fixed order: the player's protect mode, then the
				// target's, then the player's protect item, then the target's.
				if (InProtectMode())
					errorCode = ErrorCodes.CANNOT_ATTACK_PLAYER_FROM_PROTECT_MODE;
				else if (role.InProtectMode())
					errorCode = ErrorCodes.CANNOT_ATTACK_PLAYER_IN_PROTECT_MODE;
				else if (PvpProtectMode())
					errorCode = ErrorCodes.CANNOT_ATTACK_PLAYER_FROM_PROTECT_ITEM;
				else if (role.PvpProtectMode())
					errorCode = ErrorCodes.CANNOT_ATTACK_PLAYER_IN_PROTECT_ITEM;
				else
					errorCode = ErrorCodes.NONE;
			}
			else 
				errorCode = ErrorCodes.SKILL_NEED_FRIENDLY_TARGET;
		}
		else
		{
			if (damage)
			{
				errorCode = ErrorCodes.SKILL_NEED_ENEMY_TARGET;
			}
			else
				errorCode = ErrorCodes.NONE;
		}
		return (errorCode == ErrorCodes.NONE);
	}

    //对指定目标施法
    public void UseItemSkillOnTarget(ClientSkill vCS, int itemIndex, int targetSn)
    {
        // Item skills are sent with bag BAG and skill index 0; the item slot identifies what is
        // used.
        using (MsgPacket.UseItemSkill msg = new MsgPacket.UseItemSkill(BagType.BAG))
        {
            msg.SetItemIndex((int)itemIndex);
            msg.SetSkillIndex(0);
            msg.SetTargetSn(targetSn);
            msg.Send();
        }
    }

    //对周围目标施法
    public void UseItemAroundSkill( ClientSkill vCS, int itemIndex)
    {
        using (MsgPacket.UseItemSkill msg = new MsgPacket.UseItemSkill(BagType.BAG))
        {
            msg.SetItemIndex((int)itemIndex);
            msg.SetSkillIndex(0);
            msg.Send();
        }
    }

    public void UseAreaSkill(ClientSkill cs, Vector3 position)
    {
        using (MsgPacket.UseSkill msg = new MsgPacket.UseSkill())
        {
            msg.SetSkillIndex(cs.skillIndex);
            // Only x and z are sent, so the target height is not part of the request.
            msg.SetTargetPosition(position.x, position.z);
            msg.Send();
        }
    }

    //对指定位置施法
    public void UseItemAreaSkill(ClientSkill vCS, int itemIndex, Vector3 position)
    {
        using (MsgPacket.UseItemSkill msg = new MsgPacket.UseItemSkill(BagType.BAG))
        {
            msg.SetItemIndex((int)itemIndex);
            msg.SetSkillIndex(0);
            msg.SetTargetPosition(position.x, position.z);
            msg.Send();
        }
    }

  	//对指定目标施法
	public void UseSkillOnTarget(ClientSkill vCS, int target_sn)
	{
        using (MsgPacket.UseSkill msg = new MsgPacket.UseSkill())
        {
            msg.SetSkillIndex((int)vCS.skillIndex);
            msg.SetTargetSn(target_sn);
            msg.Send();
        }
	}

	//对指定位置施法
	public void UseSkillOnTargetWithPosition(ClientSkill vCS, Vector3 position)
    {
        using (MsgPacket.UseSkill msg = new MsgPacket.UseSkill())
        {
            Debug.Log(position.ToString() + "***" + RoleObject.mainPlayer.Transform.position.ToString());
            msg.SetSkillIndex((int)vCS.skillIndex);
            msg.SetTargetPosition(position.x, position.z);
            msg.Send();
        }
	}

	//对周围目标施法
	public void UseAroundSkill(ClientSkill vCS)
    {
        using (MsgPacket.UseSkill msg = new MsgPacket.UseSkill())
        {
            msg.SetSkillIndex((int)vCS.skillIndex);
            msg.Send();
        }
	}

	public bool CanLearnSkill(int skillId)
	{
		return true;
	}

	public void LearnSkill(int skillId, SkillReference skill)
	{
        MsgPacket.LearnSkill msg = new MsgPacket.LearnSkill();
        msg.SetSkillId(skillId);
        msg.Send();
	}

	/// <summary>
	/// Sends the index as the skill id and returns 1 straight away; the result is not awaited here.
	/// </summary>
	public int SkillUpgrade(int index, int level)
	{
        MsgPacket.UpgradeSkill msg = new MsgPacket.UpgradeSkill();
        msg.SetSkillId(index);
        msg.Send();
		return 1;
	}

	public void SkillRepoint()
	{
        MsgPacket.SkillRepoint msg = new MsgPacket.SkillRepoint();
        msg.Send();
	}

    /// <summary>
    /// Lazily yields storehouse entries 0 to 15 in index order, so SkyBookStorehouse must have at
    /// least 16 elements.
    /// </summary>
    public System.Collections.Generic.IEnumerable<ClientSkyBookWithIndex> GetSkyBookStoreHouseEnumerator()
    {
        for(int i = 0; i < 16; ++i)
        {
            yield return SkyBookStorehouse[i];
        }
    }
}
