using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;

/// <summary>
/// The game socket. One TCP connection to the game server; every message on it is a frame
///   u32 payloadLength | u32 protocolType | payload      (little-endian)
/// where payload is a libproto-serialized Proto message: the top-level message bound to
/// protocolType in Bindings below. A worker thread receives frames into a queue; Process(), called
/// once a frame on the main thread, hands each one to the handler registered for its type, unless
/// dispatch is held (while a scene loads). A connection closed by the other side raises
/// OnDisconnected once, after the frames received before it.
/// </summary>
public static class NetworkManager
{
	delegate int BufferFunc(IntPtr obj, IntPtr buf, int size);

	/// <summary>The native lifecycle of one top-level message class.</summary>
	class MessageBinding
	{
		public readonly Func<IntPtr> Create;
		public readonly Action<IntPtr> Free;
		public readonly BufferFunc Parse;
		public readonly BufferFunc Serialize;

		public MessageBinding(Func<IntPtr> create, Action<IntPtr> free, BufferFunc parse, BufferFunc serialize)
		{
			Create = create;
			Free = free;
			Parse = parse;
			Serialize = serialize;
		}
	}

	static MessageBinding Bind(Func<IntPtr> create, Action<IntPtr> free, BufferFunc parse, BufferFunc serialize)
	{
		return new MessageBinding(create, free, parse, serialize);
	}

	/// <summary>
	/// The top-level message of each protocol type: Send serializes through it and Process parses
	/// into a new handle of it. libproto's store is schema-less, so a type with no message class of
	/// its own uses Proto.Boolean's functions, which read and
	/// write any message the same way.
	/// </summary>
	static readonly Dictionary<int, MessageBinding> Bindings = new Dictionary<int, MessageBinding>
	{
		{ (int)Proto.PROTOCAL_TYPE.STORE, Bind(Proto.StoreHouse.Create, Proto.StoreHouse.Free, Proto.StoreHouse.Parse, Proto.StoreHouse.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.ITEM_MAIN, Bind(Proto.C2SItem.Create, Proto.C2SItem.Free, Proto.C2SItem.Parse, Proto.C2SItem.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.EQUIP, Bind(Proto.Equip.Create, Proto.Equip.Free, Proto.Equip.Parse, Proto.Equip.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.STARS, Bind(Proto.C2SStars.Create, Proto.C2SStars.Free, Proto.C2SStars.Parse, Proto.C2SStars.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.RELATE, Bind(Proto.Relation.Create, Proto.Relation.Free, Proto.Relation.Parse, Proto.Relation.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.STORE_2, Bind(Proto.Store.Create, Proto.Store.Free, Proto.Store.Parse, Proto.Store.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.TEAM, Bind(Proto.Team.Create, Proto.Team.Free, Proto.Team.Parse, Proto.Team.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.GROUP, Bind(Proto.Group.Create, Proto.Group.Free, Proto.Group.Parse, Proto.Group.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.GROUP_SYNC, Bind(Proto.GroupSync.Create, Proto.GroupSync.Free, Proto.GroupSync.Parse, Proto.GroupSync.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.SKYBOOK, Bind(Proto.SkyBook.Create, Proto.SkyBook.Free, Proto.SkyBook.Parse, Proto.SkyBook.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.HORSE, Bind(Proto.C2SHorse.Create, Proto.C2SHorse.Free, Proto.C2SHorse.Parse, Proto.C2SHorse.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.FARM, Bind(Proto.Farm.Create, Proto.Farm.Free, Proto.Farm.Parse, Proto.Farm.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.PVP, Bind(Proto.PVP.Create, Proto.PVP.Free, Proto.PVP.Parse, Proto.PVP.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.WING, Bind(Proto.Wing.Create, Proto.Wing.Free, Proto.Wing.Parse, Proto.Wing.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.ERANK, Bind(Proto.GodWeapon.Create, Proto.GodWeapon.Free, Proto.GodWeapon.Parse, Proto.GodWeapon.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.LOGIN, Bind(Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, Proto.DBPlayerList.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.ROLE_LIST, Bind(Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, Proto.DBPlayerList.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.CREATE_ROLE, Bind(Proto.DBCreatePlayer.Create, Proto.DBCreatePlayer.Free, Proto.DBCreatePlayer.Parse, Proto.DBCreatePlayer.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.CREATE_RESULT, Bind(Proto.SN.Create, Proto.SN.Free, Proto.SN.Parse, Proto.SN.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.REMOVE_ROLE, Bind(Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Parse, Proto.DBPlayerList.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.ENTER_GAME, Bind(Proto.SN.Create, Proto.SN.Free, Proto.SN.Parse, Proto.SN.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.MAIN_PLAYER_INFO, Bind(Proto.PlayerInfo.Create, Proto.PlayerInfo.Free, Proto.PlayerInfo.Parse, Proto.PlayerInfo.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.MAIN_PLAYER_BASE, Bind(Proto.PlayerBase.Create, Proto.PlayerBase.Free, Proto.PlayerBase.Parse, Proto.PlayerBase.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.MAIN_PLAYER_EXT, Bind(Proto.ExtData.Create, Proto.ExtData.Free, Proto.ExtData.Parse, Proto.ExtData.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.GAME_MESSAGE, Bind(Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Parse, Proto.GameMessage.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.QUEST, Bind(Proto.C2SQuest.Create, Proto.C2SQuest.Free, Proto.C2SQuest.Parse, Proto.C2SQuest.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.MAIL, Bind(Proto.Mail.Create, Proto.Mail.Free, Proto.Mail.Parse, Proto.Mail.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.MISC, Bind(Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Parse, Proto.Misc.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.SKILL, Bind(Proto.C2SSkill.Create, Proto.C2SSkill.Free, Proto.C2SSkill.Parse, Proto.C2SSkill.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.COUNTRY, Bind(Proto.C2SCountry.Create, Proto.C2SCountry.Free, Proto.C2SCountry.Parse, Proto.C2SCountry.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.CHAT, Bind(Proto.Chat.Create, Proto.Chat.Free, Proto.Chat.Parse, Proto.Chat.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.ACTIVITY, Bind(Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Parse, Proto.C2SActivity.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.DUNGEON, Bind(Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Parse, Proto.C2SDungeon.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Bind(Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Parse, Proto.TeamDungeon.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.PRODUCT, Bind(Proto.Product.Create, Proto.Product.Free, Proto.Product.Parse, Proto.Product.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.PAY, Bind(Proto.Pay.Create, Proto.Pay.Free, Proto.Pay.Parse, Proto.Pay.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.QUERY_PLAYER, Bind(Proto.PlayerInfo.Create, Proto.PlayerInfo.Free, Proto.PlayerInfo.Parse, Proto.PlayerInfo.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.SYNC_EVENT, Bind(Proto.SyncEvent.Create, Proto.SyncEvent.Free, Proto.SyncEvent.Parse, Proto.SyncEvent.Serialize) },
		{ (int)Proto.PROTOCAL_TYPE.LOG, Bind(Proto.Log.ClientAction.Create, Proto.Log.ClientAction.Free, Proto.Log.ClientAction.Parse, Proto.Log.ClientAction.Serialize) },
	};

	static readonly MessageBinding AnyMessage = Bind(Proto.Boolean.Create, Proto.Boolean.Free, Proto.Boolean.Parse, Proto.Boolean.Serialize);

	static MessageBinding BindingOf(int type)
	{
		MessageBinding b;
		return Bindings.TryGetValue(type, out b) ? b : AnyMessage;
	}

	const int HeaderSize = 8;
	const int ConnectTimeoutMs = 5000;

	/// <summary>One received frame; a null payload marks the end of the connection.</summary>
	class Frame
	{
		public int Type;
		public byte[] Payload;
	}

	static readonly Dictionary<int, Action<IntPtr>> handlers_ = new Dictionary<int, Action<IntPtr>>();
	static readonly Queue<Frame> received_ = new Queue<Frame>();
	static readonly object sendLock_ = new object();
	static volatile TcpClient client_;
	static volatile NetworkStream stream_;
	static bool holding_;

	/// <summary>Raised on the main thread, once, when the server closes the connection or it fails.</summary>
	public static event Action OnDisconnected;

	public static bool IsConnected
	{
		get { return stream_ != null; }
	}

	/// <summary>
	/// Connects to the game server and starts receiving. An open connection is closed first.
	/// False when the server cannot be reached.
	/// </summary>
	public static bool Connect(string ip, int port)
	{
		Disconnect();
		TcpClient client = new TcpClient();
		try
		{
			if (!client.ConnectAsync(ip, port).Wait(ConnectTimeoutMs))
				throw new SocketException((int)SocketError.TimedOut);
			client.NoDelay = true;
		}
		catch (Exception e)
		{
			Debug.LogWarning("NetworkManager: cannot connect to " + ip + ":" + port + ": " + e.GetBaseException().Message);
			client.Close();
			return false;
		}
		NetworkStream stream = client.GetStream();
		lock (received_)
		{
			client_ = client;
			stream_ = stream;
		}
		Thread worker = new Thread(() => Receive(client, stream));
		worker.IsBackground = true;
		worker.Name = "NetworkManager.Receive";
		worker.Start();
		return true;
	}

	/// <summary>Closes the connection from this side (no OnDisconnected) and drops unread frames.</summary>
	public static void Disconnect()
	{
		TcpClient client;
		lock (received_)
		{
			client = client_;
			client_ = null;
			stream_ = null;
			received_.Clear();
		}
		if (client != null)
			client.Close();
	}

	/// <summary>
	/// Sends one message framed with its protocol type; the message is serialized through the
	/// binding of that type. Without a connection the message is dropped.
	/// </summary>
	public static void Send(Proto.PROTOCAL_TYPE type, IntPtr msg)
	{
		NetworkStream stream = stream_;
		if (stream == null)
		{
			Debug.LogWarning("NetworkManager: not connected, " + type + " not sent");
			return;
		}
		BufferFunc serialize = BindingOf((int)type).Serialize;
		int size = -serialize(msg, IntPtr.Zero, 0);
		byte[] frame = new byte[HeaderSize + size];
		if (size > 0)
		{
			IntPtr buf = Marshal.AllocHGlobal(size);
			try
			{
				serialize(msg, buf, size);
				Marshal.Copy(buf, frame, HeaderSize, size);
			}
			finally
			{
				Marshal.FreeHGlobal(buf);
			}
		}
		WriteUInt32(frame, 0, (uint)size);
		WriteUInt32(frame, 4, (uint)type);
		try
		{
			lock (sendLock_)
				stream.Write(frame, 0, frame.Length);
		}
		catch (Exception e)
		{
			// The receive worker sees the same failure and reports the disconnection.
			Debug.LogWarning("NetworkManager: send " + type + " failed: " + e.Message);
		}
	}

	/// <summary>Binds the handler of one protocol type; a later call for the same type replaces it.</summary>
	public static void RegisterProtocol(int type, Action<IntPtr> handler)
	{
		handlers_[type] = handler;
	}

	/// <summary>While holding, received frames wait in order (a scene is loading).</summary>
	public static void SetHolding(bool hold)
	{
		holding_ = hold;
	}

	/// <summary>
	/// Main thread, once a frame: dispatches the frames received so far, in order, until one of
	/// their handlers holds dispatch. Each payload is parsed into a new handle of the type's
	/// message, given to its handler and freed after it returns.
	/// </summary>
	public static void Process()
	{
		while (!holding_)
		{
			Frame frame;
			lock (received_)
			{
				if (received_.Count == 0)
					return;
				frame = received_.Dequeue();
			}
			if (frame.Payload == null)
			{
				if (OnDisconnected != null)
					OnDisconnected();
				continue;
			}
			Dispatch(frame);
		}
	}

	static void Dispatch(Frame frame)
	{
		Action<IntPtr> handler;
		if (!handlers_.TryGetValue(frame.Type, out handler))
		{
			Debug.LogWarning("NetworkManager: no handler for protocol " + (Proto.PROTOCAL_TYPE)frame.Type);
			return;
		}
		MessageBinding binding = BindingOf(frame.Type);
		IntPtr msg = binding.Create();
		IntPtr buf = Marshal.AllocHGlobal(Math.Max(frame.Payload.Length, 1));
		try
		{
			Marshal.Copy(frame.Payload, 0, buf, frame.Payload.Length);
			if (binding.Parse(msg, buf, frame.Payload.Length) != 1)
			{
				Debug.LogWarning("NetworkManager: bad payload for protocol " + (Proto.PROTOCAL_TYPE)frame.Type);
				return;
			}
			Marshal.FreeHGlobal(buf);
			buf = IntPtr.Zero;
			handler(msg);
		}
		finally
		{
			if (buf != IntPtr.Zero)
				Marshal.FreeHGlobal(buf);
			binding.Free(msg);
		}
	}

	/// <summary>
	/// Worker thread of one connection: reads frames until the stream ends. The end is queued for
	/// OnDisconnected unless this side closed the connection (or a newer one replaced it).
	/// </summary>
	static void Receive(TcpClient client, NetworkStream stream)
	{
		byte[] header = new byte[HeaderSize];
		try
		{
			while (ReadFully(stream, header, HeaderSize))
			{
				Frame frame = new Frame();
				frame.Type = (int)ReadUInt32(header, 4);
				frame.Payload = new byte[checked((int)ReadUInt32(header, 0))];
				if (!ReadFully(stream, frame.Payload, frame.Payload.Length))
					break;
				lock (received_)
				{
					if (client_ != client)
						return;
					received_.Enqueue(frame);
				}
			}
		}
		catch (Exception e)
		{
			if (client_ == client)
				Debug.LogWarning("NetworkManager: receive failed: " + e.Message);
		}
		lock (received_)
		{
			if (client_ != client)
				return;
			client_ = null;
			stream_ = null;
			received_.Enqueue(new Frame());
		}
		client.Close();
	}

	static bool ReadFully(NetworkStream stream, byte[] buf, int count)
	{
		int done = 0;
		while (done < count)
		{
			int n = stream.Read(buf, done, count - done);
			if (n <= 0)
				return false;
			done += n;
		}
		return true;
	}

	static void WriteUInt32(byte[] buf, int at, uint v)
	{
		buf[at] = (byte)v;
		buf[at + 1] = (byte)(v >> 8);
		buf[at + 2] = (byte)(v >> 16);
		buf[at + 3] = (byte)(v >> 24);
	}

	static uint ReadUInt32(byte[] buf, int at)
	{
		return (uint)(buf[at] | buf[at + 1] << 8 | buf[at + 2] << 16 | buf[at + 3] << 24);
	}
}
