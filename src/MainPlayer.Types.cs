/*
 * Defines the nested types that MainPlayer uses to handle quest and mail data from the server. The
 * quest and mail processors read a native message through IntPtr accessors and branch on its
 * action code. Quest actions go to player handler methods. Mail actions update the caches and
 * raise the static mail events. On a mail digest list, mailBoxCache_ is refilled. On content,
 * mailCache_ gains an entry. On drop, both caches lose entries. On taking attachments, both caches
 * have their attachments cleared. The comparers order bag items and group requests.
 * CompensateCacheList keeps compensation records parsed from messages.
 */
using System.Collections.Generic;
using UnityEngine;
using static Proto;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System;
using System.Collections;
using System.Linq;
using Mail;

internal partial class MainPlayer : ClientRole
{
    /// <summary>
    /// On a failed content fetch this is raised with mailSN 0 and null text and attachments. On
    /// success it gets the serial, body and attachments that were just cached.
    /// </summary>
    public delegate void MailContentResultEventHandler(Mail.ErrorCode ec, long mailSN, string text, Mail.AttachmentList_S2C attach);
    public delegate void MailCountResultEventHandler(Mail.ErrorCode ec, int total, int readed);
    public delegate void ResponseCompensateResultEventHandler(string id);
    public delegate void MailReceiveResultEventHandler();   //新邮件
    /// <summary>
    /// total stays 0 unless the digest list request succeeded.
    /// </summary>
    public delegate void MailDigestListResultEventHandler(Mail.ErrorCode ec, int total);
    /// <summary>
    /// dropCount is the number of mail serials in the drop reply. The event is raised only when
    /// that number is above zero.
    /// </summary>
    public delegate void MailDropResultEventHandler(Mail.ErrorCode ec, int dropCount);
    /// <summary>
    /// Raised after every take-attachment reply, success or failure, and always with mailSN 0.
    /// </summary>
    public delegate void MailTakeAttachResultEventHandler(Mail.ErrorCode ec, long mailSN);
    /// <summary>
    /// Receives the player's mail_unreadcount after a HasUnread push has been applied.
    /// </summary>
    public delegate void MailReceiveHavenoReadHandler(int number);

    public delegate bool GetAllItemConditionDelegate(ClientItem item);

    /// <summary>
    /// Reads the quest list from Instance rather than from this object. It returns null when there
    /// are no current quests or no quest of that holiday type has award items. Otherwise it holds
    /// one entry per award item, tagged with its quest id.
    /// </summary>
    public QuestAwardList GetIBAcquireQuestAward(int holidayType)
    {
        var player = Instance;
        if (player.currentQuestList_.Count == 0)
            return null;

        QuestAwardList awards = null;
        foreach (PlayerCurrentQuest quest in player.currentQuestList_)
        {
            QuestReference reference = quest.Ref;
            if (reference.HolidayType != holidayType || quest.AwardItems == null)
                continue;

            foreach (ItemList.Entry entry in quest.AwardItems)
            {
                // The list is created lazily, so callers get null instead of an empty list when
                // nothing matched.
                if (awards == null)
                    awards = new QuestAwardList();

                awards.Add(quest.questId_, entry.ItemId, entry.Count);
            }
        }

        return awards;
    }

    /// <summary>
    /// Returns null, not an empty map, when there are no current quests. The map is keyed by
    /// QuestId, so two quests with the same id would make Dictionary.Add throw.
    /// </summary>
    public Dictionary<int, Quest.Status> GetCurrentQuestStatus()
    {
        if (currentQuestList_.Count == 0)
            return null;

        var statusList = new Dictionary<int, Quest.Status>(currentQuestList_.Count);
        foreach (PlayerCurrentQuest quest in currentQuestList_)
        {
            // CheckStatus is evaluated against this player at call time, so the map is a snapshot.
            statusList.Add(quest.QuestId, quest.CheckStatus(this));
        }

        return statusList;
    }

    /// <summary>
    /// Pairs a bag slot index with its item, so a sorted list still tells where each item came
    /// from.
    /// </summary>
    private struct IndexAndItem
    {
        public readonly int IndexOfBag;
        public readonly ClientItem Item;

        public IndexAndItem(int indexOfBag, ClientItem ci)
        {
            IndexOfBag = indexOfBag;
            Item = ci;
        }
    }

    /// <summary>
    /// Orders items by remaining time, soonest first, and then puts bound items before unbound
    /// ones. For example, TimeLeft 30 sorts before 60, and with equal times a bound item sorts
    /// before an unbound one.
    /// </summary>
    private class IndexAndItemComparer_ByExpire : IComparer<IndexAndItem>
    {
        public int Compare(IndexAndItem x, IndexAndItem y)
        {
            uint leftX = x.Item.TimeLeft();
            uint leftY = y.Item.TimeLeft();

            // The unsigned values are compared directly rather than subtracted, because an
            // unsigned difference would wrap instead of going negative.
            if (leftX != leftY)
                return leftX < leftY ? -1 : 1;

            bool bindedX = x.Item.IsBinded();
            bool bindedY = y.Item.IsBinded();

            if (bindedX == bindedY)
                return 0;

            return bindedX ? -1 : 1;
        }
    }

    /// <summary>
    /// Sort key for tidying items. IK1 is ascending; quality, IK2, IK3, reference level, stars and
    /// reference ID are all descending, each used only when the earlier keys tie. For example, with
    /// equal IK1, quality 5 sorts before quality 3.
    /// </summary>
    private class CollationComparer : IComparer<IndexAndItem>
    {
        public int Compare(IndexAndItem item1, IndexAndItem item2)
        {
            ClientItem left = item1.Item;
            ClientItem right = item2.Item;

            // Two null items compare equal, and a single null item sorts after any real item.
            if (left == null)
                return right == null ? 0 : 1;
            if (right == null)
                return -1;

            // IK1 is the only key in ascending order; every later key puts the larger value first.
            if (left.reference.IK1 != right.reference.IK1)
                return left.reference.IK1 < right.reference.IK1 ? -1 : 1;
            if (left.quality != right.quality)
                return left.quality > right.quality ? -1 : 1;
            if (left.reference.IK2 != right.reference.IK2)
                return left.reference.IK2 > right.reference.IK2 ? -1 : 1;
            if (left.reference.IK3 != right.reference.IK3)
                return left.reference.IK3 > right.reference.IK3 ? -1 : 1;
            if (left.reference.level != right.reference.level)
                return left.reference.level > right.reference.level ? -1 : 1;
            if (left.stars != right.stars)
                return left.stars > right.stars ? -1 : 1;
            if (left.reference.ID != right.reference.ID)
                return left.reference.ID > right.reference.ID ? -1 : 1;

            return 0;
        }
    }

    /// <summary>
    /// Sorts requests newest first: a RequestTime of 200 comes before 100. Equal times compare as
    /// 0.
    /// </summary>
    private class RequestInfoComparer : IComparer<GroupRequestData>
    {
        public int Compare(GroupRequestData x, GroupRequestData y)
        {
            if (x == null)
                return 1;
            if (y == null)
                return -1;

            if (x.RequestTime != y.RequestTime)
                return x.RequestTime < y.RequestTime ? 1 : -1;

            return 0;
        }
    }

    /// <summary>
    /// Immutable bundle of a quest id, the server's result code and an NPC serial, all fixed at
    /// construction.
    /// </summary>
    public class QuestEventArgs : System.EventArgs
    {
        public readonly int QuestId;
        public readonly int ServerResult;
        public readonly int NpcSN;

        public QuestEventArgs(int questId, int serverResult, int npcSN)
        {
            this.QuestId = questId;
            this.ServerResult = serverResult;
            this.NpcSN = npcSN;
        }
    }

    /// <summary>
    /// Unpacks a quest message and calls the matching MainPlayer handler. The action, error code
    /// and quest id are read once up front. Nothing happens when no player instance exists.
    /// </summary>
    public static class ProtoProcessor_Quest
    {
        public static void Execute(IntPtr msg)
        {
            var player = MainPlayer.Instance;
            if (player == null)
                return;

            C2SQuest.Action oper = (C2SQuest.Action)C2SQuest.get_action(msg);
            int result = C2SQuest.get_error(msg);
            int id = C2SQuest.get_quest_id(msg);

            switch (oper)
            {
                case C2SQuest.Action.Accept:
                    {
                        // A quest object is built from the message only when the server reported
                        // result 0. On failure the handler receives null together with the failure
                        // code.
                        var pcq = result == 0 ? PlayerCurrentQuest.Create(player, C2SQuest.get_pcq(msg)) : null;
                        player.OnServerNotifyQuestAccept(C2SQuest.get_npc_sn(msg), id, C2SQuest.get_param1(msg), (AcceptQuestResult)result, pcq);
                    }
                    break;
                case C2SQuest.Action.Change:
                    // A change always rebuilds the quest from the embedded data, without checking
                    // the error code.
                    player.OnServerNotifyQuestChange(PlayerCurrentQuest.Create(player, C2SQuest.get_pcq(msg)));
                    break;
                case C2SQuest.Action.Cancel:
                    player.OnServerNotifyQuestCancel((CancelQuestResult)result, id);
                    break;
                case C2SQuest.Action.Submit:
                    player.OnServerNotifyQuestSubmitToNpc(C2SQuest.get_npc_sn(msg), id, (SubmitQuestResult)result);
                    break;
                case C2SQuest.Action.QuestQuestion:
                    player.OnServerNotifyQuestQuestion(msg);
                    break;
                case C2SQuest.Action.GotoCompleted:
                    player.OnServerNotifyQuestGotoCompleted(id);
                    break;
                case C2SQuest.Action.MonsterKilled:
                    player.OnServerNotifyQuestMonsterKilled(id, C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.MonsterKilledLevelRange:
                    player.OnServerNotifyQuestMonsterKilledLevelRange(id, C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.ItemUsed:
                    player.OnServerNotifyQuestItemUsed(id, C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.MapobjTriggered:
                    player.OnServerNotifyQuestMapobjTriggered(id, C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.QuestFailed:
                    player.OnServerNotifyQuestFailed(id, (QuestFailReason)C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.RemoveQuest:
                    player.OnServerNotifyRemoveQuest(id);
                    break;
                case C2SQuest.Action.QuestSetCompleted:
                    player.OnServerNotifySetQuestCompleted(id);
                    break;
                case C2SQuest.Action.Ai:
                    player.OnServerNotifyQuestAI(id, C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.DoActioin:
                    player.OnServerNotifyQuestAction(id, C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.KillPlayer:
                    player.OnServerNotifyQuestKillPlayer(id, C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.QuestTrace:
                    {
                    }
                    break;
                case C2SQuest.Action.DungeonFinished:
                    player.OnServerNotifyQuestDungeonFinished(id, C2SQuest.get_param1(msg));
                    break;
                case C2SQuest.Action.JoinActivity:
                    player.OnServerNotifyJoinActivity(id, C2SQuest.get_param1(msg));
                    break;
                // Any action without its own case goes to the generic handler with both
                // parameters, so new action codes are still delivered.
                default:
                    player.OnServerNotifyQuestAction(id, oper, C2SQuest.get_param1(msg), C2SQuest.get_param2(msg));
                    break;
            }
        }
    }

    /// <summary>
    /// Copy of one compensation record taken out of a native message, so it stays usable after the
    /// message is gone. Every field is readonly once built.
    /// </summary>
    public class CompensateData
    {
        public readonly string id;
        public readonly string comment;
        public readonly long expire_time;
        public readonly int money;
        public readonly int amount;
        public readonly List<int> item_ref_list = new List<int>();
        public readonly List<int> item_cnt_list = new List<int>();

        public CompensateData(System.IntPtr p)
        {
            this.id = Compensate.get_id(p);
            this.comment = Compensate.get_comment(p);
            this.expire_time = Compensate.get_expire_time(p);
            this.money = Compensate.get_money(p);
            this.amount = Compensate.get_amount(p);
			Debug.Log("MainPlayer.CompensateData.CompensateData item_ref_size=" + Compensate.item_ref_size(p));
            // The reference list and the count list are filled separately, each from its own size
            // accessor.
            for (int i = 0; i < Compensate.item_ref_size(p); i++) 
			{
                this.item_ref_list.Add(Compensate.get_item_ref(p, i));
            }
			Debug.Log("MainPlayer.CompensateData.CompensateData item_cnt_size=" + Proto.Compensate.item_cnt_size(p));
            for (int i = 0; i < Compensate.item_cnt_size(p); i++)
			{
                this.item_cnt_list.Add(Compensate.get_item_cnt(p, i));
            }
        }

        /// <summary>
        /// This constructor takes the scalar fields directly and fills both lists with the five
        /// values 0 through 4 instead of message data.
        /// </summary>
        public CompensateData(string id, string comment, long expire_time, int money, int amount)
        {
            this.id = id;
            this.comment = comment;
            this.expire_time = expire_time;
            this.money = money;
            this.amount = amount;
            for (int i = 0; i < 5; i++)
            {
                this.item_ref_list.Add(i);
                this.item_cnt_list.Add(i);
            }
        }
    }

    /// <summary>
    /// Keeps compensation records in arrival order and looks them up by id with a linear scan.
    /// </summary>
    public class CompensateCacheList
    {
        private readonly List<CompensateData> compensateCache_ = new List<CompensateData>();

        public int Count
        {
            get { return compensateCache_.Count; }
        }

        public void Clear()
        {
            compensateCache_.Clear();
        }

        public void Add(CompensateData item)
        {
            compensateCache_.Add(item);
        }

        public void Remove(string id)
        {
            for (int i = 0; i < compensateCache_.Count; ++i)
            {
                var ca = compensateCache_[i];

                if (ca.id == id)
                {
                    compensateCache_.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns the first record with a matching id, or null if there is none.
        /// </summary>
        public CompensateData Get(string id)
        {
            for (int i = 0; i < compensateCache_.Count; ++i)
            {
                var ca = compensateCache_[i];

                if (ca.id == id)
                    return ca;
            }

            return null;
        }

        /// <summary>
        /// There is no range check, so an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public CompensateData GetByIndex(int index)
        {
            return compensateCache_[index];
        }
    }

    /// <summary>
    /// Unpacks a mail message, updates the player's mail caches and notifies listeners through the
    /// static events. Nothing happens when no player instance exists.
    /// </summary>
    public static class ProtoProcessor_Mail
    {
        public static void Execute(System.IntPtr msg)
        {
            var player = MainPlayer.Instance;
            if (player == null)
                return;

            var oper = (Proto.Mail.Action)Proto.Mail.get_action(msg);
            var result = (Mail.ErrorCode)Proto.Mail.get_error(msg);

            switch (oper)
            {

            // Count only forwards totals to listeners and leaves both caches untouched.
            case Proto.Mail.Action.Count:
                {
                    int total = Proto.Mail.get_mail_count(msg);
                    int readed = Proto.Mail.get_readed_count(msg);
          
                    if (MainPlayer.MailCountResultEvent != null)
                        MainPlayer.MailCountResultEvent(result, total, readed);
                }
                break;
            case Proto.Mail.Action.DigestList:
                {
                    int total = 0;

                    // The digest cache is cleared only on success, so a failed refresh keeps the
                    // previous list.
                    if (result == Mail.ErrorCode.kSuccess)
                    {
                        MainPlayer.instance_.mailBoxCache_.Clear();
                        total = Proto.Mail.get_mail_count(msg);
                        int count = Proto.Mail.digest_size(msg);

                        if (count > 0)
                        {
                            Mail.Digest digest = null;
                            
                            for (int i = 0; i < count; i++)
                            {
                                IntPtr p = Proto.Mail.get_digest(msg, i);
                                digest = new Digest(p);

                                // Digests are keyed by serial; a repeated serial in one reply
                                // overwrites the earlier digest.
                                MainPlayer.instance_.mailBoxCache_.Add(digest.SN, digest);
                            }
                        }
                    }

                    if (MainPlayer.MailDigestListResultEvent != null)
                        MainPlayer.MailDigestListResultEvent(result, total);
                }
                break;
            case Proto.Mail.Action.Content:
                if (result == Mail.ErrorCode.kSuccess)
                {
                    // The serial is 0 when the reply carries none.
                    long mailSN = GetMailSN(msg);
                    string text = Proto.Mail.get_content(msg);
                    AttachmentList_S2C attach = null;
                    int itemCount = Proto.Mail.item_size(msg);

                    // attach stays null when the mail has no items. If every item is invalid,
                    // attach is an empty list rather than null.
                    if(itemCount > 0)
                    {
                        List<ClientItem> items = new List<ClientItem>(itemCount);

                        //防止服务器发送无效物品导致的解析错误（空物品一般加入buff）
                        for(int i = 0;i < itemCount;i++)
                        {
                            ClientItem item = ClientItem.Create( Proto.Mail.get_item(msg, i));
                          
                                if(item != null)
                                 items.Add(item);
                        }

                        attach = new AttachmentList_S2C(items);
                    }

                    var mci = new MailCacheItem(text, attach);
                    // The content is cached by serial and replaces any earlier entry for that
                    // mail.
                    MainPlayer.instance_.mailCache_.Add(mailSN, mci);

                    if (MainPlayer.MailContentResultEvent != null)
                        MainPlayer.MailContentResultEvent(result, mailSN, text, attach);
                }
                else
                {
                    // text, attach == null表示拉取邮件内容失败
                    if (MainPlayer.MailContentResultEvent != null)
                        MainPlayer.MailContentResultEvent(result, 0, null, null);
                }
                break;

            case Proto.Mail.Action.Drop:
                if (result == Mail.ErrorCode.kSuccess)
                {
                    // Each dropped serial is removed from both the digest cache and the content
                    // cache. Unknown serials are ignored.
                    int count = Proto.Mail.mail_sn_size(msg);

                    for (int i = 0; i < count; i++)
                    {
                        MainPlayer.instance_.mailBoxCache_.Remove(Proto.Mail.get_mail_sn(msg, i));
                        MainPlayer.instance_.mailCache_.Remove(Proto.Mail.get_mail_sn(msg, i));
                    }

                    if (count > 0)
                    {
                        LOG.Trace(ErrorCodes.GetText(ErrorCodes.MAIL_DELETE_OK));

                        if (MainPlayer.MailDropResultEvent != null)
                            MainPlayer.MailDropResultEvent(result, count);
                    }
                }
                else
                {
                    // On failure only a prompt is shown, and MailDropResultEvent is not raised.
                    GameMessgeUI.ShowPrompt(ErrorCodeToString.Execute(result) ,false);
                }
                break;
            case Proto.Mail.Action.TakeAttachment:
                if (result == Mail.ErrorCode.kSuccess)
                {
                    int mailCount = Proto.Mail.mail_sn_size(msg);

                    for (int i = 0; i < mailCount; i++ )
                    {
                        long mailsn = Proto.Mail.get_mail_sn(msg, i);
                        // Clearing attachments in the digest also marks that mail as read. The
                        // content entry keeps its text but loses its attachments.
                        MainPlayer.Instance.mailBoxCache_.ClearAttack(mailsn);
                        MainPlayer.Instance.mailCache_.TakeAttach(mailsn);
                    }
                    LOG.Trace(ErrorCodes.GetText(ErrorCodes.MAIL_ATTACK_GOT_SUCCESS));

                    GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.MAIL_ATTACK_GOT_SUCCESS)));
                }
                else
                {
                    LOG.Trace(ErrorCodes.GetText(ErrorCodes.MAIL_ATTACK_GET_FAILED));
                    GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.MAIL_ATTACK_GET_FAILED) + ": {0}", ErrorCodeToString.Execute(result)));
                }

                if (MainPlayer.MailTakeAttachResultEvent != null)
                    MainPlayer.MailTakeAttachResultEvent(result, 0);

                break;
            case Proto.Mail.Action.HasUnread:
                {
                    string senderName = Proto.Mail.get_sender_name(msg);
                    int unreadCount = Proto.Mail.get_mail_count(msg);
                    LOG.Debug(" sender = {0} --- Mail count = {1}", senderName, unreadCount);
                    // An unread count of -1 means one new mail was pushed: the player sees a
                    // prompt and the count goes up by one. Any other value replaces the count
                    // outright. Example: with the old count at 2, a push of -1 makes it 3, which
                    // sets the refresh flag. With the old count at 5, a push of 3 sets it to 3 and
                    // leaves the flag alone.
                    int oldCount = MainPlayer.Instance.mail_unreadcount;
                    if (unreadCount == -1)
                    {
                        if (string.IsNullOrEmpty(senderName))
                        {
                            GameMessgeUI.ShowPrompt(ErrorCodes.MAIL_HAVE_NOT_READ_MAIL);
                        }
                        else
                        {
                            GameMessgeUI.ShowPrompt( string.Format( ErrorCodes.GetText(ErrorCodes.MAIL_WHO_SEND_MAIL_TO_YOU),senderName));
                        }
                        MainPlayer.Instance.mail_unreadcount++;
                    }
                    else
                    {
                        //收到邮件服务器推送的未阅读的邮件个数
                        MainPlayer.Instance.mail_unreadcount = unreadCount;
                    }

                    //收到的未读邮件数量大于上次的未读邮件数量，则更新dglist数据
                    if (MainPlayer.Instance.mail_unreadcount > oldCount)
                    {
                        // The flag is only set here; this code never resets it.
                        MainPlayer.Instance.isRequestedDglist_ = true;
                    }

                    if (MainPlayer.MailReceiveResultEvent != null)
                        MainPlayer.MailReceiveResultEvent();

                    if (MainPlayer.MailHavenoReadMailEvent != null)
                        MainPlayer.MailHavenoReadMailEvent(MainPlayer.Instance.mail_unreadcount);
                }
                break;
            }
        }

        /// <summary>
        /// Returns the first serial in the message, or 0 when it carries none.
        /// </summary>
        static long GetMailSN(System.IntPtr msg)
        {
            if (Proto.Mail.mail_sn_size(msg) < 1)
                return 0;

            return Proto.Mail.get_mail_sn(msg, 0);
      
        }
    }

    /// <summary>
    /// Digest cache for one player, keyed by mail serial.
    /// </summary>
    public class MailBoxCacheList
    {
        private readonly Dictionary<long, Digest> mailBoxCache_ = new Dictionary<long, Digest>();

        public void Add(long mailSN, Mail.Digest item)
        {
            // Assigning through the indexer replaces an existing entry instead of throwing on a
            // duplicate serial.
            mailBoxCache_[mailSN] = item;
        }

        public bool Get(long mailSN, out Mail.Digest item)
        {
            return mailBoxCache_.TryGetValue(mailSN, out item);
        }

        /// <summary>
        /// The list is built in dictionary enumeration order, which Dictionary does not guarantee
        /// to be any particular order.
        /// </summary>
        public List<Digest> GetMailList()
        {
            var maillist = new List<Digest>();
            foreach(var key in mailBoxCache_.Keys)
            {
                maillist.Add(mailBoxCache_[key]);
            }
            return maillist;
        }

        public void Clear()
        {
            mailBoxCache_.Clear();
        }

        /// <summary>
        /// Keys are collected first and removed afterwards, because removing from a Dictionary
        /// while enumerating its Keys throws InvalidOperationException.
        /// </summary>
        public void Remove(System.Predicate<long> pred)
        {
            var removeList = new List<long>(mailBoxCache_.Count);
            foreach (var key in mailBoxCache_.Keys)
            {
                if (pred(key))
                    removeList.Add(key);
            }

            foreach (var key in removeList)
            {
                mailBoxCache_.Remove(key);
            }
        }

        public void Remove(long mailSN)
        {
            mailBoxCache_.Remove(mailSN);
        }

        /// <summary>
        /// Keys are unique, so at most one entry matches, and an unknown serial does nothing.
        /// Setting a property on the stored Digest changes no key, so enumeration is not disturbed.
        /// </summary>
        public void SetReadFlag(long mailSn)
        {
            foreach (var key in mailBoxCache_.Keys)
            {
                if (key == mailSn)
                {
                    mailBoxCache_[key].Readed = true;
                }
            }
        }

        /// <summary>
        /// Marks the mail as read as well as clearing its attachments. An unknown serial does
        /// nothing.
        /// </summary>
        public void ClearAttack(long mailSn)
        {
            foreach (var key in mailBoxCache_.Keys)
            {
                if (key == mailSn)
                {
                    mailBoxCache_[key].Readed = true;
                    mailBoxCache_[key].ClearAttach();
                }
            }
        }
    }

    /// <summary>
    /// Immutable pair of mail body and attachments. Empty has both set to null.
    /// </summary>
    public struct MailCacheItem
    { 
        public readonly string Text;
        public readonly AttachmentList_S2C Attach;

        public MailCacheItem(string text, AttachmentList_S2C attach)
        {
            Text = text;
            Attach = attach;
        }

        public static readonly MailCacheItem Empty = new MailCacheItem(null, null);
    }

    public class MailCacheList
    {
        /// <summary>
        /// The dictionary is static, so every MailCacheList instance shares it, and Clear or Remove
        /// on any instance affects all of them.
        /// </summary>
        private static Dictionary<long, MailCacheItem> cache_ = new Dictionary<long, MailCacheItem>();
        public void Add(long mailSN, MailCacheItem item)
        {
            cache_[mailSN] = item;
        }

        public bool Get(long mailSN, out MailCacheItem item)
        {
            return cache_.TryGetValue(mailSN, out item);
        }

        public void Clear()
        {
            cache_.Clear();
        }

        public void Remove(System.Predicate<long> pred)
        {
            var removeList = new List<long>(cache_.Count);
            foreach (var key in cache_.Keys)
            {
                if (pred(key))
                    removeList.Add(key);
            }

            foreach (var key in removeList)
            {
                cache_.Remove(key);
            }
        }

        public void Remove(long mailSN)
        {
            cache_.Remove(mailSN);
        }

        /// <summary>
        /// MailCacheItem is immutable, so the entry is replaced by a copy with the same text and
        /// null attachments. An unknown serial does nothing.
        /// </summary>
        public void TakeAttach(long mailSN)
        {
            MailCacheItem mci;
            if (cache_.TryGetValue(mailSN, out mci))
            {
                cache_[mailSN] = new MailCacheItem(mci.Text, null);
            }
        }
    }
}
