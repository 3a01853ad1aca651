using System;
using System.Collections.Generic;

/// <summary>
/// The last player looked at: SendQuery asks the server, OnQueryResult fills the one instance
/// from the answer (a Proto.PlayerInfo) and raises QueryResult.
/// </summary>
public class QueryPlayer
{
	/// <summary>Soul slots: slot 0 is the main soul.</summary>
	public const int SOUL_COUNT = 5;
	/// <summary>Share (percent) of a subsoul's fight value when its deploy is unknown.</summary>
	public const int SUBSOUL_RATE = 5;

	static readonly QueryPlayer instance_ = new QueryPlayer();

	/// <summary>Raised after an answer is read.</summary>
	public static event Action<QueryPlayer> QueryResult;

	public int sn_;
	public string name_ = string.Empty;
	public int level_;
	public int camp_;
	public int occupation_;
	public int fightvalue;
	public int honor;
	public int title;
	public string groupName_ = string.Empty;
	public int hp_;
	public int maxHp_;
	public int attack_;
	public int def_;
	public int hit_;
	public int dodge_;
	public int crit_;
	public int critvoid_;
	public int windattack_;
	public int winddef_;
	public int fireattack_;
	public int firedef_;
	public int thuderattack_;
	public int thuderdef_;
	public ClientItem[] Equip = new ClientItem[ItemKind3.MAX_EQUIP + 1];
	/// <summary>Null when the answer has no horse (LookPlayerUI then hides the mount tab).</summary>
	public ClientHorse horse;
	readonly Soul[] souls_ = new Soul[SOUL_COUNT];
	/// <summary>Deploy rate (percent) by deploy position.</summary>
	readonly Dictionary<int, int> deployRate_ = new Dictionary<int, int>();

	public static QueryPlayer GetInstance()
	{
		return instance_;
	}

	/// <summary>Asks the server for a player's data.</summary>
	public static void SendQuery(int sn)
	{
		using (MsgPacket.QueryPlayerInfo msg = new MsgPacket.QueryPlayerInfo())
		{
			msg.SetSn(sn);
			msg.Send();
		}
	}

	/// <summary>The server's answer: fills the instance and tells the windows.</summary>
	public static void OnQueryResult(IntPtr playerInfo)
	{
		if (playerInfo == IntPtr.Zero)
			return;
		instance_.Read(playerInfo);
		if (QueryResult != null)
			QueryResult(instance_);
	}

	void Read(IntPtr p)
	{
		sn_ = Proto.PlayerInfo.get_sn(p);
		name_ = Proto.PlayerInfo.get_name(p) ?? string.Empty;
		level_ = Proto.PlayerInfo.get_level(p);
		camp_ = Proto.PlayerInfo.get_camp(p);
		occupation_ = Proto.PlayerInfo.get_occupation(p);
		fightvalue = Proto.PlayerInfo.get_fightvalue(p);
		honor = Proto.PlayerInfo.get_honor(p);
		title = Proto.PlayerInfo.get_title(p);
		groupName_ = Proto.PlayerInfo.get_group_name(p) ?? string.Empty;
		hp_ = Proto.PlayerInfo.get_hp(p);
		maxHp_ = Proto.PlayerInfo.get_maxhp(p);
		attack_ = Proto.PlayerInfo.get_normalattack(p);
		def_ = Proto.PlayerInfo.get_normaldef(p);
		hit_ = Proto.PlayerInfo.get_normalhit(p);
		dodge_ = Proto.PlayerInfo.get_normaldodge(p);
		crit_ = Proto.PlayerInfo.get_normalcrit(p);
		critvoid_ = Proto.PlayerInfo.get_normalcritvoid(p);
		windattack_ = Proto.PlayerInfo.get_windattack(p);
		winddef_ = Proto.PlayerInfo.get_winddef(p);
		fireattack_ = Proto.PlayerInfo.get_fireattack(p);
		firedef_ = Proto.PlayerInfo.get_firedef(p);
		thuderattack_ = Proto.PlayerInfo.get_thuderattack(p);
		thuderdef_ = Proto.PlayerInfo.get_thuderdef(p);

		ClientItem.ReadItemArray(Proto.PlayerInfo.has_equip(p) ? Proto.PlayerInfo.get_equip(p) : IntPtr.Zero, Equip, null);

		horse = Proto.PlayerInfo.has_horse(p) ? new ClientHorse() : null;
		if (horse != null)
			horse.ReadFromProto(Proto.PlayerInfo.get_horse(p));

		for (int i = 0; i < souls_.Length; ++i)
			souls_[i] = null;
		if (Proto.PlayerInfo.has_soul(p))
		{
			IntPtr arr = Proto.PlayerInfo.get_soul(p);
			int n = Proto.SoulArray.index_size(arr);
			for (int i = 0; i < n; ++i)
			{
				int index = Proto.SoulArray.get_index(arr, i);
				if (index < 0 || index >= souls_.Length)
					continue;
				IntPtr sp = Proto.SoulArray.get_soul(arr, i);
				Soul soul = Soul.Create(Proto.Soul.get_refid(sp));
				if (soul == null)
					continue;
				soul.ReadFromProto(sp);
				souls_[index] = soul;
			}
		}

		deployRate_.Clear();
		if (Proto.PlayerInfo.has_deloy(p))
		{
			IntPtr arr = Proto.PlayerInfo.get_deloy(p);
			int n = Proto.DeployArray.deploys_size(arr);
			for (int i = 0; i < n; ++i)
			{
				SoulDeploy d = SoulDeploy.ReadFromProto(Proto.DeployArray.get_deploys(arr, i));
				if (d != null)
					deployRate_[d.pos] = d.PropAddRate;
			}
		}
	}

	/// <summary>Model id of the looked-at player's horse.</summary>
	public int horseApprId { get { return horse.horseApprId; } }

	public int ProcessHorseFightValue()
	{
		return horse.ProcessHorseFightValue();
	}

	public Soul GetSoul(int index)
	{
		return index >= 0 && index < souls_.Length ? souls_[index] : null;
	}

	public Soul MainSoul { get { return souls_[0]; } }

	public bool hasSoul()
	{
		return MainSoul != null;
	}

	/// <summary>
	/// The main soul in full, each subsoul at its deploy's rate (SUBSOUL_RATE percent when not
	/// deployed), as for the main player.
	/// </summary>
	public float GetTotalSoulFightValue()
	{
		float total = 0f;
		for (int i = 0; i < souls_.Length; ++i)
		{
			Soul soul = souls_[i];
			if (soul == null)
				continue;
			if (i == 0)
			{
				total += soul.FightValue;
				continue;
			}
			int rate;
			if (!deployRate_.TryGetValue(soul.BindDeploy, out rate))
				rate = SUBSOUL_RATE;
			total += (int)((float)soul.FightValue * ((float)rate / 100f));
		}
		return total;
	}
}
