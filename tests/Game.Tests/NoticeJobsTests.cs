using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using GameServerStandIn;
using Xunit;

/// <summary>
/// The game messages of the server stand-in, shown through the game's own processors: a second
/// role, on a connection of its own, is elected king, enters the game and buys a purple item, and
/// the game's player sees the notices; a contribution to the group prompts the contributor; an item
/// id with no row in the shipped item table is told under the unknown item's name.
/// </summary>
[Collection("PlayerLoop")]
public class NoticeJobsTests
{
	delegate int BufferFunc(IntPtr obj, IntPtr buf, int size);

	static void Write(NetworkStream stream, Proto.PROTOCAL_TYPE type, Func<IntPtr> create, Action<IntPtr> free, BufferFunc serialize, Action<IntPtr> fill)
	{
		IntPtr msg = create();
		fill(msg);
		int size = -serialize(msg, IntPtr.Zero, 0);
		byte[] frame = new byte[8 + size];
		IntPtr buf = Marshal.AllocHGlobal(Math.Max(size, 1));
		serialize(msg, buf, size);
		Marshal.Copy(buf, frame, 8, size);
		Marshal.FreeHGlobal(buf);
		free(msg);
		BinaryPrimitives.WriteUInt32LittleEndian(frame, (uint)size);
		BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(4), (uint)type);
		stream.Write(frame, 0, frame.Length);
	}

	/// <summary>Reads frames until a role list naming a role comes; the sn of its first role.</summary>
	static int ReadNewRole(NetworkStream stream)
	{
		while (true)
		{
			byte[] header = new byte[8];
			stream.ReadExactly(header);
			byte[] payload = new byte[BinaryPrimitives.ReadUInt32LittleEndian(header)];
			stream.ReadExactly(payload);
			if (BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(4)) != (uint)Proto.PROTOCAL_TYPE.ROLE_LIST)
				continue;
			IntPtr msg = Proto.DBPlayerList.Create();
			IntPtr buf = Marshal.AllocHGlobal(Math.Max(payload.Length, 1));
			Marshal.Copy(payload, 0, buf, payload.Length);
			Proto.DBPlayerList.Parse(msg, buf, payload.Length);
			Marshal.FreeHGlobal(buf);
			int sn = Proto.DBPlayerList.sn_size(msg) > 0 ? Proto.DBPlayerList.get_sn(msg, 0) : 0;
			Proto.DBPlayerList.Free(msg);
			if (sn != 0)
				return sn;
		}
	}

	static bool Shown(Queue<GameMessgeUI.Message> queue, string text)
	{
		foreach (GameMessgeUI.Message m in queue)
		{
			if (m.text == text)
				return true;
		}
		return false;
	}

	static void LoadTables()
	{
		string tables = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(tables, "res", "table")))
			tables = Path.GetDirectoryName(tables);
		tables = Path.Combine(tables, "res", "table");
		Global.misc_mgr.Load(tables);
		Global.item_mgr.Load(tables);
	}

	[Fact]
	public void TheKingElectedAndEnteringAndAPurpleItemBoughtAreToldToTheOtherRole_APotionIsNot()
	{
		LoadTables();
		GameMessgeUI.systemMsgs_.Clear();
		GameMessgeUI.rolls_.Clear();
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("subject-tester", "Sunquan"))
			using (TcpClient king = new TcpClient())
			{
				king.Connect(IPAddress.Loopback, server.Port);
				NetworkStream stream = king.GetStream();
				stream.ReadTimeout = 5000;
				Write(stream, Proto.PROTOCAL_TYPE.LOGIN, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Serialize, m =>
				{
					Proto.DBPlayerList.set_account(m, "king-tester");
					Proto.DBPlayerList.add_tokens(m, "secret");
				});
				Write(stream, Proto.PROTOCAL_TYPE.CREATE_ROLE, Proto.DBCreatePlayer.Create, Proto.DBCreatePlayer.Free, Proto.DBCreatePlayer.Serialize,
					m => Proto.DBCreatePlayer.set_name(m, "Caocao"));
				int kingSn = ReadNewRole(stream);
				ClientConstString strings = Global.config.client_strings;
				// Both join one camp; the candidate goes back to the role list before the vote.
				using (MsgPacket.ChooseCamp packet = new MsgPacket.ChooseCamp())
				{
					packet.SetCamp(CampType.CT_HELL);
					packet.Send();
				}
				Write(stream, Proto.PROTOCAL_TYPE.ENTER_GAME, Proto.SN.Create, Proto.SN.Free, Proto.SN.Serialize, m => Proto.SN.set_sn(m, kingSn));
				Write(stream, Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
				{
					Proto.Misc.set_subid(m, (int)Proto.Misc.Request.ChooseCamp);
					Proto.Misc.set_camp(m, CampType.CT_HELL);
				});
				Write(stream, Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Serialize, m => { });
				ReadNewRole(stream);
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Camp == CampType.CT_HELL), "no camp chosen");

				MainPlayer.Instance.RequestVote(0, kingSn);
				string elected = string.Format(strings.CountryVoteEndHint, "Caocao", CampType.GetSpecielCampColorName(CampType.CT_HELL));
				Assert.True(LoginTests.PumpUntil(() => Shown(GameMessgeUI.systemMsgs_, elected)), "no line of the king elected");

				Write(stream, Proto.PROTOCAL_TYPE.ENTER_GAME, Proto.SN.Create, Proto.SN.Free, Proto.SN.Serialize, m => Proto.SN.set_sn(m, kingSn));
				string online = string.Format(strings.KingOnlineHint, GlobalFun.GetSpecielCampName(CampType.CT_HELL), "Caocao");
				Assert.True(LoginTests.PumpUntil(() => Shown(GameMessgeUI.systemMsgs_, online)), "no line of the king entering");

				foreach (int item in new[] { 1001, 4201 })
					Write(stream, Proto.PROTOCAL_TYPE.STORE_2, Proto.Store.Create, Proto.Store.Free, Proto.Store.Serialize, m =>
					{
						Proto.Store.set_subid(m, (int)Proto.Store.Request.QuickBuyItem);
						Proto.Store.set_item_id(m, item);
						Proto.Store.set_count(m, 1);
					});
				ItemReference gem = Global.item_mgr.GetReference(4201);
				string obtained = string.Format(strings.ObtainSpecialItem, "Caocao", string.Empty, ItemReference.GetColorByQulityEn(gem.Quality, gem.Name));
				Assert.True(LoginTests.PumpUntil(() => GameMessgeUI.rolls_.Count > 0), "no notice of the purple item");
				Assert.Equal(obtained, Assert.Single(GameMessgeUI.rolls_).text);
			}
		}
		finally
		{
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
		Assert.Null(Global.item_mgr.GetReference(absent));
		GameMessgeUI.rolls_.Clear();
		IntPtr msg = Proto.GameMessage.Create();
		try
		{
			IntPtr details = Proto.GameMessage.get_details(msg);
			Proto.GameMessage.Details.set_param(details, (int)Proto.Log.ItemLog.Type.Mail);
			Proto.GameMessage.Details.set_player_b(details, "Caocao");
			Proto.GameMessage.Details.set_item_id(details, absent);
			FrequenceSubMessageProcessor.Execute(Proto.GameMessage.SubType.item_obtained, details);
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
