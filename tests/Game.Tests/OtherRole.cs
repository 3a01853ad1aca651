using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using GameServerStandIn;
using Xunit;

/// <summary>
/// Another role in the game on its own connection, speaking the client's framing with the Proto
/// bindings: logs in a new account, makes a role and enters the game with it.
/// </summary>
sealed class OtherRole : IDisposable
{
	delegate int BufferFunc(IntPtr obj, IntPtr buf, int size);

	readonly TcpClient client_;
	readonly NetworkStream stream_;
	public readonly int Sn;

	public OtherRole(GameServer server, string account, string name, int occupation = 0)
	{
		client_ = new TcpClient("127.0.0.1", server.Port);
		client_.ReceiveTimeout = 5000;
		stream_ = client_.GetStream();
		Send(Proto.PROTOCAL_TYPE.LOGIN, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Serialize, m =>
		{
			Proto.DBPlayerList.set_account(m, account);
			Proto.DBPlayerList.add_tokens(m, "secret");
		});
		// An account kept in the server's data folder (ServerJobsTests.RolesAt) enters with its role.
		Func<IntPtr, int> firstSn = m => Proto.DBPlayerList.sn_size(m) > 0 ? Proto.DBPlayerList.get_sn(m, 0) : -1;
		Sn = Receive(Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, m => Math.Max(firstSn(m), 0));
		if (Sn == 0)
		{
			Send(Proto.PROTOCAL_TYPE.CREATE_ROLE, Proto.DBCreatePlayer.Create, Proto.DBCreatePlayer.Free, Proto.DBCreatePlayer.Serialize, m =>
			{
				Proto.DBCreatePlayer.set_name(m, name);
				Proto.PlayerBase.set_occupation(Proto.DBCreatePlayer.get_base_data(m), occupation);
			});
			Sn = Receive(Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, firstSn);
		}
		Send(Proto.PROTOCAL_TYPE.ENTER_GAME, Proto.SN.Create, Proto.SN.Free, Proto.SN.Serialize, m => Proto.SN.set_sn(m, Sn));
		Receive(Proto.PROTOCAL_TYPE.MAIN_PLAYER_EXT, Proto.ExtData.Create, Proto.ExtData.Free, Proto.ExtData.Parse, m => 0);
	}

	public void Send(Proto.PROTOCAL_TYPE type, Func<IntPtr> create, Action<IntPtr> free, Func<IntPtr, IntPtr, int, int> serialize, Action<IntPtr> fill)
	{
		IntPtr msg = create();
		try
		{
			fill(msg);
			int size = -serialize(msg, IntPtr.Zero, 0);
			byte[] frame = new byte[8 + size];
			IntPtr buf = Marshal.AllocHGlobal(Math.Max(size, 1));
			serialize(msg, buf, size);
			Marshal.Copy(buf, frame, 8, size);
			Marshal.FreeHGlobal(buf);
			BitConverter.GetBytes((uint)size).CopyTo(frame, 0);
			BitConverter.GetBytes((uint)type).CopyTo(frame, 4);
			stream_.Write(frame, 0, frame.Length);
		}
		finally
		{
			free(msg);
		}
	}

	/// <summary>Waits until the server has handled every request this role sent before (it answers in order).</summary>
	public void Sync()
	{
		Send(Proto.PROTOCAL_TYPE.QUERY_PLAYER, Proto.PlayerInfo.Create, Proto.PlayerInfo.Free, Proto.PlayerInfo.Serialize, m => Proto.PlayerInfo.set_sn(m, Sn));
		Receive(Proto.PROTOCAL_TYPE.QUERY_PLAYER, Proto.PlayerInfo.Create, Proto.PlayerInfo.Free, Proto.PlayerInfo.Parse, m => 0);
	}

	/// <summary>
	/// Reads messages until one of the type for which read gives other than -1 (the client's main
	/// loop keeps running meanwhile); what read gave.
	/// </summary>
	public int Receive(Proto.PROTOCAL_TYPE type, Func<IntPtr> create, Action<IntPtr> free, Func<IntPtr, IntPtr, int, int> parse, Func<IntPtr, int> read)
	{
		DateTime until = DateTime.UtcNow.AddSeconds(5);
		while (DateTime.UtcNow < until)
		{
			if (!stream_.DataAvailable)
			{
				NetworkManager.SetHolding(false);
				NetworkManager.Process();
				Thread.Sleep(5);
				continue;
			}
			byte[] header = ReadBytes(8);
			byte[] payload = ReadBytes((int)BitConverter.ToUInt32(header, 0));
			if (BitConverter.ToUInt32(header, 4) != (uint)type)
				continue;
			IntPtr msg = create();
			IntPtr buf = Marshal.AllocHGlobal(Math.Max(payload.Length, 1));
			try
			{
				Marshal.Copy(payload, 0, buf, payload.Length);
				Assert.Equal(1, parse(msg, buf, payload.Length));
				int v = read(msg);
				if (v != -1)
					return v;
			}
			finally
			{
				Marshal.FreeHGlobal(buf);
				free(msg);
			}
		}
		throw new TimeoutException("no " + type + " for the other role");
	}

	byte[] ReadBytes(int n)
	{
		byte[] buf = new byte[n];
		for (int done = 0; done < n; )
		{
			int got = stream_.Read(buf, done, n - done);
			if (got <= 0)
				throw new SocketException();
			done += got;
		}
		return buf;
	}

	public void Dispose()
	{
		client_.Close();
	}
}
