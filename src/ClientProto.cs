/*
 * Defines the JSON message bodies exchanged with the server, read and written with JsonUtility,
 * which is why each class is Serializable and uses public fields. Every top-level message carries
 * an int cmd that ClientTcpSocket.Dispatch uses to pick the type to parse.
 */
using System;

namespace ClientProto
{
	[Serializable]
	public class AccountBaseInfo
	{
		public string id;
		public string name;
		public long coin;
		public string icon;
	}

	[Serializable]
	public class RoomMember
	{
		public string id;
		public string name;
		public string icon;
		public long jetton;
		public int chair;
		public bool bReady;
	}

	[Serializable]
	public class FixRoomInfo
	{
		public string fixRoomPrivate;
	}

	[Serializable]
	public class FixRoomTexasInfo
	{
		public long minGold;
		public long maxGold;
	}

	[Serializable]
	public class CS_LOGIN
	{
		/// <summary>
		/// The default 1 matches the case Dispatch uses for SC_LOGIN replies.
		/// </summary>
		public int cmd = 1;
		public string userName;
		public string password;
		public bool direct;
	}

	[Serializable]
	public class SC_LOGIN
	{
		public int cmd;
		public AccountBaseInfo accountInfo;
	}

	[Serializable]
	public class CS_CMD_ROOM_ENTER
	{
		/// <summary>
		/// The default 2 matches the Dispatch case that stores SC_CMD_ROOM_ENTER_body on the lobby
		/// manager.
		/// </summary>
		public int cmd = 2;
		public string gameid;
		public string roomId;
	}

	[Serializable]
	public class SC_CMD_ROOM_ENTER_body
	{
		public int cmd;
		public string gameid;
		public FixRoomInfo roomInfo;
	}

	[Serializable]
	public class SC_CMD_ROOM_SITDOWN_body
	{
	}

	[Serializable]
	public class CS_OPEN_INPUT_MONEY
	{
		/// <summary>
		/// There is no default here, so the sender must set cmd before serialising.
		/// </summary>
		public int cmd;
		public string gameid;
		public int sitNum;
	}

	[Serializable]
	public class CS_WIN_NUMBER_LOTTERY
	{
		public int cmd;
		public int countryType;
	}

	[Serializable]
	public class SC_WIN_NUMBER_LOTTERY
	{
		public int cmd;
		/// <summary>
		/// Arrives under cmd 107 and is passed on with event 43.
		/// </summary>
		public winNumber_Lottery[] lists;
	}

	[Serializable]
	public class winNumber_Lottery
	{
		public string number1st;
		public string number2st;
		public string number3st;
		public bool d3d3d2Specail;
		public bool d4d3d2;
		public bool jitu;
		public bool bebas;
		public bool bebas2d;
		public bool naga;
		public bool shio;
		public bool tepi;
		public bool dasar;
		public bool s5050;
		public bool silangHomo;
		public bool kembangKempis;
		public bool kombinasi;
		public int shioWinBetType;
	}
}
