/*
 * Tests the client's NetworkManager and MsgPacket with a TcpListener on loopback playing the
 * server. Open starts the listener, connects the client and accepts it. ReadExactly, ReadFrame and
 * WriteFrame move whole frames, using the native Proto create, parse and serialize functions.
 * PumpUntil calls Process on the test thread, where the handlers run. Every test disconnects and
 * stops the listener in its finally.
 */
using System;
using System.Buffers.Binary;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

// NetworkManager and MsgPacket over loopback, against a TcpListener standing for the server.
// Frames: u32 payloadLength | u32 protocolType | payload (little-endian).
[Collection("PlayerLoop")]
public class NetworkTests
{
	/// <summary>
	/// Limits every wait in this class: the accept, socket reads and PumpUntil.
	/// </summary>
	const int TimeoutMs = 5000;

	static TcpClient Open(TcpListener listener)
	{
		listener.Start();
		// The listener was made with port 0, so the port the system picked is read back after
		// Start.
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Assert.True(NetworkManager.Connect("127.0.0.1", port));
		// The client connects first, so the connection is already queued when it is accepted.
		var accept = listener.AcceptTcpClientAsync();
		Assert.True(accept.Wait(TimeoutMs));
		// With a read timeout, a frame that never comes fails the test instead of hanging it.
		accept.Result.GetStream().ReadTimeout = TimeoutMs;
		return accept.Result;
	}

	static byte[] ReadExactly(NetworkStream stream, int count)
	{
		byte[] buf = new byte[count];
		int done = 0;
		// Read may return fewer bytes than asked for, so the loop repeats until count bytes are
		// in. A return of 0 means the peer closed the connection.
		while (done < count)
		{
			int n = stream.Read(buf, done, count - done);
			Assert.True(n > 0, "connection closed inside a frame");
			done += n;
		}
		return buf;
	}

	/// <summary>Reads one frame and parses its payload into a new handle made by create.</summary>
	static IntPtr ReadFrame(NetworkStream stream, Proto.PROTOCAL_TYPE expected, Func<IntPtr> create, Func<IntPtr, IntPtr, int, int> parse)
	{
		byte[] header = ReadExactly(stream, 8);
		// Bytes 0 to 3 give the payload length and bytes 4 to 7 the protocol type, which must
		// equal expected.
		int length = (int)BinaryPrimitives.ReadUInt32LittleEndian(header);
		Assert.Equal((uint)expected, BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(4)));
		byte[] payload = ReadExactly(stream, length);
		IntPtr msg = create();
		// At least one byte is allocated, so an empty payload still gets a buffer. parse must
		// return 1.
		IntPtr buf = Marshal.AllocHGlobal(Math.Max(length, 1));
		Marshal.Copy(payload, 0, buf, length);
		Assert.Equal(1, parse(msg, buf, length));
		// The unmanaged copy is freed after parsing. The returned handle belongs to the caller,
		// who must Free it.
		Marshal.FreeHGlobal(buf);
		return msg;
	}

	static void WriteFrame(NetworkStream stream, Proto.PROTOCAL_TYPE type, IntPtr msg, Func<IntPtr, IntPtr, int, int> serialize)
	{
		// A call with no buffer returns the size needed, negated. For example, -12 means a 12-byte
		// payload; the second call then fills the buffer and must return 12.
		int size = -serialize(msg, IntPtr.Zero, 0);
		byte[] frame = new byte[8 + size];
		IntPtr buf = Marshal.AllocHGlobal(size);
		Assert.Equal(size, serialize(msg, buf, size));
		Marshal.Copy(buf, frame, 8, size);
		Marshal.FreeHGlobal(buf);
		BinaryPrimitives.WriteUInt32LittleEndian(frame, (uint)size);
		BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(4), (uint)type);
		stream.Write(frame, 0, frame.Length);
	}

	/// <summary>Calls Process on this thread until done() holds or the time is up.</summary>
	static bool PumpUntil(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		// Sleeps 5 ms between passes. done() is checked once more at the end, so a condition met
		// on the last pass still counts.
		while (!done() && watch.ElapsedMilliseconds < TimeoutMs)
		{
			NetworkManager.Process();
			Thread.Sleep(5);
		}
		return done();
	}

	[Fact]
	public void PacketsArriveFramedWithTheirFields()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		try
		{
			using (TcpClient server = Open(listener))
			{
				NetworkStream stream = server.GetStream();
				// Each packet is disposed after Send. Both frames are then read back in the order
				// they were sent.
				using (var war = new MsgPacket.Country.DeclareWar())
				{
					war.Set(2, "宣战 declared");
					war.Send();
				}
				using (var star = new MsgPacket.StarSoul())
				{
					star.SetStarPos(3);
					star.SetItemIndex(new[] { 4, 9 });
					star.Send();
				}

				IntPtr country = ReadFrame(stream, Proto.PROTOCAL_TYPE.COUNTRY, Proto.C2SCountry.Create, Proto.C2SCountry.Parse);
				Assert.Equal((int)Proto.C2SCountry.Request.DeclareWar, Proto.C2SCountry.get_subid(country));
				Assert.Equal(2, Proto.C2SCountry.get_camp(country));
				// The mixed-script message must arrive unchanged.
				Assert.Equal("宣战 declared", Proto.C2SCountry.get_message(country));
				Proto.C2SCountry.Free(country);

				IntPtr stars = ReadFrame(stream, Proto.PROTOCAL_TYPE.STARS, Proto.C2SStars.Create, Proto.C2SStars.Parse);
				Assert.Equal((int)Proto.C2SStars.Request.StarSoul, Proto.C2SStars.get_subid(stars));
				Assert.Equal(3, Proto.C2SStars.get_star_pos(stars));
				Assert.Equal(2, Proto.C2SStars.item_index_size(stars));
				// Of the two item indexes, index 1 must be 9.
				Assert.Equal(9, Proto.C2SStars.get_item_index(stars, 1));
				Proto.C2SStars.Free(stars);
			}
		}
		finally
		{
			NetworkManager.Disconnect();
			listener.Stop();
		}
	}

	[Fact]
	public void FramesAreDispatchedOnThePumpingThreadUnlessHeldAndAClosedConnectionIsReportedOnce()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		int handled = 0, sn = 0, handlerThread = 0, disconnected = 0;
		Action onDisconnected = () => disconnected++;
		// The handler records how many times it ran, the sn it read and the thread it ran on.
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.PVP, ptr =>
		{
			handled++;
			sn = Proto.PVP.get_sn(ptr);
			handlerThread = Environment.CurrentManagedThreadId;
		});
		NetworkManager.OnDisconnected += onDisconnected;
		try
		{
			using (TcpClient server = Open(listener))
			{
				IntPtr invite = Proto.PVP.Create();
				Proto.PVP.set_subid(invite, (int)Proto.PVP.Type.Invite);
				Proto.PVP.set_sn(invite, 4242);
				// Holding is turned on before the frame is written, so the Process call 200 ms
				// later must dispatch nothing.
				NetworkManager.SetHolding(true);
				WriteFrame(server.GetStream(), Proto.PROTOCAL_TYPE.PVP, invite, Proto.PVP.Serialize);
				Proto.PVP.Free(invite);

				Thread.Sleep(200);
				NetworkManager.Process();
				Assert.Equal(0, handled);

				NetworkManager.SetHolding(false);
				// Once holding is released, pumping runs the handler exactly once, on this thread.
				Assert.True(PumpUntil(() => handled > 0));
				Assert.Equal(1, handled);
				Assert.Equal(4242, sn);
				Assert.Equal(Environment.CurrentManagedThreadId, handlerThread);
				Assert.Equal(0, disconnected);
			}

			// Leaving the using closes the server's socket. The client reports it once, and a
			// further Process adds no second report.
			Assert.True(PumpUntil(() => disconnected > 0));
			NetworkManager.Process();
			Assert.Equal(1, disconnected);
			Assert.False(NetworkManager.IsConnected);
		}
		finally
		{
			NetworkManager.OnDisconnected -= onDisconnected;
			// Holding is turned off again here, so a failed assertion cannot leave the manager
			// holding frames.
			NetworkManager.SetHolding(false);
			NetworkManager.Disconnect();
			listener.Stop();
		}
	}

	[Fact]
	public void ActivityDungeonAndSyncMessagesReachTheirReaders()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		WorldBossData boss = null;
		Action<WorldBossData> onBoss = d => boss = d;
		// ActivityData is reset and a main player is created, so the world-boss and move messages
		// each have a reader.
		ActivityData.Reset();
		ActivityData.OnWorldBoss += onBoss;
		MainPlayer player = MainPlayer.Create(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
		// The dungeon flag must start false, so that its being set proves the frame arrived.
		Assert.False(World.IsDungeonFinished);
		try
		{
			using (TcpClient server = Open(listener))
			{
				IntPtr act = Proto.C2SActivity.Create();
				Proto.C2SActivity.set_subid(act, (int)Proto.C2SActivity.Action.WorldBoss);
				Proto.C2SActivity.set_hp(act, 700);
				Proto.C2SActivity.set_max_hp(act, 1000);
				Proto.C2SActivity.set_score(act, 35);
				WriteFrame(server.GetStream(), Proto.PROTOCAL_TYPE.ACTIVITY, act, Proto.C2SActivity.Serialize);
				Proto.C2SActivity.Free(act);

				IntPtr dungeon = Proto.C2SDungeon.Create();
				Proto.C2SDungeon.set_subid(dungeon, (int)Proto.C2SDungeon.Action.DungeonFinished);
				Proto.C2SDungeon.set_type(dungeon, 1);
				WriteFrame(server.GetStream(), Proto.PROTOCAL_TYPE.DUNGEON, dungeon, Proto.C2SDungeon.Serialize);
				Proto.C2SDungeon.Free(dungeon);

				IntPtr sync = Proto.SyncEvent.Create();
				Proto.SyncEvent.set_subid(sync, (int)Proto.SyncEvent.Action.MoveDone);
				Proto.SyncEvent.set_sn(sync, player.Sn);
				Proto.SyncEvent.set_x(sync, 12.5f);
				Proto.SyncEvent.set_z(sync, -3f);
				WriteFrame(server.GetStream(), Proto.PROTOCAL_TYPE.SYNC_EVENT, sync, Proto.SyncEvent.Serialize);
				Proto.SyncEvent.Free(sync);

				// All three frames are written before any pumping. The wait ends only when every
				// reader has applied its message.
				Assert.True(PumpUntil(() => boss != null && World.IsDungeonFinished && player.X == 12.5f));
				Assert.Equal(700, boss.mWorldBossHp);
				Assert.Equal(1000, boss.mWorldBossMaxHp);
				Assert.Equal(35, boss.mMyScore);
				Assert.Equal(-3f, player.Z);
			}
		}
		finally
		{
			ActivityData.OnWorldBoss -= onBoss;
			MainPlayer.Release();
			NetworkManager.Disconnect();
			listener.Stop();
		}
	}
}
