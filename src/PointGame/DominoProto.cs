/*
 * Serializable data shapes for the point game: seat status, room gold limits, and a past-hand
 * record whose handCards feed UIPointPlayerPoker.SetHistoryInfo. Two empty classes are also passed
 * as parameters.
 */
using System;

namespace DominoProto
{
	[Serializable]
	public class ChairStatus
	{
		public bool bIsSet;
		public string playerNickName;
		public long totalJetton;
		public bool isPlaying;
	}

	[Serializable]
	public class FixRoomTexasInfo
	{
		public long minGold;
		public long maxGold;
	}

	[Serializable]
	public class hisMemberInfo
	{
		public int iChairId;
		public int betState;
		public bool bIsSet;
		public string name;
		public long winJetton;
		public long feeJetton;
		public string icon;
		public int[] handCards;
	}

	[Serializable]
	public class CmpPlayer
	{
	}

	[Serializable]
	public class PotCmpRes
	{
	}
}
