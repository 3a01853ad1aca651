/// <summary>
/// The activity requests' packets. Needs MsgPacket.InterceptProvender, MsgPacket.OnlineGiftMsg,
/// MsgPacket.LevelFundMsg and MsgPacket.ConsumeIngotAwardMsg.
/// </summary>
public partial class ActivityData
{
    /// <summary>
    /// Each method builds one packet, sets its single field, sends it, and the using block disposes
    /// the packet right after Send returns.
    /// </summary>
    partial void SendHeadOff(string playerName)
    {
        using (MsgPacket.InterceptProvender p = new MsgPacket.InterceptProvender())
        {
            p.SetName(playerName);
            p.Send();
        }
    }

    partial void SendOnlineGift(int index)
    {
        using (MsgPacket.OnlineGiftMsg p = new MsgPacket.OnlineGiftMsg())
        {
            p.SetIndex(index);
            p.Send();
        }
    }

    partial void SendLevelFund(int type, bool award)
    {
        // award goes through the constructor and type through a setter, so both reach the server
        // in the same LevelFundMsg.
        using (MsgPacket.LevelFundMsg p = new MsgPacket.LevelFundMsg(award))
        {
            p.SetType(type);
            p.Send();
        }
    }

    partial void SendConsumeIngot(int index)
    {
        using (MsgPacket.ConsumeIngotAwardMsg p = new MsgPacket.ConsumeIngotAwardMsg())
        {
            p.SetIndex(index);
            p.Send();
        }
    }
}
