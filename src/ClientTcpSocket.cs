/*
 * Keeps one line-based JSON connection to the server. A background thread connects, then reads
 * lines into a locked queue, and Update drains that queue and dispatches each message by its cmd
 * on the thread that calls it. Status moves from NotConnected to Connecting to Connected, and back
 * to NotConnected when the reader ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public enum enConnectStatus
{
	enConnectStatus_NotConnected,
	enConnectStatus_Connecting,
	enConnectStatus_Connected,
}

[Serializable]
public class MsgHead
{
	public int cmd;
}

public class ClientTcpSocket : LMMonoSingleton<ClientTcpSocket>
{
	private enConnectStatus mStatus = enConnectStatus.enConnectStatus_NotConnected;
	private TcpClient mClient;
	private StreamWriter mWriter;
	private Queue<string> mReceived = new Queue<string>();
	/// <summary>
	/// Every send is logged here, including ones that were never written because the socket was not
	/// connected.
	/// </summary>
	private List<string> mSentMessages = new List<string>();

	public static List<string> SentMessages { get { return GetInstance().mSentMessages; } }

	public static enConnectStatus GetConnectStatus()
	{
		return GetInstance().mStatus;
	}

	public static void GoToConnectServer()
	{
		ClientTcpSocket socket = GetInstance();
		// Calls while Connecting or Connected do nothing; after a disconnect, a new call starts a
		// fresh client and thread.
		if (socket.mStatus == enConnectStatus.enConnectStatus_NotConnected)
		{
			socket.mStatus = enConnectStatus.enConnectStatus_Connecting;
			IPData server = GameManager.GetInstance().GetJsonConfigData().ip_data[0];
			socket.mClient = new TcpClient();
			new Thread(() => socket.Receive(server)) { IsBackground = true }.Start();
		}
	}

	public static void SendMsgToServerRoom(string json, bool flag)
	{
		ClientTcpSocket socket = GetInstance();
		socket.mSentMessages.Add(json);
		if (socket.mStatus == enConnectStatus.enConnectStatus_Connected)
		{
			socket.mWriter.WriteLine(json);
		}
	}

	private void Receive(IPData server)
	{
		TcpClient client = mClient;
		try
		{
			client.Connect(server.ip, server.port);
			StreamReader reader = new StreamReader(client.GetStream());
			mWriter = new StreamWriter(client.GetStream()) { AutoFlush = true };
			// Set only after mWriter exists, so a sender that sees Connected has a writer to use.
			mStatus = enConnectStatus.enConnectStatus_Connected;
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				lock (mReceived)
				{
					mReceived.Enqueue(line);
				}
			}
		}
		catch (Exception e)
		{
			Debug.Log("connection to " + server.ip + ":" + server.port + " ended: " + e.Message);
		}
		// Only the thread of the current client resets the status; a thread whose client OnDestroy
		// cleared leaves it alone.
		if (client == mClient)
		{
			mStatus = enConnectStatus.enConnectStatus_NotConnected;
		}
	}

	void Update()
	{
		// The lock covers only the dequeue, so Dispatch runs while the reader keeps adding lines.
		while (true)
		{
			string json;
			lock (mReceived)
			{
				if (mReceived.Count == 0)
				{
					return;
				}
				json = mReceived.Dequeue();
			}
			Dispatch(json);
		}
	}

	private void Dispatch(string json)
	{
		// Parsed first as MsgHead just to read cmd; unknown commands are dropped.
		switch (JsonUtility.FromJson<MsgHead>(json).cmd)
		{
			case 1:
				LoginManager.GetInstance().OnLoginResponse(JsonUtility.FromJson<ClientProto.SC_LOGIN>(json));
				break;
			case 2:
				LobbyManager.GetInstance().mRoomEnterInfo = JsonUtility.FromJson<ClientProto.SC_CMD_ROOM_ENTER_body>(json);
				break;
			case 107:
				GlobalEventNotify.GetInstance().Fire(43, JsonUtility.FromJson<ClientProto.SC_WIN_NUMBER_LOTTERY>(json));
				break;
		}
	}

	void OnDestroy()
	{
		TcpClient client = mClient;
		mClient = null;
		if (client != null)
		{
			client.Close();
		}
	}
}
