/*
 * Builds the client's group requests. Every class here shares one Proto.Group message under the
 * GROUP protocol, created and freed through GroupPacket's base constructor, and differs only in
 * the subid it writes and the fields its setters fill. Most classes fix the request in their
 * constructor. GroupGodFeteMsg, GroupTreeMsg and GroupPrayMsg instead use the parameterless
 * constructor and pick the request in a method, so one of those methods must run before Send.
 * Several requests reuse one field (player_sn, req_group_sn, req_notice, param), whose meaning
 * then depends on the subid sent with it.
 */
using System;

namespace MsgPacket
{
	/// <summary>Group requests (GROUP, Proto.Group): subid is a Proto.Group.Request.</summary>
	public abstract class GroupPacket : Packet
	{
		/// <summary>
		/// Creates the message but writes no subid. Only subclasses that choose their request later
		/// through SetRequest use this constructor directly.
		/// </summary>
		protected GroupPacket()
			: base(Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free) { }

		protected GroupPacket(Proto.Group.Request request)
			: this()
		{
			// Runs after this() has created the message, because SetRequest writes into msg_ and
			// needs the handle to exist.
			SetRequest(request);
		}

		/// <summary>
		/// Writes the request kind as an int subid. A second call overwrites the first, so the last
		/// request set is the one sent.
		/// </summary>
		protected void SetRequest(Proto.Group.Request request)
		{
			Proto.Group.set_subid(msg_, (int)request);
		}
	}

	/// <summary>One page of the group list, optionally only the groups the player can join.</summary>
	public class GroupListRequest : GroupPacket
	{
		public GroupListRequest() : base(Proto.Group.Request.QueryGroupList) { }
		public void setPageIndex(int page) { Proto.Group.set_page_index(msg_, page); }
		/// <summary>
		/// Passing false leaves the list unfiltered. Both this field and the page index are written
		/// only if their setter is called.
		/// </summary>
		public void setIsOnlyCanJoin(bool only) { Proto.Group.set_only_can_join(msg_, only); }
	}

	public class CreateGroupMsg : GroupPacket
	{
		public CreateGroupMsg() : base(Proto.Group.Request.CreateGroup) { }
		/// <summary>
		/// setNoice writes req_notice, the same field GroupChangeNoice.SetNoice fills. Here it
		/// carries the notice of the group being created.
		/// </summary>
		public void setName(string name) { Proto.Group.set_req_name(msg_, name); }
		public void setNoice(string notice) { Proto.Group.set_req_notice(msg_, notice); }
	}

	public class GroupRequestListMsg : GroupPacket { public GroupRequestListMsg() : base(Proto.Group.Request.RequestList) { } }

	/// <summary>Accepts (flag true) or refuses the join request of playerSn.</summary>
	public class GroupRequestProcess : GroupPacket
	{
		public GroupRequestProcess() : base(Proto.Group.Request.RequestProcess) { }
		/// <summary>
		/// player_sn names the applicant here. GroupKickMember and GroupAppointment write the same
		/// field for the member they act on.
		/// </summary>
		public void setPlayerSn(int sn) { Proto.Group.set_player_sn(msg_, sn); }
		public void setFlag(bool flag) { Proto.Group.set_flag(msg_, flag); }
	}

	public class JoinGroup : GroupPacket
	{
		public JoinGroup() : base(Proto.Group.Request.Join) { }
		/// <summary>
		/// req_group_sn is shared with GroupInviteAgreeMessage, where it names the group whose
		/// invitation is accepted.
		/// </summary>
		public void setGroupSn(int groupSn) { Proto.Group.set_req_group_sn(msg_, groupSn); }
	}

	public class UpgradeGroup : GroupPacket { public UpgradeGroup() : base(Proto.Group.Request.Levelup) { } }

	public class GroupContribution : GroupPacket
	{
		public GroupContribution() : base(Proto.Group.Request.Contribution) { }
		/// <summary>
		/// The contribution type enum is sent as its int value, and setMoney fills money alongside
		/// it.
		/// </summary>
		public void setType(Proto.Group.GroupContribution.Type type) { Proto.Group.set_contribution_type(msg_, (int)type); }
		public void setMoney(int money) { Proto.Group.set_money(msg_, money); }
	}

	public class ExitGroupMessage : GroupPacket { public ExitGroupMessage() : base(Proto.Group.Request.Exit) { } }

	public class GroupKickMember : GroupPacket
	{
		public GroupKickMember() : base(Proto.Group.Request.KickMember) { }
		public void setSn(int sn) { Proto.Group.set_player_sn(msg_, sn); }
	}

	public class GroupChangeNoice : GroupPacket
	{
		public GroupChangeNoice() : base(Proto.Group.Request.ChangeNotice) { }
		public void SetNoice(string notice) { Proto.Group.set_req_notice(msg_, notice); }
	}

	/// <summary>Gives the member sn the member type.</summary>
	public class GroupAppointment : GroupPacket
	{
		public GroupAppointment() : base(Proto.Group.Request.Appointment) { }
		public void setSn(int sn) { Proto.Group.set_player_sn(msg_, sn); }
		/// <summary>
		/// appoint_type takes a raw int, not an enum, and is written unchanged with no range check.
		/// </summary>
		public void setType(int type) { Proto.Group.set_appoint_type(msg_, type); }
	}

	public class GroupWalfare : GroupPacket { public GroupWalfare() : base(Proto.Group.Request.Weal) { } }

	public class OpenGroupActivity : GroupPacket
	{
		public OpenGroupActivity() : base(Proto.Group.Request.OpenAct) { }
		public void SetID(int actId) { Proto.Group.set_act_id(msg_, actId); }
	}

	public class GroupInviteMessage : GroupPacket
	{
		public GroupInviteMessage() : base(Proto.Group.Request.Invite) { }
		public void SetTargetSn(int sn) { Proto.Group.set_target_sn(msg_, sn); }
	}

	public class GroupInviteAgreeMessage : GroupPacket
	{
		public GroupInviteAgreeMessage() : base(Proto.Group.Request.InviteAgree) { }
		public void SetGroupSn(int groupSn) { Proto.Group.set_req_group_sn(msg_, groupSn); }
	}

	public class GroupInviteRefuseMessage : GroupPacket { public GroupInviteRefuseMessage() : base(Proto.Group.Request.InviteRefuse) { } }

	/// <summary>The group god fete: open it, fete at one altar, or take the blessing of a fete count.</summary>
	public class GroupGodFeteMsg : GroupPacket
	{
		/// <summary>
		/// A GroupGodFeteMsg has no request until one of these methods runs. OpenFete writes only
		/// the subid.
		/// </summary>
		public void OpenFete() { SetRequest(Proto.Group.Request.GodFeteOpen); }

		public void BeginFete(int actIndex)
		{
			SetRequest(Proto.Group.Request.GodFeteBegin);
			// param carries the altar index for GodFeteBegin, and GetBlessing reuses it for a fete
			// count. For example, BeginFete(2) then GetBlessing(5) on one packet leaves subid
			// GodFeteBlessing and param 5.
			Proto.Group.set_param(msg_, actIndex);
		}

		public void GetBlessing(int fetedCount)
		{
			SetRequest(Proto.Group.Request.GodFeteBlessing);
			Proto.Group.set_param(msg_, fetedCount);
		}
	}

	/// <summary>The group city tree: water it, harvest it, or harvest it paying ingots.</summary>
	public class GroupTreeMsg : GroupPacket
	{
		/// <summary>
		/// Each method writes only the subid. A GroupTreeMsg carries no other field, so the three
		/// requests differ only in kind.
		/// </summary>
		public void WaterTree() { SetRequest(Proto.Group.Request.TreeWater); }
		public void Harvest() { SetRequest(Proto.Group.Request.TreeHarvest); }
		public void AmountHarvest() { SetRequest(Proto.Group.Request.TreeAmountHarvest); }
	}

	/// <summary>Group prayer: ask for its state, or pray at one target.</summary>
	public class GroupPrayMsg : GroupPacket
	{
		public void GetRequest() { SetRequest(Proto.Group.Request.PrayInfo); }

		public void PrayRequest(int targetIndex)
		{
			SetRequest(Proto.Group.Request.Pray);
			// The target index goes into param, the field the god fete requests also use. PrayInfo
			// writes no param.
			Proto.Group.set_param(msg_, targetIndex);
		}
	}
}
