/*
 * Declares data-only message classes for the AduQProto protocol, each with public fields and no
 * logic, marked serializable so Unity's serializer can read and write them. SC_SUBS_GAME_STOP_BET
 * holds one betSure entry per chair in its chairBetSure array.
 */
using System;
using UnityEngine;
using AduQProto;

namespace AduQProto
{
	[System.Serializable]
	public class CS_SUBS_IS_ONLINE 
	{
		public int uniqueId	;
	}

	[System.Serializable]
	public class SC_SUBS_IS_ONLINE {
		public int uniqueId;
	}
	
	[System.Serializable]
	public class SC_SUBS_SHOW_CARD
	{
		public int charId;
		public int[] cardList;
	}

	[System.Serializable]
	public class SC_SUBS_GAME_START
	{
		public ChairStatus[] playerIdList;
		public int gameUniqueId;
		public int button;
		
		public int waitTime;
		public int[] shortHistory;
		public int logicSeq;
	}
	
	
	[System.Serializable]
	public class betSure
	{
		public int	charId;
		public int	bet;
		public int	totalJetton;
		public int	allPacketJetton;
	}

	[System.Serializable]
	public class SC_SUBS_GAME_STOP_BET
	{
		public eSubsGameStatus	gameStatus;
		/// <summary>
		/// This gameUniqueId is a string, while SC_SUBS_GAME_START declares it as an int, so
		/// matching the two needs a conversion.
		/// </summary>
		public string	gameUniqueId;
		
		public betSure[]	chairBetSure;
		public int	waitTime;
		
		
		public int	logicSeq;
	}

}
