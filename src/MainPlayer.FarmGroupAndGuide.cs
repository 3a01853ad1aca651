/*
 * Keeps the local player's state for the bag checks, farm plots, group membership, invites, god
 * fete counters, group tree, guide flags and horse updates. It also builds the suit tooltip text.
 * Incoming server messages arrive as native pointers and are read through Proto accessors. OnFarm,
 * OnGroup and OnHorse switch on a sub-id and pass the inner message to a handler, which updates
 * fields such as farm_land, groupMembersInfo, groupsInfo, groupReuqestesInfo, GroupInviteInfo or
 * guideFlag_ and then raises the matching event. Outgoing actions build a MsgPacket inside a using
 * block, fill it, and send it. Most of them do not change local state; the server's reply does
 * that later.
 */
using System;
using System.Collections.Generic;

internal partial class MainPlayer : ClientRole {

    #region Bag
    /// <summary>
    /// Returns true as soon as one of the first 11 Equip slots or the first 60 Bag slots holds an
    /// item flagged isCompose. The bag scan is skipped once an equipped match is found. Both arrays
    /// must have at least that many entries, or the indexer throws.
    /// </summary>
    public bool HasComposeEquip()
    {
        bool found = false;
        for (int i = 0; i < 11; ++i)
        {
            ClientItem item = Equip[i];
            if (item != null && item.isCompose)
            {
                found = true;
                break;
            }
        }
        if (!found)
        {
            for (int i = 0; i < 60; ++i)
            {
                ClientItem item = Bag[i];
                if (item != null && item.isCompose)
                {
                    found = true;
                    break;
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Any non-null equipped slot counts, whatever the item is. A bag item counts only if its
    /// reference is marked isEquip, so a bag holding only potions with nothing equipped returns
    /// false. Item references must be non-null.
    /// </summary>
    public bool HasEquipBodyOrBag()
    {
        bool found = false;
        for (int i = 0; i < 11; ++i)
        {
            ClientItem item = Equip[i];
            if (item != null)
            {
                found = true;
                break;
            }
        }
        if (!found)
        {
            for (int i = 0; i < 60; ++i)
            {
                ClientItem item = Bag[i];
                if (item != null && item.reference.isEquip)
                {
                    found = true;
                    break;
                }
            }
        }
        return found;
    }
    #endregion

    #region farm
    /// <summary>
    /// Rebuilds farm_land from the extended player data. Entries the server does not send are left
    /// null, and the farm handlers below treat a null entry as "no land object". vegSize must not
    /// exceed farm_land.Length, or the fill loop indexes past the array.
    /// </summary>
    public void ReadFarmData(IntPtr extObj)
    {
        var farmData = Proto.ExtData.get_farm(extObj);
        // Clearing first stops land objects from an earlier snapshot from surviving when the new
        // snapshot is shorter.
        for (int i = 0; i < farm_land.Length; ++i)
        {
            farm_land[i] = null;
        }
        int vegSize = Proto.FarmData.farm_land_size(farmData);
        for (int i = 0; i < vegSize; ++i)
        {
            farm_land[i] = new ClientFarmLand();
            IntPtr landData = Proto.FarmData.get_farm_land(farmData, i);
            farm_land[i].ReadFromProto(landData);          
        }
    }

	public void TryOpenFarmLand()
	{
		
	}

	/// <summary>
	/// Routes a farm reply to the handler for its sub-id; sub-ids not listed are ignored.
	/// harvestPtr is declared in the first case and reused by the others, because all cases of a C#
	/// switch share one scope.
	/// </summary>
	public void OnFarm(IntPtr ptr)
	{
		int subId = Proto.Farm.get_subid(ptr);
		switch ((SubID_Farm)subId)
		{
		case SubID_Farm.HARVEST:
			IntPtr harvestPtr = Proto.Farm.get_harvest_result(ptr);
				OnFarmHarvest(harvestPtr);
			break;
		case SubID_Farm.SPEED:
			harvestPtr = Proto.Farm.get_speed_result(ptr);
				OnFarmSpeed(harvestPtr);
			break;
		case SubID_Farm.PLANT:
			harvestPtr = Proto.Farm.get_plant_result(ptr);
				OnFarmPlant(harvestPtr);
			break;
		}
	}

	/// <summary>
	/// Only an upper bound is checked on index. If the plot has no object yet, a new one is created
	/// only when the player's level reaches open_land[index]. Either way it returns without raising
	/// the update event. An existing plot is Reset and the UI is notified for that index.
	/// </summary>
	public void OnFarmHarvest(IntPtr ptr)
	{
		int index = Proto.Farm.HarvestVegetablesResult.get_farm_land_index(ptr);
			uint mture_time = Proto.Farm.HarvestVegetablesResult.get_mture_time(ptr);
        if (index >= farm_land.Length)
            return;
	    if (farm_land[index] == null)
	    {
	        // The config entry for this plot index is compared with the player level. For example,
	        // a threshold of 20 and a level of 25 create the plot; a level of 18 leaves it null.
	        int index_cost = Global.config.farm_config.open_land[index];
    	    if (MainPlayer.Instance.Level >= index_cost)
	        {	           
                farm_land[index] = new ClientFarmLand();
                
            }
            else
            {
                return;
            }
	        return;
	    }
		ClientFarmLand land = farm_land[index];
		// After Reset, the trace shows the plot's maturity time next to the global tick, so the
		// two can be compared in logs.
		land.Reset();
		LOG.Trace("收获后的成熟时间{0}, 系统时间{1}",land.mture_time, Global.TimeTick);
        if (OnFarmLandUpdateEvent != null)
            OnFarmLandUpdateEvent(index);
	}
	/// <summary>
	/// Applies the server's new maturity time to an existing plot only. A null plot or an index
	/// past the end is ignored, and no event is raised in those cases.
	/// </summary>
	public void OnFarmSpeed(IntPtr ptr)
	{
		int index = Proto.Farm.SpeedGrowResult.get_farm_land_index(ptr);
			uint mture_time = Proto.Farm.SpeedGrowResult.get_mture_time(ptr);
        if (index >= farm_land.Length)
            return;

	    if (farm_land[index] == null)
	    {
	        return;
	    }
		ClientFarmLand land = farm_land[index];
		land.mture_time = mture_time;
		LOG.Trace("加速后的成熟时间{0}, 系统时间{1}",land.mture_time,Global.TimeTick);
        if (OnFarmLandUpdateEvent != null)
            OnFarmLandUpdateEvent(index);
    }
	/// <summary>
	/// Unlike the harvest path, planting creates a missing plot without any level check. It then
	/// stores the crop id and maturity time and raises the update event for that index.
	/// </summary>
	public void OnFarmPlant(IntPtr ptr)
	{
		int index = Proto.Farm.PlantVegetablesResult.get_farm_land_index(ptr);
		int cropid = Proto.Farm.PlantVegetablesResult.get_crop_id(ptr);
		uint mture_time = Proto.Farm.PlantVegetablesResult.get_mture_time(ptr);

	    if (index >= farm_land.Length)
            return;


	    if (farm_land[index] == null)
	    {
	        farm_land[index] = new ClientFarmLand();
	    }

		ClientFarmLand land = farm_land[index];
		land.crop_id = cropid;
		land.mture_time = mture_time;
		LOG.Trace("种植后的成熟时间{0}, 系统时间{1}",land.mture_time, Global.TimeTick);
        if (OnFarmLandUpdateEvent != null)
            OnFarmLandUpdateEvent(index);
    }

    /// <summary>
    /// These three methods only send requests. farm_land changes when the OnFarm handlers process a
    /// reply, not here. The using block disposes each packet after Send.
    /// </summary>
    public void SendPlantRequest(int landIndex, int cropId)
    {
        using (var clientReq = new MsgPacket.PlantRequest(landIndex, cropId))
        {
            clientReq.Send();
        };
    }
    public void SendSpeedRequest(int landIndex)
    {
        using (var clientReq = new MsgPacket.SpeedRequest(landIndex))
        {
            clientReq.Send();
        };
    }
    public void SendHarvestRequest(int landIndex)
    {
        using (var clientReq = new MsgPacket.HarvestRequest(landIndex))
        {
            clientReq.Send();
        };
    }
#endregion

#region   

    /// <summary>
    /// The group events are static, so these helpers notify every subscriber whichever player
    /// instance raised them. The null check avoids invoking an event that has no handlers.
    /// </summary>
    private static void RaiseGroupListDataGettedEvent()
    {
        if (GroupListDataGetted != null)
            GroupListDataGetted();
    }
    private static void RaiseRequestListDataGettedEvent()
    {
        if (RequestListDataGetted != null)
            RequestListDataGetted();
    }
    private static void RaiseEnterGroupSuccesEvent()
    {
        if (GroupEnterSucces != null)
            GroupEnterSucces();
    }
    private static void RaiseGroupInfoUpdateEvent()
    {
        if (GroupInfoUpdate != null)
            GroupInfoUpdate();
    }

    public int CurrentGroupListPageIndex {get; private set;}
    public int TotalGroupListPage {get; private set;}
    /// <summary>
    /// Page indices are zero-based. With 3 pages, index 2 is the last page. When the total is 0,
    /// the method reports true whatever the current index is.
    /// </summary>
    public bool IsGroupListLastPage()
    {
        return CurrentGroupListPageIndex == (TotalGroupListPage - 1) || TotalGroupListPage == 0;
    }
    
    public string GroupNoice {get; private set;}
    public int GroupLevel {get; private set;}
    public int GroupMoney {get; private set;}
    public int GroupFightValue {get; private set;}

    public int GroupRequestListCount {get; private set;}
    /// <summary>
    /// The setter raises OnGroupContributionChanged only when the value actually differs, so
    /// repeated syncs that carry the same contribution produce no event.
    /// </summary>
    public int MyGroupContribution
    {
        get
        {
            return MyGroupContribution_;
        }
        private set
        {
            if (MyGroupContribution_ != value)
            {
                MyGroupContribution_ = value;
                if (OnGroupContributionChanged != null)
                    OnGroupContributionChanged(MyGroupContribution_);
            }
        }
    }

    public bool IsReceiveGroupWalfare { get; private set; }
    public int GroupContributionCount { get; private set; }

    /// <summary>
    /// The dictionary is keyed by member Sn, so adding an Sn that already exists replaces the
    /// stored data. A null member is ignored.
    /// </summary>
    private void AddMember(GroupMemberData member)
    {
        if (member == null)
            return;
        groupMembersInfo[member.Sn] = member;
    }
    /// <summary>
    /// Removing an Sn that is not present does nothing.
    /// </summary>
    private void RemoveMember(int sn)
    {
        groupMembersInfo.Remove(sn);
    }

    /// <summary>
    /// Updates only members already known; an unknown Sn or a null entry is skipped.
    /// </summary>
    private void GroupMemberOnline(int sn, bool isOnline)
    {
        GroupMemberData member = null;
        if (groupMembersInfo.TryGetValue(sn, out member) && member != null)
        {
            member.isOnline = isOnline;
        }
    }
    public int GetGroupMemberCount()
    {
        return groupMembersInfo.Count;
    }
    /// <summary>
    /// Returns null when no member with that Sn is stored.
    /// </summary>
    public GroupMemberData GetGroupMemberBySn(int sn)
    {
        GroupMemberData groupMemberData = null;
        groupMembersInfo.TryGetValue(sn, out groupMemberData);
        return groupMemberData;
    }

    /// <summary>
    /// Routes a group reply by sub-id; sub-ids not listed are ignored. Most cases pull a nested
    /// message and pass it on. GROUP_JOIN_RESULT only raises the join event. GROUP_CONTRIBUTION
    /// stores the count without notifying anyone. GROUP_REQUIRE_COUNT passes the outer pointer,
    /// because ReadGroupReuqesCountData extracts its own nested message.
    /// </summary>
    void OnGroup(IntPtr ptr)
    {
        int subId = Proto.Group.get_subid(ptr);
        switch ((SubID_Group)subId)
        {
            case SubID_Group.GROUP_LIST_JOIN:
                IntPtr group_list = Proto.Group.get_list_join(ptr);
                OnHandleGroupList(group_list);
                break;
            case SubID_Group.GROUP_INFO:
                var group_info = Proto.Group.get_group_info(ptr);
                OnHandleGroupInfo(group_info);
                break;
            case SubID_Group.GROUP_JOIN_RESULT:
                RaiseEnterGroupSuccesEvent();
                break;
            case SubID_Group.GROUP_REQUEST_INFO:
                IntPtr groupsRequestInfoPtr = Proto.Group.get_request_list(ptr);
                OnHandleRequestInfo(groupsRequestInfoPtr);
                break;
            case SubID_Group.GROUP_SYNC_JOIN:
                IntPtr new_requst_ptr = Proto.Group.get_requestsync_info(ptr);
                OnHandleRequestCountInfo(new_requst_ptr);
                break;
            case SubID_Group.GROUP_WEAL:
                IntPtr walfare_info_ptr = Proto.Group.get_group_weal(ptr);
                // The welfare flag is stored before listeners are told, so handlers read the new
                // value.
                IsReceiveGroupWalfare = Proto.Group.GroupWeal.get_is_weal(walfare_info_ptr);
                if (OnReceiveGroupWalfare != null)
                    OnReceiveGroupWalfare();
                break;
            case SubID_Group.GROUP_CONTRIBUTION:
                IntPtr contributionPtr = Proto.Group.get_contribution_value(ptr);
                GroupContributionCount = Proto.Group.GroupContribution.get_count(contributionPtr);
                break;
            case SubID_Group.GROUP_REQUIRE_COUNT:
                ReadGroupReuqesCountData(ptr);
                break;
            case SubID_Group.GROUP_CITY_TREE_INFO:
                IntPtr groupTreeInfoPtr = Proto.Group.get_group_tree_info(ptr);
                ReadGroupTreeData(groupTreeInfoPtr);
                break;
            case SubID_Group.GROUP_REPLY_INVITE_RESULT:

                OnHandleGroupInvite(Proto.Group.get_invite_join_info(ptr));
                break;
        }
    }
    
    /// <summary>
    /// Applies an incremental update in a fixed order: header fields, then added members, then
    /// member events, then activity flags. Header fields overwrite only when the has_ check reports
    /// them present. Because members are added before events run, an event in the same message can
    /// refer to a member added by that message. GroupInfoUpdate fires once, after the whole batch.
    /// </summary>
    void OnGroupSync(IntPtr ptr)
    {
        
        if (Proto.GroupSync.has_group_level(ptr))
        {
            GroupLevel = Proto.GroupSync.get_group_level(ptr);
        }
        if (Proto.GroupSync.has_group_money(ptr))
        {
            GroupMoney = Proto.GroupSync.get_group_money(ptr);
        }
        if (Proto.GroupSync.has_group_notice(ptr))
        {
            GroupNoice = Proto.GroupSync.get_group_notice(ptr);
        }

        int addMemberCount = Proto.GroupSync.add_member_size(ptr);
        for (int i = 0; i < addMemberCount; ++i)
        {
            // Members added by a sync are created with the online flag set.
            var data = GroupMemberData.Create(Proto.GroupSync.get_add_member(ptr, i), true);
            AddMember(data);
            // If the local player is among the added members, their contribution is adopted and
            // pending invites are cleared. Any other new member instead produces a system chat
            // line formatted with that member's name.
            if (Sn == data.Sn)
            {
                MyGroupContribution = data.Contribution;
                ClearGroupInviteInfo();
            }
            else
            {
                //给当前对话框发送一个新成员加入的消息
                Chat.AddChatMsg((int)ChatMessaageType.System,String.Format(ErrorCodes.GetText(ErrorCodes.GROUP_NEW_MEMBER_PROMPT),data.Name), false, 0, -1, String.Empty);
            }
            
        }

        // Each member event carries a type and a member Sn. Events whose Sn is not in
        // groupMembersInfo have no effect, except for the local player's own kick or exit.
        int memberEventCount = Proto.GroupSync.member_event_size(ptr);
        for (int i = 0; i < memberEventCount; i++)
        {
           var memberEvent = Proto.GroupSync.get_member_event(ptr, i);
            Proto.GroupSync.MemberEventType ev = Proto.GroupSync.MemberEvent.get_event_type(memberEvent);
            int sn = Proto.GroupSync.MemberEvent.get_member_sn(memberEvent);
            switch (ev)
            {
                case Proto.GroupSync.MemberEventType.Online:
                    GroupMemberOnline(sn, true);
                    break;
                case Proto.GroupSync.MemberEventType.Offline:
                    GroupMemberOnline(sn, false);
                    break;
                    // Only the fields the event marks as present are overwritten. When the updated
                    // member is the local player, the new contribution is copied into
                    // MyGroupContribution, which can raise the contribution-changed event.
                    case Proto.GroupSync.MemberEventType.UpdateInfo:
                    GroupMemberData updatemmeber = GetGroupMemberBySn(sn);
                    if (updatemmeber != null)
                    {
                        if (Proto.GroupSync.MemberEvent.has_member_type(memberEvent))
                            updatemmeber.Post = Proto.GroupSync.MemberEvent.get_member_type(memberEvent);
                        if (Proto.GroupSync.MemberEvent.has_member_level(memberEvent))
                            updatemmeber.Level = Proto.GroupSync.MemberEvent.get_member_level(memberEvent);
                        if (Proto.GroupSync.MemberEvent.has_member_contribution(memberEvent))
                        {
                            updatemmeber.Contribution = Proto.GroupSync.MemberEvent.get_member_contribution(memberEvent);
                            if (Sn == sn)
                                MyGroupContribution = updatemmeber.Contribution;
                        }
                        if (Proto.GroupSync.MemberEvent.has_member_contribution_total(memberEvent))
                            updatemmeber.TotalContibution = Proto.GroupSync.MemberEvent.get_member_contribution_total(memberEvent);
                        if (Proto.GroupSync.MemberEvent.has_member_vip_level(memberEvent))
                            updatemmeber.VipLevel = Proto.GroupSync.MemberEvent.get_member_vip_level(memberEvent);
                    }
                    break;
                // When the local player is kicked, the member table is emptied and no prompt is
                // shown. When another member is kicked, a prompt with their name appears and only
                // that entry is removed.
                case Proto.GroupSync.MemberEventType.Kicked:
                    {
                        if (instance_.Sn == sn)
                            groupMembersInfo.Clear();//开发组说让清除所有数据
                        else
                        {
                            GroupMemberData member = GetGroupMemberBySn(sn);
                            if (member != null)
                            {
                                GameMessgeUI.ShowPrompt(member.Name + ErrorCodes.GetText(ErrorCodes.GROUP_KICKOUT_PROMPT), false, 0, maxlevelGift, 1.5f);
                                RemoveMember(sn);
                            }
                        }
                         
                    }
                    break;
                // Same shape as the kick case, but the local player also gets a leave prompt
                // before the member table is emptied.
                case Proto.GroupSync.MemberEventType.Exit:
                    {
                        if (instance_.Sn == sn)
                        {
                            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.GROUP_YOU) + ErrorCodes.GetText(ErrorCodes.GROUP_LEAVE_PROMPT), false, 0, maxlevelGift, 1.5f);
                            groupMembersInfo.Clear();//开发组说让清除所有数据
                        }
                        else
                        {
                            GroupMemberData member = GetGroupMemberBySn(sn);
                            if (member != null)
                            {
                                GameMessgeUI.ShowPrompt(member.Name + ErrorCodes.GetText(ErrorCodes.GROUP_LEAVE_PROMPT), false, 0, maxlevelGift, 1.5f);
                                RemoveMember(sn);
                            }
                        }

                    }
                    break;
            }
        }

        // Each flag event sets one activity flag by id. Flags not mentioned keep their previous
        // value.
        int flageventCount = Proto.GroupSync.flag_event_size(ptr);
        for (int i = 0; i < flageventCount;i++ )
        {
            var flagEvent = Proto.GroupSync.get_flag_event(ptr,i);

            int actid = Proto.GroupSync.ActFlagEvent.get_act_id(flagEvent);
            bool flag = Proto.GroupSync.ActFlagEvent.get_flag(flagEvent);
             GroupActFlag.Set( actid,  flag);
        }
        RaiseGroupInfoUpdateEvent();
    }
    
    /// <summary>
    /// Page 0 empties groupsInfo, and later pages are appended. Loading page 0 with 10 groups and
    /// then page 1 with 10 groups leaves 20 entries in arrival order. The page index and total are
    /// stored before the data, so IsGroupListLastPage is current when listeners run.
    /// </summary>
    void OnHandleGroupList(IntPtr ptr)
    {
        CurrentGroupListPageIndex = Proto.Group.GroupListJoin.get_page_index(ptr);
        TotalGroupListPage = Proto.Group.GroupListJoin.get_page_total(ptr);
        UnityEngine.Debug.Log("CurrentGroupListPageIndex : " + CurrentGroupListPageIndex);
        UnityEngine.Debug.Log("TotalGroupListPage : " + TotalGroupListPage);
        if (CurrentGroupListPageIndex == 0)
        {
            groupsInfo.Clear();
        }
        int groupListCount = Proto.Group.GroupListJoin.list_size(ptr);
        for (int i = 0; i < groupListCount; ++i)
        {
            var data = GroupInfoData.Create(Proto.Group.GroupListJoin.get_list(ptr, i));
            groupsInfo.Add(data);
        }
        RaiseGroupListDataGettedEvent();
    }
    /// <summary>
    /// Replaces the whole group snapshot: the member table is cleared, the header fields are set,
    /// then online members and offline members are added with the matching flag. The local
    /// contribution is taken only when the local player appears in the online list. Activity flags
    /// are read last from the same message.
    /// </summary>
    void OnHandleGroupInfo(IntPtr ptr)
    {
        groupMembersInfo.Clear();
        GroupSn = Proto.GroupInfo.get_sn(ptr);
        GroupName = Proto.GroupInfo.get_name(ptr);
        GroupLevel = Proto.GroupInfo.get_level(ptr);
        GroupNoice = Proto.GroupInfo.get_notice(ptr);
        GroupMoney = Proto.GroupInfo.get_money(ptr);
        GroupFightValue = Proto.GroupInfo.get_fight_value(ptr);
        int onlineMemberCount = Proto.GroupInfo.online_member_size(ptr);
        for (int i = 0; i < onlineMemberCount; ++i)
        {
            var data = GroupMemberData.Create(Proto.GroupInfo.get_online_member(ptr, i), true);
            AddMember(data);
            if (Sn == data.Sn)
            {
                MyGroupContribution = data.Contribution;
            }
        }
        int offlineMemberCount = Proto.GroupInfo.offline_member_size(ptr);
        for (int i = 0; i < offlineMemberCount; i++)
        {
            var data = GroupMemberData.Create(Proto.GroupInfo.get_offline_member(ptr, i), false);
            AddMember(data);
        }
        GroupActFlag.Read(Proto.GroupInfo.get_act_flag(ptr));
    }
    /// <summary>
    /// Rebuilds the join-request list from scratch and sorts it with RequestInfoComparer before
    /// listeners are told, so the UI receives it already ordered.
    /// </summary>
    void OnHandleRequestInfo(IntPtr ptr)
    {
        groupReuqestesInfo.Clear();
        int requestInfoCount = Proto.Group.GroupRequestInfoList.request_info_size(ptr);
        for (int i = 0; i < requestInfoCount; ++i)
        {
            var data = GroupRequestData.Create(Proto.Group.GroupRequestInfoList.get_request_info(ptr, i));
            groupReuqestesInfo.Add(data);
        }
        groupReuqestesInfo.Sort(new RequestInfoComparer());
        RaiseRequestListDataGettedEvent();
    }

    /// <summary>
    /// Removes the first request with the given Sn and notifies listeners. The break right after
    /// Remove is required, because continuing a foreach over a List that was just modified throws
    /// InvalidOperationException. No event fires when no request matches.
    /// </summary>
    public void DelGroupRequest(int sn)
    {
        foreach (GroupRequestData data in groupReuqestesInfo)
        {
            if (data.Sn == sn)
            {
                groupReuqestesInfo.Remove(data);
                RaiseRequestListDataGettedEvent();
                break;
            }
        }
    }


    /// <summary>
    /// Reads the pending-request count from an Index sub-message and passes a null name to the
    /// listeners, because this message carries no applicant.
    /// </summary>
    public void  ReadGroupReuqesCountData(IntPtr ptr)
    {
        IntPtr indexPtr = Proto.Group.get_group_require_count(ptr);

        GroupRequestListCount = Proto.Index.get_index(indexPtr);
        if (OnRequestListCountChanged != null)
            OnRequestListCountChanged(GroupRequestListCount,null);

    }
    /// <summary>
    /// The applicant name is read only when join_flag is set. Otherwise listeners receive the new
    /// count with a null name.
    /// </summary>
    public void OnHandleRequestCountInfo(IntPtr ptr)
    {
        string name =null;
        
        bool join_flag = Proto.Group.GroupSyncRequestInfo.get_join_flag(ptr);
        GroupRequestListCount = Proto.Group.GroupSyncRequestInfo.get_join_count(ptr);

        if(join_flag)
            name = Proto.Group.GroupSyncRequestInfo.get_join_name(ptr);

        if (OnRequestListCountChanged != null)
            OnRequestListCountChanged(GroupRequestListCount,name);
    }

    /// <summary>
    /// Loads the welfare flag and contribution count from the login-time extended data without
    /// raising any event. OnGroup updates the same two properties later from live messages.
    /// </summary>
    public void ReadGroupExtData(IntPtr ptr)
    {
        IntPtr grouppt = Proto.ExtData.get_group_extdata(ptr);
        IsReceiveGroupWalfare = Proto.GroupExtData.get_group_is_weal(grouppt);
        GroupContributionCount = Proto.GroupExtData.get_group_contribution_count(grouppt);
    }

    /// <summary>
    /// Returns 0 when the player has no horse, so callers need no null check.
    /// </summary>
    public int HorseAdvanceLevel
    {
        get
        {
            if (horse == null)
                return 0;
            return horse.AdvanceLevel_;
        }
    }

    /// <summary>
    /// A Request invite is appended to GroupInviteInfo, and when that makes more than 3 entries the
    /// oldest at index 0 is dropped. A fourth invite therefore pushes out the first. A Refuse shows
    /// the refuser's name to a player whose GroupType passes IsHaveCompetence; any other player has
    /// their invite list cleared instead. Other action types are ignored.
    /// </summary>
    public void OnHandleGroupInvite(IntPtr ptr)
    {
        var action = Proto.Group.InviteJoin.get_action(ptr);
        switch(action)
        {
            case Proto.Group.InviteJoin.Type.Request:
                {
                    GroupInviteData data = GroupInviteData.Create(ptr);
                    GroupInviteInfo.Add(data);
                    if(GroupInviteInfo.Count > 3)
                    {
                        GroupInviteInfo.RemoveAt(0);
                    }
                    if (GroupInviteChanged != null)
                        GroupInviteChanged();
                }
                break;
            case Proto.Group.InviteJoin.Type.Refuse:
                {
                    if (GroupMemberType.IsHaveCompetence(instance_.GroupType))
                    {
                        GameMessgeUI.ShowPrompt(String.Format(ErrorCodes.GetText(ErrorCodes.GROUP_INVITE_REFUSE_PROMPT), Proto.Group.InviteJoin.get_your_name(ptr)), false, 0, 40, 1.5f);
                    }
                    else
                        ClearGroupInviteInfo();
                }
                break;
        }
    }

    public void ClearGroupInviteInfo()
    {
        // Returning early on an empty list keeps GroupInviteChanged from firing when nothing
        // changed.
        if (GroupInviteInfo.Count == 0) return;
        GroupInviteInfo.Clear();
        if (GroupInviteChanged != null)
            GroupInviteChanged();
    }
#endregion

#region Request
    /// <summary>
    /// Page index defaults to the first page. The only-can-join filter is set exactly when GroupSn
    /// is -1. Results arrive through OnHandleGroupList.
    /// </summary>
    public void RequestGroupList(int index = 0)
    {
        using (MsgPacket.GroupListRequest cmd = new MsgPacket.GroupListRequest())
        {
            cmd.setPageIndex(index);
            cmd.setIsOnlyCanJoin(GroupSn == -1);
            cmd.Send();
        }
    }


    /// <summary>
    /// From here on, each request method fills one packet type and sends it. Local state changes
    /// only when the matching reply or sync is handled.
    /// </summary>
    public void CreateGroup(string name, string noice)
    {

        using (MsgPacket.CreateGroupMsg cmd = new MsgPacket.CreateGroupMsg())
        {
            cmd.setName(name);
            cmd.setNoice(noice);
            cmd.Send();
        }
    }
    public void GetGroupRequestList()
    {
        using (MsgPacket.GroupRequestListMsg cmd = new MsgPacket.GroupRequestListMsg())
        {
            cmd.Send();
        }
    }
    /// <summary>
    /// sn identifies the applicant; isAccepted chooses between accepting and rejecting the request.
    /// </summary>
    public void HandleGroupReuqest(int sn, bool isAccepted)
    {
        using (MsgPacket.GroupRequestProcess cmd = new MsgPacket.GroupRequestProcess())
        {
            cmd.setPlayerSn(sn);
            cmd.setFlag(isAccepted);
            cmd.Send();
        }
    }
    public void JoinGroup(int groupSn)
    {
        using (MsgPacket.JoinGroup cmd = new MsgPacket.JoinGroup())
        {
            cmd.setGroupSn(groupSn);
            cmd.Send();
        }
    }

    public void UpgradeGroup()
    {
        using (MsgPacket.UpgradeGroup cmd = new MsgPacket.UpgradeGroup())
        {
            cmd.Send();
        }
    }

    //捐献
    public void GroupContribute(Proto.Group.GroupContribution.Type type, int count)
    {
        // Shared sender for both contribution kinds. The type tells the server how to interpret
        // count, and count is passed through setMoney whatever the type.
        using (MsgPacket.GroupContribution cmd = new MsgPacket.GroupContribution())
        {
            cmd.setType(type);
            cmd.setMoney(count);
            cmd.Send();
        }
    }
    /// <summary>
    /// Checks Money locally before sending. With 500 money, a contribution of 800 only shows the
    /// not-enough-money prompt and sends nothing.
    /// </summary>
    public void GroupContributeMoney(int money)
    {
        if (Money >= money)
        {
            GroupContribute(Proto.Group.GroupContribution.Type.Normal, money);
        }
        else
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_MONEY, false, 0, maxlevelGift, 1.5f);
        }
    }
    /// <summary>
    /// Sends only when AmountIsEnough accepts the count; otherwise the recharge prompt is shown
    /// instead.
    /// </summary>
    public void GroupContributeAmount(int count)
    {
        if (AmountIsEnough(count))
        {
            GroupContribute(Proto.Group.GroupContribution.Type.Amount, count);
        }
        else
        {
            GameMessgeUI.ShowAskRecharge();
        }           
    }


    /// <summary>
    /// Sends the exit request only. Members are removed when the Exit member event arrives in
    /// OnGroupSync.
    /// </summary>
    public void ExitGroup()
    {
        using (MsgPacket.ExitGroupMessage cmd = new MsgPacket.ExitGroupMessage())
        {
            cmd.Send();
        }
    }

    /// <summary>
    /// Kicking is likewise only a request; the member leaves the table when the Kicked event is
    /// synced back.
    /// </summary>
    public void GroupKickMember(int sn)
    {
        using (MsgPacket.GroupKickMember cmd = new MsgPacket.GroupKickMember())
        {
            cmd.setSn(sn);
            cmd.Send();
        }
    }

    public void GroupChangeNoice(string noice)
    {
     
        using (MsgPacket.GroupChangeNoice cmd = new MsgPacket.GroupChangeNoice())
        {
            cmd.SetNoice(noice);
            cmd.Send();       
        }
    }

    /// <summary>
    /// type is sent as given, with no local check on its range.
    /// </summary>
    public void GroupAppointment(int sn, int type)
    {
        using (MsgPacket.GroupAppointment cmd = new MsgPacket.GroupAppointment())
        {
            cmd.setSn(sn);
            cmd.setType(type);
            cmd.Send();
        }
    }

    public void ReceiveGroupWalfare()
    {
        using (MsgPacket.GroupWalfare cmd = new MsgPacket.GroupWalfare())
        {
            cmd.Send();
        }
    }

    public void OpenGroupActivity(int activityid)
    {
        using (MsgPacket.OpenGroupActivity cmd = new MsgPacket.OpenGroupActivity())
        {
            cmd.SetID(activityid);
            cmd.Send();
        }
    }

    /// <summary>
    /// Invites the player identified by sn. Their answer comes back through OnHandleGroupInvite.
    /// </summary>
    public void GroupInviteRequest(int sn)
    {
        using (MsgPacket.GroupInviteMessage cmd = new MsgPacket.GroupInviteMessage())
        {
            cmd.SetTargetSn(sn);
            cmd.Send();
        }
    }
    /// <summary>
    /// Accepting uses the group's Sn, while refusing sends no arguments at all.
    /// </summary>
    public void GroupInviteAgree(int groupsn)
    {
        using (MsgPacket.GroupInviteAgreeMessage cmd = new MsgPacket.GroupInviteAgreeMessage())
        {
            cmd.SetGroupSn(groupsn); 
            cmd.Send();
        }
    }
    public void GroupInviteRefuse()
    {
        using (MsgPacket.GroupInviteRefuseMessage cmd = new MsgPacket.GroupInviteRefuseMessage())
        {
            cmd.Send();
        }
    }
#endregion

#region 神将
    /// <summary>
    /// Local fete counters. The ext-data read and the activity reset callback replace them, and the
    /// fete requests below increment them.
    /// </summary>
    public int FetedCount { get; private set; }
    public int WishedCount { get; private set; }

    /// <summary>
    /// Loads both counters from the extended data, then assigns OnResetFetesCount as the
    /// ActivityData reset callback. Plain assignment replaces any earlier handler, so repeated
    /// reads leave exactly this one registered.
    /// </summary>
    private void ReadGroupGodFeteData(IntPtr extDataPtr)
    {
        IntPtr groupGodFetePtr = Proto.ExtData.get_group_fete_data(extDataPtr);
        WishedCount = Proto.GroupFeteData.get_gfd_wish_count(groupGodFetePtr);
        FetedCount = Proto.GroupFeteData.get_gfd_fete_count(groupGodFetePtr);

        LOG.Trace("wishedCount:{0}",WishedCount);
        LOG.Trace("canFeteCount:{0}",FetedCount);

        ActivityData.OnReceivedResetData = OnResetFetesCount;  
    }

    /// <summary>
    /// Argument order is fete count first, then wish count, matching how ActivityData invokes the
    /// callback.
    /// </summary>
    private void OnResetFetesCount(int feteCount,int wishCount)
    {
        FetedCount = feteCount;
        WishedCount = wishCount;
    }
    
    public void GroupFeteDataReq()
    {
        using (MsgPacket.GroupGodFeteMsg cmd = new MsgPacket.GroupGodFeteMsg())
        {
            cmd.OpenFete();
            cmd.Send();
        }
    }
    /// <summary>
    /// FetedCount is increased locally right after sending, without waiting for the server, so it
    /// reflects the request even if the server rejects it.
    /// </summary>
    public void GroupFeteBeginFete(int actIndex)
    {
        using (MsgPacket.GroupGodFeteMsg cmd = new MsgPacket.GroupGodFeteMsg())
        {
            cmd.BeginFete(actIndex);
            cmd.Send();
        }

        FetedCount++;
    }
    /// <summary>
    /// Sends the current FetedCount with the blessing request, then increases WishedCount locally.
    /// </summary>
    public void GroupFeteGetBlessing()
    {
        using (MsgPacket.GroupGodFeteMsg cmd = new MsgPacket.GroupGodFeteMsg())
        {
            cmd.GetBlessing(FetedCount);
            cmd.Send();
        }

        WishedCount++;
    }
#endregion
    
#region 聚宝之宝树
    /// <summary>
    /// Copies the tree award level, watering count and next watering time into the shared
    /// ActivityData instance. The stored next time is 2 greater than the value received.
    /// </summary>
    private void ReadPlExtDataGroupTreeData(IntPtr extDataPtr)
    {
        IntPtr ptr = Proto.ExtData.get_group_tree_data(extDataPtr);
        ActivityData.Instance.group_tree_award_level = Proto.GroupTreeData.get_award_level(ptr);
        ActivityData.Instance.group_tree_water_times = Proto.GroupTreeData.get_water_times(ptr);
        ActivityData.Instance.group_tree_water_next_time = Proto.GroupTreeData.get_next_water_time(ptr);
        ActivityData.Instance.group_tree_water_next_time += 2;

        LOG.Trace("group_tree_award_level {0}",ActivityData.Instance.group_tree_award_level);
        LOG.Trace("group_tree_water_times{0}",ActivityData.Instance.group_tree_water_times);
        LOG.Trace("group_tree_water_next_time{0}",ActivityData.Instance.group_tree_water_next_time);
    }

    /// <summary>
    /// Live tree level and experience from the group message also go into ActivityData.Instance,
    /// next to the ext-data fields above.
    /// </summary>
    private void ReadGroupTreeData(IntPtr ptr)
    {
        ActivityData.Instance.group_tree_level = Proto.GroupTree.get_level(ptr);
        ActivityData.Instance.group_tree_exp = Proto.GroupTree.get_exp(ptr);
        LOG.Trace("tree level{0}",ActivityData.Instance.group_tree_level);
        LOG.Trace("tree exp{0}",ActivityData.Instance.group_tree_exp);
    }
    /// <summary>
    /// The three tree actions share one packet type; the method called on it before Send selects
    /// the action.
    /// </summary>
    public void GroupTreeWater()
    {
        using (MsgPacket.GroupTreeMsg cmd = new MsgPacket.GroupTreeMsg())
        {
            cmd.WaterTree();
            cmd.Send();
        }
    }
    public void GroupTreeHarvest()
    {
        using (MsgPacket.GroupTreeMsg cmd = new MsgPacket.GroupTreeMsg())
        {
            cmd.Harvest();
            cmd.Send();
        }
    }

    public void GroupTreeAmountHarvest()
    {
        using (MsgPacket.GroupTreeMsg cmd = new MsgPacket.GroupTreeMsg())
        {
            cmd.AmountHarvest();
            cmd.Send();
        }
    }
#endregion

#region GUID FLAG
    /// <summary>
    /// Copies at most guideFlag_.Length bytes from the server and zeroes the rest. With a 64-byte
    /// array and 40 bytes sent, bytes 0 to 39 are copied and 40 to 63 cleared. Extra server bytes
    /// are ignored, and each value keeps only its low 8 bits when cast.
    /// </summary>
    private void GuidFlagReadAll(IntPtr obj)
    {
        int sz = Proto.ExtData.guide_flag_size(obj);
        sz = sz > guideFlag_.Length ? guideFlag_.Length : sz;
        for (int i = 0; i < sz; ++i)
        {
            guideFlag_[i] = (byte)Proto.ExtData.get_guide_flag(obj, i);
        }
        for (int i = sz; i < guideFlag_.Length; ++i)
        {
            guideFlag_[i] = 0;
        }
    }

    /// <summary>
    /// Flag gat lives in byte gat &gt;&gt; 3, at bit gat &amp; 7. For example, gat 13 sets mask
    /// 0x20 in byte 1. A flag that is already set returns before anything is sent. An index past
    /// the array changes nothing locally, but still notifies the server when tellserver is true.
    /// </summary>
    public void SetGuideFlag(int gat, bool tellserver = true)
    {
        if (IsGuideFlagSet(gat))
        {
            return;
        }
        int c = gat >> 3;
        if (c >= 0 && c < guideFlag_.Length)
        {
            byte s = (byte)(1 << (gat & 0x07));
            guideFlag_[c] |= s;
        }
        if (tellserver)
        {
            TellServerToSetFlag(gat);
        }
    }

    /// <summary>
    /// Server-driven set: tellserver is false so the flag is not echoed back. GuideFlagChanged
    /// fires even when the flag was already set.
    /// </summary>
    public void OnSetGuideFlag(IntPtr obj)
    {
        int gat = Proto.Misc.GuideSet.get_gat(obj);
        SetGuideFlag(gat, false);
        if (GuideFlagChanged != null)
        {
            GuideFlagChanged();
        }
    }

    /// <summary>
    /// Uses the same byte and bit mapping as SetGuideFlag. Indices outside the array, including
    /// negative ones, read as not set.
    /// </summary>
    public bool IsGuideFlagSet(int gat)
    {
        int c = gat >> 3;
        if (c < 0 || c >= guideFlag_.Length)
        {
            return false;
        }
        byte s = (byte)(1 << (gat & 0x07));
        return (guideFlag_[c] & s) == 0 ? false : true;
    }

    /// <summary>
    /// Shortcut that always sends the non-reset form.
    /// </summary>
    private void TellServerToSetFlag(int gat)
    {
        TellServerToSetFlag(gat, false);
    }
    public void TellServerToSetFlag(int gat, bool reset)
    {
        using (MsgPacket.SetGuideFlag c = new MsgPacket.SetGuideFlag())
        {
            c.SetGat(gat, reset);
            c.Send();
        }
    }

    /// <summary>
    /// Zeroes only the local copy of the first 64 bytes and sends nothing to the server. guideFlag_
    /// must hold at least 64 bytes.
    /// </summary>
    public void ClearClientFlag()
    {
        for (int i = 0; i < 64; ++i)
        {
            guideFlag_[i] = 0;
        }
    }
#endregion

    /// <summary>
    /// Routes a horse update by sub-id to the train, equip or advance handler; other sub-ids are
    /// ignored.
    /// </summary>
    public void OnHorse(IntPtr ptr)
	{
            LOG.Trace("****OnHorse(IntPtr ptr)");
            int subid = Proto.C2SHorse.get_subid(ptr);
            switch (subid)
            {
                case (int)SubID_Horse.TrainInfoUpdate:
                    IntPtr update_ptr = Proto.C2SHorse.get_train_info_update(ptr);
                    OnHorseTrain(update_ptr);
                    break;
                case (int)SubID_Horse.EquipInfoUpdate:
                    update_ptr = Proto.C2SHorse.get_equip_info_update(ptr);
                    OnEquipInfoUpdate(update_ptr);
                    break;
                case (int)SubID_Horse.AdvanceInfoUpdate:
                    update_ptr = Proto.C2SHorse.get_advance_info_update(ptr);
                    OnAdvanceInfoUpdate(update_ptr);
                    break;
            }            
	}

    /// <summary>
    /// Builds tooltip lines for itemInfo's suit: first one line of the 10 part names, then effect
    /// headings and effect lines. Equipped pieces of the same suit are highlighted, and effects the
    /// current piece count reaches are shown as active. It returns an empty list when equip or the
    /// suit manager is null, the item has no suit, or the suit has no reference. itemInfo and its
    /// reference must be non-null.
    /// </summary>
    public List<string> GetSuitPropertyDisplay(ClientItem[] equip, ClientItem itemInfo)
    {
        List<string> text = new List<string>();
        if (equip == null || Global.suit_mgr == null || itemInfo.reference.SuitID == 0)
        {
            return text;
        }
        // Counts equipped pieces per suit id. Three pieces of suit 7 and two of suit 9 give {7: 3,
        // 9: 2}.
        Dictionary<short, short> suitCountBySuitId = new Dictionary<short, short>();
        {
            for (int i = 0; i < equip.Length; ++i)
            {
                ClientItem item = equip[i];
                if (item == null)
                {
                    continue;
                }
                if (item.reference.SuitID != 0)
                {
                    if (suitCountBySuitId.ContainsKey(item.reference.SuitID))
                    {
                        // The cast is needed because short + int produces an int.
                        suitCountBySuitId[item.reference.SuitID] = (short)(suitCountBySuitId[item.reference.SuitID] + 1);
                    }
                    else
                    {
                        suitCountBySuitId[item.reference.SuitID] = 1;
                    }
                }
            }
        }

        int myCount = 0;
        if (suitCountBySuitId.ContainsKey(itemInfo.reference.SuitID))
        {
            myCount = suitCountBySuitId[itemInfo.reference.SuitID];
        }

        SuitReference reference = Global.suit_mgr.GetReference(itemInfo.reference.SuitID);
        if (reference == null)
        {
            return text;
        }

        string suitPart = string.Empty;
        // Slots 0 to 9 are listed, with a line break before slot 5. A slot past the end of equip,
        // an empty slot, or a piece from another suit uses the plain part format.
        for (int i = 0; i < 10; ++i)
        {
            if (i == 5)
            {
                suitPart += "\n";
            }
            if (i >= equip.Length || equip[i] == null || equip[i].reference.SuitID != itemInfo.reference.SuitID)
            {
                suitPart += ErrorCodes.GetTextFormat(ErrorCodes.EQUIP_TYPE_FORMAT, new object[]{ItemKind3.GetEquipPartName(i)});
            }
            else
            {
                suitPart += ErrorCodes.GetTextFormat(ErrorCodes.EQUIP_TYPE_SUIT_FORMAT, new object[]{ItemKind3.GetEquipPartName(i)});
            }
        }
        text.Add(suitPart);

        // A heading is added only when suit_count rises above the previous heading, so effects
        // that share a threshold sit under one heading; this expects SuitEffect in ascending
        // order. With counts 2, 2, 4 and myCount 3, the result is an active heading for 2 with two
        // green lines, then an inactive heading for 4 with one grey line.
        int lastCount = 0;
        for (int i = 0; i < reference.SuitEffect.Length; i++)
        {
            if (lastCount < reference.SuitEffect[i].suit_count)
            {
                lastCount = reference.SuitEffect[i].suit_count;

                string singleSuitEffect = string.Empty;
                if (reference.SuitEffect[i].suit_count <= myCount)
                {
                    singleSuitEffect = ErrorCodes.GetTextFormat(ErrorCodes.EQUIP_TYPE_SUIT_EFFECT_FORMAT, new object[]{reference.SuitEffect[i].suit_count + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_SUIT_PROPERTY_PARTS)});
                }
                else
                {
                    singleSuitEffect = ErrorCodes.GetTextFormat(ErrorCodes.EQUIP_TYPE_EFFECT_FORMAT, new object[]{reference.SuitEffect[i].suit_count + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_SUIT_PROPERTY_PARTS)});
                }
                text.Add(singleSuitEffect);
            }
            if (reference.SuitEffect[i].suit_count <= myCount)
            {
                // The bracketed hex codes colour the line, and [-] closes the colour. Active
                // effects use green, unreached effects grey.
                string suitEffect = "  [00FF00]" + HoldEffect.GetDisplayCaption(reference.SuitEffect[i].funcid) + "：" + reference.SuitEffect[i].p1 + "[-]";
                text.Add(suitEffect);
            }
            else
            {
                string suitEffect = "  [7D7D7D]" + HoldEffect.GetDisplayCaption(reference.SuitEffect[i].funcid) + "：" + reference.SuitEffect[i].p1 + "[-]";
                text.Add(suitEffect);
            }
        }
        return text;
    }
}
