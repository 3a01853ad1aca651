/*
 * Each test gets a fresh role: it loads the shipped tables, enters with ServerJobsTests.EnterGame
 * inside a using, sends MainPlayer requests, and polls LoginTests.PumpUntil until the server's
 * answer shows. Most tests then call EnterAgain and read the state again, which shows the server
 * kept the change. A refused request is sent just before one that succeeds, or just before
 * EnterAgain, and the tests rely on answers coming back in the order they were sent. The later
 * state then shows the refusal took nothing. Each finally block calls Leave and unhooks any static
 * MainPlayer event hooked at the start, so no session or handler reaches the next test. The
 * PlayerLoop collection keeps these tests from running in parallel with the others in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// The farm and the companion jobs (wings, souls, soul temple and deploy, sky books, star souls,
/// the magic weapon) through the game's own code against the game server's stand-in, with the
/// shipped tables.
/// </summary>
[Collection("PlayerLoop")]
public class CompanionJobsTests
{
	[Fact]
	public void ACropPlantedSpedUpAndHarvestedFillsTheBag_ACropTooDearIsRefused()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("farm-tester", "Zhaoyun"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// A filled bag slot 2 means the entering data has arrived; several tests here then
				// sell that slot's item for money.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// Crop 1 costs 50 money, which a new role lacks; crop 0 is free.
				mp.SendPlantRequest(1, 1);
				mp.SendPlantRequest(0, 0);
				Assert.True(LoginTests.PumpUntil(() => mp.farm_land[0] != null && mp.farm_land[0].IsPlanted()), "crop 0 was not planted");
				// Slot 1 may be null or hold land left unplanted; either way the 50-money crop was
				// not planted.
				Assert.True(mp.farm_land[1] == null || !mp.farm_land[1].IsPlanted());
				Assert.False(mp.farm_land[0].IsMture());

				mp.SendSpeedRequest(0);
				Assert.True(LoginTests.PumpUntil(() => mp.farm_land[0].IsMture()), "the crop did not ripen");
				// A new role holds 100 amount (the temple test sees 90 after one paid draw), so
				// this checks that speeding up took some of it but not all.
				Assert.True(LoginTests.PumpUntil(() => mp.amount > 0 && mp.amount < 100), "speeding up took no amount");
				mp.SendHarvestRequest(0);
				Assert.True(LoginTests.PumpUntil(() => !mp.farm_land[0].IsPlanted()), "the crop was not harvested");
				// A new role holds 8 of item 1001 (the weapon test leaves 4 after two tries of
				// two), so harvesting crop 0 added 2.
				Assert.Equal(10, mp.BagGetAvailableCount(1001));

				// Selling slot 2 pays crop 1's price of 50, so the same request that was refused
				// above now succeeds.
				mp.BagQuickSellItems(new[] { 2 });
				mp.SendPlantRequest(1, 1);
				Assert.True(LoginTests.PumpUntil(() => mp.farm_land[1] != null && mp.farm_land[1].IsPlanted()), "crop 1 was not planted once paid for");
				// Re-entering rebuilds MainPlayer.Instance from the server, which is why the
				// checks after it read MainPlayer.Instance and not mp.
				ServerJobsTests.EnterAgain();
				Assert.Equal(1, MainPlayer.Instance.farm_land[1].crop_id);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheMagicWeaponRisesOnTheSecondTry_IsRecast_AndAGradeWithoutItsMaterialIsRefused()
	{
		LoadTables();
		int failed = 0;
		// The handler counts failed tries. It sits on a static event and is removed in finally, so
		// later tests do not hear it.
		Action onFailed = () => failed++;
		MainPlayer.OnMagicWeaponIncreaseFailed += onFailed;
		try
		{
			using (ServerJobsTests.EnterGame("weapon-tester", "Guanyu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// Grade 1 takes two potions a try and half the luck: the second try makes it.
				mp.MagicWeaponIncrease(1);
				// The test waits for the failure event and not for a level, because a failed try
				// leaves the level unchanged.
				Assert.True(LoginTests.PumpUntil(() => failed == 1), "the first try did not fail");
				mp.MagicWeaponIncrease(1);
				Assert.True(LoginTests.PumpUntil(() => mp.GetMagicWeaponLevel() == 1), "the weapon did not rise");
				Assert.Equal(1, mp.MagicWeaponID);
				// The 8 potions less two tries of two each leaves 4.
				Assert.Equal(4, mp.BagGetAvailableCount(1001));

				// Grade 2 takes a stone the role lacks; the recast to weapon 2 costs a potion.
				mp.MagicWeaponIncrease(3);
				mp.MagicWeaponReset(2);
				Assert.True(LoginTests.PumpUntil(() => mp.MagicWeaponID == 2), "the weapon was not recast");
				Assert.Equal(1, mp.GetMagicWeaponLevel());
				// The refused grade took nothing: 4 potions less the recast's one leaves 3, and
				// the level of 1 survives the recast.
				Assert.Equal(3, mp.BagGetAvailableCount(1001));

				ServerJobsTests.EnterAgain();
				Assert.Equal(2, MainPlayer.Instance.MagicWeaponID);
				Assert.Equal(1, MainPlayer.Instance.GetMagicWeaponLevel());
			}
		}
		finally
		{
			MainPlayer.OnMagicWeaponIncreaseFailed -= onFailed;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void ASoulStoneIsCastAndRisesForItsCost_ReplacedItGivesBackItsLevelsShare_APotionIsNoStone()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("stone-tester", "Pangde"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.GetStoreData();
				// BuyStoreItem needs the store list first, hence the wait on storeData as well as
				// the bag.
				Assert.True(LoginTests.PumpUntil(() => mp.storeData.Count > 0 && mp.Bag[2] != null), "no store list or bag");
				mp.BuyStoreItem(3410, 1);
				mp.BuyStoreItem(3411, 1);
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetByRefid(3410) != null && mp.BagGetByRefid(3411) != null), "the stones were not bought");

				// The potions of slot 0 are no soul stone: refused, nothing taken.
				mp.MagicWeaponSoulInsert(0, 0);
				mp.MagicWeaponSoulInsert(0, mp.BagGetIndexByRefid(3410));
				Assert.True(LoginTests.PumpUntil(() => mp.MagicWeaponStone[0] != null), "the stone was not cast");
				Assert.Equal(3410, mp.MagicWeaponStone[0].refid);
				Assert.Null(mp.BagGetByRefid(3410));
				// Casting took only the stone, and all 8 potions remain.
				Assert.Equal(8, mp.BagGetAvailableCount(1001));

				int costItem, cost;
				// The level-up cost comes from the client's own table, so the test follows the
				// shipped data. The check below counts item 1001 with the same cost, so that row
				// names the potion.
				Assert.True(ItemReference.GetMiscReferenceForSoulLeveUpCost(mp.MagicWeaponStone[0], out costItem, out cost));
				mp.MagicWeaponSoulLevelUp(0);
				Assert.True(LoginTests.PumpUntil(() => mp.MagicWeaponStone[0].stars == 1), "the stone did not rise");
				Assert.Equal(8 - cost, mp.BagGetAvailableCount(costItem));

				// Level 1's row gives back 10 money and a potion for the stone replaced.
				int money = mp.Money;
				mp.MagicWeaponSoulInsert(0, mp.BagGetIndexByRefid(3411));
				// The swap and the 10 money come back together, so the test waits for both.
				Assert.True(LoginTests.PumpUntil(() => mp.MagicWeaponStone[0].refid == 3411 && mp.Money == money + 10), "the stone was not replaced");
				// The potions were 8 - cost after the level-up; the potion given back makes 9 -
				// cost. The new stone starts at 0 stars.
				Assert.Equal(0, mp.MagicWeaponStone[0].stars);
				Assert.Equal(9 - cost, mp.BagGetAvailableCount(1001));

				ServerJobsTests.EnterAgain();
				Assert.Equal(3411, MainPlayer.Instance.MagicWeaponStone[0].refid);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TempleDrawsAreFreeThenPaid_TenAtOnce_AndCountedForTheNextEntering_ADrawWithoutAmountIsRefused()
	{
		LoadTables();
		List<List<int>> results = new List<List<int>>();
		// Both handlers record static events and are removed in finally.
		Action<int, List<int>> onResult = (index, items) => results.Add(items);
		int told = -1;
		// Only counts for temple 0 are kept; an answer for another index leaves told as it was.
		Action<int, int> onCount = (index, count) => told = index == 0 ? count : told;
		MainPlayer.OnSoulTempleResult += onResult;
		MainPlayer.OnEvent_SoulTempleEnterCount += onCount;
		try
		{
			using (ServerJobsTests.EnterGame("temple-tester", "Zhangfei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				mp.ExtractSoul(0);
				Assert.True(LoginTests.PumpUntil(() => results.Count == 1), "no free draw");
				Assert.Equal(new List<int> { 4001 }, results[0]);
				Assert.NotNull(mp.BagGetByRefid(4001));
				// The temple's button (SoulFactoryUIItem) hears the free draw used at once.
				Assert.True(LoginTests.PumpUntil(() => told == 1 && mp.GetSoulTempleCount(0) == 1), "the draw was not counted");
				mp.ExtractSoul(0);
				// The second draw costs 10 of the new role's 100 amount.
				Assert.True(LoginTests.PumpUntil(() => results.Count == 2 && mp.amount == 90), "the second draw was not paid");
				Assert.Equal(new List<int> { 3401 }, results[1]);
				mp.ExtractSoul(10);
				// Ten at once spend the remaining 90 and come back as one result holding 10 items.
				Assert.True(LoginTests.PumpUntil(() => results.Count == 3 && mp.amount == 0), "no ten draws");
				Assert.Equal(10, results[2].Count);
				Assert.Equal(6, mp.BagGetAvailableCount(3401));

				// With 0 amount this draw is refused. The count after re-entering is 3 (the free
				// draw, the paid one and the batch of ten counted once), and no fourth result
				// arrives.
				mp.ExtractSoul(0);
				ServerJobsTests.EnterAgain();
				Assert.Equal(3, MainPlayer.Instance.GetSoulTempleCount(0));
				Assert.Equal(3, results.Count);
			}
		}
		finally
		{
			MainPlayer.OnSoulTempleResult -= onResult;
			MainPlayer.OnEvent_SoulTempleEnterCount -= onCount;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TwoBooksGraspedForMoney_OneWornEatsTheOther_AThirdWithoutMoneyIsRefused()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("book-tester", "Huangzhong"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// The sword sells for 100 money: two grasps of 50.
				mp.BagQuickSellItems(new[] { 2 });
				mp.GraspSkyBook();
				mp.GraspSkyBook();
				// After two grasps of 50 no money is left, so this third grasp is refused and
				// store slot 2 stays empty.
				mp.GraspSkyBook();
				mp.EquipSkyBook(0, 0);
				Assert.True(LoginTests.PumpUntil(() => mp.skybook_[0] != null), "the book was not worn");
				Assert.Equal(1, mp.skybook_[0].Ref);
				Assert.Equal(2, mp.skybooks_store_[1].Ref);
				Assert.Null(mp.skybooks_store_[2]);

				// Book 2 gives its 150 experience: book 1 needs 100 for level 2.
				mp.EatSkyBook(1, 1, 0, 0);
				Assert.True(LoginTests.PumpUntil(() => mp.skybooks_store_[1] == null), "the eaten book is still in the bag");
				Assert.Equal(2, mp.skybook_[0].level);
				// The 150 experience less the 100 needed for level 2 leaves 50.
				Assert.Equal(50, mp.skybook_[0].exp);
				ServerJobsTests.EnterAgain();
				Assert.Equal(2, MainPlayer.Instance.skybook_[0].level);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AutoSwallowFusesWhatTheClientsRulePicks_ALockedBookIsNotEaten()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("swallow-tester", "Weiyan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				mp.BagQuickSellItems(new[] { 2 });
				mp.GraspSkyBook();
				mp.GraspSkyBook();
				// Store slot 1 holds the second grasped book; locking it keeps the first auto
				// swallow from eating it.
				mp.LockSkyBook(1, 1);
				Assert.True(LoginTests.PumpUntil(() => mp.skybooks_store_[1] != null && mp.skybooks_store_[1].locked), "no locked second book");
				// Locked, book 2 is not eaten: nothing to swallow (the unlock's answer follows the refusal).
				mp.FusionAllSkyBook();
				mp.UnLockSkyBook(1, 1);
				Assert.True(LoginTests.PumpUntil(() => !mp.skybooks_store_[1].locked), "the book was not unlocked");

				// The window's rule: book 1 (quality 2) eats book 2's 150 experience and reaches level 2.
				ClientSkyBook target;
				// The client's rule picks store slot 0 as the eater and counts the 150 experience
				// it would take, as the window does before it sends.
				Assert.Equal(150, mp.GetAutoSwallowExpOut(out target));
				Assert.Same(mp.skybooks_store_[0], target);
				mp.FusionAllSkyBook();
				Assert.True(LoginTests.PumpUntil(() => mp.skybooks_store_[1] == null), "the book was not swallowed");
				Assert.Equal(2, mp.skybooks_store_[0].level);
				// As in the previous test, 150 less 100 for level 2 leaves 50.
				Assert.Equal(50, mp.skybooks_store_[0].exp);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void SpiritRaisesAnOpenDeployOnceAndAllTheMoneyPays_AClosedOneAndNoMoneyAreRefused()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("deploy-tester", "Machao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// A new role has position 0 open and position 1 closed, which reads as null.
				Assert.NotNull(mp.GetDeployByPos(0));
				Assert.Null(mp.GetDeployByPos(1));
				// 100 money from the sword: one step of 20, then 20 (level 1) and two of 30.
				mp.BagQuickSellItems(new[] { 2 });
				mp.SendSpiritDeploy(0);
				// One step costs 20 of the 100 money and adds 10 spirit.
				Assert.True(LoginTests.PumpUntil(() => mp.GetDeployByPos(0).spirit_value == 10), "no spirit added");
				mp.SendOneSpiritDeploy(0);
				Assert.True(LoginTests.PumpUntil(() => mp.GetDeployByPos(0).level == 1), "the deploy did not rise");
				Assert.Equal(20, mp.GetDeployByPos(0).spirit_value);
				Assert.Equal(15, mp.GetDeployByPos(0).PropAddRate);

				// Both are refused: 100 - 20 - 20 - 30 - 30 leaves no money, and position 1 is
				// closed, so spirit is still 20 after re-entering.
				mp.SendSpiritDeploy(0);
				mp.SendSpiritDeploy(1);
				ServerJobsTests.EnterAgain();
				Assert.Equal(20, MainPlayer.Instance.GetDeployByPos(0).spirit_value);
				Assert.Null(MainPlayer.Instance.GetDeployByPos(1));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TwoSoulsObtained_TheSecondRisesToMain_TheFirstIsSealedIntoItems_AnUnknownSoulIsRefused_TheRestComeAtEntering()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("soul-tester", "Zhugeliang"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// Soul 99 is unknown and refused. Souls 1 and 2 follow, the first becoming the
				// main soul, and a count of 2 shows 99 never arrived.
				mp.ObtainSoul(99);
				mp.ObtainSoul(1);
				mp.ObtainSoul(2);
				Assert.True(LoginTests.PumpUntil(() => mp.GetSoul(1) != null), "the second soul did not come");
				Assert.Equal(1, mp.MainSoul.RefId);
				Assert.Equal(2, mp.GetSoulCount());

				mp.SendRiseSoul(1);
				Assert.True(LoginTests.PumpUntil(() => mp.MainSoul.RefId == 2), "the soul did not become the main soul");
				// Soul 1 at level 1 seals into two soul stones.
				mp.SendSealSoul(1);
				Assert.True(LoginTests.PumpUntil(() => mp.GetSoul(1) == null), "the soul was not sealed");
				Assert.Equal(2, mp.BagGetAvailableCount(3401));
				ServerJobsTests.EnterAgain();
				// Only soul 2 remains, and it is still the main soul.
				Assert.Equal(2, MainPlayer.Instance.MainSoul.RefId);
				Assert.Equal(1, MainPlayer.Instance.GetSoulCount());
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheMainSoulsFormIsTakenWithItsCD_WithoutAMainSoulItIsRefused()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("soul-turner", "Zhugeliang"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// This is sent before any soul is owned, so it is refused; IsSoulMode is still
				// false once the soul arrives.
				mp.SendTurnSoul();
				mp.ObtainSoul(1);
				Assert.True(LoginTests.PumpUntil(() => mp.MainSoul != null), "the soul did not come");
				Assert.False(mp.IsSoulMode());

				mp.SendTurnSoul();
				Assert.True(LoginTests.PumpUntil(() => mp.IsSoulMode()), "the role did not take the soul's form");
				// The soul's cooldown is running, with a remaining time between 1 and 60000.
				Assert.InRange(mp.CDGetSoul().remain, 1, 60000);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AStarFedOnceThenAllTheWay_AnotherWithoutMoneyIsRefused()
	{
		LoadTables();
		List<StarSoulResult> results = new List<StarSoulResult>();
		// Each star result from the static StarSoulChanged event is recorded; the handler is
		// removed in finally.
		Action<StarSoulResult> onChanged = r => results.Add(r);
		MainPlayer.StarSoulChanged += onChanged;
		try
		{
			using (ServerJobsTests.EnterGame("star-tester", "Sunquan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				Assert.Equal(0, mp.stars_[0].level);
				// 100 money from the sword: level 1 costs 20 and a potion, 2 and 3 cost 30 and 40.
				mp.BagQuickSellItems(new[] { 2 });
				mp.SendStarSoulMsg(0, new[] { 0 });
				Assert.True(LoginTests.PumpUntil(() => results.Count == 1), "the star did not rise");
				Assert.True(results[0].success);
				// The one-click request raises star 0 to level 3 in a single answer, so results
				// grows by only one.
				mp.SendOneClickStarSoulMsg(0);
				Assert.True(LoginTests.PumpUntil(() => results.Count == 2), "the star did not rise all the way");
				Assert.Equal(3, mp.stars_[0].level);
				Assert.Equal(2, mp.BagGetAvailableCount(1001));
				// 100 - 20 - 30 - 40 leaves 10 money.
				Assert.Equal(100 - 20 - 30 - 40, mp.Money);

				// With 10 money left this request is refused: after re-entering, star 1 is still
				// level 0 and no third result arrived.
				mp.SendStarSoulMsg(1, new[] { 0 });
				ServerJobsTests.EnterAgain();
				Assert.Equal(3, MainPlayer.Instance.stars_[0].level);
				Assert.Equal(0, MainPlayer.Instance.stars_[1].level);
				Assert.Equal(2, results.Count);
			}
		}
		finally
		{
			MainPlayer.StarSoulChanged -= onChanged;
			ServerJobsTests.Leave();
		}
	}

	/// <summary>The shipped tables (res/table) these jobs read; the misc rows set Global.config.</summary>
	static void LoadTables()
	{
		ConfigTests.LoadShipped();
	}

	[Fact]
	public void TheAutoDeploysConfirmationCountsTheLevelAndCostTheOneKeySpends_UpToTheLastLevel()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("auto-deploy-tester", "Machao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// 100 money from the sword and 100 from quest 5001: enough for every step up to level 2, the last.
				mp.BagQuickSellItems(new[] { 2 });
				// Accepting and handing in quest 5001 adds its 100 reward, so money goes from 100
				// to 200.
				mp.RequestQuestAccept(2001, 5001);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5001) != null), "the quest was not accepted");
				mp.RequestQuestSubmit(2001, 5001);
				Assert.True(LoginTests.PumpUntil(() => mp.Money == 200), "no money");
				// As SoulTacticalMain's auto button asks before it sends: two steps of 20, three of 30.
				int cost;
				// From 200 money, 2 × 20 + 3 × 30 = 130 reaches level 2, the last level, so 70 is
				// left unspent.
				Assert.Equal(2, mp.GetDeployByPos(0).MoneyToLevelAndCost(mp.Money, out cost));
				Assert.Equal(130, cost);
				mp.SendOneSpiritDeploy(0);
				Assert.True(LoginTests.PumpUntil(() => mp.GetDeployByPos(0).level == 2), "the deploy did not rise");
				// The one-key must spend exactly the cost the confirmation showed, leaving 200 -
				// 130 = 70.
				Assert.True(LoginTests.PumpUntil(() => mp.Money == 200 - cost), "the one-key spent another sum");
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheSoulDeployWindowShowsEachClosedFormationsOpenLevel()
	{
		LoadTables();
		UnityEngine.GameObject go = new UnityEngine.GameObject("SoulTacticalMain");
		// The object stays inactive while the component is added and its fields are filled. The
		// window only comes alive at SetActive(true), after the role has entered.
		go.SetActive(false);
		SoulTacticalMain window = go.AddComponent<SoulTacticalMain>();
		// One label, icon and collider for each of the four formation positions.
		window.steps = new UILabel[4];
		window.icons = new UITexture[4];
		window.colliders = new UnityEngine.Collider[4];
		UIFrameworkTests.Fill(window);
		try
		{
			using (ServerJobsTests.EnterGame("deploy-window-tester", "Machao"))
			{
				go.SetActive(true);
				// The first formation is open at level 0 and the other three are closed: each shows the level its first level opens at.
				int[] opens = { 1, 20, 30, 40 };
				for (int pos = 0; pos < 4; pos++)
					Assert.Equal(ErrorCodes.GetTextFormat(ErrorCodes.SOULDERPLOY_OPENLEVEL, opens[pos]), window.steps[pos].text);
			}
		}
		finally
		{
			// Destroyed in finally so the window does not stay in the scene for later tests.
			UnityEngine.Object.DestroyImmediate(go);
			ServerJobsTests.Leave();
		}
	}
}
