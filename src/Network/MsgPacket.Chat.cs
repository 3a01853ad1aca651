using System;

// The chat packets (CHAT, Proto.Chat) and the activity requests of the activity hub (ACTIVITY,
// Proto.C2SActivity); see MsgPacket.cs.
namespace MsgPacket
{
	#region chat (CHAT, Proto.Chat)
	public abstract class ChatPacket : Packet
	{
		protected ChatPacket(Proto.Chat.Action action)
			: base(Proto.PROTOCAL_TYPE.CHAT, Proto.Chat.Create, Proto.Chat.Free)
		{
			Proto.Chat.set_subid(msg_, (int)action);
		}
	}

	/// <summary>A line said on a channel; a private line names its receiver.</summary>
	public class ChatMessage : ChatPacket
	{
		public ChatMessage(int channel)
			: base(Proto.Chat.Action.Message)
		{
			Proto.Chat.set_channel(msg_, channel);
		}

		public void SetContent(string content) { Proto.Chat.set_content(msg_, content); }
		public void SetChannelType(int channelType) { Proto.Chat.set_channel_type(msg_, channelType); }
		public void SetReceiverName(string name) { Proto.Chat.set_receiver_name(msg_, name ?? string.Empty); }
	}

	/// <summary>A GM command for the server.</summary>
	public class GMCommand : ChatPacket
	{
		public GMCommand() : base(Proto.Chat.Action.GMCommand) { }
		public void SetCommand(string command) { Proto.Chat.set_content(msg_, command); }
	}

	/// <summary>Asks to see a player's item; the answer (EquipInfo) brings the button type back.</summary>
	public class QueryEquip : ChatPacket
	{
		public QueryEquip() : base(Proto.Chat.Action.EquipInfo) { }

		public void Set(int playerSn, long itemSn, int buttonType)
		{
			Proto.Chat.set_receiver_sn(msg_, playerSn);
			Proto.Chat.set_item_sn(msg_, itemSn);
			Proto.Chat.set_button_type(msg_, buttonType);
		}
	}
	#endregion

	#region activity hub requests (ACTIVITY, Proto.C2SActivity)
	/// <summary>Heads off the provender cart of the player named.</summary>
	public class InterceptProvender : ActivityPacket
	{
		public InterceptProvender() : base(Proto.C2SActivity.Request.InterceptProvender) { }
		public void SetName(string playerName) { Proto.C2SActivity.set_name(msg_, playerName); }
	}

	/// <summary>Takes the online gift of a step.</summary>
	public class OnlineGiftMsg : ActivityPacket
	{
		public OnlineGiftMsg() : base(Proto.C2SActivity.Request.OnlineGift) { }
		public void SetIndex(int index) { Proto.C2SActivity.set_index(msg_, index); }
	}

	/// <summary>Buys a level fund of a type, or (award) takes the fund's awards reached.</summary>
	public class LevelFundMsg : ActivityPacket
	{
		public LevelFundMsg(bool award)
			: base(award ? Proto.C2SActivity.Request.LevelFundAward : Proto.C2SActivity.Request.LevelFundBuy) { }
		public void SetType(int type) { Proto.C2SActivity.set_type(msg_, type); }
	}

	/// <summary>Takes the award of a step of ingots spent.</summary>
	public class ConsumeIngotAwardMsg : ActivityPacket
	{
		public ConsumeIngotAwardMsg() : base(Proto.C2SActivity.Request.ConsumeIngotAward) { }
		public void SetIndex(int index) { Proto.C2SActivity.set_index(msg_, index); }
	}
	#endregion
}
