/*
 * Big-2 message bodies for JsonUtility; SC_SUBS_GAME_STATUS has no fields, so JsonUtility reads
 * nothing into it.
 */
using System;

namespace Big2Proto
{
    [Serializable]
    public class ChairStatus
    {
        public int[] playCardList;
        public bool isPlaying;
        public int playerAction;
        public int cardCount;
    }

    [Serializable]
    public class FixRoomBig2Info
    {
        public long smallStake;
        public SC_SUBS_GAME_STATUS gameStatus;
    }

    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
    }
}
