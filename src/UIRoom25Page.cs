using UnityEngine;

public class UIRoom25Page : MonoBehaviour
{
	public class SLobbyRoomInfo
	{
		public int RoomId;
		public bool isEmpty;
		public string RoomName;
	}
}
