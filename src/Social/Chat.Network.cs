using System;

/// <summary>
/// Chat and the server: the CHAT messages (a line on a channel, or the item a player asked for)
/// and the packets that say a line, a GM command or ask for an item. Needs the Proto.Chat binding
/// and the MsgPacket.ChatMessage, MsgPacket.GMCommand and MsgPacket.QueryEquip packets.
/// </summary>
public partial class Chat
{
    partial void RegisterHandlers()
    {
        NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.CHAT, OnChatProto);
    }

    /// <summary>A CHAT message from the server.</summary>
    public void OnChatProto(IntPtr ptr)
    {
        switch ((Proto.Chat.Action)Proto.Chat.get_subid(ptr))
        {
        case Proto.Chat.Action.Message:
            {
                MaintainChat chat = new MaintainChat();
                chat.channelType = Proto.Chat.get_channel(ptr);
                chat.content = Proto.Chat.get_content(ptr);
                chat.senderSN = Proto.Chat.get_sender_sn(ptr);
                chat.senderName = Proto.Chat.get_sender_name(ptr);
                chat.senderCamp = Proto.Chat.get_sender_camp(ptr);
                chat.vipLevel = Proto.Chat.get_vip_level(ptr);
                chat.isVip = chat.vipLevel > 0;
                chat.receiverSn = Proto.Chat.get_receiver_sn(ptr);
                chat.receiverName = Proto.Chat.get_receiver_name(ptr);
                Receive(chat);
            }
            break;
        case Proto.Chat.Action.EquipInfo:
            ReceiveEquip(Proto.Chat.get_sender_sn(ptr), ClientItem.Create(Proto.Chat.get_item(ptr)), Proto.Chat.get_button_type(ptr));
            break;
        }
    }

    partial void SendChatPacket(int channel, string content, int channelType, string receiverName)
    {
        using (MsgPacket.ChatMessage p = new MsgPacket.ChatMessage(channel))
        {
            p.SetContent(content);
            p.SetChannelType(channelType);
            p.SetReceiverName(receiverName);
            p.Send();
        }
    }

    partial void SendGMPacket(string command)
    {
        using (MsgPacket.GMCommand p = new MsgPacket.GMCommand())
        {
            p.SetCommand(command);
            p.Send();
        }
    }

    partial void SendEquipPacket(int playerSn, long itemSn, int buttonType)
    {
        using (MsgPacket.QueryEquip p = new MsgPacket.QueryEquip())
        {
            p.Set(playerSn, itemSn, buttonType);
            p.Send();
        }
    }
}
