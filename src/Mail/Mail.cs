using System;
using System.Collections.Generic;

// The mailbox as the client keeps it (MainPlayer's mail part, ProtoProcessor_Mail): the result of a
// mail request, one mail of the mailbox list, and the items attached to a mail read.
namespace Mail
{
    /// <summary>The result of a mail request (Proto.Mail error), with the prompt shown for it.</summary>
    public enum ErrorCode
    {
        [Describe("成功")]
        kSuccess = 0,
        [Describe("内部错误")]
        kInternalError = 1,
        [Describe("邮件不存在")]
        kMailNotExists = 2,
        [Describe("邮件已过期")]
        kMailExpired = 3,
        [Describe("邮件没有附件")]
        kNoAttachment = 4,
        [Describe("背包已满")]
        kBagFull = 5,
    }

    public static class ErrorCodeToString
    {
        public static string Execute(ErrorCode ec)
        {
            return EnumDescribe<ErrorCode>.Get(ec).Name;
        }
    }

    /// <summary>One mail of the mailbox list, read from a Proto.MailDigest.</summary>
    public class Digest
    {
        public readonly long SN;
        public readonly string SenderName;
        public readonly string Title;
        /// <summary>When the mail was sent (server time).</summary>
        public readonly uint SendTime;
        public bool Readed;
        public bool HasAttach;

        public Digest(IntPtr digest)
        {
            SN = Proto.MailDigest.get_sn(digest);
            SenderName = Proto.MailDigest.get_sender_name(digest);
            Title = Proto.MailDigest.get_title(digest);
            SendTime = Proto.MailDigest.get_send_time(digest);
            Readed = Proto.MailDigest.get_readed(digest);
            HasAttach = Proto.MailDigest.get_has_attach(digest);
        }

        /// <summary>The attachment was taken.</summary>
        public void ClearAttach()
        {
            HasAttach = false;
        }
    }

    /// <summary>The items attached to a mail, as the server sent them with its content.</summary>
    public class AttachmentList_S2C
    {
        public readonly List<ClientItem> Items;

        public AttachmentList_S2C(List<ClientItem> items)
        {
            Items = items;
        }

        public int Count
        {
            get { return Items.Count; }
        }
    }
}
