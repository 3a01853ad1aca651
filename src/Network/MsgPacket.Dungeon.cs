/*
 * Builds the dungeon and team-dungeon requests. DungeonPacket holds one C2SDungeon message and
 * writes its subid either in the constructor or later through SetRequest. Most classes fix their
 * request at construction and add setters for the fields it carries. WorldBoss and
 * PalaceTreasureMsg use the bare constructor and pick their request when a method is called, so
 * one class covers two requests. TeamDungeon is not a DungeonPacket: it uses its own message kind
 * and takes its subid from the caller.
 */
using System;

namespace MsgPacket
{
	#region dungeons, arenas and activity maps (DUNGEON, Proto.C2SDungeon)
	/// <summary>Dungeon requests (DUNGEON, Proto.C2SDungeon): subid is a Proto.C2SDungeon.Request.</summary>
	public abstract class DungeonPacket : Packet
	{
		/// <summary>
		/// Leaves subid unwritten; only the subclasses that call SetRequest themselves rely on this
		/// constructor.
		/// </summary>
		protected DungeonPacket()
			: base(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free) { }

		/// <summary>
		/// this() runs first, so the message exists before SetRequest writes into it.
		/// </summary>
		protected DungeonPacket(Proto.C2SDungeon.Request request)
			: this()
		{
			SetRequest(request);
		}

		/// <summary>
		/// May be called more than once; the last request written stays.
		/// </summary>
		protected void SetRequest(Proto.C2SDungeon.Request request)
		{
			Proto.C2SDungeon.set_subid(msg_, (int)request);
		}
	}

	/// <summary>
	/// Requests carrying nothing but their subid.
	/// </summary>
	public class BloodyBattle : DungeonPacket { public BloodyBattle() : base(Proto.C2SDungeon.Request.BloodyBattle) { } }
	public class JumpFirstDungeon : DungeonPacket { public JumpFirstDungeon() : base(Proto.C2SDungeon.Request.JumpFirstDungeon) { } }
	public class WarlordsData : DungeonPacket { public WarlordsData() : base(Proto.C2SDungeon.Request.WarlordsData) { } }
	public class WarlordsRank : DungeonPacket { public WarlordsRank() : base(Proto.C2SDungeon.Request.WarlordsRank) { } }
	public class GroupDungeon : DungeonPacket { public GroupDungeon() : base(Proto.C2SDungeon.Request.GroupDungeon) { } }
	public class GroupTerritoryInfo : DungeonPacket { public GroupTerritoryInfo() : base(Proto.C2SDungeon.Request.GroupTerritoryInfo) { } }
	public class GroupTerritoryAward : DungeonPacket { public GroupTerritoryAward() : base(Proto.C2SDungeon.Request.GroupTerritoryAward) { } }
	public class GroupTerritoryRank : DungeonPacket { public GroupTerritoryRank() : base(Proto.C2SDungeon.Request.GroupTerritoryRank) { } }
	public class AresTowerSelfRank : DungeonPacket { public AresTowerSelfRank() : base(Proto.C2SDungeon.Request.AresTowerSelfRank) { } }
	public class AresTowerRankList : DungeonPacket { public AresTowerRankList() : base(Proto.C2SDungeon.Request.AresTowerRankList) { } }
	public class ImperialContestSummary : DungeonPacket { public ImperialContestSummary() : base(Proto.C2SDungeon.Request.ImperialContestSummary) { } }
	public class ImperialContestMedalDaily : DungeonPacket { public ImperialContestMedalDaily() : base(Proto.C2SDungeon.Request.ImperialContestMedalDaily) { } }
	public class ImperialContestMedalWeek : DungeonPacket { public ImperialContestMedalWeek() : base(Proto.C2SDungeon.Request.ImperialContestMedalWeek) { } }
	public class ImperialContestTryoutRank : DungeonPacket { public ImperialContestTryoutRank() : base(Proto.C2SDungeon.Request.ImperialContestTryoutRank) { } }
	public class ImperialContestKnockout : DungeonPacket { public ImperialContestKnockout() : base(Proto.C2SDungeon.Request.ImperialContestKnockout) { } }
	public class ImperialContestEnter : DungeonPacket { public ImperialContestEnter() : base(Proto.C2SDungeon.Request.ImperialContestEnter) { } }
	public class ExitDungeon : DungeonPacket { public ExitDungeon() : base(Proto.C2SDungeon.Request.ExitDungeon) { } }
	public class BattleFieldMatch : DungeonPacket { public BattleFieldMatch() : base(Proto.C2SDungeon.Request.BattleFieldMatch) { } }
	public class BattleFieldMatchCancel : DungeonPacket { public BattleFieldMatchCancel() : base(Proto.C2SDungeon.Request.BattleFieldMatchCancel) { } }
	public class OfflineArenaInfo : DungeonPacket { public OfflineArenaInfo() : base(Proto.C2SDungeon.Request.OfflineArenaInfo) { } }
	public class OfflineArenaGetAward : DungeonPacket { public OfflineArenaGetAward() : base(Proto.C2SDungeon.Request.OfflineArenaGetAward) { } }
	public class OfflineArenaRank : DungeonPacket { public OfflineArenaRank() : base(Proto.C2SDungeon.Request.OfflineArenaRank) { } }
	public class OnlineHook : DungeonPacket { public OnlineHook() : base(Proto.C2SDungeon.Request.OnlineHook) { } }

	/// <summary>Turns a card after a dungeon; a VIP turns the paid one.</summary>
	public class DungeonTurnCard : DungeonPacket
	{
		public DungeonTurnCard() : base(Proto.C2SDungeon.Request.DungeonTurnCard) { }
		/// <summary>
		/// The flag is written only when SetIsVip is called.
		/// </summary>
		public void SetIsVip(bool isVip) { Proto.C2SDungeon.set_is_vip(msg_, isVip); }
	}

	public class WarlordsEnter : DungeonPacket
	{
		public WarlordsEnter() : base(Proto.C2SDungeon.Request.WarlordsEnter) { }
		/// <summary>
		/// WarlordsEnter and EnterDungeon fill dungeon_id, while EnterGroupTerritory below uses id
		/// instead.
		/// </summary>
		public void SetDungeonId(int dungeonId) { Proto.C2SDungeon.set_dungeon_id(msg_, dungeonId); }
	}

	public class EnterGroupTerritory : DungeonPacket
	{
		public EnterGroupTerritory() : base(Proto.C2SDungeon.Request.EnterGroupTerritory) { }
		public void SetId(int id) { Proto.C2SDungeon.set_id(msg_, id); }
	}

	/// <summary>Revives on the spot using the item in bag slot index.</summary>
	public class Relive : DungeonPacket
	{
		public Relive() : base(Proto.C2SDungeon.Request.Relive) { }
		public void SetItemIndex(int index) { Proto.C2SDungeon.set_item_index(msg_, index); }
	}

	public class EchoOtherReliveInvite : DungeonPacket
	{
		public EchoOtherReliveInvite() : base(Proto.C2SDungeon.Request.EchoOtherReliveInvite) { }
		public void SetAccept(bool accept) { Proto.C2SDungeon.set_accept(msg_, accept); }
	}

	public class EnterDungeon : DungeonPacket
	{
		public EnterDungeon() : base(Proto.C2SDungeon.Request.EnterDungeon) { }
		/// <summary>
		/// The dungeon id and the NPC sn are set by separate calls; the request itself is already
		/// fixed by the constructor.
		/// </summary>
		public void SetDungeon(int dungeonId) { Proto.C2SDungeon.set_dungeon_id(msg_, dungeonId); }
		public void SetNpcSn(int npcSn) { Proto.C2SDungeon.set_npc_sn(msg_, npcSn); }
	}

	public class WipeDungeon : DungeonPacket
	{
		public WipeDungeon() : base(Proto.C2SDungeon.Request.WipeDungeon) { }
		public void SetDungeon(int dungeonId) { Proto.C2SDungeon.set_dungeon_id(msg_, dungeonId); }
		/// <summary>
		/// The wipe count goes with the dungeon id; the immediate wipe below takes the id alone.
		/// </summary>
		public void SetWipeCount(int count) { Proto.C2SDungeon.set_wipe_count(msg_, count); }
	}

	public class ImmediateWipeDungeon : DungeonPacket
	{
		public ImmediateWipeDungeon() : base(Proto.C2SDungeon.Request.ImmediateWipeDungeon) { }
		public void SetDungeon(int dungeonId) { Proto.C2SDungeon.set_dungeon_id(msg_, dungeonId); }
	}

	/// <summary>Refuses the team-dungeon invitation of the team owner.</summary>
	public class RefuseInvite : DungeonPacket
	{
		public RefuseInvite() : base(Proto.C2SDungeon.Request.RefuseInvite) { }
		public void SetOwnerSn(int ownerSn) { Proto.C2SDungeon.set_owner_sn(msg_, ownerSn); }
	}

	public class BuyAndUseItemInKingDefence : DungeonPacket
	{
		public BuyAndUseItemInKingDefence() : base(Proto.C2SDungeon.Request.BuyAndUseItemInKingDefence) { }
		/// <summary>
		/// The item slot travels in the same item_index field that Relive uses.
		/// </summary>
		public void SetItemIndex(int index) { Proto.C2SDungeon.set_item_index(msg_, index); }
	}

	public class WorldBoss : DungeonPacket
	{
		/// <summary>
		/// Nothing in this class sets subid until Enter or RequetRanklist is called, and a later
		/// call replaces the earlier request.
		/// </summary>
		public void Enter() { SetRequest(Proto.C2SDungeon.Request.WorldBossEnter); }
		public void RequetRanklist() { SetRequest(Proto.C2SDungeon.Request.WorldBossRankList); }
	}

	/// <summary>Challenges the player sn holding the offline-arena rank targetRank.</summary>
	public class OfflineArenaFight : DungeonPacket
	{
		public OfflineArenaFight() : base(Proto.C2SDungeon.Request.OfflineArenaFight) { }
		public void SetTargetSn(int sn) { Proto.C2SDungeon.set_target_sn(msg_, sn); }
		/// <summary>
		/// The sn and the rank are set by separate calls and go in together with the fight request.
		/// </summary>
		public void setTargetRank(int rank) { Proto.C2SDungeon.set_target_rank(msg_, rank); }
	}

	public class PalaceTreasureMsg : DungeonPacket
	{
		/// <summary>
		/// Until this or Pick is called, the message has no subid set by this class.
		/// </summary>
		public void RequestDungeon() { SetRequest(Proto.C2SDungeon.Request.PalaceTreasureDungeon); }
		/// <summary>An item picked in the game (SlideBottleOper), for the bag.</summary>
		public void Pick(int itemRefId, int count) { RequestDungeon(); Proto.C2SDungeon.set_id(msg_, itemRefId); Proto.C2SDungeon.set_count(msg_, count); }
	}

	public class RidngAloneSelfRank : DungeonPacket
	{
		public RidngAloneSelfRank() : base(Proto.C2SDungeon.Request.RidingAloneSelfRank) { }
		/// <summary>
		/// type is the same field the rank-list request below fills.
		/// </summary>
		public void setType(int type) { Proto.C2SDungeon.set_type(msg_, type); }
	}

	public class RidngAloneRankList : DungeonPacket
	{
		public RidngAloneRankList() : base(Proto.C2SDungeon.Request.RidingAloneRankList) { }
		public void setType(int type) { Proto.C2SDungeon.set_type(msg_, type); }
	}
	#endregion

	#region team dungeons (TEAM_DUNGEON, Proto.TeamDungeon)
	/// <summary>One team-dungeon request; subid is the Proto.TeamDungeon.ClientMessageType given.</summary>
	public class TeamDungeon : Packet
	{
		/// <summary>
		/// The subid is whatever type the caller gives, passed to set_subid without the int cast
		/// the other packets use.
		/// </summary>
		public TeamDungeon(Proto.TeamDungeon.ClientMessageType type)
			: base(Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free)
		{
			Proto.TeamDungeon.set_subid(msg_, type);
		}

		/// <summary>
		/// Each setter writes one field of the single message; a caller sets only the fields its
		/// request needs.
		/// </summary>
		public void SetDungeonRef(int dungeonRef) { Proto.TeamDungeon.set_dungeon_ref(msg_, dungeonRef); }
		public void SetTargetSn(int sn) { Proto.TeamDungeon.set_target_sn(msg_, sn); }
		public void SetIndex(int index) { Proto.TeamDungeon.set_index(msg_, index); }
		public void SetPassword(string password) { Proto.TeamDungeon.set_password(msg_, password); }
		public void SetReady(bool ready) { Proto.TeamDungeon.set_ready(msg_, ready); }
		public void SetNpcSn(int npcSn) { Proto.TeamDungeon.set_npc_sn(msg_, npcSn); }
	}
	#endregion
}
