using System.Collections.Generic;
using Xunit;

public class RolesTests
{
	[Fact]
	public void CoolDownManager_UnsetIdReadsZeroCD_SetIdCountsDown_ResetEndsIt()
	{
		CoolDownManager cds = new CoolDownManager();
		Assert.Same(CoolDownManager.ZeroCD, cds[7]);
		Assert.Equal(0, cds[7].remain);

		cds[7] = new CDObject(5000);
		Assert.Equal(5000, cds[7].total);
		Assert.InRange(cds[7].remain, 1, 5000);
		Assert.Equal(5, cds[7].remainSecond);
		Assert.Single(cds);

		cds[7].Reset();
		Assert.Equal(0, cds[7].remain);
	}

	[Fact]
	public void BitMask_SetsAndResetsInRange_IgnoresOutOfRange()
	{
		BitMask mask = new BitMask(7);
		mask.Set(0, true);
		mask.Set(6, true);
		mask.Set(7, true);
		mask.Set(-1, true);
		Assert.True(mask.IsSet(0));
		Assert.True(mask.IsSet(6));
		Assert.False(mask.IsSet(7));
		Assert.False(mask.IsSet(3));
		mask.Reset();
		Assert.False(mask.IsSet(0));
	}

	[Fact]
	public void ClientItem_DynamicBindFlag_AndCloneKeepsOwnAttributes()
	{
		ClientItem item = new ClientItem();
		item.count = 3;
		Assert.False(item.IsBinded());
		item.SetFlag(ItemDynamicFlagType.ITEM_BIND);
		Assert.True(item.IsBinded());

		item.randomAttribute[0] = 11;
		ClientItem copy = ClientItem.Clone(item);
		copy.randomAttribute[0] = 22;
		copy.count = 1;
		Assert.Equal(11, item.randomAttribute[0]);
		Assert.Equal(3, item.count);
		Assert.True(copy.IsBinded());
		Assert.Null(ClientItem.Clone(null));
	}

	[Fact]
	public void ClientRole_PropertyHandlersGetOldValue_AndDeadStateRaisesEvent()
	{
		ClientRole cr = new ClientRole(0);
		List<object> olds = new List<object>();
		System.Action<ClientRole, int, object> h = (r, type, old) => olds.Add(old);
		cr.RegBasePropertyHandler(h, (int)ClientRole.Property.BI_HpNow);

		cr.SyncProperty(PropertyType.HP, 50);
		cr.SyncProperty(PropertyType.HP, 50);   // unchanged: no call
		cr.SyncProperty(PropertyType.HP, 20);
		Assert.Equal(new object[] { 0, 50 }, olds.ToArray());
		Assert.Equal(20, cr.Hp);

		cr.UnregBasePropertyHandler(h, (int)ClientRole.Property.BI_HpNow);
		cr.Hp = 5;
		Assert.Equal(2, olds.Count);

		bool? dead = null;
		cr.DeathStateChanged += (r, d) => dead = d;
		cr.SetState((int)EntityStateMask.DEAD, true);
		Assert.True(dead);
		Assert.True(cr.StateDead);
		Assert.False(cr.StateAttack);
	}

	[Fact]
	public void BaseObject_LaterPartTakesItsSlot_AndDisposedObjectReadsFalse()
	{
		G9ZModel.RoleConfig cfg = new G9ZModel.RoleConfig();
		cfg.ApprId = 10004;
		BaseObject bo = new BaseObject(cfg);
		Assert.True(bo);
		Assert.True(bo.Active);
		bo.optimized = true;
		Assert.False(bo.Active);

		G9ZModel.Equip body = new G9ZModel.Equip();
		G9ZModel.Equip.ModelConfig left = new G9ZModel.Equip.ModelConfig { Mask = 1 };
		G9ZModel.Equip.ModelConfig right = new G9ZModel.Equip.ModelConfig { Mask = 2 };
		G9ZModel.Equip.ModelConfig right2 = new G9ZModel.Equip.ModelConfig { Mask = 2 };
		body.Models = new[] { left, right };
		G9ZModel.Equip weapon = new G9ZModel.Equip();
		weapon.Models = new[] { right2 };
		Dictionary<int, G9ZModel.Equip.ModelConfig> parts = null;
		bo.AddModelConfig(body, ref parts);
		bo.AddModelConfig(weapon, ref parts);
		bo.AddModelConfig(null, ref parts);
		Assert.Equal(2, parts.Count);
		Assert.Same(left, parts[1]);
		Assert.Same(right2, parts[2]);

		bo.Dispose();
		Assert.False(bo);
		Assert.True(bo.Disposed);
		Assert.False(new BaseObject(null));
	}

	[Fact]
	public void QueryPlayer_AnswerFillsTheInstance_AndRaisesQueryResult()
	{
		System.IntPtr msg = Proto.PlayerInfo.Create();
		Proto.PlayerInfo.set_sn(msg, 77);
		Proto.PlayerInfo.set_name(msg, "looked");
		Proto.PlayerInfo.set_level(msg, 31);
		Proto.PlayerInfo.set_maxhp(msg, 900);
		Proto.PlayerInfo.set_hp(msg, 450);
		Proto.PlayerInfo.set_honor(msg, 12);
		QueryPlayer got = null;
		System.Action<QueryPlayer> h = q => got = q;
		QueryPlayer.QueryResult += h;
		try
		{
			QueryPlayer.OnQueryResult(msg);
		}
		finally
		{
			QueryPlayer.QueryResult -= h;
			Proto.PlayerInfo.Free(msg);
		}
		Assert.Same(QueryPlayer.GetInstance(), got);
		Assert.Equal("looked", got.name_);
		Assert.Equal(31, got.level_);
		Assert.Equal(450, got.hp_);
		Assert.Equal(900, got.maxHp_);
		Assert.Equal(12, got.honor);
		Assert.False(got.hasSoul());
		Assert.Equal(0f, got.GetTotalSoulFightValue());
		Assert.All(got.Equip, e => Assert.Null(e));
	}
}
