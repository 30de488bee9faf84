/*
 * Texas poker message pieces for JsonUtility: bet states, per-seat history records, compared hands
 * and pot results.
 */
using System;

namespace TexaspokerProto
{
	public enum enTPBetState
	{
		/// <summary>
		/// Numbering starts at 1, so 0 matches none of these states.
		/// </summary>
		enTPBetState_FOLD = 1,
		enTPBetState_CHECK = 2,
		enTPBetState_CALL = 3,
		enTPBetState_BET = 4,
		enTPBetState_RAISE = 5,
		enTPBetState_ALLIN = 6,
		enTPBetState_SMALLBLIND = 7,
		enTPBetState_BIGBLIND = 8,
		enTPBetState_BIGBLIND_NEWPLAYER = 9,
	}

	[Serializable]
	public class hisMemberInfo
	{
		public int iChairId;
		public string name;
		public string icon;
		public bool bIsSet;
		public bool bIsPlay;
		public int betState;
		public int[] handCards;
		public long winJetton;
		public long feeJetton;
	}

	[Serializable]
	public class CmpPlayer
	{
		public int[] holeCards;
		public int[] cardList;
	}

	[Serializable]
	public class PotCmpRes
	{
		/// <summary>
		/// UIGame4PlayerResult treats values above 0 as a won pot.
		/// </summary>
		public int winNoticeType;
	}
}
