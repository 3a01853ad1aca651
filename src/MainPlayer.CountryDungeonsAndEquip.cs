/*
 * Handles the client side of country war, official and king actions, revival, team dungeon rooms
 * and equipment upgrades. Each outbound method creates a MsgPacket in a using block, sets its
 * fields and sends it. Inbound handlers read native response pointers through Proto accessors,
 * update cached lists, fields or ClientItem entries, and then raise the matching event.
 * ProcessEquip dispatches equipment results by sub id and then calls CheckHiddenProperty. That
 * check compares the hidden attribute index, derived from the lowest stars and quality over the
 * equipped items, against the value cached in hiddenPropertyIndex by EquipReadAll and OnSyncEquip.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using static Proto;
using System.Linq;

partial class MainPlayer : ClientRole
{
    /// <summary>
    /// Dispatches a country war message by its sub id. Each list response clears its cached list
    /// before refilling it, so a response replaces the earlier data rather than appending to it.
    /// Sub ids with no matching case are ignored without any log or event.
    /// </summary>
    public void OnCountryWar(IntPtr ptr)
    {
        IntPtr resp;
        int subId = C2SCountry.CountryWar.get_subid(ptr);
        int count;
        switch (subId)
        {
            case C2SCountry.CountryWar.SummaryResp:
                LOG.Trace("国战概要返回");
                resp = C2SCountry.CountryWar.get_summary_resp(ptr);
                // A new summary object is created on every response, so listeners always read the
                // latest data and never a partly overwritten earlier one.
                _warSummary = new CountryWarLogInfo();
                _warSummary.Read(resp);

                if (OnEventWarSummary != null)
                {
                    OnEventWarSummary();
                }
                break;

            case C2SCountry.CountryWar.RankResp:
                // The list is cleared first, so a response with zero entries leaves the rank list
                // empty and still raises the event.
                _countryWarRankList.Clear();
                resp = C2SCountry.CountryWar.get_rank_resp(ptr);
                count = CountryWarRankInfoList.info_size(resp);
                LOG.Trace("国战积分榜返回 size={0}", count);
                for (int i = 0; i < count; i++)
                {
                    IntPtr infoPtr = CountryWarRankInfoList.get_info(resp, i);
                    _countryWarRankList.Add(CountryWarRankInfo.Read(infoPtr));
                }
                if (OnEventCountryWarRank != null)
                {
                    OnEventCountryWarRank();
                }
                break;
            
            case C2SCountry.CountryWar.DefenceResp:
                _countryWarDefenceList.Clear();
                resp = C2SCountry.CountryWar.get_defence_resp(ptr);
                count = C2SCountry.DefenceInfoList.info_size(resp);
                LOG.Trace("国战城防返回 size={0}", count);
                for (int i = 0; i < count; i++)
                {
                    var infoPtr = C2SCountry.DefenceInfoList.get_info(resp, i);
                    _countryWarDefenceList.Add(CountryWarDefenceInfo.Read(infoPtr));
                }
                if (OnEventCountryWarDefence != null)
                {
                    OnEventCountryWarDefence();
                }
                break;
            case C2SCountry.CountryWar.LogResp:
                _countryWarLogList.Clear();
                resp = C2SCountry.CountryWar.get_log_resp(ptr);
                count = CountryWarLogList.log_info_size(resp);
                LOG.Trace("国战日志返回 size={0}", count);
                for (int i = 0; i < count; i++)
                {
                    var infoPtr = CountryWarLogList.get_log_info(resp, i);
                    var logInfo = new CountryWarLogInfo();
                    logInfo.Read(infoPtr);
                    _countryWarLogList.Add(logInfo);
                }
                if (OnEventCountryWarLog != null)
                {
                    OnEventCountryWarLog();
                }
                break;
            case C2SCountry.CountryWar.CrystalHP:
                resp = C2SCountry.CountryWar.get_crystal_info(ptr);
                // Both current and total crystal HP are cached, so the UI can show them as a ratio
                // such as 300/1000.
                country_war_crystal_hp = C2SCountry.DefenceInfo.get_cur_hp(resp);
                country_war_max_crystal_hp = C2SCountry.DefenceInfo.get_total_hp(resp);
                LOG.Trace("国战水晶 HP={0}/{1}", country_war_crystal_hp, country_war_max_crystal_hp);
                if (OnEventCountryWarCrystalHP != null)
                {
                    OnEventCountryWarCrystalHP();
                }
                break;
            
            case C2SCountry.CountryWar.MyRankInfo:
                resp = C2SCountry.CountryWar.get_my_rank_info(ptr);
                country_war_my_rank = C2SCountry.MyRankInfo.get_rank(resp);
                country_war_my_score = C2SCountry.MyRankInfo.get_score(resp);
                LOG.Trace("国战我的个人积分 score={0}, rank={1}", country_war_my_score, country_war_my_rank);
                if (OnEventCountryWarCrystalHP != null)
                {
                    OnEventCountryWarCrystalHP();
                }
                break;
            
            case C2SCountry.CountryWar.BuyItemResp:
                resp = C2SCountry.CountryWar.get_buy_item_resp(ptr);
                // The returned cooldown data is stored before the success prompt and the event, so
                // handlers of OnEventCountryWarShopBuyItem can read the new cooldown.
                countryWarShopItemCD = SetUseItemCD.Read(resp);
                GameMessgeUI.ShowPrompt(ErrorCodes.COUNTRY_WAR_BUY_ITEM_SUCCESS);
                if (OnEventCountryWarShopBuyItem != null)
                {
                    OnEventCountryWarShopBuyItem();
                }
                break;
        }
    }

    public void RequestOfficialList()
    {
        // Each request packet lives only inside its using block, so it is disposed straight after
        // Send.
        using (MsgPacket.Country.OfficialList p = new MsgPacket.Country.OfficialList())
        {
            p.Send();
        }
    }

    public void RequestOfficialDaliyAward()
    {
        using (MsgPacket.Country.DailyAward p = new MsgPacket.Country.DailyAward())
        {
            p.Send();
        }
    }

    public void CountryDeclareWar(int camp, string msg)
    {
        using (MsgPacket.Country.DeclareWar p = new MsgPacket.Country.DeclareWar())
        {
            p.Set(camp, msg);
            p.Send();
        }
    }

    public void KingSendGift()
    {
        using (MsgPacket.Country.SendGift p = new MsgPacket.Country.SendGift())
        {
            p.Send();
        }
    }

    public void GetKingGift()
    {
        using (MsgPacket.Country.GetGift p = new MsgPacket.Country.GetGift())
        {
            p.Send();
        }
    }

    /// <summary>
    /// The player name defaults to an empty string, so callers can send the request with only a
    /// serial number.
    /// </summary>
    public void CountryDisableChat(int sn, string player_name = "")
    {
        using (MsgPacket.Country.DisableChat p = new MsgPacket.Country.DisableChat())
        {
            p.Set(sn, player_name);
            p.Send();
        }
    }

    public void CountryPublishTask()
    {
        using (MsgPacket.Country.PublishQuest p = new MsgPacket.Country.PublishQuest())
        {
            p.Send();
        }
    }

    public void RequestKingChangeAttired()
    {
        using (MsgPacket.Country.KingChangeAttired p = new MsgPacket.Country.KingChangeAttired()) { p.Send(); }
    }

    /// <summary>
    /// 请求候选列表
    /// </summary>
    public void RequestCandidateList()
    {
        using (MsgPacket.Country.CandidateList p = new MsgPacket.Country.CandidateList()) { p.Send(); }
    }
    /// <summary>
    /// 请求投票
    /// </summary>
    public void RequestVote(int index, int sn)
    {
        // A serial number of -1 sends nothing, so a caller that passes -1 as "nothing selected"
        // makes no network request.
        if (sn == -1)
            return;
        using (MsgPacket.Country.Vote p = new MsgPacket.Country.Vote())
        {
            p.Set(index, sn);
            p.Send();
        }
    }

    /// <summary>
    /// 请求国战概况
    /// </summary>
    public void RequestWarSummary()
    {
        // The same CountryWar packet type carries several requests; the method called before Send
        // picks the sub request. The reply comes back through OnCountryWar under the matching sub
        // id.
        using (MsgPacket.Country.CountryWar p = new MsgPacket.Country.CountryWar())
        {
            p.summary_req();
            p.Send();
        }
    }

    /// <summary>
    /// 请求传送到国战地图
    /// </summary>
    public void RequestEnterWar()
    {
        using (MsgPacket.Country.CountryWar p = new MsgPacket.Country.CountryWar())
        {
            p.enter_req();
            p.Send();
        }
    }

    /// <summary>
    /// 请求国战商城购买
    /// </summary>
    public void RequestCountryWarShopBuyItem(int index)
    {
        using (MsgPacket.Country.CountryWar p = new MsgPacket.Country.CountryWar())
        {
            LOG.Trace("请求-购买国战商城道具 index={0}", index);
            // The shop slot index is sent as it is, with no range check on the client; the reply
            // is handled in the BuyItemResp case of OnCountryWar.
            p.buy_item_rep(index);
            p.Send();
        }
    }

    /// <summary>
    /// 请求国战城防数据
    /// </summary>
    public void RequestCountryWarDefence()
    {
        using (MsgPacket.Country.CountryWar p = new MsgPacket.Country.CountryWar())
        {
            LOG.Trace("请求-国战城防数据");
            p.defence_req();
            p.Send();
        }
    }

    /// <summary>
    /// 请求国战积分榜数据
    /// </summary>
    public void RequestCountryWarScoreRank()
    {
        using (MsgPacket.Country.CountryWar p = new MsgPacket.Country.CountryWar())
        {
            LOG.Trace("请求-国战积分榜数据");
            p.rank_req();
            p.Send();
        }
    }

    /// <summary>
    /// 请求国战日志数据
    /// </summary>
    public void RequestCountryWarLog()
    {
        using (MsgPacket.Country.CountryWar p = new MsgPacket.Country.CountryWar())
        {
            LOG.Trace("请求-国战日志数据");
            p.log_req();
            p.Send();
        }
    }

    /// <summary>
    /// 请求声望排行榜数据
    /// </summary>
    public void RequestPrestigeRank()
    {
        using (MsgPacket.Country.PrestigeRank p = new MsgPacket.Country.PrestigeRank())
        {
            LOG.Trace("请求-声望排行榜数据");
            p.Send();
        }
    }

    /// <summary>
    /// Sends the given index straight to SetItemIndex, the same way the private Relive helper does.
    /// </summary>
    public void ReliveByItem(int index)
    {
        using (MsgPacket.Relive p = new MsgPacket.Relive())
        {
            p.SetItemIndex(index);
            p.Send();
        }
    }

    public void RefusePlayerRescue()
    {
        using (MsgPacket.EchoOtherReliveInvite p = new MsgPacket.EchoOtherReliveInvite())
        {
            // Rescue refusal and acceptance use the same packet and differ only in the accept
            // flag.
            p.SetAccept(false);
            p.Send();
        }
    }

    public void AcceptPlayerRescue()
    {
        using (MsgPacket.EchoOtherReliveInvite p = new MsgPacket.EchoOtherReliveInvite())
        {
            p.SetAccept(true);
            p.Send();
        }
    }

    void Relive(int index)
    {
        using (MsgPacket.Relive p = new MsgPacket.Relive())
        {
            p.SetItemIndex(index);
            p.Send();
        }
    }

    public void ReliveOnTown()
    {
        // Passes -1 as the item index to Relive.
        Relive(-1);
    }

    public void ReliveSitu()
    {
        // Passes 1 as the item index to Relive.
        Relive(1);
    }

    #region dungeon
    /// <summary>
    /// An npcsn of -1 leaves the NPC field unset, so callers use -1 when no NPC is involved.
    /// </summary>
    public void EnterDungeon(int dungeonid, int npcsn)
    {
        using (MsgPacket.EnterDungeon p = new MsgPacket.EnterDungeon())
        {
            p.SetDungeon(dungeonid);

            if (npcsn != -1)
                p.SetNpcSn(npcsn);

            p.Send();
        }
    }

    /// <summary>
    /// The wipe count defaults to 1; the client does not check whether the dungeon allows that many
    /// wipes.
    /// </summary>
    public void WipeDungeon(int dungeonid, int count = 1)
    {
        using (MsgPacket.WipeDungeon p = new MsgPacket.WipeDungeon())
        {
            p.SetDungeon(dungeonid);
            p.SetWipeCount(count);

            p.Send();
        }
    }

    public void ImmediateWipeDungeon(int dungeonid)
    {
        using (MsgPacket.ImmediateWipeDungeon p = new MsgPacket.ImmediateWipeDungeon())
        {
            p.SetDungeon(dungeonid);
            p.Send();
        }
    }

    public void RefreshDungeonRoomList(int dungeonRefid)
    {
        // Each team dungeon room action builds a TeamDungeon packet with its own message type and
        // sets only the fields that type uses.
        using (MsgPacket.TeamDungeon p = new MsgPacket.TeamDungeon(Proto.TeamDungeon.ClientMessageType.List))
        {
            p.SetDungeonRef(dungeonRefid);
            p.Send();
        }
    }

    public void ExitDungeonRoom(int dungeonRefid)
    {
        using (MsgPacket.TeamDungeon p = new MsgPacket.TeamDungeon(Proto.TeamDungeon.ClientMessageType.Exit))
        {
            p.SetDungeonRef(dungeonRefid);
            p.Send();
        }
    }

    /// <summary>
    /// The room owner's serial number goes in the target field and the team id in the index field,
    /// next to the password.
    /// </summary>
    public void JoinDungeonRoom(int dungeonRefid, int teamID, int ownerSN, string psw)
    {
        using (MsgPacket.TeamDungeon p = new MsgPacket.TeamDungeon(Proto.TeamDungeon.ClientMessageType.Join))
        {
            p.SetDungeonRef(dungeonRefid);
            p.SetTargetSn(ownerSN);
            p.SetIndex(teamID);
            p.SetPassword(psw);

            p.Send();
        }
    }

    public void RefuseInvite(int ownerSn)
    {
        using (MsgPacket.RefuseInvite r = new MsgPacket.RefuseInvite())
        {
            r.SetOwnerSn(ownerSn);
            r.Send();
        }
    }

    public void InviteDungeonRoom(int dungeonRefId, int destSN)
    {
        using (MsgPacket.TeamDungeon p = new MsgPacket.TeamDungeon(Proto.TeamDungeon.ClientMessageType.InviteFriend))
        {
            p.SetDungeonRef(dungeonRefId);
            p.SetTargetSn(destSN);
            p.Send();
        }
    }

    public void ReadyToDungeon(Int16 dungeonRefid, bool ready)
    {
        using (MsgPacket.TeamDungeon p = new MsgPacket.TeamDungeon(Proto.TeamDungeon.ClientMessageType.Ready))
        {
            p.SetDungeonRef(dungeonRefid);
            p.SetReady(ready);
            p.Send();
        }
    }

    /// <summary>
    /// An npcSN of -1 or a null password leaves that field unset; an empty password string is still
    /// sent.
    /// </summary>
    public void CreateDungeon(int npcSN, Int16 dungeonRefid, string psw)
    {
        using (MsgPacket.TeamDungeon p = new MsgPacket.TeamDungeon(Proto.TeamDungeon.ClientMessageType.Create))
        {
            p.SetDungeonRef(dungeonRefid);
            if (npcSN != -1)
                p.SetNpcSn(npcSN);

            if (psw != null)
                p.SetPassword(psw);

            p.Send();
        }
    }

    public void StartDungeon(int dungeonRefid)
    {
        using (MsgPacket.TeamDungeon p = new MsgPacket.TeamDungeon(Proto.TeamDungeon.ClientMessageType.Start))
        {
            p.SetDungeonRef(dungeonRefid);
            p.Send();
        }
    }

    public void KickDungeon(int dungeonRefid, int sn)
    {
        using (MsgPacket.TeamDungeon p = new MsgPacket.TeamDungeon(Proto.TeamDungeon.ClientMessageType.Kick))
        {
            p.SetDungeonRef(dungeonRefid);
            p.SetTargetSn(sn);
            p.Send();
        }
    }

    public void ExitDungeon()
    {
        using (MsgPacket.ExitDungeon p = new MsgPacket.ExitDungeon()) {
            p.Send();
        }
    }

    #endregion

    #region equip
    /// <summary>
    /// Raises EquipPropertyChanged for one slot and does nothing when no handler is attached.
    /// </summary>
    void RaiseEquipPropertyChanged(int pos,ClientItem equip)
    {
        if (EquipPropertyChanged != null)
        {
            EquipPropertyChanged(pos, equip);
        }
    }
    /// <summary>
    /// Reads every equipment slot into Equip and raises a change event for each slot through the
    /// callback. It then caches the hidden attribute index directly instead of calling
    /// CheckHiddenProperty, so the initial load shows no change prompt.
    /// </summary>
    void EquipReadAll(IntPtr obj)
    {
        ClientItem.ReadItemArray(obj, Equip, (index, item) =>
        {
            RaiseEquipPropertyChanged(index, item);
        });

        hiddenPropertyIndex = Instance.GetHiddenPropertyIndex();
    }

    public void ProcessEquip(System.IntPtr ptr)
    {

        // The sub id picks which result accessor is valid for this pointer.
        int fun_type = Proto.Equip.get_subid(ptr);

        switch (fun_type)
        {
            case Proto.Equip.MSG_ECHO_QUALITY_RESULT:
                {
                    System.IntPtr resultPtr = Proto.Equip.get_quality_result(ptr);
                    onReciveQualityLevelUp(resultPtr);
                    break;
                }
            case Proto.Equip.MSG_ECHO_STARS_RESULT:
                {
                    System.IntPtr resultPtr = Proto.Equip.get_stars_result(ptr);
                    onReciveEnchanceLevelUp(resultPtr);
                    break;
                }
            case Proto.Equip.MSG_ECHO_CONVERT_RESULT:
                {
                    System.IntPtr resultPtr = Proto.Equip.get_convert_result(ptr);
                    onReciveEquipConvert(resultPtr);
                    break;
                }
            case Proto.Equip.MSG_ECHO_RANDON_RESULT:
                {
                    var resultPtr = Proto.Equip.get_random_result(ptr);
                    OnReciveEquipRandomResult(resultPtr);
                    break;
                }
            case Proto.Equip.MSG_ECHO_RANDON_CONFIRM_RESULT:
                {
                    var resultPtr = Proto.Equip.get_random_confirm_result(ptr);
                    OnReciveEquipRandomConfirmResult(resultPtr);
                    break;
                }
            case Proto.Equip.MSG_ECHO_COMPOSE_RESULT:
                {
                    var resultPtr = Proto.Equip.get_compose_result(ptr);
                    onReciveEquipCompose(resultPtr);
                    break;
                }
            default:
                break;
        }

        // Runs after every equipment message, including unknown sub ids, so any change to stars or
        // quality that moves the hidden attribute tier shows a prompt.
        CheckHiddenProperty();
    }

    /// <summary>
    /// 获取隐藏属性
    /// </summary>
    public HiddenAttr GetHiddenAttr(int index)
    {
        // Returns null when the config, its attribute array or the index is missing or out of
        // range, including the -1 that GetHiddenPropertyIndex returns when no tier applies.
        if (Global.config.hidden_attr_config == null)
            return null;

        if (Global.config.hidden_attr_config.attrs == null)
            return null;


        if (index < 0 || index >= Global.config.hidden_attr_config.attrs.Length)
            return null;


        return Global.config.hidden_attr_config.attrs[index];
    }

    /// <summary>
    /// Shows a prompt only when the recomputed index differs from the cached one, and then stores
    /// the new value. For example, cached 2 and now 3 prompts for index 3; cached -1 and now -1
    /// does nothing.
    /// </summary>
    void CheckHiddenProperty()
    {
        int index = Instance.GetHiddenPropertyIndex();

        if (hiddenPropertyIndex != index)
        {
            hiddenPropertyIndex = index;
            GameMessgeUI.ShowPrompt(GlobalFun.getHiddenChangedPrompt(index));
        }
    }

    /// <summary>
    /// Scans the slots in order and returns the first equipped item whose IK3 equals kind, or null
    /// when none matches or every slot is empty.
    /// </summary>
    public ClientItem GetEquipByIK3FromEquips(int kind)
    {
        for (int i = 0; i < Equip.Length; i++)
        {
            if (Equip[i] != null && Equip[i].reference.IK3 == kind)
            {
                return Equip[i];
            }
        }
        return null;
    }

    /// <summary>
    /// An index of -1 returns EQUIP_NOTEXISTS without reading the bag. A NONE result only means the
    /// request was sent; the slot contents change later, when the server's sync reaches
    /// OnSyncEquip.
    /// </summary>
    public int EquipItem(int index, short pos = -1)
    {
        if (index == -1)
            return ErrorCodes.EQUIP_NOTEXISTS;

        ClientItem item = Bag[index];

        int errorCode = CanEquipItem(item);
        if (errorCode != ErrorCodes.NONE)
        {
            return errorCode;
        }

        using (MsgPacket.EquipItem p = new MsgPacket.EquipItem())
        {
            p.AddEquipItem(index);
            p.Send();
        }
        return ErrorCodes.NONE;
    }
  
    /// <summary>
    /// Checks run in a fixed order and the first failure is returned: item present, item is
    /// equipment, equip action allowed now, occupation, level, then IK3 within 0 to 10.
    /// </summary>
    public int CanEquipItem(ClientItem item)
    {

        if (item == null)
        {
            return ErrorCodes.ITEM_NOTEXISTS;
        }
        if (item == null || !item.reference.isEquip)
        {
            return ErrorCodes.EQUIP_NOTEQUIP;
        }


        if (!CanActionNow_Equip())
        {
            return ErrorCodes.EQUIP_MUTEX;
        }

        // An item occupation of 100 passes for any player occupation; any other value must equal
        // the player's Occupation.
        if (item.reference.occupation != Occupation && item.reference.occupation != 100)
        {
            return ErrorCodes.EQUIP_OCCUPATION;
        }
        if (!item.reference.MeetLevel(Level))
            return ErrorCodes.COMMON_INVALID_ROLE_LEVEL;

        // An IK3 outside 0 to 10 cannot map to an equip slot here, so the request is refused
        // before any packet is sent.
        if (item.reference.IK3 >= 11 || item.reference.IK3 < 0)
        {
            LOG.Debug(string.Format("当前装备位置{0}下标越界,", item.reference.IK3));
            return ErrorCodes.NO_EQUIP_POS; 
        }

        return ErrorCodes.NONE;
    }

    public bool IsIKEquipEmpty(short part)
    {
        return Equip[part] == null;
    }

    /// <summary>
    /// The bag-full check runs first, so a full bag returns BAG_NOSPACE even when the slot is
    /// already empty.
    /// </summary>
    public int UnEquip(short part)
    {
        if (CheckBagFull())
            return ErrorCodes.BAG_NOSPACE;

        if (Equip[part] == null)
        {
            return ErrorCodes.ITEM_NOTEXISTS;
        }

        if (!CanActionNow_Equip())
        {
            return ErrorCodes.EQUIP_MUTEX;
        }

        using (MsgPacket.UnEquipItem p = new MsgPacket.UnEquipItem())
        {
            p.SetEquipIndex(part);
            p.Send();
        }

        return ErrorCodes.NONE;
    }

    /// <summary>
    /// Applies a server-confirmed equip or unequip. When equipping, the item comes from
    /// ClothesStore for the cloth slot and from Bag for every other slot, and the item that was
    /// equipped before goes back into that same source index, which may leave it null. When
    /// unequipping, the slot is cleared and the item is placed at the given index unless the index
    /// is -1.
    /// </summary>
    protected override void OnSyncEquip(IntPtr ptr)
    {
        bool equip = Proto.SyncEvent.Equip.get_equip(ptr);
        int part_size = Proto.SyncEvent.Equip.part_size(ptr);
        int index_size = Proto.SyncEvent.Equip.index_size(ptr);

        // If the index and part counts differ, the message is logged and dropped, leaving every
        // store unchanged.
        if (index_size != part_size)
        {
            LOG.Debug("****Exception in OnSyncEquip, indexSize != partSize, {0} != {1}", index_size, part_size);
            return;
        }

        if (equip)
        {
            // Equipping accepts exactly one index and part pair; any other count is logged and
            // ignored.
            if (index_size != 1 || part_size != 1)
            {
                LOG.Debug("*******Excption: OnSyncEquip, size of index or part greater then 1. {0},{1}*******", index_size, part_size);
                return;
            }

            int index = Proto.SyncEvent.Equip.get_index(ptr, 0);
            int part = Proto.SyncEvent.Equip.get_part(ptr, 0);
            if (index == -1)
                return;

            // For example, part equal to Pos.CLOTH with index 4 reads ClothesStore[4]; any other
            // part with index 4 reads Bag[4].
            ClientItem source = part == Pos.CLOTH ? ClothesStore[index] : Bag[index];

            if (source == null)
                return;

            // The previous item is saved before the slot is overwritten, so the swap can put it
            // back into the source index.
            ClientItem previous = Equip[part];
            if (part == Pos.CLOTH)
            {
                Equip[part] = ClothesStore[index];
                ClothesStore[index] = previous;
                RaiseClothesStoreChangedEvent(index, previous);

            }
            else
            {
                Equip[part] = Bag[index];

                BagSetItem(index, previous);

            }



            RaiseEquipPropertyChanged(part, Equip[part]);

            // The appearance sync is raised only when the newly equipped item names a resource.
            if (!string.IsNullOrEmpty(Equip[part].reference.Resource))
                SyncEquipEvent(part);

            CheckHiddenProperty();
        }
        else
        {
            // This branch reads the first pair without a size check other than the earlier
            // equality test.
            int index = Proto.SyncEvent.Equip.get_index(ptr, 0);
            int part = Proto.SyncEvent.Equip.get_part(ptr, 0);

            ClientItem equipItem = Equip[part];
            if (part == Pos.CLOTH)
            {
                Equip[part] = null;

                // An index of -1 clears the slot without placing the removed item into the clothes
                // store.
                if (index != -1)
                {
                    ClothesStore[index] = equipItem;
                    RaiseClothesStoreChangedEvent(index, equipItem);
                }
            }
            else
            {
                Equip[part] = null;
                if (index != -1)
                {
                    BagSetItem(index, equipItem);
                }
            }

            RaiseEquipPropertyChanged(part, Equip[part]);

            // Syncs appearance when the slot was already empty or the removed item had a resource.
            if (equipItem == null || !string.IsNullOrEmpty(equipItem.reference.Resource))
                SyncEquipEvent(part);

            // Unequipping updates the cached hidden index without a prompt. Since any empty
            // non-cloth slot makes the index -1, removing such an item silently sets -1.
            hiddenPropertyIndex = Instance.GetHiddenPropertyIndex();

        }
    }

    /// <summary>
    /// bagType selects the store for equipIndex; the existing summaries describe 0 as the bag and 1
    /// as the equip slots.
    /// </summary>
    public void SendConfirmEquipRandomProperty(int equipIndex, int bagType)
    {
        using (MsgPacket.EquipRandomConfirmProperty p = new MsgPacket.EquipRandomConfirmProperty())
        {
            p.SetEquip(equipIndex, bagType);
            p.Send();
        }
    }

    public void SendEquipRandomProperty(int equipIndex, int bagType, int[] itemCostIndex)
    {
        using (MsgPacket.EquipRandomProperty p = new MsgPacket.EquipRandomProperty())
        {
            p.SetEquip(equipIndex, bagType);
            p.SetItemIndex(itemCostIndex);
            p.Send();
        }
    }

    /// <summary>
    /// The rolled properties are only passed to the enhance UI when it is showing; the item itself
    /// is not changed until a confirm result arrives.
    /// </summary>
    void OnReciveEquipRandomResult(IntPtr ptr)
    {
        int equipPos = Proto.Equip.RandomResult.get_equip_pos(ptr);
        int bagType = Proto.Equip.RandomResult.get_bag_type(ptr);
        int count = Proto.Equip.RandomResult.random_property_size(ptr);
        int[] propertyGroup = new int[count];
        for (short i = 0; i < count; i++)
        {
            propertyGroup[i] = Proto.Equip.RandomResult.get_random_property(ptr, i);
        }
        if (EquipEnchanceMainUI.CheckEquipEnchanceMainShow())
        {
            EquipEnchanceMainUI.instance_.OnEquipRandomResult(equipPos, bagType, propertyGroup);
        }
    }

    void OnReciveEquipRandomConfirmResult(IntPtr ptr)
    {
        int bagType = Proto.Equip.RandomConfirmResult.get_bag_type(ptr);
        int equipPos = Proto.Equip.RandomConfirmResult.get_equip_pos(ptr);
        int count = Proto.Equip.RandomConfirmResult.random_property_size(ptr);
        int[] propertyGroup = new int[count];
        for (short i = 0; i < count; i++)
        {
            propertyGroup[i] = Proto.Equip.RandomConfirmResult.get_random_property(ptr, i);
        }
        // For any bagType other than 0 or 1, no item is updated, but RAND_EQUIP_SUCCESS is still
        // raised at the end.
        if (bagType == 0)  // 包裹
        {
            ClientItem item = Bag[equipPos];
            if (item == null)
                return;
            // Copies the smaller of the item's attribute count and the received count. For
            // example, with 4 slots and 3 values, the first three are replaced and the fourth is
            // kept; with 5 values, the fifth is ignored.
            for (short i = 0; i < item.randomAttribute.Length; i++)
            {
                if (i < count)
                {
                    item.randomAttribute[i] = propertyGroup[i];
                }
            }
            RaiseBagItemChangedEvent(equipPos, item);
        }
        else if (bagType == 1) //装备
        {
            ClientItem item = Equip[equipPos];
            if (item == null)
                return;
            for (short i = 0; i < item.randomAttribute.Length; i++)
            {
                if (i < count)
                {
                    item.randomAttribute[i] = propertyGroup[i];
                }
            }
            RaiseEquipPropertyChanged(equipPos, item);
        }
        if (ItemEffectEvent != null)
            ItemEffectEvent(ErrorCodes.RAND_EQUIP_SUCCESS); 
    }
    /// <summary>
    ///强化升级 equiindex 武器在包裹或者装备栏里的位置：
    /// bagtype包裹类型：1表示装备栏；0表示包裹；
    ///itemCostIndex u可选道具数组参与强化的物品
    ///bMustSuccess强化是否还有强化成功到下一个阶段的条件强化成功必成否则成功率很小
    /// </summary>
    public void SendEnchanceLevelUp(int equipIndex, int bagType, int[] itemCostIndex, bool mustSuccess)
    {
        using (MsgPacket.EnchanceLevelUp p = new MsgPacket.EnchanceLevelUp())
        {
            p.SetEquip(equipIndex, bagType);
            p.SetItemIndex(itemCostIndex);
            p.SetMustSuccess(mustSuccess);
            p.Send();
        }
    }

    /// <summary>
    /// Stars are overwritten even when success is false, and delta is taken before the overwrite.
    /// For example, stored stars 5 and received 7 give delta 2 and SUCCESS2. A successful delta of
    /// 0 or 3 raises no effect event. Any bagType other than 0 or 1 returns before any event.
    /// </summary>
    void onReciveEnchanceLevelUp(IntPtr ptr)
    {
        bool success = Proto.Equip.StarsResult.get_success(ptr);

        int equipPos = Proto.Equip.StarsResult.get_equip_pos(ptr);
        int bagType = Proto.Equip.StarsResult.get_bag_type(ptr);
        int stars = Proto.Equip.StarsResult.get_stars(ptr);

        int delta = 0;
        if (bagType == 0)
        {
            ClientItem item = Bag[equipPos];
            if (item == null)
                return;

            delta = stars - item.stars;

            item.stars = (short)stars;

            RaiseBagItemChangedEvent(equipPos, item);
        }
        else if (bagType == 1)
        {
            ClientItem item = Equip[equipPos];
            if (item == null)
                return;

            delta = stars - item.stars;  
            
            item.stars = (short)stars;

            RaiseEquipPropertyChanged(equipPos, item);

        }
        else
            return;

        // The failure effect is raised only after the stored stars and the change event are
        // updated, so the UI shows the server's star count either way.
        if (!success)
        {
            if (ItemEffectEvent != null)
                ItemEffectEvent(ErrorCodes.ENCH_ENCH_EQUIP_FAILED);
            return;
        }

        if (ItemEffectEvent != null)
        {
            switch (delta)
            {
                case 1:
                    ItemEffectEvent(ErrorCodes.ENCH_ENCH_EQUIP_SUCCESS1);
                    break;
                case 2:
                    ItemEffectEvent(ErrorCodes.ENCH_ENCH_EQUIP_SUCCESS2);
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Stores the compose-parts bit mask from the extended data; EquipPartsComposed reads it bit by
    /// bit.
    /// </summary>
    public void ReadEquipComposeParts(IntPtr extData)
    {
        equipComposeParts = Proto.ExtData.get_equip_compose_parts(extData);
    }
    
    public bool EquipPartsComposed(int kind3)
    {
        // Tests bit kind3 of the mask. For example, a mask of 0b1010 gives true for kind3 1 and
        // false for kind3 2.
        return ( ( equipComposeParts >> kind3 ) & 1 ) == 1;
    }

    public void SendEquipCompose(int equipIndex, int bagType)
    {
        using (MsgPacket.EquipComposeRequest p = new MsgPacket.EquipComposeRequest())
        {
            p.SetEquip(equipIndex, bagType);
            p.Send();
        }
    }

    /// <summary>
    /// The compose mask is updated from the result before the bagType check, so it changes even
    /// when the item lookup returns early. The item gets a new refid and a fresh reference lookup;
    /// an equipped item also syncs its appearance. The event may receive a null item when bagType
    /// is neither 0 nor 1.
    /// </summary>
    void onReciveEquipCompose(IntPtr ptr)
    {
        int equipPos = Proto.Equip.ComposeResult.get_equip_pos(ptr);
        int bagType = Proto.Equip.ComposeResult.get_bag_type(ptr);
        equipComposeParts = Proto.Equip.ComposeResult.get_compose_parts(ptr);

        ClientItem item = null; 
        if (bagType == 0)
        {
            item = Bag[equipPos];
            if (item == null)
                return;
            item.refid = Proto.Equip.ComposeResult.get_item_id(ptr);
            item.reference = Global.item_mgr.GetReference(item.refid);
        
            RaiseBagItemChangedEvent(equipPos, item);
        }
        else if (bagType == 1)
        {
            item = Equip[equipPos];
            if (item == null)
                return;
            item.refid = Proto.Equip.ComposeResult.get_item_id(ptr);
            item.reference = Global.item_mgr.GetReference(item.refid);

            SyncEquipEvent(equipPos);
            RaiseEquipPropertyChanged(equipPos, item);

        }

        if (OnEquipComposeEvent != null)
        {
            OnEquipComposeEvent(item, bagType, equipPos);
        }
    }

    /// <summary>
    ///装备再生 equiindex 武器在包裹或者装备栏里的位置：
    /// bagtype包裹类型：1表示装备栏；0表示包裹；
    /// </summary>
    public void SendEquipConvert(int equipIndex, int bagType)
    {
        using (MsgPacket.EquipConvertProtocol p = new MsgPacket.EquipConvertProtocol())
        {
            p.SetEquip(equipIndex, bagType);
            p.Send();
        }
    }

    /// <summary>
    /// On failure, the EQUIP_COMPOSE_FAILED effect code is raised and nothing else happens. On
    /// success, the item's refid and reference are replaced just as in onReciveEquipCompose, but no
    /// bit mask is touched.
    /// </summary>
    void onReciveEquipConvert(IntPtr ptr)
    {
        bool success = Proto.Equip.ConvertEquipResult.get_success(ptr);
        int equipPos = Proto.Equip.ConvertEquipResult.get_equip_pos(ptr);
        int bagType  = Proto.Equip.ConvertEquipResult.get_bag_type(ptr);

        if (!success)
        {
            if (ItemEffectEvent != null)
                ItemEffectEvent(ErrorCodes.EQUIP_COMPOSE_FAILED);
			return;
        }

        ClientItem item = null; 
        if (bagType == 0)
        {
            item = Bag[equipPos];
            if (item == null)
                return;
            item.refid = Proto.Equip.ConvertEquipResult.get_item_id(ptr);
            item.reference = Global.item_mgr.GetReference(item.refid);

            RaiseBagItemChangedEvent(equipPos, item);
	    }
        else if (bagType == 1)
        {
            item = Equip[equipPos];
            if (item == null)
                return;
            item.refid = Proto.Equip.ConvertEquipResult.get_item_id(ptr);
            item.reference = Global.item_mgr.GetReference(item.refid);
		
            SyncEquipEvent(equipPos);
            RaiseEquipPropertyChanged(equipPos, item);

        }
        
		if(OnEquipConvertEvent != null)
		{
			OnEquipConvertEvent(item, bagType, equipPos);
		}	
    }
    
    /// <summary>
    /// 装备洗练 equiindex 武器在包裹或者装备栏里的位置：
    /// bagtype包裹类型：1表示装备栏；0表示包裹；
    /// </summary>
    public void SendRecastEquip(int equipIndex, int bagType)
    {
        using (MsgPacket.RecastEquip p = new MsgPacket.RecastEquip())
        {
            p.SetEquip(equipIndex, bagType);
            p.Send();
        }
    }
	
    /// <summary>
    ///品级升级 equiindex 武器在包裹或者装备栏里的位置：
    /// bagtype包裹类型：1表示装备栏；0表示包裹；
    /// itemCostIndex u可选道具数组参与升级的物品
    /// </summary>
    public void SendQualityLevelUp(int equipIndex, int bagType, int[] itemCostIndex)
    {
        using (MsgPacket.QualityLevelUp p = new MsgPacket.QualityLevelUp())
        {
            p.SetEquip(equipIndex, bagType);
            p.SetItemIndex(itemCostIndex);
            p.Send();
        }
    }

    /// <summary>
    /// On failure, a prompt is shown and the method returns without reading the position. On
    /// success, the equip-slot path also calls OnEquipQulityChanged with the item's IK3 before
    /// raising the slot change.
    /// </summary>
    void onReciveQualityLevelUp(IntPtr ptr)
    {
        bool success = Proto.Equip.QualityResult.get_success(ptr);

        if(!success)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.FORGE_EQUIP_FAILED);//装备锻造失败
            return;
        }

        int equipPos = Proto.Equip.QualityResult.get_equip_pos(ptr);
        int bagType = Proto.Equip.QualityResult.get_bag_type(ptr);
        int quality = Proto.Equip.QualityResult.get_quality(ptr);
        if (bagType == 0)
        {
            ClientItem item = Bag[equipPos];
            if (item == null)
                return;
            item.quality = (short)quality;
            RaiseBagItemChangedEvent(equipPos, item);
        }
        else if (bagType == 1)
        {
            ClientItem item = Equip[equipPos];
            if (item == null)
                return;

            item.quality = (short)quality;
            OnEquipQulityChanged(item.reference.IK3);
            RaiseEquipPropertyChanged(equipPos, item);
        }
		
        if(ItemEffectEvent != null)
            ItemEffectEvent(ErrorCodes.FORGE_EQUIP_SUCCESS);
    }

    /// <summary>
    /// 获取隐藏属性的索引
    /// </summary>
    /// <returns>若获取不到返回-1</returns>
    public int GetHiddenPropertyIndex(ClientItem[] equip)
    {
        // Starts both minimums at int.MaxValue so the first item counted sets them. Every slot
        // except the cloth slot is counted, and any empty counted slot returns -1 at once.
        int MinEnchanceLevel = int.MaxValue;
        int MinForgeLevel = int.MaxValue;


        for (int i = 0; i < equip.Length; i++)
        {
            ClientItem item = equip[i];
            if (i == Pos.CLOTH)
                continue;



            if (item == null)
                return -1;

            if (MinEnchanceLevel > item.stars)
                MinEnchanceLevel = item.stars;

            if (MinForgeLevel > item.quality)
                MinForgeLevel = item.quality;
        }
        // Even with every slot filled, a missing config or attribute array returns -1, and so does
        // an empty array.
        if (Global.config.hidden_attr_config == null)
            return -1;

        if (Global.config.hidden_attr_config.attrs == null)
            return -1;

        HiddenAttr[] hidden_attr = Global.config.hidden_attr_config.attrs;
        HiddenAttr currentAttr = null;
        int currentIndex = -1;
        // Keeps a tier only when both its thresholds are met and both are at least those of the
        // current choice. For example, with minimum stars 6 and quality 3 and tiers (3,1), (5,2),
        // (8,4), the result is index 1. A later tier such as (4,3) after (5,2) is not chosen,
        // because it does not reach both.
        for (int i = 0; i < hidden_attr.Length; i++)
        {
            if (MinEnchanceLevel >= hidden_attr[i].EnchanceLevel && MinForgeLevel >= hidden_attr[i].QualityLevel)
            {
                if (currentAttr == null ||
                    (currentAttr.EnchanceLevel <= hidden_attr[i].EnchanceLevel && currentAttr.QualityLevel <= hidden_attr[i].QualityLevel))
                {
                    currentAttr = hidden_attr[i];
                    currentIndex = i;
                }
            }
        }

        return currentIndex;
    }

    public int GetHiddenPropertyIndex()
    {
        // Always uses the equipment of MainPlayer.Instance, not of the object it is called on.
        return GetHiddenPropertyIndex(MainPlayer.Instance.Equip);
    }

    public HiddenAttr GetHiddenProperty(ClientItem[] equip)
    {
        int index = GetHiddenPropertyIndex(equip);
        if (index == -1)
        {
            return null;
        }


        // The index came from the same config array, so it is within bounds here; a -1 already
        // returned null above.
        HiddenAttr currentAttr = Global.config.hidden_attr_config.attrs[index];
        return currentAttr;
    }

    public HiddenAttr GetHiddenProperty()
    {
        return GetHiddenProperty(Instance.Equip);
    }

    public List<string> GetSuitPropertyDisplay(ClientItem itemInfo)
    {
        // Passes the singleton's equipment to the two-argument overload together with the item.
        return GetSuitPropertyDisplay(Instance.Equip, itemInfo);
    }

    #endregion
}
