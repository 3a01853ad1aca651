using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State bits of an entity, by bit index; the server sends them with the STATE property and
/// single changes through SetState.
/// </summary>
public enum EntityStateMask
{
	DEAD = 0,
	FIGHT = 1,
	RESTRICT_MOVE = 2,
	TURN_SOUL = 3,
	RESTRICT_ATTACK = 4,
	RESTRICT_SKILL = 5,
	PROTECT = 6,
	PVP_PROTECT = 7,
	RIDING = 8,
	WING = 9,
}

/// <summary>Role properties a model follows, by property id (PropertyType), plus the deputy-weapon slot.</summary>
public enum CreatureProperty
{
	Occupation = 100,
	Level = PropertyType.LEVEL,
	Ride = PropertyType.HORSE_APPRID,
	Wing = PropertyType.WING_APPRID,
	Equip_Magic = PropertyType.GODWEAPON_APPRID,
	Equip_Deputy_Weapon = 101,
}

/// <summary>Role properties the property panel follows, by property id (PropertyType).</summary>
public enum CreatureStateDefine
{
	SM_LEVEL = PropertyType.LEVEL,
	SM_EXP = PropertyType.EXP,
	SM_CAMP = PropertyType.CAMP,
	SM_HP = PropertyType.HP,
	SM_MAXHP = PropertyType.MAX_HP,
	SM_ATK = PropertyType.NORMAL_ATK,
	SM_DEF = PropertyType.NORMAL_DEF,
	SM_HIT = PropertyType.HIT_VALUE,
	SM_DODGE = PropertyType.DODGE_VALUE,
	SM_CRIT = PropertyType.CRIT_VALUE,
	SM_CRITAVOID = PropertyType.CRIT_AVOID_VALUE,
	SM_WINDATT = PropertyType.WIND_ATK,
	SM_FIREATT = PropertyType.FIRE_ATK,
	SM_THUNDERATT = PropertyType.THUNDER_ATK,
	SM_WINDDEF = PropertyType.WIND_DEF,
	SM_FIREDEF = PropertyType.FIRE_DEF,
	SM_THUNDERDEF = PropertyType.THUNDER_DEF,
	SM_FIGHTVALUE = PropertyType.FIGHT_VALUE,
	SM_HONOR = PropertyType.HONOUR_POINT,
	SM_TITLE = PropertyType.TITLE,
}

/// <summary>Role attributes windows follow, by property id.</summary>
public enum RoleAttributeType
{
	ATTR_CAMP = PropertyType.CAMP,
	ATTR_COMBAT = PropertyType.FIGHT_VALUE,
}

public enum ENU_BASE_ATTR
{
	LEVEL = PropertyType.LEVEL,
}

public enum RoleValueType
{
	VALUE_TYPE_VIP_GIFT_COUNT = PropertyType.VIP_GIFT_CNT,
}

/// <summary>
/// The client's copy of one role (main player, other player, monster, NPC): its properties by
/// id with change handlers, its state bits, equipment, buffs and movement, and the events a
/// model (RoleObject) follows.
/// </summary>
public class ClientRole
{
	/// <summary>Property ids by the names the HUD uses (the same ids as PropertyType).</summary>
	public enum Property
	{
		IF_bmask0_Icon = PropertyType.VIP_LEVEL,
		II_Level = PropertyType.LEVEL,
		BP_Exp = PropertyType.EXP,
		BP_Money = PropertyType.MONEY,
		II_Camp = PropertyType.CAMP,
		BI_HpNow = PropertyType.HP,
		BI_HpMax = PropertyType.MAX_HP,
		II_FightValue = PropertyType.FIGHT_VALUE,
		II_HpBottleNum = PropertyType.HP_BOTTLE,
		BP_Honor = PropertyType.HONOUR_POINT,
		BI_Vip_Time = PropertyType.IS_VIPEXPIRED,
		II_OfficalPosition = PropertyType.OFFICIALPOSITION,
		II_MilitaryOrder = PropertyType.MILITARY_ORDERS,
		II_KillCombo = PropertyType.KILL_COMBO,
	}

	public const int BASE_CAN_ADDVALUE = PropertyType.ACCUMULATE_PAY;
	public const int BASE_ONLYONE_PAYED = PropertyType.LIMITED_PAY;

	/// <summary>Model ids of the three occupations (0, 1, 2).</summary>
	static readonly int[] DefaultApprid = { 10004, 10006, 10005 };

	// roles in the scene, by sn
	static readonly Dictionary<int, ClientRole> roles_ = new Dictionary<int, ClientRole>();

	readonly int entityType_;
	readonly int[] properties_ = new int[PropertyType.MAX_PROPERTY + 1];
	readonly Dictionary<int, Action<ClientRole, int, object>> propertyHandlers_ = new Dictionary<int, Action<ClientRole, int, object>>();
	readonly List<ClientBuff> buffs_ = new List<ClientBuff>();
	uint state_;
	int sn_;
	string name_ = string.Empty;
	int occupation_;
	int groupSn_ = -1;

	public ClientItem[] Equip = new ClientItem[ItemKind3.MAX_EQUIP + 1];

	/// <summary>Role reference id (monsters, NPCs); players use their model id.</summary>
	public int RefId;

	public float X;
	public float Z;
	public float dest_x;
	public float dest_z;
	/// <summary>Unit move direction.</summary>
	public int MoveX;
	public int MoveZ;
	/// <summary>Facing sent with the last move.</summary>
	public float frontage_x;
	public float frontage_z = 1f;
	public float Speed;

	public event Action<int> OnSyncEquipEvent;
	public event Action<int> EquipQulityChangeEvent;
	public event Action<bool> OnWingEvent;
	public event Action<bool> OnHorseEvent;
	public event Action<bool> OnEnterSoul;
	public event Action<bool> UpdateList;
	public event Action<bool> EnterFightEvent;
	public event Action<ClientRole, bool> DeathStateChanged;
	public event Action<float> OnEventMove;
	public event Action<float, float> OnEventMoveDone;
	public event Action<float, float, Proto.SyncEvent.Position.TeleportType> OnEventTeleport;
	public event Action<IntPtr> OnEventCastSkill;
	public event Action<IntPtr> OnEventOpenBox;
	public event Action<IntPtr> OnEventBreakTrap;
	public event Action<ClientRole, ClientBuff> BuffAdded;
	public event Action<ClientRole, ClientBuff> BuffRemoved;

	public ClientRole(Proto.EntityType type)
		: this((int)type)
	{
	}

	public ClientRole(int type)
	{
		entityType_ = type;
	}

	#region registry
	/// <summary>Every role in the scene.</summary>
	public static ClientRole[] All()
	{
		ClientRole[] all = new ClientRole[roles_.Count];
		roles_.Values.CopyTo(all, 0);
		return all;
	}

	public static ClientRole Find(int sn)
	{
		ClientRole cr;
		roles_.TryGetValue(sn, out cr);
		return cr;
	}

	/// <summary>Puts the role in the scene list (a newer role with the same sn replaces it).</summary>
	public static void Add(ClientRole cr)
	{
		roles_[cr.Sn] = cr;
	}

	public static void Remove(ClientRole cr)
	{
		ClientRole cur;
		if (roles_.TryGetValue(cr.Sn, out cur) && cur == cr)
			roles_.Remove(cr.Sn);
	}
	#endregion

	#region kind
	public int EntityType { get { return entityType_; } }
	public bool IsMainPlayer() { return this is MainPlayer; }
	public bool IsPlayer { get { return IsMainPlayer() || entityType_ == (int)Proto.EntityType.PLAYER; } }
	public bool IsMonster { get { return entityType_ == (int)Proto.EntityType.MONSTER; } }
	public bool IsNpc { get { return entityType_ == (int)Proto.EntityType.NPC; } }
	/// <summary>An NPC that gives or takes quests; set by whoever creates the role.</summary>
	public bool IsQuestNpc { get; set; }
	/// <summary>Monsters with no move speed stay where they stand.</summary>
	public bool IsNeverMove { get { return !IsPlayer && Speed <= 0f; } }

	/// <summary>A player's row is its occupation's at its level (Global.player_property); other roles', their RefId's.</summary>
	public RoleReference RoleRef
	{
		get
		{
			if (!IsPlayer)
				return Global.role_mgr.GetReference(RefId);
			bool inRange = occupation_ >= 0 && occupation_ < Global.player_property.GetLength(0) && Level >= 0 && Level < Global.player_property.GetLength(1);
			return inRange ? Global.player_property[occupation_, Level] : null;
		}
	}

	public string GameObjectName { get { return (IsPlayer ? "player_" : "role_") + Sn; } }
	#endregion

	#region properties
	public int GetProperty(int type)
	{
		if (type < 0 || type >= properties_.Length)
			return 0;
		return properties_[type];
	}

	/// <summary>Stores a property and, if it changed, calls its handlers with the old value.</summary>
	public void SetProperty(int type, int value)
	{
		if (type < 0 || type >= properties_.Length)
			return;
		int old = properties_[type];
		if (old == value)
			return;
		properties_[type] = value;
		RaisePropertyChanged(type, old);
		if (type == PropertyType.LEVEL && value > old)
			OnLevelUp(value);
	}

	protected void RaisePropertyChanged(int type, object oldValue)
	{
		Action<ClientRole, int, object> h;
		if (propertyHandlers_.TryGetValue(type, out h) && h != null)
			h(this, type, oldValue);
	}

	/// <summary>A property value from the server.</summary>
	public void SyncProperty(int type, int value)
	{
		OnPropertySync(type, value);
	}

	protected virtual void OnPropertySync(int type, int value)
	{
		if (type == PropertyType.STATE)
		{
			SetStateMask((uint)value);
			return;
		}
		if (type == PropertyType.CAMP)
			Camp = value;
		else
			SetProperty(type, value);
		switch (type)
		{
		case PropertyType.HORSE_APPRID:
			if (OnHorseEvent != null) OnHorseEvent(value != 0);
			break;
		case PropertyType.WING_APPRID:
			if (OnWingEvent != null) OnWingEvent(value != 0);
			break;
		}
	}

	public virtual void OnLevelUp(int level)
	{
	}

	public void RegBasePropertyHandler(Action<ClientRole, int, object> handler, params int[] types)
	{
		foreach (int t in types)
		{
			Action<ClientRole, int, object> h;
			propertyHandlers_.TryGetValue(t, out h);
			propertyHandlers_[t] = h + handler;
		}
	}

	public void UnregBasePropertyHandler(Action<ClientRole, int, object> handler, params int[] types)
	{
		foreach (int t in types)
		{
			Action<ClientRole, int, object> h;
			if (!propertyHandlers_.TryGetValue(t, out h))
				continue;
			h -= handler;
			if (h == null)
				propertyHandlers_.Remove(t);
			else
				propertyHandlers_[t] = h;
		}
	}

	public int Sn { get { return sn_; } set { sn_ = value; } }
	public string Name { get { return name_; } set { name_ = value ?? string.Empty; } }

	public int Occupation
	{
		get { return occupation_; }
		set
		{
			if (occupation_ == value) return;
			int old = occupation_;
			occupation_ = value;
			RaisePropertyChanged((int)CreatureProperty.Occupation, old);
		}
	}

	public int Level { get { return GetProperty(PropertyType.LEVEL); } set { SetProperty(PropertyType.LEVEL, value); } }
	public virtual int Camp { get { return GetProperty(PropertyType.CAMP); } set { SetProperty(PropertyType.CAMP, value); } }
	public virtual int GroupSn { get { return groupSn_; } set { groupSn_ = value; } }
	public int Apprid { get { return GetProperty(PropertyType.APPRID); } set { SetProperty(PropertyType.APPRID, value); } }
	public int Hp { get { return GetProperty(PropertyType.HP); } set { SetProperty(PropertyType.HP, value); } }
	public int MaxHp { get { return GetProperty(PropertyType.MAX_HP); } set { SetProperty(PropertyType.MAX_HP, value); } }
	public int FightValue { get { return GetProperty(PropertyType.FIGHT_VALUE); } }
	public int AtkSpeed { get { return GetProperty(PropertyType.ATK_SPEED); } }
	public int RideApprid { get { return GetProperty(PropertyType.HORSE_APPRID); } }
	public int wing_apprid { get { return GetProperty(PropertyType.WING_APPRID); } }
	public int MagicWeaponAppridID { get { return GetProperty(PropertyType.GODWEAPON_APPRID); } }
	public int official_position { get { return GetProperty(PropertyType.OFFICIALPOSITION); } }
	public bool IsKing { get { return MiscCountryConfig.IsKing(official_position); } }
	public bool IsCivy { get { return official_position == 0; } }
	public bool IsRidingState { get { return RideApprid != 0; } }
	public bool IsWingState { get { return wing_apprid != 0; } }
	public bool IsInGroup() { return GroupSn != -1; }

	/// <summary>The model id of the occupation.</summary>
	public int GetDefaultAppid()
	{
		if (occupation_ >= 0 && occupation_ < DefaultApprid.Length)
			return DefaultApprid[occupation_];
		return DefaultApprid[0];
	}

	/// <summary>The model to show: the role's own, else the occupation's.</summary>
	public int GetClientApprid()
	{
		int id = Apprid;
		if (id != 0)
			return id;
		return IsPlayer ? GetDefaultAppid() : RefId;
	}

	/// <summary>Level of the god-weapon look: the last two digits of its model id.</summary>
	public int GetMagicWeaponAppridLevel()
	{
		return MagicWeaponAppridID % 100;
	}

	public static string CampUIname(int camp)
	{
		return "camp_" + camp;
	}

	public static string HeadUIname(int occupation)
	{
		return "head_" + occupation;
	}
	#endregion

	#region state
	public bool IsState(EntityStateMask s) { return (state_ & (1u << (int)s)) != 0; }

	/// <summary>One state bit from the server.</summary>
	public void SetState(int stateValue, bool added)
	{
		uint bit = 1u << stateValue;
		bool has = (state_ & bit) != 0;
		if (has == added)
			return;
		if (added) state_ |= bit; else state_ &= ~bit;
		OnStateChanged(stateValue, added);
	}

	/// <summary>The whole state mask: every bit that changes is reported.</summary>
	public void SetStateMask(uint mask)
	{
		for (int i = 0; i < 32; ++i)
		{
			bool now = (mask & (1u << i)) != 0;
			SetState(i, now);
		}
	}

	protected virtual void OnStateChanged(int stateValue, bool added)
	{
		switch (stateValue)
		{
		case (int)EntityStateMask.DEAD:
			if (DeathStateChanged != null) DeathStateChanged(this, added);
			break;
		case (int)EntityStateMask.TURN_SOUL:
			if (OnEnterSoul != null) OnEnterSoul(added);
			break;
		}
	}

	public bool StateDead { get { return IsState(EntityStateMask.DEAD); } }
	public bool StateInFight { get { return IsState(EntityStateMask.FIGHT); } }
	public bool StateSoul { get { return IsState(EntityStateMask.TURN_SOUL); } }
	public bool StateAttack { get { return !StateDead && !IsState(EntityStateMask.RESTRICT_ATTACK); } }
	public bool StateSkill { get { return !StateDead && !IsState(EntityStateMask.RESTRICT_SKILL); } }
	public bool IsSoulMode() { return StateSoul; }
	public bool InProtectMode() { return IsState(EntityStateMask.PROTECT); }
	public bool PvpProtectMode() { return IsState(EntityStateMask.PVP_PROTECT); }

	public bool CanActionNow_Skill() { return !StateDead; }
	public bool CanActionNow_Equip() { return !StateDead && !StateInFight; }
	public bool CanActionNow_Quest() { return !StateDead; }

	protected void RaiseEnterFightEvent(bool enter)
	{
		if (EnterFightEvent != null) EnterFightEvent(enter);
	}

	protected void RaiseUpdateList(bool update)
	{
		if (UpdateList != null) UpdateList(update);
	}

	/// <summary>Same camp, or either side is the main player's own role.</summary>
	public static bool IsFriendlyCamp(ClientRole a, ClientRole b)
	{
		if (a == null || b == null) return false;
		return a == b || a.Camp == b.Camp;
	}

	/// <summary>Both have a camp and they differ.</summary>
	public static bool IsEnemyCamp(ClientRole a, ClientRole b)
	{
		if (a == null || b == null || a == b) return false;
		return a.Camp != 0 && b.Camp != 0 && a.Camp != b.Camp;
	}
	#endregion

	#region equipment
	/// <summary>Tells the model an equipment slot changed.</summary>
	public void SyncEquipEvent(int pos)
	{
		if (OnSyncEquipEvent != null) OnSyncEquipEvent(pos);
	}

	public void DoSyncEquipEvent(int pos)
	{
		SyncEquipEvent(pos);
	}

	protected void OnEquipQulityChanged(int pos)
	{
		if (EquipQulityChangeEvent != null) EquipQulityChangeEvent(pos);
	}

	/// <summary>An equipment change from the server.</summary>
	public void SyncEquip(IntPtr ptr)
	{
		OnSyncEquip(ptr);
	}

	/// <summary>Other roles send only looks: each listed part is re-shown.</summary>
	protected virtual void OnSyncEquip(IntPtr ptr)
	{
		int n = Proto.SyncEvent.Equip.part_size(ptr);
		for (int i = 0; i < n; ++i)
			SyncEquipEvent(Proto.SyncEvent.Equip.get_part(ptr, i));
	}
	#endregion

	#region buffs
	public void AddBuff(ClientBuff buff)
	{
		buffs_.Add(buff);
		if (BuffAdded != null) BuffAdded(this, buff);
	}

	public void RemoveBuff(int refid)
	{
		for (int i = buffs_.Count - 1; i >= 0; --i)
		{
			if (buffs_[i].refid != refid) continue;
			ClientBuff b = buffs_[i];
			buffs_.RemoveAt(i);
			if (BuffRemoved != null) BuffRemoved(this, b);
		}
	}

	public bool HasBuff(int refid)
	{
		foreach (ClientBuff b in buffs_)
			if (b.refid == refid) return true;
		return false;
	}

	/// <summary>Calls f for each buff in order until it returns false.</summary>
	public void ForeachBuff(Func<ClientBuff, bool> f)
	{
		foreach (ClientBuff b in buffs_.ToArray())
			if (!f(b)) break;
	}

	/// <summary>Shows every buff's effect again (after the model is rebuilt).</summary>
	public void resetBuffEffect()
	{
		foreach (ClientBuff b in buffs_.ToArray())
			if (BuffAdded != null) BuffAdded(this, b);
	}

	/// <summary>Takes every buff's effect off the model; the buffs stay.</summary>
	public void RemoveAllBuffEffect()
	{
		foreach (ClientBuff b in buffs_.ToArray())
			if (BuffRemoved != null) BuffRemoved(this, b);
	}
	#endregion

	#region movement
	public Vector3 Forward_FromMoveData { get { return new Vector3(frontage_x, 0f, frontage_z); } }

	/// <summary>A move from the server: position, destination, direction and speed.</summary>
	public void MoveTo(float x, float z, float destX, float destZ, float speed)
	{
		X = x; Z = z; dest_x = destX; dest_z = destZ; Speed = speed;
		float dx = destX - x, dz = destZ - z;
		float len = (float)Math.Sqrt(dx * dx + dz * dz);
		MoveX = Math.Sign(dx); MoveZ = Math.Sign(dz);
		if (len > 0f)
		{
			frontage_x = dx / len; frontage_z = dz / len;
		}
		if (OnEventMove != null) OnEventMove(speed);
	}

	public void MoveDone(float x, float z)
	{
		X = x; Z = z; dest_x = x; dest_z = z;
		if (OnEventMoveDone != null) OnEventMoveDone(x, z);
	}

	public void Teleport(float x, float z, Proto.SyncEvent.Position.TeleportType type)
	{
		X = x; Z = z; dest_x = x; dest_z = z;
		if (OnEventTeleport != null) OnEventTeleport(x, z, type);
	}

	public void CastSkill(IntPtr ptr) { if (OnEventCastSkill != null) OnEventCastSkill(ptr); }
	#endregion
}
