/*
 * Shared Game7 types: scene and table-layout enums, history and payout records, and the bet and
 * history-detail requests that UIGame7Root serialises.
 */
using System;

namespace Game7
{
    public enum enLogicScenceStatus
    {
        Nothing,
        Bet
    }

    public enum enTableType
    {
        T24,
        T36,
        T50
    }

    [Serializable]
    public class HistoryData
    {
        public string game;
        public string periode;
        public string type;
        public long amount;
        public long balance;
        public int roomId;
        public bool isAdd;
    }

    [Serializable]
    public class PayoutData
    {
        public float[] straight;
        public float[] redblack;
        public float[] smallbig;
        public float[] evenodd;
        public float[] dozen;
        public float[] head;
        public float[] evenoddbig;
        public float[] evenoddsmall;
    }

    [Serializable]
    public class CS_GAME7_BET
    {
        /// <summary>
        /// UIGame7Root sets 701 for number bets and 702 for extern bets.
        /// </summary>
        public int cmd;
        public int index;
        /// <summary>
        /// Taken from UIGame7Root.CurOneChips when the bet is sent.
        /// </summary>
        public long chips;
    }

    [Serializable]
    public class CS_GAME7_HISTORY_DETAIL
    {
        /// <summary>
        /// Always 703 when sent by UIGame7Root.
        /// </summary>
        public int cmd;
        public int periodId;
        public string historyType;
        public int historyId;
    }
}
