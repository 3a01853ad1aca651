using System;
using System.Collections.Generic;
using GameServerStandIn;
using Xunit;

/// <summary>
/// The game messages of the server stand-in, shown through the game's own processors: a second
/// role, on a connection of its own, is elected king, enters the game, buys a purple item and
/// leaves, and the game's player sees the notices; a contribution to the group prompts the contributor; an item
/// id with no row in the shipped item table is told under the unknown item's name.
/// </summary>
[Collection("PlayerLoop")]
public class NoticeJobsTests
{
	/// <summary>
	/// Compares text exactly, with no trimming or formatting. It only enumerates the queue and
	/// never dequeues, so later checks still see every message.
	/// </summary>
	static bool Shown(Queue<GameMessgeUI.Message> queue, string text)
	{
		foreach (GameMessgeUI.Message m in queue)
		{
			if (m.text == text)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Loads the item table from the same folder as the shipped config. GetReference(4201) needs
	/// that table, and so does the claim that 4399 has no row.
	/// </summary>
	static void LoadTables()
	{
		ConfigTests.LoadShipped();
		Global.item_mgr.Load(ConfigTests.TableFolder());
	}

	[Fact]
	public void TheKingElectedEnteringAndLeavingAndAPurpleItemBoughtAreToldToTheOtherRole_APotionIsNot()
	{
		LoadTables();
		// Both static queues are emptied first so that earlier tests leave nothing behind, and
		// Assert.Single on rolls_ counts only this test's notices.
		GameMessgeUI.systemMsgs_.Clear();
		GameMessgeUI.rolls_.Clear();
		try
		{
			// The nested using statements dispose the king's connection before the server.
			using (GameServer server = ServerJobsTests.EnterGame("subject-tester", "Sunquan"))
			using (OtherRole king = new OtherRole(server, "king-tester", "Caocao"))
			{
				int kingSn = king.Sn;
				ClientConstString strings = Global.config.client_strings;
				// Both join one camp; the candidate goes back to the role list before the vote.
				using (MsgPacket.ChooseCamp packet = new MsgPacket.ChooseCamp())
				{
					packet.SetCamp(CampType.CT_HELL);
					packet.Send();
				}
				// The king's connection sends raw Proto messages: the same camp as the subject,
				// then ROLE_LIST.
				king.Send(Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
				{
					Proto.Misc.set_subid(m, (int)Proto.Misc.Request.ChooseCamp);
					Proto.Misc.set_camp(m, CampType.CT_HELL);
				});
				king.Send(Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Serialize, m => { });
				// Reading the ROLE_LIST reply first ensures the server has handled the king's
				// return before the vote is requested.
				king.Receive(Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, m => 0);
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Camp == CampType.CT_HELL), "no camp chosen");

				MainPlayer.Instance.RequestVote(0, kingSn);
				// The expected line is formatted from the same client string and camp colour name
				// the game uses, so the texts match exactly.
				string elected = string.Format(strings.CountryVoteEndHint, "Caocao", CampType.GetSpecielCampColorName(CampType.CT_HELL));
				Assert.True(LoginTests.PumpUntil(() => Shown(GameMessgeUI.systemMsgs_, elected)), "no line of the king elected");

				king.Send(Proto.PROTOCAL_TYPE.ENTER_GAME, Proto.SN.Create, Proto.SN.Free, Proto.SN.Serialize, m => Proto.SN.set_sn(m, kingSn));
				string online = string.Format(strings.KingOnlineHint, GlobalFun.GetSpecielCampName(CampType.CT_HELL), "Caocao");
				Assert.True(LoginTests.PumpUntil(() => Shown(GameMessgeUI.systemMsgs_, online)), "no line of the king entering");

				// Two items are bought. Only 4201 is expected to produce a roll notice; the
				// single-element assertion below fails if the other item adds one too.
				foreach (int item in new[] { 1001, 4201 })
					king.Send(Proto.PROTOCAL_TYPE.STORE_2, Proto.Store.Create, Proto.Store.Free, Proto.Store.Serialize, m =>
					{
						Proto.Store.set_subid(m, (int)Proto.Store.Request.QuickBuyItem);
						Proto.Store.set_item_id(m, item);
						Proto.Store.set_count(m, 1);
					});
				ItemReference gem = Global.item_mgr.GetReference(4201);
				string obtained = string.Format(strings.ObtainSpecialItem, "Caocao", string.Empty, ItemReference.GetColorByQulityEn(gem.Quality, gem.Name));
				// PumpUntil stops at the first notice, and Assert.Single then requires that
				// exactly one roll is queued.
				Assert.True(LoginTests.PumpUntil(() => GameMessgeUI.rolls_.Count > 0), "no notice of the purple item");
				Assert.Equal(obtained, Assert.Single(GameMessgeUI.rolls_).text);

				// Sending ROLE_LIST takes the king back out of the game, and that is what produces
				// the offline line.
				king.Send(Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Serialize, m => { });
				string offline = string.Format(strings.KingOfflineHint, GlobalFun.GetSpecielCampName(CampType.CT_HELL), "Caocao");
				Assert.True(LoginTests.PumpUntil(() => Shown(GameMessgeUI.systemMsgs_, offline)), "no line of the king leaving");
			}
		}
		finally
		{
			// Leave runs in finally, so a failed assertion still takes the client out of the game
			// for the next test.
			ServerJobsTests.Leave();
			GameMessgeUI.systemMsgs_.Clear();
			GameMessgeUI.rolls_.Clear();
		}
	}

	[Fact]
	public void AContributionToTheGroupPromptsTheRoleWithTheContributionAdded()
	{
		int entered = 0;
		Action onEnter = () => entered++;
		// The handler is attached to a static event, so it is detached in finally; otherwise it
		// would keep counting in later tests.
		MainPlayer.GroupEnterSucces += onEnter;
		GameMessgeUI.prompts_.Clear();
		try
		{
			using (ServerJobsTests.EnterGame("contributor-tester", "Liubiao"))
			{
				MainPlayer.Instance.CreateGroup("Jingzhou", string.Empty);
				Assert.True(LoginTests.PumpUntil(() => entered == 1), "no group made");
				// Ten amount give the group 1000 money, of which the config's rate makes 500 contribution.
				MainPlayer.Instance.GroupContribute(Proto.Group.GroupContribution.Type.Amount, 10);
				// The expected prompt is the GROUP_CONTRIBUTION_ADD_MSG text formatted with the
				// 500 contribution.
				string added = ErrorCodes.GetTextFormat(ErrorCodes.GROUP_CONTRIBUTION_ADD_MSG, 500);
				Assert.True(LoginTests.PumpUntil(() => Shown(GameMessgeUI.prompts_, added)), "no prompt of the contribution added");
			}
		}
		finally
		{
			MainPlayer.GroupEnterSucces -= onEnter;
			ServerJobsTests.Leave();
			GameMessgeUI.prompts_.Clear();
		}
	}

	[Fact]
	public void AnItemObtainedWithoutARowInTheItemTableIsToldAsAnUnknownItem()
	{
		LoadTables();
		const int absent = 4399;
		// This precondition ensures that 4399 really has no row, so the processor has to take its
		// unknown-item path.
		Assert.Null(Global.item_mgr.GetReference(absent));
		GameMessgeUI.rolls_.Clear();
		// Only msg is freed in finally. details is read through msg and is never freed by itself.
		IntPtr msg = Proto.GameMessage.Create();
		try
		{
			IntPtr details = Proto.GameMessage.get_details(msg);
			Proto.GameMessage.Details.set_param(details, (int)Proto.Log.ItemLog.Type.Mail);
			Proto.GameMessage.Details.set_player_b(details, "Caocao");
			Proto.GameMessage.Details.set_item_id(details, absent);
			// The processor runs synchronously with no server, so rolls_ can be checked straight
			// away without pumping.
			FrequenceSubMessageProcessor.Execute(Proto.GameMessage.SubType.item_obtained, details);
			// The unknown item is coloured at quality 0, with the ITEM_UNKNOWN text as its name.
			string unknown = ItemReference.GetColorByQulityEn(0, ErrorCodes.GetText(ErrorCodes.ITEM_UNKNOWN));
			Assert.Equal(string.Format(Global.config.client_strings.ObtainSpecialItem, "Caocao", string.Empty, unknown), Assert.Single(GameMessgeUI.rolls_).text);
		}
		finally
		{
			Proto.GameMessage.Free(msg);
			GameMessgeUI.rolls_.Clear();
		}
	}
}
