// Stand-in for the game server, which cannot be had here: it listens on 127.0.0.1 and speaks
// SocketClient's frames (a 16-byte header of big-endian integers: body length, request id,
// service id, state; then the body). It answers each request with the same request id, service
// id and body, and state replyState (0); the heartbeat service gets an empty answer. Push sends
// a frame of its own to every client.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer : IDisposable
{
	/// <summary>The heartbeat service (GameDefine.Connect_Empty, Service.CONNECT_EMPTY).</summary>
	public uint heartbeatService = 102;

	/// <summary>The state of every answer; 0 is normal.</summary>
	public int replyState;

	readonly TcpListener listener;
	readonly List<Socket> clients = new List<Socket>();

	/// <summary>Port 0 takes a free one; Port tells which.</summary>
	public GameServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(Accept) { IsBackground = true }.Start();
	}

	public int Port
	{
		get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
	}

	void Accept()
	{
		try
		{
			while (true)
			{
				Socket s = listener.AcceptSocket();
				lock (clients)
					clients.Add(s);
				new Thread(() => Serve(s)) { IsBackground = true }.Start();
			}
		}
		catch (SocketException)
		{
			// The listener was stopped.
		}
		catch (ObjectDisposedException)
		{
		}
	}

	void Serve(Socket s)
	{
		try
		{
			byte[] head = new byte[16];
			while (Read(s, head))
			{
				byte[] body = new byte[ReadInt(head, 0)];
				if (!Read(s, body))
					break;
				uint serviceId = ReadInt(head, 8);
				Send(s, ReadInt(head, 4), serviceId, replyState, serviceId == heartbeatService ? new byte[0] : body);
			}
		}
		catch (SocketException)
		{
		}
		catch (ObjectDisposedException)
		{
		}
		lock (clients)
			clients.Remove(s);
		s.Close();
	}

	static bool Read(Socket s, byte[] b)
	{
		int got = 0;
		while (got < b.Length)
		{
			int n = s.Receive(b, got, b.Length - got, SocketFlags.None);
			if (n == 0)
				return false;
			got += n;
		}
		return true;
	}

	static void Send(Socket s, uint reqId, uint serviceId, int state, byte[] body)
	{
		byte[] frame = new byte[16 + body.Length];
		WriteInt(frame, 0, (uint)body.Length);
		WriteInt(frame, 4, reqId);
		WriteInt(frame, 8, serviceId);
		WriteInt(frame, 12, (uint)state);
		Buffer.BlockCopy(body, 0, frame, 16, body.Length);
		lock (s)
			s.Send(frame);
	}

	/// <summary>Sends a frame to every connected client; request id 0 is a push.</summary>
	public void Push(uint serviceId, byte[] body, int state = 0, uint reqId = 0)
	{
		lock (clients)
			foreach (Socket s in clients)
				Send(s, reqId, serviceId, state, body ?? new byte[0]);
	}

	static void WriteInt(byte[] b, int offset, uint v)
	{
		b[offset] = (byte)(v >> 24);
		b[offset + 1] = (byte)(v >> 16);
		b[offset + 2] = (byte)(v >> 8);
		b[offset + 3] = (byte)v;
	}

	static uint ReadInt(byte[] b, int offset)
	{
		return (uint)(b[offset] << 24 | b[offset + 1] << 16 | b[offset + 2] << 8 | b[offset + 3]);
	}

	public void Dispose()
	{
		listener.Stop();
		lock (clients)
			foreach (Socket s in clients)
				s.Close();
	}
}
