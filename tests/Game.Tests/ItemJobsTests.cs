using System;
using System.IO;
using GameServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Item, equipment and horse jobs through the game's own code against the game server's stand-in,
/// run in this process: the role carries the starter items (5 and 3 potions 1001, a sword 2001).
/// </summary>
[Collection("PlayerLoop")]
public class ItemJobsTests
{
	/// <summary>The shipped tables (res/table), loaded as the start-up loads them; enters with a new role.</summary>
	static GameServer Enter(string account, string roleName)
	{
		// The tables must be loaded before entering. The tests read prices, recipes and factors
		// from Global.config and the managers.
		ConfigTests.LoadShipped();
		GameServer server = ServerJobsTests.EnterGame(account, roleName);
		// Slot 2 holds the sword. Once it is set, the bag has arrived.
		Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Bag[2] != null), "no bag after entering");
		return server;
	}

	[Fact]
	public void AQualityUpRaisesTheSwordFromItsTableQuality_WithoutMaterialItFails()
	{
		try
		{
			using (Enter("quality-tester", "Zhangfei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.Equal(2, mp.Bag[2].quality);
				// The first quality-up names no material. Only the second, which names slot 1,
				// takes a potion (3 to 2) and raises the sword's quality from 2 to 3.
				mp.SendQualityLevelUp(2, 0, new int[0]);
				mp.SendQualityLevelUp(2, 0, new[] { 1 });
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[1].count == 2), "no material was taken");
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2].quality == 3), "the sword's quality did not rise one from its table's");

				// Entering again rebuilds the main player from the server's data, so quality 3
				// afterwards shows the server kept it.
				ServerJobsTests.EnterAgain();
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Bag[2] != null), "no bag after entering again");
				Assert.Equal(3, MainPlayer.Instance.Bag[2].quality);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void BuyingGridsGrowsTheBagForTheConfiguredPrice_TooLittleAmountIsRefused()
	{
		try
		{
			using (Enter("grids-tester", "Xuhuang"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The wait needs the amount, which grids are paid with, to have come in.
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.amount > 0), "no amount");
				QuickBuyGrids price = Global.config.quick_buygrids_config;
				int size = mp.bagSize, amount = mp.amount;
				// Each pass buys BagBuyCount grids for BagBuyCount × BagBuyPrice while the amount
				// covers it, and tracks the expected size and amount. For example, with a count of
				// 5 and a price of 2, each pass adds 5 grids and takes 10.
				while (mp.amount >= price.BagBuyCount * price.BagBuyPrice)
				{
					Assert.Equal(ErrorCodes.NONE, mp.QuickBuyGrids(BagType.BAG));
					size += price.BagBuyCount;
					amount -= price.BagBuyCount * price.BagBuyPrice;
					Assert.True(LoginTests.PumpUntil(() => mp.bagSize == size && mp.amount == amount), "the bag did not grow for its price");
				}
				// The bag must have grown past 30. With the amount now below one step's price, the
				// next buy returns the money error code.
				Assert.True(size > 30);
				Assert.Equal(ErrorCodes.MONEY_NOT_ENOUGH_CANNOT_UNLUCKGRIDS, mp.QuickBuyGrids(BagType.BAG));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AMapBoxGivesItsItems_ALockedOneNeedsItsKey()
	{
		try
		{
			using (Enter("box-tester", "Xuchu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Box 3200 is open and puts two potions 1001 into slot 3. Box 3201 needs an item
				// the role does not carry, so its pickup returns PICKUP_NEED_ITEM.
				Assert.Equal(ErrorCodes.NONE, mp.Pickup(Box(3200)));
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[3] != null), "the box gave nothing");
				Assert.Equal(1001, mp.Bag[3].refid);
				Assert.Equal(2, mp.Bag[3].count);
				Assert.Equal(ErrorCodes.PICKUP_NEED_ITEM, mp.Pickup(Box(3201)));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void ThreePotionsCompoundIntoABigOne_ItBreaksBackIntoThree_TooFewAreRefused()
	{
		try
		{
			using (Enter("compound-tester", "Dianwei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(mp.CanCompound(mp.Bag[0]));
				// The recipe takes three potions: slot 1's three become one big potion 3201, and
				// slot 0 keeps its five.
				Compound(Proto.Product.ItemCompound.Type.Compound, 1001, 5);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[1] != null && mp.Bag[1].refid == 3201), "no big potion made");
				Assert.Equal(1, mp.Bag[1].count);
				Assert.Equal(5, mp.Bag[0].count);

				Assert.True(mp.CanDeCompound(mp.Bag[1]));
				// Six potions are asked for while only five remain, so that compound is refused.
				// The big potion then breaks back into three potions in slot 1.
				Compound(Proto.Product.ItemCompound.Type.Compound, 1001, 6);
				Compound(Proto.Product.ItemCompound.Type.DeCompound, 3201, 1);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[1] != null && mp.Bag[1].refid == 1001), "the big potion was not broken down");
				Assert.Equal(3, mp.Bag[1].count);
				Assert.Equal(5, mp.Bag[0].count);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void PotionsAreHpBottlesAndTheSwordAWeapon_TheBottleWindowCountsThePotions()
	{
		GameObject go = new GameObject("bloodBottle");
		try
		{
			using (Enter("kind-tester", "Ganning"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Potions 1001 and the big potion 3201 share one IK3 kind; the sword has the
				// weapon kind.
				Assert.Equal("血瓶道具", ItemKindDisplay.GetItemKind3Name(mp.BagGetByRefid(1001).reference.IK3));
				Assert.Equal("血瓶道具", ItemKindDisplay.GetItemKind3Name(Global.item_mgr.GetReference(3201).IK3));
				Assert.Equal("武器", ItemKindDisplay.GetItemKind3Name(mp.BagGetByRefid(2001).reference.IK3));

				// The object stays inactive while the component and its labels are attached. The
				// window's start-up therefore runs only on SetActive(true), after its fields are
				// set.
				go.SetActive(false);
				bloodBottle window = go.AddComponent<bloodBottle>();
				window.HpBottleCountone = new GameObject("one").AddComponent<UILabel>();
				window.HpBottleCountten = new GameObject("ten").AddComponent<UILabel>();
				window.HpBottlePriceone = new GameObject("price one").AddComponent<UILabel>();
				window.HpBottlePriceten = new GameObject("price ten").AddComponent<UILabel>();
				window.blooditemCount = new GameObject("count").AddComponent<UILabel>();
				window.disButton = new GameObject("use").AddComponent<DisAbleButton>();
				go.SetActive(true);
				// The count label shows 8, the starter potions 5 + 3.
				Assert.Equal(string.Format(ErrorCodes.GetText(ErrorCodes.Bag_count), 8), window.blooditemCount.text);
			}
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void SoulStonesAreListedForCompounding_TwoMakeASoulOfTheRecipe()
	{
		try
		{
			using (Enter("stone-tester", "Taishici"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The temple's free draw, a paid one and ten: six soul stones 3401.
				mp.ExtractSoul(0);
				mp.ExtractSoul(0);
				mp.ExtractSoul(10);
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(3401) == 6), "no soul stones drawn");
				ClientItem stone = mp.BagGetByRefid(3401);
				// The kind the compound window and the bag tip's compound button take.
				Assert.Equal((int)eItemKind.IK_MMEVIL, stone.reference.IK2);
				Assert.True(mp.CanCompound(stone));
				// Two stones make one soul 4001, so the six stones drop to four.
				int souls = mp.BagGetAvailableCount(4001);
				Compound(Proto.Product.ItemCompound.Type.Compound, 3401, 2);
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(4001) == souls + 1), "the stones made no soul");
				Assert.Equal(4, mp.BagGetAvailableCount(3401));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AHorseEquipmentLevelAddsItsFactorTimesThePiece_TheWindowNamesItsLook()
	{
		try
		{
			using (Enter("horse-equip-tester", "Madai"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The money the piece's next level costs: the quest 5001's award.
				mp.RequestQuestAccept(2001, 5001);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5001) != null), "the quest was not accepted");
				mp.RequestQuestSubmit(2001, 5001);
				Assert.True(LoginTests.PumpUntil(() => mp.Money == 100), "no quest money");
				HorseProperty before = mp.horse.GetAllProperty();
				int level = mp.horse.GetEquipLevel(0);
				mp.SendEquipEnchance(0);
				Assert.True(LoginTests.PumpUntil(() => mp.horse.GetEquipLevel(0) == level + 1), "the saddle did not rise");
				// The properties the horse window shows: misc_conf row 15's factors of the level times horse_equips' first piece.
				MiscConfig[] factors = Global.misc_mgr.GetMiscReference(15).misc_conf;
				HorseProperty piece = Global.config.horse_equips.equips[0];
				HorseProperty after = mp.horse.GetAllProperty();
				// Each property rises by the piece's value times the growth of that level's
				// factor. For example, a piece max_hp of 50 with p1 going from 1 to 2 adds 50.
				Assert.Equal(before.max_hp + piece.max_hp * (factors[level + 1].p1 - factors[level].p1), after.max_hp);
				Assert.Equal(before.atk + piece.atk * (factors[level + 1].p2 - factors[level].p2), after.atk);
				Assert.True(after.max_hp > before.max_hp);
				string name = null, icon = null, effect = null;
				// The show row the window takes for the new level is equip1[1], and its equip_name
				// is the name given back.
				Assert.True(MiscHorse.GetHorseEquipShowConfig(0, level + 1, ref name, ref icon, ref effect));
				Assert.Equal(Global.config.horse_equip_show.equip1[1].equip_name, name);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AFullSetOfEquipmentIsAnnouncedWithItsHiddenAttrsTier()
	{
		ConfigTests.LoadShipped();
		// Runs offline: the main player has zero handles and no server, and its equipment is set
		// directly.
		MainPlayer mp = MainPlayer.Create(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
		try
		{
			// Every part but the costume worn, of quality 2 (the second tier needs a star more).
			for (int part = 0; part < mp.Equip.Length; part++)
			{
				if (part == Pos.CLOTH)
					continue;
				mp.Equip[part] = ClientItem.Create(3202, 1);
				mp.Equip[part].quality = 2;
			}
			HiddenAttr[] tiers = Global.config.hidden_attr_config.attrs;
			Assert.Equal(0, mp.GetHiddenPropertyIndex());
			// The prompt for tier 0 is the add-prompt text filled with the green word and that
			// tier's AddPercent.
			Assert.Equal(ErrorCodes.GetTextFormat(ErrorCodes.EQUIP_ALL_PROPERTY_ADD_PROMPT, ErrorCodes.GetText(ErrorCodes.EQUIP_ALL_PROPERTY_ADD_GREEN), tiers[0].AddPercent),
				GlobalFun.getHiddenChangedPrompt(mp.GetHiddenPropertyIndex()));
			// A star on every worn piece lifts the set to tiers[1].
			foreach (ClientItem piece in mp.Equip)
				if (piece != null)
					piece.stars = 1;
			Assert.Same(tiers[1], mp.GetHiddenProperty());
		}
		finally
		{
			// Release drops the player created above, so later tests find no main player.
			MainPlayer.Release();
		}
	}

	[Fact]
	public void ASoulStoneGotIsPushedByItemPush_ASoulIsNot()
	{
		GameObject hud = new GameObject("MianFaceUI"), push = new GameObject("push");
		// isInGame is saved here and restored in finally, so the flag set below does not carry
		// into other tests.
		bool inGame = GameManager.isInGame;
		try
		{
			using (Enter("push-tester", "Lingtong"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The HUD's item push, as the game has it while in the game.
				hud.SetActive(false);
				push.SetActive(false);
				MianFaceUI.instance_ = hud.AddComponent<MianFaceUI>();
				MianFaceUI.instance_.pushClientItemUI = push.AddComponent<PushClientItemUI>();
				MianFaceUI.instance_.pushClientItemUI.NameLabel = new GameObject("name").AddComponent<UILabel>();
				GameManager.isInGame = true;
				// InfoPushSystem.Init runs only after the HUD and the flag are in place; Remove in
				// finally undoes it.
				InfoPushSystem.Init();
				// The temple's free draw gives a soul (not in item_push), the next a soul stone (in it).
				mp.ExtractSoul(0);
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(4001) == 1), "no soul drawn");
				// The soul 4001 is not in item_push, so the push object is still inactive.
				Assert.False(push.activeSelf);
				mp.ExtractSoul(0);
				Assert.True(LoginTests.PumpUntil(() => push.activeSelf), "the soul stone was not pushed");
				Assert.Equal(Global.item_mgr.GetReference(3401).Name, MianFaceUI.instance_.pushClientItemUI.NameLabel.text);
			}
		}
		finally
		{
			InfoPushSystem.Remove();
			GameManager.isInGame = inGame;
			MianFaceUI.instance_ = null;
			UnityEngine.Object.DestroyImmediate(hud);
			UnityEngine.Object.DestroyImmediate(push);
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void HelmAndArmourWornMakeTheirSuit_TakenOffTheArmourLeavesIt_TheSwordNeedsALevel()
	{
		try
		{
			using (Enter("suit-tester", "Xiahoudun"))
			{
				MainPlayer mp = MainPlayer.Instance;
				BuyHelmAndArmour(mp);

				// Slot 2 is the sword, which needs a higher role level than a new role has.
				Assert.Equal(ErrorCodes.COMMON_INVALID_ROLE_LEVEL, mp.EquipItem(2));
				// Gives the helm a star, paid with slot 1's potion, before it is worn. EnterAgain
				// later shows the star was kept.
				mp.SendEnchanceLevelUp(mp.BagGetIndexByRefid(3202), 0, new[] { 1 }, false);
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetByRefid(3202).stars == 1), "the helm got no star");
				Assert.Equal(ErrorCodes.NONE, mp.EquipItem(mp.BagGetIndexByRefid(3202)));
				Assert.Equal(ErrorCodes.NONE, mp.EquipItem(mp.BagGetIndexByRefid(3203)));
				Assert.True(LoginTests.PumpUntil(() => mp.Equip[ItemKind3.EQUIP_PROTECTION_HEAD] != null && mp.Equip[ItemKind3.EQUIP_PROTECTION_BODY] != null), "the pieces were not worn");
				ClientItem helm = mp.Equip[ItemKind3.EQUIP_PROTECTION_HEAD];
				Assert.Null(mp.BagGetByRefid(3202));
				Assert.StartsWith("  [00FF00]", mp.GetSuitPropertyDisplay(mp.Equip, helm)[2]);

				Assert.Equal(ErrorCodes.NONE, mp.UnEquip(ItemKind3.EQUIP_PROTECTION_BODY));
				Assert.True(LoginTests.PumpUntil(() => mp.Equip[ItemKind3.EQUIP_PROTECTION_BODY] == null && mp.BagGetByRefid(3203) != null), "the armour did not come back to the bag");
				Assert.StartsWith("  [7D7D7D]", mp.GetSuitPropertyDisplay(mp.Equip, helm)[2]);

				ServerJobsTests.EnterAgain();
				Assert.Equal(1, MainPlayer.Instance.Equip[ItemKind3.EQUIP_PROTECTION_HEAD].stars);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheHorseTrainsFreeForItsCostItem_IsRiddenAndDismounted_NoFreeTrainingLeftIsRefused()
	{
		try
		{
			using (Enter("horse-tester", "Machao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				HorseCostConfig cost = Global.config.horse_cost;
				// Each training takes horse_train_cost_itemcount of the cost item, so its count is
				// taken now to compare against at the end.
				int potions = mp.BagGetItemCountsByRef(cost.horse_train_cost_itemid);
				int donate;
				// horse_free_train_times is indexed by role level. There is one training per free
				// time, each waiting for the server's counter to reach i.
				for (int i = 1; i <= cost.horse_free_train_times[mp.Level]; i++)
				{
					Assert.Equal(ErrorCodes.NONE, mp.SendHorseTrain(out donate));
					Assert.Equal(cost.horse_train_cost_itemcount, donate);
					int trained = i;
					Assert.True(LoginTests.PumpUntil(() => mp.free_horse_train_times == trained), "no training counted");
				}
				Assert.True(mp.horse.train_atk > 0);
				// For example, 8 of the cost item with 2 free trainings at 1 each leaves 6.
				Assert.Equal(potions - mp.free_horse_train_times * cost.horse_train_cost_itemcount, mp.BagGetItemCountsByRef(cost.horse_train_cost_itemid));
				Assert.Equal(ErrorCodes.HORSE_FREE_TRAIN_OUT, mp.SendHorseTrain(out donate));

				int atk = mp.horse.train_atk, free = mp.free_horse_train_times;
				// After entering again, the training attack and both counters come from the
				// server, and the free trainings are still used up.
				ServerJobsTests.EnterAgain();
				mp = MainPlayer.Instance;
				Assert.Equal(atk, mp.horse.train_atk);
				Assert.Equal(free, mp.free_horse_train_times);
				Assert.Equal(free, mp.horse_train_times);
				Assert.Equal(ErrorCodes.HORSE_FREE_TRAIN_OUT, mp.SendHorseTrain(out donate));

				mp.LaunchHorse();
				Assert.True(LoginTests.PumpUntil(() => mp.IsHorseRiding()), "the horse was not ridden");
				// The ride look is the horse_avatar entry for the horse's advance level.
				Assert.Equal(Global.config.horse_avatar.horses[mp.horse.AdvanceLevel_].horse_avatar, mp.RideApprid);
				mp.DismountHorseRequest();
				Assert.True(LoginTests.PumpUntil(() => !mp.IsHorseRiding()), "the horse was not dismounted");
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheHelmConvertsAndTheArmourComposes_TheTopTierFailsToConvert_ARecastGivesBackItsShare()
	{
		int failed = 0, starFailed = 0;
		// A failed convert or star changes nothing in the bag, so the codes ItemEffectEvent
		// reports are counted to have something to wait for.
		Action<int> onEffect = code => { if (code == ErrorCodes.EQUIP_COMPOSE_FAILED) failed++; if (code == ErrorCodes.ENCH_ENCH_EQUIP_FAILED) starFailed++; };
		MainPlayer.ItemEffectEvent += onEffect;
		try
		{
			using (Enter("reforge-tester", "Zhangliao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				BuyHelmAndArmour(mp);
				int helm = mp.BagGetIndexByRefid(3202), armour = mp.BagGetIndexByRefid(3203);
				int potions = mp.BagGetItemCountsByRef(1001);
				// Helm 3202 converts to 3204. That is the top tier, so the second convert fails.
				mp.SendEquipConvert(helm, 0);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[helm].refid == 3204), "the helm was not converted");
				mp.SendEquipConvert(helm, 0);
				Assert.True(LoginTests.PumpUntil(() => failed == 1), "converting the top tier did not fail");
				// Composing turns the armour into 3205 and takes 3 potions.
				mp.SendEquipCompose(armour, 0);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[armour].refid == 3205), "the armour was not composed");
				Assert.True(mp.EquipPartsComposed(ItemKind3.EQUIP_PROTECTION_BODY));
				Assert.Equal(potions - 3, mp.BagGetItemCountsByRef(1001));

				Assert.True(mp.Bag[helm].isEnchance);
				mp.SendEnchanceLevelUp(helm, 0, new int[] { mp.BagGetIndexByRefid(1001) }, false);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[helm].stars == 1), "the helm got no star");
				// At its row's MaxStar (1) it is no longer enhanceable: another star fails and takes nothing.
				Assert.False(mp.Bag[helm].isEnchance);
				potions = mp.BagGetItemCountsByRef(1001);
				mp.SendEnchanceLevelUp(helm, 0, new int[] { mp.BagGetIndexByRefid(1001) }, false);
				Assert.True(LoginTests.PumpUntil(() => starFailed == 1), "a star past MaxStar did not fail");
				Assert.Equal(1, mp.Bag[helm].stars);
				Assert.Equal(potions, mp.BagGetItemCountsByRef(1001));
				// The recast reward is worked out on the client from the starred helm and has one
				// entry. The recast clears the stars and returns that entry's count of potions.
				System.Collections.Generic.List<ItemCheck> back = ItemReference.GetRecastEquipReward(mp.Bag[helm]);
				Assert.Single(back);
				mp.SendRecastEquip(helm, 0);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[helm].stars == 0 && mp.BagGetItemCountsByRef(1001) == potions + back[0].itemCnt), "the recast gave back no share");
			}
		}
		finally
		{
			MainPlayer.ItemEffectEvent -= onEffect;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AnEnhanceTakesItsRowsPotions_AMustSuccessOnePaysItsAmountToo_PastTheRowsNoneIsPaid_TheDaysActivityCounts()
	{
		int failed = 0;
		Action<int> onEffect = code => { if (code == ErrorCodes.ENCH_ENCH_EQUIP_FAILED) failed++; };
		MainPlayer.ItemEffectEvent += onEffect;
		try
		{
			using (Enter("enhance-tester", "Lubu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				BuyHelmAndArmour(mp);
				int helm = mp.BagGetIndexByRefid(3202), potions = mp.BagGetItemCountsByRef(1001), amount = mp.amount;
				// misc_conf 7 (equip_enchance_cost): 2 potions a level; a sure star costs 10 amount more.
				mp.SendEnchanceLevelUp(helm, 0, new int[0], false);
				// active_data's EQUIP_ENCHANCE entry counts the day's enhances: 1 after the first
				// star.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[helm].stars == 1 && mp.active_data[ActiveOptionType.EQUIP_ENCHANCE] == 1), "the helm got no star");
				Assert.Equal(potions - 2, mp.BagGetItemCountsByRef(1001));
				Assert.Equal(amount, mp.amount);
				// The sure star (last argument true) costs the same 2 potions plus 10 amount.
				mp.SendEnchanceLevelUp(helm, 0, new int[0], true);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[helm].stars == 2 && mp.amount == amount - 10), "the sure star was not paid");
				Assert.Equal(potions - 4, mp.BagGetItemCountsByRef(1001));

				// No row holds a third level's cost: nothing is taken, the star fails.
				mp.SendEnchanceLevelUp(helm, 0, new int[0], true);
				Assert.True(LoginTests.PumpUntil(() => failed == 1), "no refusal");
				Assert.Equal(2, mp.Bag[helm].stars);
				Assert.Equal(potions - 4, mp.BagGetItemCountsByRef(1001));
				// The refused star adds no activity, so the count stays at 2.
				Assert.Equal(2, mp.active_data[ActiveOptionType.EQUIP_ENCHANCE]);
			}
		}
		finally
		{
			MainPlayer.ItemEffectEvent -= onEffect;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheSwordsRandomPropertiesAreDrawnAndConfirmed_EachLineOfItsTipNamesOne()
	{
		try
		{
			using (Enter("random-tester", "Guanping"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// A draw for one of slot 1's potions, then confirmed, as the random property window sends them.
				mp.SendEquipRandomProperty(2, 0, new[] { 1 });
				mp.SendConfirmEquipRandomProperty(2, 0);
				// A non-zero first random attribute shows that the confirmed draw reached the
				// sword.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2].randomAttribute[0] != 0), "no random properties");
				// The tip prefab comes from UIFrameworkTests.GiveWindow and gets the components
				// its quality effect and drag panel use before WindowControl shows it.
				EquipTipUI prefab = UIFrameworkTests.GiveWindow<EquipTipUI>("EquipTipUI");
				prefab.qualityEffect.AddComponent<QualityIconEffect>();
				prefab.DragPanel.AddComponent<UIDraggablePanel>();
				EquipTipUI tip = WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_EQUIPTIP, false, true, true).GetComponent<EquipTipUI>();
				tip.UpdateEquipInfo(mp.Bag[2], 2);
				// The tip's random section: a line for each property drawn, each with its HoldEffectType name.
				string text = tip.Comment.text, head = ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_RANDOM) + "[-]\n[DB74C4]";
				// head is the random caption plus the markup that opens the section. If IndexOf
				// found nothing it returns -1, which puts from below head.Length, and the next
				// assertion catches that.
				int from = text.IndexOf(head) + head.Length;
				Assert.True(from >= head.Length, "no random section in the tip");
				// The section runs up to the next [-]. Trailing newlines are dropped before the
				// split, so each property gives exactly one line.
				string[] lines = text.Substring(from, text.IndexOf("[-]", from) - from).TrimEnd('\n').Split('\n');
				Assert.Equal(ClientItem.RANDOM_ATTRIBUTE_COUNT, lines.Length);
				Assert.All(lines, line => Assert.NotEqual("", line.Trim()));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			// DestroyAllWnd removes the tip window shown above.
			UIManager.DestroyAllWnd();
		}
	}

	/// <summary>Buys the helm (3202) and the armour (3203) in the store, as its window does.</summary>
	static void BuyHelmAndArmour(MainPlayer mp)
	{
		mp.GetStoreData();
		// The buys below look up goods in storeData and are paid from the amount, so both must
		// have come in.
		Assert.True(LoginTests.PumpUntil(() => mp.storeData.Count > 0 && mp.amount > 0), "no store list or amount");
		foreach (StoreReference goods in mp.storeData.Values)
		{
			// Buys one of every goods row that sells the helm or the armour.
			if (goods.Item == 3202 || goods.Item == 3203)
				mp.BuyStoreItem(goods.ID, 1);
		}
		Assert.True(LoginTests.PumpUntil(() => mp.BagGetByRefid(3202) != null && mp.BagGetByRefid(3203) != null), "the helm and armour were not bought");
	}

	/// <summary>Sends count of the item to the recipe of that item, as CompoundUI's buttons send it.</summary>
	static void Compound(Proto.Product.ItemCompound.Type type, int item, int count)
	{
		using (MsgPacket.CompoundMessage msg = new MsgPacket.CompoundMessage())
		{
			// The recipe id is looked up from the item, so the same helper serves both compound
			// and decompound.
			msg.SetCompoundData(type, Global.product_mgr.GetProductReferenceIdByItemID(item), count);
			msg.Send();
		}
	}

	/// <summary>The box placed with that sn in the map object table, as the scene would hold it.</summary>
	static MapObject Box(int sn)
	{
		MapObjectConfigReference placed = null;
		// The predicate returns true once the row with that sn has been seen. Because placed stays
		// set after that, the predicate keeps returning true from then on.
		Global.mapobj_config_mgr.Find(r =>
		{
			if (r.sn == sn)
				placed = r;
			return placed != null;
		});
		// An sn with no row leaves placed null, and this line then throws.
		return new MapObject(placed.sn, Global.mapobj_r_mgr.GetReference(placed.refid));
	}
}
