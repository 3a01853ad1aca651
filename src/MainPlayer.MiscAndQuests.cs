/*
 * Client-side logic for the main player that turns UI requests into server packets, and turns
 * server replies and extended-data blocks into local state, prompts and events. Outgoing requests
 * either build a MsgPacket inside a using block and send it at once, or first check level, quest
 * state, bag space or money locally and show a prompt instead of sending. Incoming quest
 * notifications update the current and completed quest lists first and only then raise the quest
 * events, so listeners see the updated lists. The Read… methods copy fields out of native ExtData
 * pointers into properties that the award, question and prayer queries read later.
 */
using System;
using System.Collections.Generic;
using static Proto;
using UnityEngine;
using Net;

internal partial class MainPlayer : ClientRole
{
    #region HpBottle
    /// <summary>
    /// 购买小血瓶 0小瓶 1大瓶
    /// </summary>
    /// <param name="suit"></param>
    public void BuyHpBottle(int suit)
    {
        // The packet is created, filled and sent inside the using block, so it is disposed right
        // after Send; suit 0 asks for the small bottle and 1 for the large one.
        using (MsgPacket.BuyHpBottle pkt = new MsgPacket.BuyHpBottle())
        {
            pkt.SetSuil(suit);
            pkt.Send();
        }
    }
    #endregion

    #region Soul
    /// <summary>
    /// 氏族数据请求
    /// </summary>
    public void RequestPlayerMsg()
    {
        // Sends a request only; the reply comes back later through OnHandleSoulTemple, not through
        // this call.
        using (MsgPacket.SoulTempleMsg pkt = new MsgPacket.SoulTempleMsg())
        {
            pkt.RequestPlayerMsg();
            pkt.Send();
        }
    }

    /// <summary>
    /// 抽取氏族
    /// </summary>
    public void ExtractSoul( int index)
    {
        using (MsgPacket.SoulTempleMsg pkt = new MsgPacket.SoulTempleMsg())
        {
            pkt.ExtractSoul(index);
            pkt.Send();
        }
    }

    /// <summary>
    /// 氏族返回 index 0 ~ 4  -1  未开启 == 5
    /// </summary>
    /// <param name="ptr"></param>
    public void OnHandleSoulTemple(System.IntPtr ptr)
    {
        // Walks the native message down to the new-obtain block. The item list is built only when
        // the message carries one, so the callback gets null rather than an empty list when no
        // items were sent.
        System.IntPtr msg = Proto.C2SActivity.get_soul_temple(ptr);
        System.IntPtr nObj = Proto.C2SActivity.SoulTemple.get_new_obatin_resp(msg);

        int index = Proto.C2SActivity.SoulTemple.NewObtainInfo.get_index(nObj);
        List<int> itemIDs = null;
        bool flag = Proto.C2SActivity.SoulTemple.NewObtainInfo.has_items_id(nObj);
        if (flag)
        {
            itemIDs = new List<int>();
            System.IntPtr ptss = Proto.C2SActivity.SoulTemple.NewObtainInfo.get_items_id(nObj);
            int size = Proto.IntArray.value_size(ptss);
            for (int i = 0; i < size; i++)
            {
                int item = Proto.IntArray.get_value(ptss, i);
                itemIDs.Add(item);
            }
        }
        // Listeners get the raw index from the server; by the summary above, 0 to 4 are slots, -1
        // means not opened and 5 is also a special value.
        if (OnSoulTempleResult != null )
        {
            OnSoulTempleResult(index, itemIDs);
        }
    }

    /// <summary>
    /// Bit test on FirstSoulTemplate: index 3 checks mask 1 &lt;&lt; 3 = 8, so a value of 9 (binary
    /// 1001) gives true for 0 and 3 and false for 1 and 2.
    /// </summary>
    public bool IsSetFirstSoulTemplateFlag(int index)
    {
        if ((FirstSoulTemplate & (1 << index)) != 0){
            return true;
        }
        return false ;
    }
    #endregion

    #region maze

    /// <summary>
    /// 领取奖励次数
    /// </summary>
    public int MazePayRewardCount { get { return mazePayRewardCount_; } set { if (value >= 0) mazePayRewardCount_ = value; } }

    /// <summary>
    /// mazeIndex = 0~13 playerPosIndex = 0~14
    /// </summary>
    public int MazePosIndex { set; get; }

    /// <summary>
    /// Reads the treasure-maze block of the extended data. The position is folded into 0 to 13, so
    /// a raw position of 14 becomes 0 and 15 becomes 1.
    /// </summary>
    public void ReadMazeAll(System.IntPtr obj)
    {
        System.IntPtr mazeDataPtr = Proto.ExtData.get_mazefindgem_data(obj);
        MazePosIndex  = (int)Proto.MazeFindGem.get_position(mazeDataPtr);
        MazePosIndex = MazePosIndex % 14;
        // The MazePayRewardCount setter ignores negative values, so a negative count from the
        // server leaves the previous count in place.
        MazePayRewardCount = (int)Proto.MazeFindGem.get_payreward_count(mazeDataPtr);
        UnityEngine.Debug.Log("迷宫寻宝的位置： == " + MazePosIndex);
    }

    /// <summary>
    /// 是否显示在线领取按钮
    /// </summary>
    public bool isShowOnlineAwardIcon
    {
        // The checks run in order and any failure returns false: the player must be in a city or
        // border map, the online-award activity must exist, and the player must meet its MinLevel.
        // After that the icon shows if either paid or free claims remain.
        get
        {
            if (!World.IsCity() && !World.IsBorder())
            {
                return false;
            }
            //判断进入等级对不对
            ActivityReference actref = Global.activity_mgr.GetReference((int)Activity.TYPE.ONLINE_AWARD);
            if (actref == null)
            {
                return false;
            }
            if (Instance.Level < actref.MinLevel)
            {
                return false;
            }
            //有可领取的次数
            if (actref.PayEnterCount > Instance.MazePayRewardCount)
            {
                //只要能受领取付费奖励的次数大于本次
                return true;
            }

            if (actref.FreeEnterCount > GetActEnterCount(Convert.ToInt32(Msg.ActivityType.EXTRA_AWARD)))
            {
                //可以换免费奖励
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// 是否能领取免费奖励
    /// </summary>
    public bool CanOnlineFreeAward
    {
        // Calling isShowOnlineAwardIcon first means actref below is never null here, because that
        // getter already returned false when the reference was missing.
        get
        {
            if (isShowOnlineAwardIcon)
            {
                //有免费次数
                ActivityReference actref = Global.activity_mgr.GetReference((int)Activity.TYPE.ONLINE_AWARD);
                // A free claim also needs the maze cooldown to have run out; free claims left
                // while the cooldown is running still give false.
                if (actref.FreeEnterCount > GetActEnterCount(Convert.ToInt32(Msg.ActivityType.EXTRA_AWARD)))
                {
                    //判断cd
                    CDObject mazecd = Instance.CDGetMaze();
                    if (mazecd.remain <= 0)
                    {
                        //判断CD结束
                        return true;
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 是否可以领取在线奖励
    /// </summary>
    public bool CanOnlineAward
    {
        // Unlike CanOnlineFreeAward, this returns true when a paid claim remains even while the
        // cooldown is running, or when the cooldown is over with no paid claims left.
        get
        {
            if (isShowOnlineAwardIcon)
            {
                ActivityReference actref = Global.activity_mgr.GetReference((int)Activity.TYPE.ONLINE_AWARD);
                if (actref.PayEnterCount > Instance.MazePayRewardCount)
                {
                    return true;
                }
                CDObject mazecd = Instance.CDGetMaze();
                if (mazecd.remain <= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
    #endregion

    #region bingfa
    /// <summary>
    /// Returns an ErrorCodes value and sends the open request only when that value is OK, so
    /// callers can show the error without sending anything.
    /// </summary>
    public int Pickup(MapObject mo)
        {
            int ret = ErrorCodes.NONE;

            // level
            short toolIndex = -1;
            // The first failing check is reported. toolIndex stays -1 when no item is required.
            if (mo.reference.RoleLevel > Instance.Level)
                ret = ErrorCodes.COMMON_INVALID_ROLE_LEVEL;

            // need item
            if (ErrorCodes.IsOK(ret) && mo.reference.NeedItemRef > 0)
            {
                // The bag index of the required item is also sent as the tool index; a missing
                // item stops the request here.
                toolIndex = BagGetIndexByRefid(mo.reference.NeedItemRef);
                if (toolIndex < 0)
                {
                    ret = ErrorCodes.PICKUP_NEED_ITEM;
                    // Map objects whose EF1 is 16 report a different missing-item code; the check
                    // order is otherwise the same.
                    if (mo.reference.EF1 == 16)
                        ret = ErrorCodes.PALACETREASURE_NEED_ITEM;
                }
            }

            if (ErrorCodes.IsOK(ret))
                PickUpSend(mo, toolIndex);

            return ret;
        }

        /// <summary>
        /// Packs the map object's sn, the tool index, the index of a current quest that needs this
        /// map object, and the bag index of the required item, or -1 when no item is needed.
        /// </summary>
        private void PickUpSend(MapObject mo, int index)
        {
            using (MsgPacket.OpenMapBox pkt = new MsgPacket.OpenMapBox())
            {
                pkt.SetSn(mo.sn);
                pkt.SetToolIndex(index);
                pkt.SetQuestIndex(GetQuestIndex_FromMapObject(mo.reference.ID));
                if (mo.reference.NeedItemRef != 0)
                {
                    // The bag is searched again here, so the item index matches the tool index
                    // Pickup found unless the bag changed in between.
                    short index1 = Instance.BagGetIndexByRefid(mo.reference.NeedItemRef);
                    pkt.SetItemIndex(index1);
                }
                else
                    pkt.SetItemIndex(-1);
                pkt.Send();
            }
        }

        /// <summary>
        /// Returns whatever currentQuestList_.IndexOf gives back for the predicate that the quest
        /// needs this map object ID.
        /// </summary>
        private int GetQuestIndex_FromMapObject(int mapObjectId)
        {
            int index = currentQuestList_.IndexOf(delegate(PlayerCurrentQuest pcq) { return pcq.IsMapObjectCompleteNeed(mapObjectId); });
            return index;
        }
    #endregion

        #region question
    /// <summary>
    /// 当前处理题目个数
    /// </summary>
    public int QuestionCurCount { get; set; }
    /// <summary>
    /// 连续正确个数
    /// </summary>
    public int QuestionContiuneCount { get; set; }
    /// <summary>
    /// 正确个数
    /// </summary>
    public int QuestionRightCount { get; set; }

    /// <summary>
    /// 上次等级
    /// </summary>
    public int QuestionLastGrade
    {
        // Plain wrapper over QuestionLastGrade_, which QuestionClear sets from the right-answer
        // count before it zeroes the counters.
        get { return QuestionLastGrade_; }
        set { QuestionLastGrade_ = value; }
    }

    /// <summary>
    /// 当前题目
    /// </summary>
    public int QuestionCurRefid
    {
        get { return questionCurRefid_; }
        set { questionCurRefid_ = value; }
    }

    /// <summary>
    /// 问题回答选择
    /// </summary>
    public int QuestionAnswerId
    {
        get { return questionAnswerId_; }
        set { questionAnswerId_ = value; }
    }

    /// <summary>
    /// 答题累计经验
    /// </summary>
    public int QuestionCumExp { get; set; }

    /// <summary>
    /// 答题累计游戏币
    /// </summary>
    public int QuestionCumMoney { get; set; }

    /// <summary>
    /// Nothing changes when the extended data has no question block, so the earlier question state
    /// stays in place.
    /// </summary>
    public void ReadQuestionAll(System.IntPtr obj)
    {
        if (Proto.ExtData.has_question_data(obj))
        {
            System.IntPtr questionPtr = Proto.ExtData.get_question_data(obj);
            QuestionCurCount = (int)Proto.QuestionData.get_qd_answer_count(questionPtr);
            QuestionContiuneCount = (int)Proto.QuestionData.get_qd_continuous_count(questionPtr);
            QuestionRightCount = (int)Proto.QuestionData.get_qd_right_count(questionPtr);
            QuestionCurRefid = (int)Proto.QuestionData.get_qd_cur_question_refid(questionPtr);
            // The last grade is optional in the message; when it is missing, the value that
            // QuestionClear or an earlier read stored is kept.
            if (Proto.QuestionData.has_qd_last_grade(questionPtr))
            {
                QuestionLastGrade = (int)Proto.QuestionData.get_qd_last_grade(questionPtr);
            }
            QuestionCumExp = (int)Proto.QuestionData.get_qd_total_exp(questionPtr);
            QuestionCumMoney = (int)Proto.QuestionData.get_qd_total_money(questionPtr);
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void QuestionClear()
    {
        // This must run before QuestionRightCount is zeroed, so the finished session's
        // right-answer count is kept as the last grade. The current question and answer are reset
        // to -1 rather than 0.
        QuestionLastGrade = QuestionRightCount;
        QuestionCurCount = 0;
        QuestionContiuneCount = 0;
        QuestionRightCount = 0;
        QuestionCurRefid = -1;
        QuestionAnswerId = -1;
        QuestionCumExp = 0;
        QuestionCumMoney = 0;
    }
    #endregion

    #region Group pray

    /// <summary>
    /// Filled only by ReadPrayDataAll from the group-prayer block of the extended data.
    /// </summary>
    public int Pray_Index { get; set; }
    public int Pray_Count { get; set; }

    /// <summary>
    /// 祈福
    /// </summary>
    public void ReadPrayDataAll(System.IntPtr obj)
    {
        // Unlike ReadQuestionAll, the block is read without a presence check.
        System.IntPtr groupPrayPtr = Proto.ExtData.get_group_pray(obj);
        Pray_Count = (int)Proto.GroupPrayData.get_enter_count(groupPrayPtr);
        Pray_Index = (int)Proto.GroupPrayData.get_pray_index(groupPrayPtr);
    }
    #endregion

    #region 阵营相关

    /// <summary>
    /// A camp of -1 matches every player; any other value must equal the player's Camp.
    /// </summary>
    public bool MeetCamp(int camp)
    {
        if (camp == -1)
            return true;

        return (Camp == camp);
    }
    #endregion

    #region CDKEY
    /// <summary>
    /// The key string is passed to the packet as given; the result comes back from the server, not
    /// through this call.
    /// </summary>
    public void ChangeCDKeyCard(string CDKey)
    {
        using (MsgPacket.CardMsg pkt = new MsgPacket.CardMsg())
        {
            pkt.ChangeGift(CDKey);
            pkt.Send();
        }
    }
    #endregion
    
    #region item

    /// <summary>
    /// Chooses the prompt by the item's IK3 category. Listed categories fill desc with a source
    /// hint and fall through to the combined not-enough format below. Unlisted categories show a
    /// shorter name-only message and return early.
    /// </summary>
    public void PromptItemNotEnough(ItemReference itemRef)
    {
        if (itemRef == null)
            return;
        string desc = string.Empty;
        switch (itemRef.IK3)
        {
            case 60: //剧情道具
                desc = ErrorCodes.GetText(ErrorCodes.ITEM_PRODUCE_PLOT);
                break;
            case 61: //武将道具
                desc = ErrorCodes.GetText(ErrorCodes.ITEM_PRODUCE_HERO);
                break;
            // Category 62 leaves desc empty but still uses the combined format, so the prompt has
            // the item name with an empty hint.
            case 62: //代币道具
                break;
            case 63: //护卫道具
                desc = ErrorCodes.GetText(ErrorCodes.ITEM_PRODUCE_GUARD);
                break;
            case 64: //骑宠道具
                desc = ErrorCodes.GetText(ErrorCodes.ITEM_PRODUCE_RIDING_ALONE);
                break;
            case 82: //武将试炼道具
                desc = ErrorCodes.GetText(ErrorCodes.ITEM_PRODUCE_PLOT);
                break;
            // Default path: for example an item with IK3 10 shows only the COMMON_NOT_ENOUGH text
            // formatted with the item name.
            default:
                string msg = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_NOT_ENOUGH), itemRef.Name);
                GameMessgeUI.ShowPrompt(msg, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
                return;
        }
        string addDesc = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_ITEM_NOT_ENOUGH),itemRef.Name,desc);
        GameMessgeUI.ShowPrompt(addDesc, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
    }

    /// <summary>
    /// 货币不足提示
    /// </summary>
    public void PromptMoneyNotEnough()
    {
        // Reuses the item-not-enough format with the money text in the name slot and the generic
        // source text as the hint.
        string desc =  ErrorCodes.GetText( ErrorCodes.COMMON_MONEY);
        string addDesc = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_ITEM_NOT_ENOUGH), desc, ErrorCodes.GetText(ErrorCodes.ITEM_PRODUCE_EVERY));
        GameMessgeUI.ShowPrompt(addDesc, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
    }

    #endregion

    #region 销毁
    
    /// <summary>
    /// Static, so it works on Instance: it clears the PVP data and resets every store whenever the
    /// map changes.
    /// </summary>
    public static void OnMapChg(MapReference curMap)
    {
        PVPDataClear();
        Instance.ResetAllStore();
    }

    #endregion

    #region 国王皇冠时间

    /// <summary>
    /// The award time changes only when the field is present, so a message without it keeps the
    /// last known time.
    /// </summary>
    public void ReadCountryWar(IntPtr obj)
    {
        if (Proto.ExtData.has_country_war_award_time(obj))
            country_war_award_time = Proto.ExtData.get_country_war_award_time(obj);
    }

    /// <summary>
    /// Same presence rule as ReadCountryWar: the king attire value is kept unless the message
    /// carries a new one.
    /// </summary>
    public void ReadCountry(IntPtr obj)
    {
        if (Proto.ExtData.has_king_attired(obj))
            king_attired = Proto.ExtData.get_king_attired(obj);
    }
    #endregion

    #region 成本二次数量确认提示

    /// <summary>
    /// Looks up the operation text for the error code and passes it to the string overload, so both
    /// show the same dialog.
    /// </summary>
    public void CostAmountReconfirm(int errorCode, int costAmount, CommonMsgBoxUI.AsyncLoadCallBack callback)
    {
        string operatMsg = ErrorCodes.GetText(errorCode);
        CostAmountReconfirm(operatMsg, costAmount, callback);
    }

    /// <summary>
    /// Fills COMMON_AMOUNT_COST_RECONFIRM with the operation text as {0} and the amount as {1},
    /// then opens an OK/Cancel box that calls callback.
    /// </summary>
    public void CostAmountReconfirm(string operatMsg, int costAmount, CommonMsgBoxUI.AsyncLoadCallBack callback)
    {
        string msg = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_AMOUNT_COST_RECONFIRM), operatMsg, costAmount);
        CommonMsgBoxUI.CreateCommonMsgBox(callback,
               ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT), msg,
               ErrorCodes.GetText(ErrorCodes.COMMON_OK),
               ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL),
               0, UIWidget.Pivot.Center);
    }

    /// <summary>
    /// For callers that already built the full text: it only wraps msg in the single-argument _S
    /// format, with the same dialog layout.
    /// </summary>
    public void CostAmountReconfirm(string msg, CommonMsgBoxUI.AsyncLoadCallBack callback)
    {
        msg = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_AMOUNT_COST_RECONFIRM_S), msg);
        CommonMsgBoxUI.CreateCommonMsgBox(callback,
               ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT), msg,
               ErrorCodes.GetText(ErrorCodes.COMMON_OK),
               ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL),
               0, UIWidget.Pivot.Center);
    }

    /// <summary>
    /// Note the argument order: the amount is {0} and the operation text is {1}, the reverse of
    /// CostAmountReconfirm.
    /// </summary>
    public void CostAmountBuyReconfirm(int errorCode, int costAmount, CommonMsgBoxUI.AsyncLoadCallBack callback)
    {
        string operatMsg = ErrorCodes.GetText(errorCode);
        string msg = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_AMOUNT_COST_BUY_RECONFIRM), costAmount, operatMsg);
        CommonMsgBoxUI.CreateCommonMsgBox(callback,
               ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT), msg,
               ErrorCodes.GetText(ErrorCodes.COMMON_OK),
               ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL),
               0, UIWidget.Pivot.Center);
    }

    #endregion

    #region 任务

    #region Data and Queries

    /// <summary>
    /// Exposes the list only as IEnumerable, so callers can read it but must use the methods below
    /// to change it.
    /// </summary>
    public IEnumerable<PlayerCurrentQuest> CurrentQuestList { get { return currentQuestList_; } }

    //除去隐藏任务有多少任务
    public int HowManyCurrentQuestExceptInvisibleTask
    {
        get
        {
            return currentQuestList_.CountExceptInvisibleTask();
        }
    }

    /// <summary>
    /// Refills and sorts the shared ClientQuestList on each call, skipping null entries. Every
    /// caller gets the same list object, which the next call clears again.
    /// </summary>
    public List<PlayerCurrentQuest> GetSortCurrentQuestList()
    {
        ClientQuestList.Clear();
        foreach (var q in CurrentQuestList)
        {
            if (q == null)
                continue;
            ClientQuestList.Add(q);
        }
        ClientQuestList.Sort();
        return ClientQuestList;
    }

    /// <summary>
    /// Does nothing when no handler is attached; otherwise it builds a new QuestEventArgs for this
    /// call.
    /// </summary>
    private void RaiseQuestEvent(EventHandler<QuestEventArgs> e, int questId, int arg, int npcSN)
    {
        if (e != null)
            e(this, new QuestEventArgs(questId, arg, npcSN));
    }

    /// <summary>
    /// Both handlers get the same args object, and e1 always runs before e2.
    /// </summary>
    private void RaiseQuestEvent(EventHandler<QuestEventArgs> e1, EventHandler<QuestEventArgs> e2, int questId,
                                 int arg, int npcSN)
    {
        QuestEventArgs args = new QuestEventArgs(questId, arg, npcSN);
        if (e1 != null)
            e1(this, args);
        if (e2 != null)
            e2(this, args);
    }

    /// <summary>
    /// 根据节日和纪念日任务显示顺序进行查找，返回最前面的一个节日和纪念日名称，如果不存在则返回null
    /// </summary>
    /// <param name="nHolidayType">节日类型</param>
    /// <returns></returns>
    public PlayerCurrentQuest CurrentQuestList_FindByHolidayType(short nHolidayType)
    {
        return currentQuestList_.FindByHolidayType(nHolidayType);
    }

    public PlayerCurrentQuest CurrentQuestList_Find(int questId)
    {
        return currentQuestList_.FindWithQuestId(questId);
    }

    public PlayerCurrentQuest CurrentQuestList_Remove(int questId)
    {
        return currentQuestList_.RemoveWithQuestId(questId);
    }

    /// <summary>
    /// The UI trace index 0 is mapped to 1, so a quest whose TraceIndex is 1 is looked up even when
    /// the UI has no trace slot.
    /// </summary>
    public PlayerCurrentQuest CurrentQuestList_Trace()
    {
        int CurTraceIndex = MianFaceUI.TraceIndex();
        if (CurTraceIndex == 0)
        {
            //不能进行追踪
            CurTraceIndex = 1;
        }

        int index = currentQuestList_.IndexOf(delegate(PlayerCurrentQuest quest)
        {
            if (quest.TraceIndex == CurTraceIndex)
                return true;
            return false;
        });

        return currentQuestList_.FindWithIndex(index);
    }

    public void SendQuestCheckRequestGoto()
    {
        currentQuestList_.SendCheckRequestGoto();
    }

    /// <summary>
    /// Throttles the timeout scan to at most once per 5 units of the given time: a call at 12.0
    /// sets the next allowed check to 17.0, and calls before that return at once.
    /// </summary>
    public void CheckQuestTimeout(float time)
    {
        if (time < checkTimeoutTime_)
            return;
        checkTimeoutTime_ = time + 5f;
        currentQuestList_.CheckTimeout();
    }

    public PlayerCurrentQuest GetCurrentQuest(int questId)
    {
        return currentQuestList_.FindWithQuestId(questId);
    }

    public int GetCompleteCount(int questid)
    {
        return completedQuestList_.GetCompleteCount(Global.quest_mgr.GetReference(questid));
    }

    /// <summary>
    /// With includeSys false the system-quest count is subtracted: 8 quests with 2 system quests
    /// gives 6.
    /// </summary>
    public int HowManyCurrentQuest(bool includeSys)
    {
        int i = currentQuestList_.Count;
        if (!includeSys)
            i -= currentQuestList_.CountOfSys;
        return i;
    }

    #endregion

    #region Player Request Actions

    /// <summary>
    /// Three local checks run in order, each showing its own prompt and returning before any packet
    /// is built: whether quest actions are allowed now, whether the quest reference exists, and
    /// whether the player has the minimum level.
    /// </summary>
    public void RequestQuestAccept(int npcSN, int questId)
    {
        if (!CanActionNow_Quest())
        {
            GameMessgeUI.ShowPrompt(Net.ErrorCodes.TASK_NOW_NOT_ACCEPT_TASK, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
            return;
        }

        QuestReference questRef = Global.quest_mgr.GetReference(questId);
        if (questRef == null)
        {
            GameMessgeUI.ShowPrompt(Net.ErrorCodes.TASK_NOTEXISTS, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
            return;
        }

        if (instance_.Level < questRef.MinPlayerLevel)
        {
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(Net.ErrorCodes.TASK_ACCEPT_LEVEL), questRef.MinPlayerLevel), false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
            return;
        }

        using (MsgPacket.Quest pkt = new MsgPacket.Quest(C2SQuest.Action.Accept))
        {
            pkt.SetNpcSN(npcSN);
            pkt.SetQuestId(questId);
            pkt.Send();
        }
    }

    /// <summary>
    /// The server's quest object is stored at the index the server gave, and then every quest is
    /// re-evaluated against all player properties.
    /// </summary>
    private void OnServerNotifyQuestAccept(int npcSN, int questId, int index,
                                           AcceptQuestResult serverResult, PlayerCurrentQuest pcq)
    {
        if (pcq != null)
        {
            currentQuestList_.Set(index, pcq);
            currentQuestList_.OnPlayerPropertyChanged(Quest.PlayerProperty.All, false);
        }

        // A result prompt is shown only for positive quest IDs whose result value has a
        // description; the event is raised in every case, with the result cast to Int16.
        if (questId > 0)
        {
            DescribeAttribute result = EnumDescribe<AcceptQuestResult>.Get(serverResult);
            if (result != null)
            GameMessgeUI.ShowPrompt(result.Name, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
        }

        RaiseQuestEvent(OnQuestAcceptEvent, questId, (Int16)serverResult, npcSN);
    }

    /// <summary>
    /// The re-evaluation runs only when Change reports that the list was updated.
    /// </summary>
    private void OnServerNotifyQuestChange(PlayerCurrentQuest pcq)
    {
        if (currentQuestList_.Change(pcq))
        {
            currentQuestList_.OnPlayerPropertyChanged(Quest.PlayerProperty.All, false);
        }
    }

    private void OnPlayerPropertyChanged(Quest.PlayerProperty pp)
    {
        OnPlayerPropertyChanged(pp, false);
    }

    /// <summary>
    /// The status event fires when the list reports a change, and also after any level change, even
    /// if the list reports none.
    /// </summary>
    private void OnPlayerPropertyChanged(Quest.PlayerProperty pp, bool onLogin)
    {
        if (currentQuestList_.OnPlayerPropertyChanged(pp, onLogin) || pp == Quest.PlayerProperty.Level)
            RaiseQuestEvent(OnQuestStatusChangeEvent, -1, 0, Common.INVALID_SN);
    }

    /// <summary>
    /// This and the next handlers for kill counts, item use, map objects, dungeons and activities
    /// update the list and then always raise a status change for that quest.
    /// </summary>
    private void OnServerNotifyQuestMonsterKilled(int questId, int typeId)
    {
        currentQuestList_.OnServerNotifyQuestMonsterKilled(questId, typeId);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    private void OnServerNotifyQuestMonsterKilledLevelRange(int questId, int level)
    {
        currentQuestList_.OnServerNotifyQuestMonsterKilledLevelRange(questId, level);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    private void OnServerNotifyQuestItemUsed(int questId, int itemId)
    {
        currentQuestList_.OnServerNotifyQuestItemUsed(questId, itemId);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    private void OnServerNotifyQuestMapobjTriggered(int questId, int mapObjRefId)
    {
        currentQuestList_.OnServerNotifyQuestMapobjTriggered(questId, mapObjRefId);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    /// <summary>
    /// Unlike the handlers above, the AI, action and kill-player handlers raise the event only when
    /// the list reports a change.
    /// </summary>
    private void OnServerNotifyQuestAI(int questId, int count)
    {
        if (currentQuestList_.OnServerNotifyQuestAI(questId, count))
        {
            RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
        }
    }

    private void OnServerNotifyQuestAction(int questId, int actionId)
    {
        if (currentQuestList_.OnServerNotifyQuestAction(questId, actionId))
        {
            RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
        }
    }

    private void OnServerNotifyQuestKillPlayer(int questId, int playerType)
    {
        if (currentQuestList_.OnServerNotifyQuestKillPlayer(questId, playerType))
        {
            RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
        }
    }

    private void OnServerNotifyQuestAction(int questId, Proto.C2SQuest.Action action, int param1, int param2)
    {
        if (currentQuestList_.OnServerNotifyQuestAction(questId, action, param1, param2))
        {
            RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
        }
    }

    private void OnServerNotifyQuestDungeonFinished(int questId, int dungeonId)
    {
        currentQuestList_.OnServerNotifyQuestDungeonFinished(questId, dungeonId);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    private void OnServerNotifyJoinActivity(int questId, int act_type)
    {
        currentQuestList_.OnServerNotifyJoinActivity(questId, act_type);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    /// <summary>
    /// The return happens only for a known quest that the task UI hides. An unknown quest ID is
    /// still announced, with the number in place of the name.
    /// </summary>
    public void OnQuestTimeout(int questId)
    {
        QuestReference questRef = Global.quest_mgr.GetReference(questId);
        if (questRef != null && !TaskVisible.IsTaskUIVisible(questRef))
            return;

        string message = string.Format(ErrorCodes.GetText(Net.ErrorCodes.TASK_OUT_TIME_FAILED), questRef == null ? questId.ToString() : questRef.Name);
        GameMessgeUI.ShowPrompt(message, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    /// <summary>
    /// Marks the quest failed in the list, then builds the prompt from the quest name (or the ID
    /// when the quest is unknown) and a reason text. Reasons other than Timeout and PlayerDead show
    /// the unknown-reason text.
    /// </summary>
    private void OnServerNotifyQuestFailed(int questId, QuestFailReason reason)
    {
        currentQuestList_.OnServerNotifyQuestFailed(questId);

        System.Text.StringBuilder sb = new System.Text.StringBuilder(512);
        sb.Append("任务 <");
        QuestReference questRef = Global.quest_mgr.GetReference(questId);
        if (questRef != null)
            sb.Append(questRef.Name);
        else
            sb.Append(questId.ToString());
        sb.Append("> 已失败！ (");
        switch (reason)
        {
            case QuestFailReason.Timeout:
                sb.Append("超时未交任务");
                break;
            case QuestFailReason.PlayerDead:
                sb.Append("玩家已死亡");
                break;
            default:
                sb.Append("原因未知");
                break;
        }
        sb.Append(')');

        GameMessgeUI.ShowPrompt(sb.ToString(), false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    /// <summary>
    /// A quest ID of 0 or less clears the whole completed list with one prompt. A positive ID
    /// removes only that entry; the status event fires in both cases.
    /// </summary>
    private void OnServerNotifyRemoveQuest(int questId)
    {
        if (questId <= 0)
        {
            completedQuestList_.Clear();
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(Net.ErrorCodes.TASK_ALL_TASK_CLEAR), false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
        }
        else
        {
            completedQuestList_.Remove(questId);
            QuestReference questRef = Global.quest_mgr.GetReference(questId);
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(Net.ErrorCodes.TASK_THE_TASK_CLEARED), questRef == null ? questId.ToString("(D)") : questRef.Name), false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
        }

        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    /// <summary>
    /// Moves the quest from current to completed, adding one completion, and raises the submit
    /// event rather than the status event.
    /// </summary>
    private void OnServerNotifySetQuestCompleted(int questId)
    {
        currentQuestList_.RemoveWithQuestId(questId);
        completedQuestList_.UpdateCompleteCount(questId, 1);
        GameMessgeUI.ShowPrompt( string.Format(ErrorCodes.GetText(Net.ErrorCodes.TASK_SET_COMPLETED_BY_BEFORE), questId.ToString()),false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
        RaiseQuestEvent(OnQuestSubmitEvent, questId, 0, Common.INVALID_SN);
    }


    #region Server Notify Time
    /// <summary>
    /// The server time is updated before OnDayChangeEvent fires, so listeners already see the new
    /// day.
    /// </summary>
    public void OnDayChanged(uint serverTick)
    {
        XYTime.OnServerNotifyTime(serverTick);
        if (OnDayChangeEvent != null)
        {
            OnDayChangeEvent();
        }
    }

    #endregion

  
    /// <summary>
    /// Ok moves the quest to the completed count, QuestAlreayFail marks it failed, and any other
    /// result leaves both lists unchanged. Submit and status listeners then get one shared args
    /// object.
    /// </summary>
    private void OnServerNotifyQuestSubmitToNpc(int npcSN, int questId, SubmitQuestResult sqr)
    {
        switch (sqr)
        {
            case SubmitQuestResult.Ok:
                completedQuestList_.UpdateCompleteCount(questId, 1);
                currentQuestList_.RemoveWithQuestId(questId);
                break;
            case SubmitQuestResult.QuestAlreayFail:
                currentQuestList_.QuestFail(questId);
                break;
        }

        if (questId > 0)
        {
            DescribeAttribute result = EnumDescribe<SubmitQuestResult>.Get(sqr);
            if (result != null)
                GameMessgeUI.ShowPrompt(result.Name, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
        }

        RaiseQuestEvent(OnQuestSubmitEvent, OnQuestStatusChangeEvent, questId, (Int16)sqr, npcSN);
    }

    private void OnServerNotifyQuestGotoCompleted(int questId)
    {
        currentQuestList_.OnServerNotifyQuestGotoCompleted(questId);
        RaiseQuestEvent(OnQuestStatusChangeEvent, questId, 0, Common.INVALID_SN);
    }

    /// <summary>
    /// Wraps the native question in a QuestionInfo and passes it on; this handler changes no state.
    /// </summary>
    private void OnServerNotifyQuestQuestion(IntPtr ptr)
    {
        Quest.QuestionInfo info = new Quest.QuestionInfo(ptr);
        if (OnQuestQuestionEvent != null)
        {
            OnQuestQuestionEvent(this, info);
        }
    }

    public bool IsQuestCompleted(int questId)
    {
        return currentQuestList_.IsQuestCompleted(questId);
    }

    public bool IsQuestFailed(int questId)
    {
        return currentQuestList_.IsQuestFailed(questId);
    }

    public bool IsQuestAlreadyAccepted(int questId)
    {
        return currentQuestList_.Contains(questId);
    }

    /// <summary>
    /// Each failing check overwrites result, so the last failing check wins. For example, a full
    /// bag on an unfinished quest reports QuestNotComplete. Money above 400000000 also blocks
    /// submission, with MoneyOverflow.
    /// </summary>
    public void RequestQuestSubmit(int npcSN, int questId)
    {
        PlayerCurrentQuest quest = GetCurrentQuest(questId);
        if (quest == null)
            return;

        SubmitQuestResult result = SubmitQuestResult.Ok;
        if (!CanActionNow_Quest())
            result = SubmitQuestResult.CanNotNow;

        if (instance_.Level < quest.Ref.MinPlayerLevel)
            result = SubmitQuestResult.NoLevel;

        if (Money > 400000000)
            result = SubmitQuestResult.MoneyOverflow;

        if (BagGetEmptyGrids() < quest.AwardItemCount)
            result = SubmitQuestResult.BagFull;

        if (!quest.WasCompleted)
            result = SubmitQuestResult.QuestNotComplete;

        if (result != SubmitQuestResult.Ok)
        {
            DescribeAttribute reason = EnumDescribe<SubmitQuestResult>.Get(result);
            GameMessgeUI.ShowPrompt(reason.Name, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
            return;
        }

        using (MsgPacket.Quest pkt = new MsgPacket.Quest(C2SQuest.Action.Submit))
        {
            pkt.SetNpcSN(npcSN);
            pkt.SetQuestId(questId);
            pkt.Send();
        }
    }

    /// <summary>
    /// Local failures go through OnServerNotifyQuestCancel with a failure code, so cancel listeners
    /// hear about them as well, and the method returns false. True only means the cancel packet was
    /// sent; the list changes when the server's answer arrives.
    /// </summary>
    public bool RequestQuestCancel(int questId)
    {
        if (!CanActionNow_Quest())
        {
            OnServerNotifyQuestCancel(CancelQuestResult.CanNotNow, questId);
            DescribeAttribute reason = EnumDescribe<SubmitQuestResult>.Get(SubmitQuestResult.NpcNotExists);
            GameMessgeUI.ShowPrompt(reason.Name, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
            return false;
        }

        QuestReference questRef = Global.quest_mgr.GetReference(questId);
        if (questRef != null && questRef.NoCancel)
        {
            OnServerNotifyQuestCancel(CancelQuestResult.CanNotCancel, questId);
            DescribeAttribute reason = EnumDescribe<SubmitQuestResult>.Get(SubmitQuestResult.NpcIsNotEndNpc);
            GameMessgeUI.ShowPrompt(reason.Name, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
            return false;
        }

        if (!IsQuestAlreadyAccepted(questId))
        {
            OnServerNotifyQuestCancel(CancelQuestResult.QuestNotAccept, questId);
            DescribeAttribute reason = EnumDescribe<SubmitQuestResult>.Get(SubmitQuestResult.QuestNotAccept);
            GameMessgeUI.ShowPrompt(reason.Name, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
            return false;
        }

        using (MsgPacket.Quest pkt = new MsgPacket.Quest(C2SQuest.Action.Cancel))
        {
            pkt.SetQuestId(questId);
            pkt.Send();
        }

        return true;
    }

    /// <summary>
    /// Only a dead player is stopped here; the answer is sent without other local checks.
    /// </summary>
    public void RequestQuestAnswer(int npcSN, int questId, int questionId, int answerIndex)
    {
        if (MainPlayer.Instance.StateDead)
        {
            GameMessgeUI.ShowPrompt("您已经没有力气答题了。", false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
            return;
        }
        using (MsgPacket.Quest pkt = new MsgPacket.Quest(C2SQuest.Action.QuestQuestion))
        {
            pkt.SetNpcSN(npcSN);
            pkt.SetQuestId(questId);
            pkt.SetQuestion(questionId, answerIndex,1);
            pkt.Send();
        }
    }

    /// <summary>
    /// Only NoError removes the quest and adjusts its completion count. Failure codes, including
    /// the ones RequestQuestCancel passes in, just show the prompt and raise the event.
    /// </summary>
    private void OnServerNotifyQuestCancel(CancelQuestResult cqr, int questId)
    {

        if (cqr == CancelQuestResult.NoError)
        {
            PlayerCurrentQuest pcq = CurrentQuestList_Remove(questId);
            if (pcq != null)
                pcq.QuestCancel();

            QuestReference quest = Global.quest_mgr.GetReference(questId);
            if (quest != null)
            {
                if (quest.HolidayType == (int)Proto.C2SQuest.HolidayType.HOLIDAY_QUEST
                    || quest.TaskType == (int)Proto.C2SQuest.TaskType.TASK_JIEQING)
                {
                    //节日和纪念日任务类型因为允许放弃，所以完成次数需要加1
                    completedQuestList_.UpdateCompleteCount(quest, 1);
                }
                else
                {
                    // REPEAT_CLEAR quests count a cancel as one completion. REPEAT_NO_CLEAR quests
                    // are filled up to RepeatCount: with RepeatCount 5 and 2 completions, 3 are
                    // added, and with 5 or more completions nothing is added.
                    switch (quest.CleanType)
                    {
                        case (int)Proto.C2SQuest.CleanType.REPEAT_CLEAR:
                            completedQuestList_.UpdateCompleteCount(quest, 1);//放弃时也自动加上一次完成次数
                            break;
                        case (int)Proto.C2SQuest.CleanType.REPEAT_NO_CLEAR:
                            {
                                int repeatNum = quest.RepeatCount;
                                int questCompleteNum = GetQuestCompleteCount(quest);
                                if (repeatNum > questCompleteNum)
                                    completedQuestList_.UpdateCompleteCount(quest, repeatNum - questCompleteNum);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        if (questId > 0)
        {
            DescribeAttribute reason = EnumDescribe<CancelQuestResult>.Get(cqr);
            if (reason != null)
                GameMessgeUI.ShowPrompt(reason.Name, false, (int)Msg.EntityText.GO_TO_SMALLPROMPT, maxlevelGift, 1.5f);
        }

        RaiseQuestEvent(OnQuestCancelEvent, questId, (Int16)cqr, Common.INVALID_SN);
    }

    /// <summary>
    /// 是否存在当前任务需要此道具
    /// </summary>
    /// <param name="id">item refernece id</param>
    /// <returns></returns>
    public bool IsCurrentQuestNeedItem(int id)
    {
        // Returns true as soon as any current quest needs the item, and false for an empty list.
        foreach (var q in currentQuestList_)
        {
            if (q.IsQuestNeedItem(id))
                return true;
        }
        return false;
    }

    public bool IsMapObject_InCurrentQuestCompleteCondition(int mapObjRefId)
    {
        foreach (var q in currentQuestList_)
        {
            if (q.IsMapObjectCompleteNeed(mapObjRefId))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Sends the chosen trace slot as Param1; the two debug lines only log around the send.
    /// </summary>
    public void RequestQuestTrace(int questId, int TraceIndex)
    {
        LOG.Debug("RequestQuestTrace");
        using (MsgPacket.Quest pkt = new MsgPacket.Quest(C2SQuest.Action.QuestTrace))
        {
            pkt.SetQuestId(questId);
            pkt.SetParam1(TraceIndex);
            pkt.Send();
            LOG.Debug("End REquestQuestTrace");
        }
    }

    #endregion

    #endregion

    /// <summary>
    /// Adds p1 with count 1 to the container for each config whose FuncID is 1 and that passes
    /// pred. A null cfgList adds nothing, and pred is never called for configs whose FuncID is not
    /// 1.
    /// </summary>
    private static void AddConditionAward(int questId,
                                          IEnumerable<AwardCfg> cfgList,
                                          Predicate<AwardCfg> pred,
                                          QuestAwardList container)
    {
        if (cfgList != null)
        {
            foreach (AwardCfg cfg in cfgList)
            {
                if (cfg.FuncID == 1 && pred(cfg))
                    container.Add(questId, cfg.p1, 1);
            }
        }
    }
}
