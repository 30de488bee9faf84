/*
 * A singleton that sends the room-enter request to the server as JSON. It also holds a public
 * room-enter reply field, which Init clears.
 */
using ClientProto;
using UnityEngine;

public class LobbyManager : LMMonoSingleton<LobbyManager>
{
	public SC_CMD_ROOM_ENTER_body mRoomEnterInfo;

	public void Init()
	{
		mRoomEnterInfo = null;
	}

	public void WaitAndConnectToGameRoom(string gameId, string roomId, long x)
	{
		ClientTcpSocket.SendMsgToServerRoom(JsonUtility.ToJson(new CS_CMD_ROOM_ENTER { gameid = gameId, roomId = roomId }), false);
	}

	public SC_CMD_ROOM_ENTER_body GetRoomEnterInfo()
	{
		return mRoomEnterInfo;
	}
}
