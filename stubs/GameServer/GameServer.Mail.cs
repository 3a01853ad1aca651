// Stands in for the game server: the mailbox (MAIL, Proto.Mail, action a Proto.Mail.Action), kept
// per role. A role's mailbox is made when it is first asked for (at its first entering, when its
// unread count is sent), with the system's welcome mail carrying WelcomeItems (the client has no
// request to send a mail, so the system is the only sender). Requests and answers, as the client's ProtoProcessor_Mail reads them (error a
// Mail.ErrorCode):
//   Count            mail_count (all mails), readed_count (those read).
//   DigestList       mail_count and a digest per mail (sn, sender, title, send time, read, has
//                    attachment), the newest first.
//   Content (mail_sn[0])
//                    the mail is read: mail_sn, content and its attached items; kMailNotExists.
//   Drop (mail_sn[]) the mails that exist go: mail_sn of those; kMailNotExists when none did.
//   TakeAttachment (mail_sn[])
//                    the items of each mail go into the bag (ITEM_MAIN AddItem per slot filled, as
//                    GameServer.Items.cs sends them) and the mail is read: mail_sn of those mails;
//                    kNoAttachment when none had items, kBagFull when the bag had no room.
//   HasUnread        mail_count = the unread mails; also sent at entering (the HUD's mail badge).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    /// <summary>An item attached to a mail.</summary>
    public class MailItemRecord
    {
        public int RefId { get; set; }
        public int Count { get; set; }
    }

    /// <summary>One mail of a role's mailbox.</summary>
    public class MailRecord
    {
        public long Sn { get; set; }
        public string Sender { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public uint SendTime { get; set; }
        public bool Readed { get; set; }
        public List<MailItemRecord> Items { get; set; } = new List<MailItemRecord>();
    }

    public partial class RoleRecord
    {
        /// <summary>The mailbox; null until it is first asked for (the welcome mail is put in then).</summary>
        public List<MailRecord> Mails { get; set; }
        /// <summary>The last mail serial given out to this role.</summary>
        public int MailSerial { get; set; }
    }

    public partial class GameServer
    {
        const string SystemSender = "系统";
        /// <summary>What the welcome mail carries: (item, count).</summary>
        static readonly int[,] WelcomeItems = { { 1001, 10 } };

        static List<MailRecord> MailboxOf(RoleRecord role)
        {
            if (role.Mails == null)
            {
                role.Mails = new List<MailRecord>();
                MailRecord welcome = new MailRecord
                {
                    // The role's sn and a running number: never 0, which the client reads as none.
                    Sn = ((long)role.Sn << 32) | (uint)++role.MailSerial,
                    Sender = SystemSender,
                    Title = "欢迎",
                    Content = "欢迎来到游戏，" + role.Name + "！",
                    SendTime = ServerState.Now(),
                };
                for (int i = 0; i < WelcomeItems.GetLength(0); i++)
                    welcome.Items.Add(new MailItemRecord { RefId = WelcomeItems[i, 0], Count = WelcomeItems[i, 1] });
                role.Mails.Add(welcome);
            }
            return role.Mails;
        }

        static MailRecord CopyMail(MailRecord mail)
        {
            return new MailRecord
            {
                Sn = mail.Sn, Sender = mail.Sender, Title = mail.Title, Content = mail.Content, SendTime = mail.SendTime,
                Readed = mail.Readed, Items = mail.Items.ConvertAll(i => new MailItemRecord { RefId = i.RefId, Count = i.Count }),
            };
        }

        /// <summary>Count, DigestList or HasUnread of the role's mailbox (HasUnread is also sent at entering).</summary>
        void SendMailbox(Session session, int sn, Proto.Mail.Action action)
        {
            List<MailRecord> mails = state_.ChangeRole(sn, role => MailboxOf(role).ConvertAll(CopyMail));
            if (mails == null)
                return;
            mails.Reverse();
            SendMail(session, action, Mail.ErrorCode.kSuccess, m =>
            {
                int read = mails.FindAll(x => x.Readed).Count;
                Proto.Mail.set_mail_count(m, action == Proto.Mail.Action.HasUnread ? mails.Count - read : mails.Count);
                if (action == Proto.Mail.Action.Count)
                    Proto.Mail.set_readed_count(m, read);
                if (action != Proto.Mail.Action.DigestList)
                    return;
                foreach (MailRecord mail in mails)
                {
                    IntPtr d = Proto.Mail.add_digest(m);
                    Proto.MailDigest.set_sn(d, mail.Sn);
                    Proto.MailDigest.set_sender_name(d, mail.Sender);
                    Proto.MailDigest.set_title(d, mail.Title);
                    Proto.MailDigest.set_send_time(d, mail.SendTime);
                    Proto.MailDigest.set_readed(d, mail.Readed);
                    Proto.MailDigest.set_has_attach(d, mail.Items.Count > 0);
                }
            });
            Log("mail " + action + " of " + sn + ": " + mails.Count + " mails");
        }

        void OnMail(Session session, IntPtr msg)
        {
            Proto.Mail.Action action = Proto.Mail.get_action(msg);
            int sn = session.InGameSn;
            List<long> sns = new List<long>();
            for (int i = 0; i < Proto.Mail.mail_sn_size(msg); i++)
                sns.Add(Proto.Mail.get_mail_sn(msg, i));

            switch (action)
            {
            case Proto.Mail.Action.Count:
            case Proto.Mail.Action.DigestList:
            case Proto.Mail.Action.HasUnread:
                SendMailbox(session, sn, action);
                break;
            case Proto.Mail.Action.Content:
                {
                    long mailSn = sns.Count > 0 ? sns[0] : 0;
                    MailRecord mail = state_.ChangeRole(sn, role =>
                    {
                        MailRecord found = MailboxOf(role).Find(x => x.Sn == mailSn);
                        if (found == null)
                            return null;
                        found.Readed = true;
                        return CopyMail(found);
                    });
                    SendMail(session, action, mail == null ? Mail.ErrorCode.kMailNotExists : Mail.ErrorCode.kSuccess, m =>
                    {
                        if (mail == null)
                            return;
                        Proto.Mail.add_mail_sn(m, mail.Sn);
                        Proto.Mail.set_content(m, mail.Content);
                        foreach (MailItemRecord item in mail.Items)
                        {
                            IntPtr one = Proto.Mail.add_item(m);
                            Proto.Item.set_refid(one, item.RefId);
                            Proto.Item.set_count(one, item.Count);
                        }
                    });
                    Log("mail " + mailSn + " of " + sn + " read: " + (mail == null ? "no such mail" : mail.Items.Count + " items attached"));
                }
                break;
            case Proto.Mail.Action.Drop:
                {
                    List<long> dropped = state_.ChangeRole(sn, role =>
                    {
                        List<long> gone = new List<long>();
                        foreach (long one in sns)
                        {
                            if (MailboxOf(role).RemoveAll(x => x.Sn == one) > 0)
                                gone.Add(one);
                        }
                        return gone;
                    }) ?? new List<long>();
                    SendMail(session, action, dropped.Count == 0 ? Mail.ErrorCode.kMailNotExists : Mail.ErrorCode.kSuccess, m =>
                    {
                        foreach (long one in dropped)
                            Proto.Mail.add_mail_sn(m, one);
                    });
                    Log("dropped " + dropped.Count + " of " + sns.Count + " mails of " + sn);
                }
                break;
            case Proto.Mail.Action.TakeAttachment:
                TakeAttachments(session, sn, sns);
                break;
            default:
                Log("dropped mail " + action + " of " + sn + ": not kept here");
                break;
            }
        }

        void TakeAttachments(Session session, int sn, List<long> sns)
        {
            List<long> taken = new List<long>();
            List<ItemRecord> added = new List<ItemRecord>();
            Mail.ErrorCode error = state_.ChangeRole(sn, role =>
            {
                Mail.ErrorCode result = Mail.ErrorCode.kNoAttachment;
                foreach (long one in sns)
                {
                    MailRecord mail = MailboxOf(role).Find(x => x.Sn == one);
                    if (mail == null || mail.Items.Count == 0)
                        continue;
                    // All the mail's items or none of them.
                    List<ItemRecord> before = role.Bag == null ? null : new List<ItemRecord>(role.Bag);
                    List<ItemRecord> put = new List<ItemRecord>();
                    foreach (MailItemRecord item in mail.Items)
                    {
                        List<ItemRecord> filled = PutInBag(role, item.RefId, item.Count);
                        if (filled == null)
                        {
                            put = null;
                            break;
                        }
                        put.AddRange(filled);
                    }
                    if (put == null)
                    {
                        if (before != null)
                            role.Bag = before;
                        result = Mail.ErrorCode.kBagFull;
                        break;
                    }
                    added.AddRange(put);
                    mail.Items.Clear();
                    mail.Readed = true;
                    taken.Add(one);
                }
                return taken.Count > 0 ? Mail.ErrorCode.kSuccess : result;
            });
            SendAddedItems(session, added);
            NoticeItemsObtained(sn, added, Proto.Log.ItemLog.Type.Mail);
            SendMail(session, Proto.Mail.Action.TakeAttachment, error, m =>
            {
                foreach (long one in taken)
                    Proto.Mail.add_mail_sn(m, one);
            });
            Log("attachments of " + taken.Count + " of " + sns.Count + " mails taken by " + sn + ": " + added.Count + " slots filled (" + error + ")");
        }

        void SendMail(Session session, Proto.Mail.Action action, Mail.ErrorCode error, Action<IntPtr> fill)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.MAIL, Proto.Mail.Create, Proto.Mail.Free, Proto.Mail.Serialize, m =>
            {
                Proto.Mail.set_action(m, action);
                Proto.Mail.set_error(m, (int)error);
                fill(m);
            });
        }
    }
}
