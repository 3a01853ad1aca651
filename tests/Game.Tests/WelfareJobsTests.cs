/*
 * Runs shops, payment, VIP and welfare end to end. Each test loads the shipped tables and enters
 * the game through ServerJobsTests.EnterGame, whose returned GameServerStandIn.GameServer a using
 * block disposes. It then sends requests through MainPlayer, ActivityData, GamePL or message
 * packets and waits for the answers with LoginTests.PumpUntil. Handlers on static events are added
 * before entering and removed in finally together with Leave, because those events outlive each
 * test. ServerJobsTests.EnterAgain checks what the server kept. Many checks send a request twice
 * before its answer arrives, or send a later request as a barrier whose answer shows that the
 * earlier one was handled.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// Shops, payment, VIP and welfare through the game's own code against the game server's
/// stand-in, run in this process, with the shipped tables (res/table).
/// </summary>
[Collection("PlayerLoop")]
public class WelfareJobsTests
{
	static void LoadTables()
	{
		// Every test loads the tables itself, so it does not depend on another test having run
		// first.
		Global.item_mgr.Load(ConfigTests.TableFolder());
		ConfigTests.LoadShipped();
		Global.activity_mgr.Load(ConfigTests.TableFolder());
		Global.soul_mgr.Load(ConfigTests.TableFolder());
	}

	/// <summary>Leaves the game; the scene load that entering asked for is done now, not in the next test's first frame.</summary>
	static void Leave()
	{
		ServerJobsTests.Leave();
		UnityEngine.PlayerLoop.RunFrame();
	}

	[Fact]
	public void SigningInTwiceADayCountsOnceAndGivesTheDaysAwardOnce()
	{
		LoadTables();
		int answers = 0, lastCount = -1;
		// Counts every sign-in answer and keeps the last count reported.
		Action<bool, int> onSign = (today, count) => { answers++; lastCount = count; };
		MainPlayer.SignInChangedEvent += onSign;
		try
		{
			using (ServerJobsTests.EnterGame("sign-tester", "Sunquan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The sign-in window makes a slot of each of the week's days.
				for (int i = 0; i < 7; i++)
					Assert.NotNull(Global.config.sign_manager.sign_setting[i].items);
				mp.OnSignInSet();
				// The first sign-in is answered and gives one of item 3600.
				Assert.True(LoginTests.PumpUntil(() => answers == 1 && mp.BagGetAvailableCount(3600) == 1), "no sign-in or its award");
				// A second sign-in on the same day is still answered, so answers becomes 2. The
				// reported count stays 1, and no second item arrives.
				mp.OnSignInSet();
				Assert.True(LoginTests.PumpUntil(() => answers == 2), "no answer to the second sign-in");
				Assert.Equal(1, lastCount);
				Assert.Equal(1, mp.BagGetAvailableCount(3600));
			}
		}
		finally
		{
			MainPlayer.SignInChangedEvent -= onSign;
			Leave();
		}
	}

	/// <summary>A row of the level gift window, showing the gift.</summary>
	static SignOrLevelGiftItem GiftRow(MiscConfig gift)
	{
		UnityEngine.GameObject go = new UnityEngine.GameObject("gift");
		// Built inactive so that the row's Awake and OnEnable run only once it is activated below,
		// with every field set.
		go.SetActive(false);
		SignOrLevelGiftItem row = go.AddComponent<SignOrLevelGiftItem>();
		row.lblCondition = new UnityEngine.GameObject("condition").AddComponent<UILabel>();
		row.lblStatus = new UnityEngine.GameObject("status").AddComponent<UILabel>();
		row.btnStatus = new UnityEngine.GameObject("take").AddComponent<UIImageButton>();
		row.spriteRcvd = new UnityEngine.GameObject("taken");
		// One ThingItem slot for each of SignOrLevelGiftItem.MaxGoods. Each slot has its
		// background on its own object and its icon and count label on new objects.
		row.items = new ThingItem[SignOrLevelGiftItem.MaxGoods];
		for (int i = 0; i < row.items.Length; i++)
		{
			row.items[i] = new UnityEngine.GameObject("thing").AddComponent<ThingItem>();
			row.items[i].bg_ = row.items[i].gameObject.AddComponent<UISprite>();
			row.items[i].Icon_ = new UnityEngine.GameObject("icon").AddComponent<UISprite>();
			row.items[i].countLabel_ = new UnityEngine.GameObject("count").AddComponent<UILabel>();
		}
		go.SetActive(true);
		// SetItem runs after activation. It fills the condition label and the item slots from the
		// gift's MiscConfig, which the test then reads back.
		row.SetItem(gift);
		return row;
	}

	[Fact]
	public void TheFoldedBadgeCountsTheShownIconsThatAskForTheMark_SigningInTakesOneOff()
	{
		LoadTables();
		// The main screen's folded icon with two: sign-in (marked until today's sign-in) and
		// compensation (hidden: nothing to make up).
		UnityEngine.GameObject folded = new UnityEngine.GameObject("TotalClientActivityIcon"), badge = new UnityEngine.GameObject("Badge");
		// Kept inactive until after entering, so the icons count only once the player exists.
		// DontDestroyOnLoad keeps the object through the scene load that entering starts.
		folded.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(folded);
		// Fill at depth 0 gives the icon's own fields fresh objects but leaves the fields of the
		// components it adds empty.
		TotalClientActivityIcon total = UIFrameworkTests.Fill(folded.AddComponent<TotalClientActivityIcon>());
		badge.transform.parent = folded.transform;
		// The count label is moved under badge. The test then watches badge, which goes inactive
		// once nothing is counted.
		total.Countlabel.transform.parent = badge.transform;
		total.GridSelf.maxPerLine = 3;
		// Two reward icons: sign-in on the grid's object and compensation on child. The next line
		// fills each one's own fields.
		total.Rewards = new RewardType[] { total.grid.gameObject.AddComponent<SignInIcon>(), total.child.AddComponent<CompensateIcon>() };
		Array.ForEach(total.Rewards, r => UIFrameworkTests.Fill(r));
		try
		{
			using (ServerJobsTests.EnterGame("badge-tester", "Lingtong"))
			{
				folded.SetActive(true);
				UnityEngine.PlayerLoop.RunFrame();
				UnityEngine.PlayerLoop.RunFrame();
				Assert.Equal("1", total.Countlabel.text);
				MainPlayer.Instance.OnSignInSet();
				// The predicate runs a frame on every poll, so the icons can refresh while the
				// sign-in answer is awaited.
				Assert.True(LoginTests.PumpUntil(() => { UnityEngine.PlayerLoop.RunFrame(); return !badge.activeSelf; }), "the badge still counts the sign-in");
			}
		}
		finally
		{
			// Destroyed explicitly, because DontDestroyOnLoad would otherwise keep it alive after
			// the test.
			UnityEngine.Object.DestroyImmediate(folded);
			Leave();
		}
	}

	[Fact]
	public void TheOpeningDayComesAtEntering_ALevelGiftIsTakenOnceFromTheAnswer_ACdKeyGivesItsCardsItemOnce()
	{
		LoadTables();
		int answers = 0;
		Action onGift = () => answers++;
		MainPlayer.OnEventLevelGiftAward += onGift;
		try
		{
			using (ServerJobsTests.EnterGame("gift-tester", "Lusu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// A new role has exactly one level gift it can take.
				Assert.Equal(1, mp.GetLevelGiftCanRcvCount());
				// The server opened today: day 1 of the opening gifts, none taken.
				Assert.Equal(1, mp.OSGPassDay);
				Assert.True(mp.OpenSrvGiftIsOpen && mp.CanGetOpenServerGift(mp.OSGPassDay));
				// The level gift window's rows: both of misc row 9, each with its items.
				MiscConfig[] gifts = Global.misc_mgr.GetMiscReference(9).misc_conf;
				UnityEngine.PlayerLoop.RunFrame();
				SignOrLevelGiftItem[] rows = Array.ConvertAll(gifts, GiftRow);
				Assert.Equal(2, rows.Length);
				// The condition label is the level text formatted with the second gift's p1. The
				// first row's second slot shows its count as GlobalFun.CountFormat of p5.
				Assert.Equal(string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_LEVEL_GIFT_LEVEL_LABEL), gifts[1].p1), rows[1].lblCondition.text);
				Assert.Equal(GlobalFun.CountFormat(gifts[0].p5), rows[0].items[1].countLabel_.text);
				// Asked twice before the answer (the row's take button, then again): the server gives it once.
				rows[0].SendMessage("OnReceiveLevelGift");
				// Two requests go out before any answer. HasLevelGift stays false until the server
				// answers, so the flag follows the answer, not the request.
				mp.OnReceiveLevelGift(1);
				Assert.False(mp.HasLevelGift(1));
				// Both requests are answered (answers == 2), but the gift is given only once: one
				// 3600 and ten 1001 in the bag, and no level gift left to take.
				Assert.True(LoginTests.PumpUntil(() => answers == 2), "no answers to the level gift");
				Assert.True(mp.HasLevelGift(1));
				Assert.Equal(0, mp.GetLevelGiftCanRcvCount());
				Assert.Equal(1, mp.BagGetAvailableCount(3600));
				Assert.Equal(10, mp.BagGetAvailableCount(1001));

				// The same key is sent twice in different case, then two other keys. Afterwards
				// the bag holds exactly two of 3600, one more than the level gift gave, and one of
				// 3601.
				mp.ChangeCDKeyCard("new-0001");
				mp.ChangeCDKeyCard("NEW-0001");
				mp.ChangeCDKeyCard("old-0001");
				mp.ChangeCDKeyCard("iron-7");
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(3600) == 2), "the second card gave nothing");
				Assert.Equal(1, mp.BagGetAvailableCount(3601));

				// After re-entering, the gift reads as taken, so the server kept it.
				ServerJobsTests.EnterAgain();
				Assert.True(MainPlayer.Instance.HasLevelGift(1));
			}
		}
		finally
		{
			MainPlayer.OnEventLevelGiftAward -= onGift;
			Leave();
		}
	}

	[Fact]
	public void TheFirstOnlineGiftIsTakenAtOnce_TheNextWaitsItsTime()
	{
		LoadTables();
		int changes = 0, windowCount = 0;
		Action onCount = () => changes++;
		// Keeps only the count reported for the online gift, since other activities report through
		// the same event.
		Action<int, int> onWindow = (type, count) => { if (type == (int)ActiveLeftType.ALT_ONLINE_GIFT) windowCount = count; };
		ActivityData.OnEventOlineGiftCountChanged += onCount;
		MainPlayer.OnEvent_ActiveEnterCount += onWindow;
		try
		{
			using (ServerJobsTests.EnterGame("online-tester", "Ganning"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The count event fires once on entering. Gift 1 is next and has no time left to
				// wait.
				Assert.True(LoginTests.PumpUntil(() => changes == 1), "no online gift count at entering");
				Assert.Equal(1, ActivityData.Instance.GetOnlineGiftIndex());
				Assert.Equal(0, mp.CDGetOnlineGift().remain);
				// Taking gift 1 moves the index to 2 and starts the wait for gift 2 (remain > 0).
				// It also raises the amount from 100 to 110 and gives nine of 1001.
				ActivityData.Instance.ReqOnlineGiftAward(1);
				// The open window (OnlineGiftUI) moves on by the activity count.
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.GetOnlineGiftIndex() == 2 && windowCount == 1 && mp.CDGetOnlineGift().remain > 0), "the first gift was not taken");
				Assert.Equal(110, mp.amount);
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(1001) == 9), "no award items");

				// The next one waits: refused, the count stays.
				ActivityData.Instance.ReqOnlineGiftAward(2);
				int before = changes;
				// Asked for before its time, the next gift is refused. The count event still fires
				// with the answer, but the index stays 2 and no 3600 is given.
				Assert.True(LoginTests.PumpUntil(() => changes > before), "no answer to the early gift");
				Assert.Equal(2, ActivityData.Instance.GetOnlineGiftIndex());
				Assert.Equal(0, mp.BagGetAvailableCount(3600));
			}
		}
		finally
		{
			ActivityData.OnEventOlineGiftCountChanged -= onCount;
			MainPlayer.OnEvent_ActiveEnterCount -= onWindow;
			Leave();
		}
	}

	[Fact]
	public void TheStoreListsEachTabsGoods_BuysInTwoTabsTakeTheirPrices()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("shop-tester", "Zhouyu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// A non-null Bag[2] shows that the bag has arrived.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.storeData.Count > 0 && mp.amount == 100), "no store list or amount");
				StoreReference iron = null, pack = null;
				// Scans page 0 of the material tab and then the gift tab. When an item appears
				// more than once, the last goods found is kept.
				foreach (StoreReference goods in mp.GetShopPageRefEnumerator((int)Prop_Type.MATERIAL, 0))
					iron = goods.Item == 3600 ? goods : iron;
				foreach (StoreReference goods in mp.GetShopPageRefEnumerator((int)Prop_Type.GIFT, 0))
					pack = goods.Item == 3601 ? goods : pack;
				Assert.Equal(3600, iron.Item);
				Assert.Equal(3601, pack.Item);
				// OTHER has one page and HONOR has none. Tab -1 lists all six goods on its page 0.
				Assert.Equal(1, mp.ShopTotalPage((int)Prop_Type.OTHER));
				Assert.Equal(0, mp.ShopTotalPage((int)Prop_Type.HONOR));
				Assert.Equal(6, new System.Collections.Generic.List<StoreReference>(mp.GetShopPageRefEnumerator(-1, 0)).Count);

				mp.BuyStoreItem(iron.ID, 2);
				mp.BuyStoreItem(pack.ID, 1);
				// Both buys are sent together, and the amount drops by 2 × iron.Price +
				// pack.Price.
				Assert.True(LoginTests.PumpUntil(() => mp.amount == 100 - 2 * iron.Price - pack.Price), "the prices were not taken");
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(3601) == 1), "no gift pack");
				Assert.Equal(2, mp.BagGetAvailableCount(3600));

				// A missing item's quick buy: the tip of its kind, and the item table's price.
				ItemReference ironRef = Global.item_mgr.GetReference(3600);
				// The quick-get tip is chosen by the item's IK3 kind.
				Assert.NotNull(Global.config.quick_get_config.tips[ironRef.IK3].tip);
				int left = mp.amount;
				// Asks for two of 3600 at the item table's QuickBuyPrice rather than the store
				// price. The amount drops by 2 × QuickBuyPrice, and the bag goes from 2 to 4.
				using (MsgPacket.QuickBuyItemMsg msg = new MsgPacket.QuickBuyItemMsg(3600, 2))
					msg.Send();
				Assert.True(LoginTests.PumpUntil(() => mp.amount == left - 2 * ironRef.QuickBuyPrice), "the quick buy did not take its price");
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(3600) == 4), "no quick-bought items");
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void TheMysteryShopListsItsGoods_ABuyTakesThePriceUpToThePersonalLimit()
	{
		LoadTables();
		int listed = 0;
		Action onList = () => listed++;
		MainPlayer.OnUpdateMysteryshopEvent += onList;
		try
		{
			using (ServerJobsTests.EnterGame("mystery-tester", "Lumeng"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The table holds mystery goods and misc row 6 VIP discounts: the HUD's buttons show.
				Assert.True(LoginTests.PumpUntil(() => mp.CheckMysteryOpen() && mp.CheckVipDiscountOpen()), "the shops did not open");
				mp.GetStoreData();
				mp.GetMysteryShopData();
				// Both lists are requested. The mystery list event together with the amount of 100
				// shows that both answers are in.
				Assert.True(LoginTests.PumpUntil(() => listed == 1 && mp.amount == 100), "no mystery shop list");
				// Two mystery goods, each marked Mystery. iron is the one for item 3600 and is
				// limited to one per player.
				Assert.Equal(2, mp.mysteryShopData.Count);
				StoreReference iron = null;
				foreach (StoreReference goods in mp.mysteryShopData.Values)
				{
					Assert.True(goods.Mystery);
					if (goods.Item == 3600)
						iron = goods;
				}
				Assert.Equal(1, iron.PersonalLimitedCount);

				// After one buy the amount drops by iron.Price, the bag holds five of 3600, and
				// the limit tip ends in ":0".
				mp.BuyStoreItem(iron.ID, 1);
				Assert.True(LoginTests.PumpUntil(() => mp.amount == 100 - iron.Price), "the price was not taken");
				Assert.Equal(5, mp.BagGetAvailableCount(3600));
				Assert.EndsWith(":0", mp.GetMysteryshopPersonalLimitTip(iron.ID));
				// Past the personal limit: refused (the list asked after it comes back first), the amount stays.
				mp.BuyStoreItem(iron.ID, 1);
				mp.GetMysteryShopData();
				Assert.True(LoginTests.PumpUntil(() => listed == 2), "no second mystery shop list");
				Assert.Equal(100 - iron.Price, mp.amount);
				Assert.Equal(5, mp.BagGetAvailableCount(3600));

				// After re-entering, the personal limit is still used up.
				ServerJobsTests.EnterAgain();
				MainPlayer.Instance.GetMysteryShopData();
				Assert.True(LoginTests.PumpUntil(() => listed == 3), "no mystery shop list after entering again");
				Assert.EndsWith(":0", MainPlayer.Instance.GetMysteryshopPersonalLimitTip(iron.ID));
			}
		}
		finally
		{
			MainPlayer.OnUpdateMysteryshopEvent -= onList;
			Leave();
		}
	}

	[Fact]
	public void AVipCardTakesItsAmountUnlessTooLow_TheVipLevelAwardGivesItsTableAward_UsingTheCardRaisesTheVipLevel()
	{
		LoadTables();
		int awards = 0;
		string used = null;
		Action onAward = () => awards++;
		Action<string> onCard = name => used = name;
		MainPlayer.actionRcvVipUpTLAward += onAward;
		MainPlayer.vipCardUseEvent += onCard;
		try
		{
			using (ServerJobsTests.EnterGame("vipcard-tester", "Taishici"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.amount == 100), "no amount");
				// Asked twice before the answer: the second finds too little amount.
				mp.QuickGetVipCard(1);
				mp.QuickGetVipCard(1);
				// The first card leaves 40 of 100, so a card costs 60. The second request finds 40
				// too little and gets nothing.
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(mp.GetVipCardPosToRefId(1)) == 1 && mp.amount == 40), "no VIP card");
				// The awards for VIP levels 0 and 1 are both answered. Level 0's is taken (amount
				// 40 to 60); level 1's is refused while the VIP level is still 0.
				mp.RcvVipTLAward(0);
				mp.RcvVipTLAward(1);
				Assert.True(LoginTests.PumpUntil(() => awards == 2), "no answers to the VIP level awards");
				Assert.True(mp.IsRcvdVipTLAward(0));
				Assert.False(mp.IsRcvdVipTLAward(1));
				Assert.Equal(60, mp.amount);
				Assert.Equal(9, mp.BagGetAvailableCount(1001));
				Assert.Equal(1, mp.BagGetAvailableCount(3603));

				// The week card's growth (its ItemFunParam Vip) reaches VIP level 1 of misc row 6: its award is taken now.
				Assert.Equal(ErrorCodes.NONE, mp.BagUseItemByRefid(3603));
				// The card's use is reported, and a VIP value of 50 out of a 300 maximum puts the
				// role at level 1.
				Assert.True(LoginTests.PumpUntil(() => used == "VIP周卡" && mp.vipLevel == 1), "the card did not raise the VIP level");
				Assert.Equal(50, mp.vipValue);
				Assert.Equal(300, mp.GetVipMaxValue());
				// Now at level 1, that award is taken: amount 60 to 110.
				mp.RcvVipTLAward(1);
				Assert.True(LoginTests.PumpUntil(() => mp.IsRcvdVipTLAward(1) && mp.amount == 110), "the VIP level 1 award was not taken");
			}
		}
		finally
		{
			MainPlayer.actionRcvVipUpTLAward -= onAward;
			MainPlayer.vipCardUseEvent -= onCard;
			Leave();
		}
	}

	[Fact]
	public void TheMoneyTreeShakesWithinTheDaysTimes_EachTakesItsCostAndTheMoneyIsReadAtEntering()
	{
		LoadTables();
		int shaken = -1;
		// Keeps only the count reported for the money tree.
		Action<int, int> onCount = (type, count) => { if (type == (int)LevelEActivityType.LEAT_MONEYTREE) shaken = count; };
		MainPlayer.OnEvent_ActiveEnterCount += onCount;
		try
		{
			using (ServerJobsTests.EnterGame("tree-tester", "Zhangliao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Three shakes a day. The first is free, and the next costs 10.
				Assert.Equal(3, mp.surplusTreeCount);
				Assert.Equal(0, mp.GetShakeCostGold());
				mp.ReqShakeTree();
				Assert.True(LoginTests.PumpUntil(() => shaken == 1), "the first shake was not counted");
				Assert.Equal(10, mp.GetShakeCostGold());
				// Ten shakes are not sent with two left.
				mp.ReqShakeTree10();
				// ReqShakeTree10 sends nothing, so the next answer is for the second shake: 100 −
				// 10 = 90.
				mp.ReqShakeTree();
				Assert.True(LoginTests.PumpUntil(() => shaken == 2 && mp.amount == 90), "the second shake did not take its cost");
				// The last one asked twice before the answer: the server refuses the second.
				mp.ReqShakeTree();
				mp.ReqShakeTree();
				// The third shake costs 20: 90 − 20 = 70. Money comes to 3 × 100 after three
				// shakes.
				Assert.True(LoginTests.PumpUntil(() => shaken == 3 && mp.amount == 70), "the third shake did not take its cost");
				Assert.False(mp.hasTreeTimes);
				Assert.Equal(3 * 100, mp.Money);

				// After re-entering, Money 300 and no shakes left are read from the server.
				ServerJobsTests.EnterAgain();
				Assert.Equal(3 * 100, MainPlayer.Instance.Money);
				Assert.Equal(0, MainPlayer.Instance.surplusTreeCount);
			}
		}
		finally
		{
			MainPlayer.OnEvent_ActiveEnterCount -= onCount;
			Leave();
		}
	}

	[Fact]
	public void TheHoursAwayAreExchangedOnceAtARate_ForItsCost()
	{
		LoadTables();
		// A fresh folder for each run holds the server's account data and is deleted in finally.
		string folder = Path.Combine(Path.GetTempPath(), "WelfareJobsTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		// A role that last entered the game five hours ago.
		long fiveHoursAgo = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5 * 3600 - 60;
		// The extra 60 s keeps the gap above five whole hours, so AvailHours reads 5. The file
		// gives one level 1 role whose SaveTime is in Unix seconds.
		File.WriteAllText(Path.Combine(folder, "accounts.json"), "{\"NextSn\":1002,\"Accounts\":[{\"Account\":\"offline-tester\",\"Password\":\"secret\",\"Roles\":[" +
			"{\"Sn\":1001,\"Name\":\"Xuhuang\",\"Occupation\":0,\"Level\":1,\"MapId\":1,\"X\":100,\"Y\":120,\"SaveTime\":" + fiveHoursAgo + "}]}]}");
		int roleLists = 0;
		Action<LoginRole[]> onList = roles => roleLists++;
		bool? exchanged = null;
		Action<bool> onExchange = ok => exchanged = ok;
		GameLogin.RoleList += onList;
		MainPlayer.OfflineExpExchangedEvent += onExchange;
		try
		{
			// This server is created here rather than by EnterGame, so that it reads this folder.
			// Its Port is put into GameLogin.ServerPortSetting before logging in.
			using (GameServerStandIn.GameServer server = new GameServerStandIn.GameServer(new GameServerStandIn.ServerSettings { Port = 0, DataFolder = folder }))
			{
				server.Start();
				Environment.SetEnvironmentVariable(GameLogin.ServerPortSetting, server.Port.ToString());
				Assert.True(GameLogin.LoginToServer("127.0.0.1", GameServerStandIn.ServerSettings.DefaultPort, "offline-tester", "secret"));
				Assert.True(LoginTests.PumpUntil(() => roleLists == 1), "no role list");
				// StartGame(0) enters as the first role on the list.
				Assert.True(GameLogin.StartGame(0));
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null), "no main player");
				MainPlayer mp = MainPlayer.Instance;
				Assert.Equal(5, mp.offline_data.AvailHours);

				// The dearest rate costs more than the role has: refused, the hours stay.
				mp.OnOfflineExpExchange(Global.config.offlineExp_config.consume[2].DoubleRate);
				Assert.True(LoginTests.PumpUntil(() => exchanged == false), "no refusal");
				Assert.Equal(5, mp.offline_data.AvailHours);
				// The middle rate costs 20, taking the amount from 100 to 80 and using all five
				// hours.
				mp.OnOfflineExpExchange(Global.config.offlineExp_config.consume[1].DoubleRate);
				Assert.True(LoginTests.PumpUntil(() => exchanged == true && mp.amount == 100 - 20), "not exchanged");
				Assert.Equal(0, mp.offline_data.AvailHours);
				// 5 hours of level 1's 60 at 1.5: 450 experience, levels 1 and 2 need 100 and 250, level 3 (the last row) 500.
				Assert.Equal(3, mp.Level);
				Assert.Equal(100, mp.Exp);
			}
		}
		finally
		{
			MainPlayer.OfflineExpExchangedEvent -= onExchange;
			GameLogin.RoleList -= onList;
			Leave();
			Directory.Delete(folder, true);
		}
	}

	/// <summary>Enters, takes the store list and buys count of the goods of the item (the store's first such goods).</summary>
	static GameServerStandIn.GameServer EnterAndBuy(string account, string roleName, int item, int count)
	{
		// The server is handed back to the caller, whose using block disposes it.
		GameServerStandIn.GameServer server = ServerJobsTests.EnterGame(account, roleName);
		MainPlayer mp = MainPlayer.Instance;
		Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
		mp.GetStoreData();
		Assert.True(LoginTests.PumpUntil(() => mp.storeData.Count > 0 && mp.amount == 100), "no store list");
		StoreReference goods = null;
		foreach (StoreReference one in mp.storeData.Values)
		{
			// Takes the first goods of the item in storeData's order.
			if (one.Item == item && goods == null)
				goods = one;
		}
		mp.BuyStoreItem(goods.ID, count);
		Assert.True(LoginTests.PumpUntil(() => mp.amount == 100 - count * goods.Price), "the buy did not take its price");
		return server;
	}

	[Fact]
	public void SpendingEarnsActivityPoints_ATierIsClaimedOnce_TheNextIsNotReached()
	{
		LoadTables();
		int results = 0;
		Action onResult = () => results++;
		MainPlayer.ActiveAwardResultEvent += onResult;
		try
		{
			// 3 x 8 spent: the spending option's 20 reached, worth 30 points.
			using (EnterAndBuy("active-tester", "Xuchu", 3600, 3))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.active_data[ActiveOptionType.USE_CHARGE_MONEY] == 20), "no activity count");
				Assert.True(mp.hasReward());
				// Claiming gives the tier's award: 30 activity points used, Money 100, Exp 50, and
				// one more of 3600 (3 to 4).
				mp.RequestActiveReward();
				Assert.True(LoginTests.PumpUntil(() => results == 1), "no answer to the reward");
				Assert.Equal(30, mp.used_active_value);
				Assert.Equal(100, mp.Money);
				Assert.Equal(50, mp.Exp);
				Assert.False(mp.hasReward());
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(3600) == 4), "no reward item");
				// The next tier has not been reached. The request is answered and nothing changes.
				mp.RequestActiveReward();
				Assert.True(LoginTests.PumpUntil(() => results == 2), "no answer to the unreached tier");
				Assert.Equal(30, mp.used_active_value);
				Assert.Equal(4, mp.BagGetAvailableCount(3600));

				// All three values come back unchanged after re-entering.
				ServerJobsTests.EnterAgain();
				Assert.Equal(30, MainPlayer.Instance.used_active_value);
				Assert.Equal(20, MainPlayer.Instance.active_data[ActiveOptionType.USE_CHARGE_MONEY]);
				Assert.Equal(100, MainPlayer.Instance.Money);
			}
		}
		finally
		{
			MainPlayer.ActiveAwardResultEvent -= onResult;
			Leave();
		}
	}

	[Fact]
	public void ACompensationGivenIsReadAtEntering_TakenOnceIntoTheBagAndTheMoney()
	{
		LoadTables();
		string taken = null;
		MainPlayer.ResponseCompensateResultEventHandler onTaken = id => taken = id;
		MainPlayer.ResponseCompensateResultEvent += onTaken;
		try
		{
			using (GameServerStandIn.GameServer server = ServerJobsTests.EnterGame("compensate-tester", "Sunce"))
			{
				// A new role has nothing to make up.
				Assert.Equal(0, MainPlayer.Instance.CompensateCache.Count);
				// Added on the server after entering, so the client receives it only when entering
				// again.
				server.AddCompensation(MainPlayer.Instance.Sn, new GameServerStandIn.CompensateRecord { Id = "c1", Comment = "维护补偿", Money = 50, ItemRefs = { 1001 }, ItemCounts = { 2 } });
				ServerJobsTests.EnterAgain();
				MainPlayer mp = MainPlayer.Instance;
				Assert.Equal(50, mp.CompensateCache.Get("c1").money);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag");
				int money = mp.Money;

				// As GameCompensationUI's get button sends it; the second claim is refused.
				for (int i = 0; i < 2; i++)
				{
					using (MsgPacket.RequestCompensateBase packet = new MsgPacket.RequestCompensateBase())
					{
						packet.setID("c1");
						packet.Send();
					}
				}
				// Only one claim pays: Money rises by 50, the cache empties, and 1001 reaches 10.
				Assert.True(LoginTests.PumpUntil(() => taken == "c1" && mp.Money == money + 50), "the compensation was not taken");
				Assert.Equal(0, mp.CompensateCache.Count);
				Assert.Equal(10, mp.BagGetAvailableCount(1001));

				ServerJobsTests.EnterAgain();
				Assert.Equal(0, MainPlayer.Instance.CompensateCache.Count);
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Bag[2] != null), "no bag after entering again");
				Assert.Equal(10, MainPlayer.Instance.BagGetAvailableCount(1001));
			}
		}
		finally
		{
			MainPlayer.ResponseCompensateResultEvent -= onTaken;
			Leave();
		}
	}

	[Fact]
	public void TheShopsTakingsCountToTheRebate_ATierReachedIsTakenOnce()
	{
		LoadTables();
		int changes = 0;
		Action onFlags = () => changes++;
		MainPlayer.OnConsumeAwardFlagChangedEvent += onFlags;
		try
		{
			using (EnterAndBuy("rebate-tester", "Dianwei", 3600, 3))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Three of 3600 at 8 each make 24 spent, which is short of tier 1's value.
				Assert.True(LoginTests.PumpUntil(() => mp.AccumulateConsume == 24), "the spending was not told");
				Assert.Equal(ChargeAwardStatus.NOT_CHARGE_ENOUGH, mp.GetConsumeAwardStatus(1, Global.config.cost_amount.config[1].value));
				// Asked twice before the answer: the server gives it once.
				mp.RcvConsumeAward(0, Global.config.cost_amount.config[0].value);
				mp.RcvConsumeAward(0, Global.config.cost_amount.config[0].value);
				// Only one flag change follows, together with the tier's 1001 award.
				Assert.True(LoginTests.PumpUntil(() => changes == 1 && mp.BagGetAvailableCount(1001) == 10), "no rebate");
				Assert.True(mp.IsRcvdConsumeAward(0));

				ServerJobsTests.EnterAgain();
				Assert.Equal(24, MainPlayer.Instance.AccumulateConsume);
				Assert.Equal(ChargeAwardStatus.RECEIVED, MainPlayer.Instance.GetConsumeAwardStatus(0, Global.config.cost_amount.config[0].value));
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.BagGetAvailableCount(1001) == 10), "the bag after entering again");
			}
		}
		finally
		{
			MainPlayer.OnConsumeAwardFlagChangedEvent -= onFlags;
			Leave();
		}
	}

	/// <summary>
	/// Private static fields of GamePL, read by reflection. If either field is renamed, GetField
	/// returns null and every use below throws.
	/// </summary>
	static readonly System.Reflection.FieldInfo CurrentOrder = typeof(GamePL).GetField("SCurrentPayOrderId", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
	static readonly System.Reflection.FieldInfo CurrentAmount = typeof(GamePL).GetField("SCurrentPayAmount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

	/// <summary>The order GamePL.OnStartOrder last started (it keeps it for the billing's callbacks).</summary>
	static long StartedOrder()
	{
		// Cast to long, so a field of any other type makes this throw.
		return (long)CurrentOrder.GetValue(null);
	}

	[Fact]
	public void ATopUpGetsAnOrderThatStaysUnpaid_OncePaidTheFirstPayChargeAndIngotTiersAreTakenOnce()
	{
		LoadTables();
		int firstPay = 0;
		Action<int, int> onCount = (type, count) => { if (type == ActiveType.ActiveType_FirstPayAward) firstPay = count; };
		MainPlayer.OnEvent_ActiveEnterCount += onCount;
		try
		{
			using (GameServerStandIn.GameServer server = ServerJobsTests.EnterGame("pay-tester", "Huanggai"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.amount == 100), "no amount");
				// (An earlier test's server gave the same order ids.)
				CurrentOrder.SetValue(null, 0L);
				// The reset before this makes the order started below count as new, even if its id
				// is one an earlier test's server gave.
				long before = StartedOrder();
				// The amount passed is charge 0's RMB × 100, together with its product id.
				GamePL.RequestOrderId(MiscPayConfig.config.charges[0].RMB * 100, MiscPayConfig.config.charges[0].product_id);
				Assert.True(LoginTests.PumpUntil(() => StartedOrder() != before), "the order did not reach the billing");
				long order = StartedOrder();
				// Unpaid: no first-pay award; nothing paid, nothing to take.
				using (MsgPacket.FirstPayMsg msg = new MsgPacket.FirstPayMsg())
					msg.Send();
				// The store list acts as a barrier: its answer shows the first-pay answer is in,
				// and nothing was given.
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.storeData.Count > 0), "no store answer");
				Assert.Equal(0, firstPay);
				Assert.Equal(100, mp.amount);

				// Marking the order paid works once, and a second mark is refused.
				Assert.True(server.MarkOrderPaid(order));
				Assert.False(server.MarkOrderPaid(order));
				// The gold paid, the totals (FirstPayUI's button now takes the award) and VIP level 1 of misc row 6, at once.
				Assert.True(LoginTests.PumpUntil(() => mp.amount == 160 && mp.vipLevel == 1), "the paid gold did not come");
				Assert.Equal(60, mp.AccumulatePay);
				Assert.Equal(60, mp.TLAccumulatePay);
				Assert.Equal(60, mp.vipValue);
				// Asked again after payment, the first-pay award is given: one of 3601.
				using (MsgPacket.FirstPayMsg msg = new MsgPacket.FirstPayMsg())
					msg.Send();
				Assert.True(LoginTests.PumpUntil(() => firstPay == 1 && mp.BagGetAvailableCount(3601) == 1), "no first-pay award");

				ServerJobsTests.EnterAgain();
				mp = MainPlayer.Instance;
				Assert.Equal(60, mp.AccumulatePay);
				Assert.True(mp.firstPayAward);
				// 60 paid reaches the 60 tier but not the 600 tier. RcvSpecifyAward(60) reads as
				// RECEIVED at once, before the server's item arrives.
				Assert.Equal(ChargeAwardStatus.NOT_CHARGE_ENOUGH, mp.GetChargeAwardStatus(600));
				mp.RcvSpecifyAward(60);
				Assert.Equal(ChargeAwardStatus.RECEIVED, mp.GetChargeAwardStatus(60));
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(3601) == 2), "no charge award");
				// The time-limited ingot tiers: the first reached, taken once; the second not.
				Assert.Equal(ChargeAwardStatus.NOT_CHARGE_ENOUGH, ActivityData.Instance.GetConsumeIngotAwardStatus(1, Global.config.tl_pay_amount.config[1].value));
				// Tier request 0 shows as IsConsumeIngotAward(1). Asked twice, it is taken once,
				// leaving three of 3600 in the bag.
				ActivityData.Instance.ReqConsumeIngotAward(0);
				ActivityData.Instance.ReqConsumeIngotAward(0);
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.IsConsumeIngotAward(1) && mp.BagGetAvailableCount(3600) == 3), "no ingot tier");
				// The second tier has not been reached. The store list again confirms the answer,
				// and nothing is added.
				ActivityData.Instance.ReqConsumeIngotAward(1);
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.storeData.Count > 0), "no store answer");
				Assert.False(ActivityData.Instance.IsConsumeIngotAward(2));
				Assert.Equal(3, mp.BagGetAvailableCount(3600));
			}
		}
		finally
		{
			MainPlayer.OnEvent_ActiveEnterCount -= onCount;
			Leave();
		}
	}

	/// <summary>Asks an order, then the store list; the order started meanwhile (the last one when none).</summary>
	static long Order(Action ask)
	{
		int lists = 0;
		Action onList = () => lists++;
		MainPlayer.OnUpdateStoreEvent += onList;
		// The handler is removed before asserting, so a timeout does not leave it on the static
		// event. StartedOrder is returned whether or not an order started, so a refused request
		// gives the previous value (0 after a reset).
		ask();
		MainPlayer.Instance.GetStoreData();
		bool answered = LoginTests.PumpUntil(() => lists == 1);
		MainPlayer.OnUpdateStoreEvent -= onList;
		Assert.True(answered, "no store answer");
		return StartedOrder();
	}

	[Fact]
	public void TheTopUpButtonGetsAnOrderOfNoAmount_ItStaysUnpaid()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("topup-tester", "Lusu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// (An earlier test's server gave the same order ids.)
				CurrentOrder.SetValue(null, 0L);
				// The HUD's, the shop's and the first-pay window's top-up button: the billing starts an order of 0.
				long order = Order(RechargeView.OpenRechargeView);
				Assert.NotEqual(0L, order);
				Assert.Equal(0, CurrentAmount.GetValue(null));
				// Unpaid: no gold, nothing paid, no VIP value.
				Assert.Equal(100, mp.amount);
				Assert.Equal(0, mp.AccumulatePay);
				Assert.Equal(0, mp.vipValue);
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void AnOrderOfNoChargesAmountIsRefused_AOneTimeChargePaidIsNotOfferedOrTakenAgain()
	{
		LoadTables();
		try
		{
			using (GameServerStandIn.GameServer server = ServerJobsTests.EnterGame("onlyone-tester", "Lingtong"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// (An earlier test's server gave the same order ids.)
				CurrentOrder.SetValue(null, 0L);
				// An amount that no charge of pay has: refused.
				Assert.Equal(0L, Order(() => GamePL.RequestOrderId(700, "gold")));
				// Charge 1 is a one-time charge. An amount of 700 matches no charge, so that
				// request started no order and Order returned 0.
				PayAmountConfig once = MiscPayConfig.config.charges[1];
				Assert.True(once.onlyone);
				long order = Order(() => GamePL.RequestOrderId(once.RMB * 100, once.product_id));
				Assert.NotEqual(0L, order);
				Assert.True(server.MarkOrderPaid(order));
				Assert.True(LoginTests.PumpUntil(() => mp.RechargeOnlyOnePayed(once.RMB)), "the one-time charge was not told");
				// A second request for the paid one-time charge starts no order, so the order
				// started last is returned.
				Assert.Equal(order, Order(() => GamePL.RequestOrderId(once.RMB * 100, once.product_id)));

				ServerJobsTests.EnterAgain();
				// After re-entering, the one-time charge still reads as paid.
				Assert.True(MainPlayer.Instance.RechargeOnlyOnePayed(once.RMB));
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void ALevelFundIsBoughtOnce_ItsReachedStepsPayOnce()
	{
		LoadTables();
		int flags = 0, lists = 0;
		Action onFlags = () => flags++;
		Action onList = () => lists++;
		ActivityData.OnEventLevelFundAward += onFlags;
		MainPlayer.OnUpdateStoreEvent += onList;
		try
		{
			using (ServerJobsTests.EnterGame("fund-tester", "Caoren"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => lists == 1 && mp.amount == 100), "no amount");
				// Fund 1 costs 50, taking the amount from 100 to 50.
				ActivityData.Instance.ReqBuyLevelFund(1);
				Assert.True(LoginTests.PumpUntil(() => mp.amount == 50 && mp.levelFundType == 1), "the fund was not bought");
				// LevelFundUI shows the award button now.
				Assert.True(ActivityData.Instance.HasLevelFundAward());
				// A second fund: refused.
				ActivityData.Instance.ReqBuyLevelFund(2);
				// The store list is a barrier showing the second fund was refused.
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => lists == 2), "no store answer");
				Assert.Equal(50, mp.amount);

				ServerJobsTests.EnterAgain();
				mp = MainPlayer.Instance;
				Assert.Equal(1, mp.levelFundType);
				Assert.True(ActivityData.Instance.HasLevelFundAward());
				// Reset so that only answers after re-entering are counted.
				flags = 0;
				ActivityData.Instance.ReqLevelFundAward();
				// The reached step pays 20 (50 to 70). Step 2 has not been reached.
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.IsLevelFundAward(1) && mp.amount == 70), "the reached step did not pay");
				Assert.False(ActivityData.Instance.IsLevelFundAward(2));
				Assert.False(ActivityData.Instance.HasLevelFundAward());
				int before = flags;
				// Asked with nothing left, the request is answered and the amount is unchanged.
				ActivityData.Instance.ReqLevelFundAward();
				Assert.True(LoginTests.PumpUntil(() => flags > before), "no answer to a fund with nothing to take");
				Assert.Equal(70, mp.amount);
			}
		}
		finally
		{
			ActivityData.OnEventLevelFundAward -= onFlags;
			MainPlayer.OnUpdateStoreEvent -= onList;
			Leave();
		}
	}

	[Fact]
	public void AHotFightValueTierReachedIsTakenOnce_ASoulTierOnceASoulReachesIt_AnEquipmentValueTierByTheBagsPiece()
	{
		LoadTables();
		int fight = 0, soul = 0, equip = 0;
		Action onFight = () => fight++, onSoul = () => soul++, onEquip = () => equip++;
		ActivityData.OnEventFightValAward += onFight;
		ActivityData.OnEventSoulLevelupAward += onSoul;
		ActivityData.OnEventEquipValAward += onEquip;
		try
		{
			using (ServerJobsTests.EnterGame("hot-tester", "Xiahoudun"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Each hot panel reports its flags once on entering.
				Assert.True(LoginTests.PumpUntil(() => fight == 1 && soul == 1 && equip == 1 && mp.Bag[2] != null), "no hot flags at entering");
				// The hot list holds the three panels' activities.
				System.Collections.Generic.List<int> hot = new System.Collections.Generic.List<int>();
				Global.activity_mgr.ForEachHot(r => hot.Add(r.ID));
				Assert.Contains(43, hot);
				Assert.Contains(49, hot);
				Assert.Contains(51, hot);
				// Each of the three panels' tiers ends its time after the row's begin date.
				foreach (int id in new[] { 43, 49, 51 })
				{
					// The end of a tier with time 86400, computed from each activity row, must
					// fall in XYTime.Now's year or later rather than near DateTime's minimum.
					SubGroupAwardConfig tier = new SubGroupAwardConfig { time = 86400 };
					tier.CalSubEndDateTime(Global.activity_mgr.GetReference(id));
					Assert.True(tier.subEndDateTime > new DateTime(XYTime.Now.Year, 1, 1));
				}
				// Fight value 100 reaches the first tier only.
				using (MsgPacket.FightValAwardMsg msg = new MsgPacket.FightValAwardMsg())
					msg.Send();
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.IsFightValAward(1)), "the fight value tier was not taken");
				Assert.False(ActivityData.Instance.IsFightValAward(2));
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(1001) == 11), "no fight value award");
				// Asked again with the tier already taken, the third answer gives nothing.
				using (MsgPacket.FightValAwardMsg msg = new MsgPacket.FightValAwardMsg())
					msg.Send();
				Assert.True(LoginTests.PumpUntil(() => fight == 3), "no answer to the taken tier");
				Assert.Equal(11, mp.BagGetAvailableCount(1001));

				// No soul: the soul level tier is not reached. One soul at level 1 reaches the first only.
				using (MsgPacket.SoulLevelUpAwardMsg msg = new MsgPacket.SoulLevelUpAwardMsg())
					msg.Send();
				Assert.True(LoginTests.PumpUntil(() => soul == 2), "no answer without a soul");
				Assert.False(ActivityData.Instance.IsSoulLevelupAward(1));
				// ObtainSoul(1) gives a soul, and MainSoul becoming set shows it has arrived.
				mp.ObtainSoul(1);
				Assert.True(LoginTests.PumpUntil(() => mp.MainSoul != null), "the soul did not come");
				using (MsgPacket.SoulLevelUpAwardMsg msg = new MsgPacket.SoulLevelUpAwardMsg())
					msg.Send();
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.IsSoulLevelupAward(1)), "the soul level tier was not taken");
				Assert.False(ActivityData.Instance.IsSoulLevelupAward(2));
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(3600) == 2), "no soul level award");

				// The bag's sword of quality 2 reaches the first equipment tier, not the second (two of 3).
				using (MsgPacket.EquipValAwardMsg msg = new MsgPacket.EquipValAwardMsg())
					msg.Send();
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.IsEquipValAward(1)), "the equipment value tier was not taken");
				Assert.False(ActivityData.Instance.IsEquipValAward(2));
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(3600) == 3), "no equipment value award");
			}
		}
		finally
		{
			ActivityData.OnEventFightValAward -= onFight;
			ActivityData.OnEventSoulLevelupAward -= onSoul;
			ActivityData.OnEventEquipValAward -= onEquip;
			Leave();
		}
	}

	/// <summary>
	/// Runs the panel test by method name in a context of its own. nameof keeps that name in step
	/// with HotFightValuePanel.
	/// </summary>
	[Fact]
	public void TheHotFightValuePanelsReachedTierTurnsItsAwardButtonOn()
	{
		// The panels' openers are registered by the boot (GameManager.InitWindows).
		StartupJobsTests.RunInOwnContext(nameof(HotFightValuePanel), typeof(WelfareJobsTests));
	}

	static void HotFightValuePanel()
	{
		// Boot runs before the tables are loaded and before entering the game.
		StartupJobsTests.Boot();
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("hot-panel-tester", "Xuchu"))
			{
				UnityEngine.PlayerLoop.RunFrame();
				// The open state as each frame on the map sets it, at noon of the server's day (the world boss,
				// open from 20:00 and first in the list, would be entered when the list opens).
				Global.activity_mgr.UpdateOpen(XYTime.Now.Date.AddHours(12));
				// Both windows are given as filled prefabs, because no packed prefabs are loaded
				// here.
				UIFrameworkTests.GiveWindow<HotContainer>("HotContainer");
				UIFrameworkTests.GiveWindow<HotTLFightVal>("HotTLFightVal");
				HotContainer.ShowUI();
				UnityEngine.PlayerLoop.RunFrame();
				// The fight value panel's button in the hot list, clicked: the panel opens and lays out its tiers.
				ActivityButtonItem button = Array.Find(UnityEngine.Object.FindObjectsOfType<ActivityButtonItem>(), b => b.nameLabel.text == Global.activity_mgr.GetReference(49).Name);
				// The button whose label is activity row 49's name is clicked through SendMessage,
				// as the UI would send it.
				button.gameObject.SendMessage("OnClick");
				UnityEngine.PlayerLoop.RunFrame();
				HotContainer container = UnityEngine.Object.FindObjectOfType<HotContainer>();
				// The first tier's template is found by its caption, which is the comment of the
				// first fight value tier.
				HotSubGroupAwardTpl first = Array.Find(UnityEngine.Object.FindObjectsOfType<HotSubGroupAwardTpl>(), t => t.CaptionSubLabel.text == MiscLimitTimeCommonConfig.config.fightval[0].comment);
				// A new role's fight value reaches the first tier (100), which runs as long as its activity row: it can be taken.
				Assert.EndsWith(ErrorCodes.GetText(ErrorCodes.HOT_SOUL_LEVELUP_CAN_AWARD), first.CaptionLabel.text);
				Assert.True(container.awardButton.isEnabled);
			}
		}
		finally
		{
			Leave();
			// Removes the windows the panel test opened.
			UIManager.DestroyAllWnd();
		}
	}

	[Fact]
	public void OnTheOpeningDayTheMainScreenShowsTheOpeningGiftsIconWithItsMark()
	{
		LoadTables();
		UnityEngine.GameObject go = new UnityEngine.GameObject("SrvOpenGiftIcon");
		// Kept inactive until after entering, so the icon's checks run with a player present.
		go.SetActive(false);
		SrvOpenGiftIcon icon = UIFrameworkTests.Fill(go.AddComponent<SrvOpenGiftIcon>());
		try
		{
			using (ServerJobsTests.EnterGame("opening-icon-tester", "Lusu"))
			{
				go.SetActive(true);
				// On the opening day the icon's Target shows, with one gift to take.
				Assert.True(icon.Target.activeSelf);
				Assert.Equal(1, icon.GetCount());
			}
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
			Leave();
		}
	}
}
