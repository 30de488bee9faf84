/*
 * Seven Poker message bodies: the round state, per-player totals and wins, card comparison
 * results, and the player operation request sent by UIGame6Root.
 */
using System;

namespace Poker7Proto
{
    public enum eSubsGameStatus
    {
        /// <summary>
        /// JsonUtility writes enums as their numbers, here 0 to 8 in declaration order, so the
        /// server's values must follow this order.
        /// </summary>
        enGameState_noStart,
        enGameState_sendCard_1,
        enGameState_waitBet_2,
        enGameState_sendCard_2,
        enGameState_waitBet_3,
        enGameState_sendCard_3,
        enGameState_waitBet_4,
        enGameState_sendCard_4,
        enGameState_waitCompareCard,
    }

    [Serializable]
    public class SubsPlayerInfo
    {
        public long totalJetton;
        public long allPacketJetton;
        public int[] betLists;
        public long winJetton;
        public long jpWin;
        public long fullWin;
        public long murniWin;
        public long shadowWin;
    }

    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public eSubsGameStatus gameStatus;
        public int[] bBet;
        public SubsPlayerInfo nowPlayer;
    }

    [Serializable]
    public class SC_SUBS_COMP_CARDS_RES
    {
        public int[] cardList;
        public int[] ShowKeyCard;
        public int cardType;
        public int jPCardType;
        public SubsPlayerInfo nowPlayer;
    }

    [Serializable]
    public class CS_SUBS_PLAYER_OP
    {
        /// <summary>
        /// Takes UIGame6Root's command numbers 601 to 606.
        /// </summary>
        public int cmd;
        public int value;
    }
}
