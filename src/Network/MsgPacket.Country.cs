/*
 * Builds the country requests the client sends. Each class fixes its request kind in its
 * constructor. The few that carry data add a Set method, or, for the war, one method per war
 * request. All of them write into the single C2SCountry message held through the Packet base.
 */
using System;

// Country requests (COUNTRY, Proto.C2SCountry): subid is a Proto.C2SCountry.Request.
namespace MsgPacket.Country
{
	public abstract class CountryPacket : Packet
	{
		/// <summary>
		/// The subid is written in the constructor, so every object is tagged with its request
		/// before any setter runs; Create and Free are handed to Packet with the COUNTRY kind.
		/// </summary>
		protected CountryPacket(Proto.C2SCountry.Request request)
			: base(Proto.PROTOCAL_TYPE.COUNTRY, Proto.C2SCountry.Create, Proto.C2SCountry.Free)
		{
			Proto.C2SCountry.set_subid(msg_, (int)request);
		}
	}

	/// <summary>
	/// These requests carry nothing but their subid.
	/// </summary>
	public class OfficialList : CountryPacket { public OfficialList() : base(Proto.C2SCountry.Request.OfficialList) { } }
	public class DailyAward : CountryPacket { public DailyAward() : base(Proto.C2SCountry.Request.DailyAward) { } }
	public class SendGift : CountryPacket { public SendGift() : base(Proto.C2SCountry.Request.SendGift) { } }
	public class GetGift : CountryPacket { public GetGift() : base(Proto.C2SCountry.Request.GetGift) { } }
	public class PublishQuest : CountryPacket { public PublishQuest() : base(Proto.C2SCountry.Request.PublishQuest) { } }
	public class KingChangeAttired : CountryPacket { public KingChangeAttired() : base(Proto.C2SCountry.Request.KingChangeAttired) { } }
	public class CandidateList : CountryPacket { public CandidateList() : base(Proto.C2SCountry.Request.CandidateList) { } }
	public class PrestigeRank : CountryPacket { public PrestigeRank() : base(Proto.C2SCountry.Request.PrestigeRank) { } }

	/// <summary>The king declares war on a camp, with his message.</summary>
	public class DeclareWar : CountryPacket
	{
		public DeclareWar() : base(Proto.C2SCountry.Request.DeclareWar) { }

		public void Set(int camp, string message)
		{
			Proto.C2SCountry.set_camp(msg_, camp);
			Proto.C2SCountry.set_message(msg_, message);
		}
	}

	/// <summary>Forbids the player sn (name) to chat.</summary>
	public class DisableChat : CountryPacket
	{
		public DisableChat() : base(Proto.C2SCountry.Request.DisableChat) { }

		public void Set(int sn, string name)
		{
			Proto.C2SCountry.set_sn(msg_, sn);
			Proto.C2SCountry.set_name(msg_, name);
		}
	}

	/// <summary>A vote for the candidate sn; index its entry of the country config's VoteConfig (0 the free vote).</summary>
	public class Vote : CountryPacket
	{
		public Vote() : base(Proto.C2SCountry.Request.Vote) { }

		public void Set(int index, int sn)
		{
			Proto.C2SCountry.set_index(msg_, index);
			Proto.C2SCountry.set_sn(msg_, sn);
		}
	}

	/// <summary>Country-war requests; war_subid is a Proto.C2SCountry.WarRequest.</summary>
	public class CountryWar : CountryPacket
	{
		public CountryWar() : base(Proto.C2SCountry.Request.CountryWar) { }

		/// <summary>
		/// Each public war method sets only war_subid, so calling two of them leaves the last one
		/// in the message.
		/// </summary>
		void War(Proto.C2SCountry.WarRequest request)
		{
			Proto.C2SCountry.set_war_subid(msg_, (int)request);
		}

		public void summary_req() { War(Proto.C2SCountry.WarRequest.Summary); }
		public void enter_req() { War(Proto.C2SCountry.WarRequest.Enter); }
		public void defence_req() { War(Proto.C2SCountry.WarRequest.Defence); }
		public void rank_req() { War(Proto.C2SCountry.WarRequest.Rank); }
		public void log_req() { War(Proto.C2SCountry.WarRequest.Log); }

		/// <summary>Buys the war shop item in slot index.</summary>
		public void buy_item_rep(int index)
		{
			// The shop slot is written after the war subid, and both go in the same message.
			War(Proto.C2SCountry.WarRequest.BuyItem);
			Proto.C2SCountry.set_buy_item(msg_, index);
		}
	}
}
