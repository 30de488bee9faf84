/*
 * Relays the bar's actions to the server as CS_SUBS_PLAYER_OP messages, each pairing a command
 * number with a value, and tells the user bar which buttons to show. Bet and fold first check the
 * stake against the account's coins and report whether they sent.
 */
using Poker7Proto;
using UnityEngine;

namespace Game6
{
    /// <summary>
    /// The Seven Poker table: the cards on show, the prize rates (hundredths of the bet, index 1 is
    /// AcePair and 10 RoyalFlush), tips, and the bar's requests sent to the room.
    /// </summary>
    public class UIGame6Root : LMMonoSingleton<UIGame6Root>
    {
        public enum PlayerType
        {
            Player,
            Watcher,
        }

        private const int CMD_BET = 601;
        private const int CMD_FOLD = 602;
        private const int CMD_CONVERT = 603;
        private const int CMD_REFRESH_CASH = 604;
        private const int CMD_FULL_HOUSE = 605;
        private const int CMD_SAVE = 606;

        [SerializeField]
        private UIGame6UserBar mUserBar;

        /// <summary>
        /// Because the field is serialized, an inspector value replaces these defaults. With rates
        /// in hundredths, a bet of 50 at index 7 (2500) pays 50 × 2500 / 100 = 1250.
        /// </summary>
        [SerializeField]
        private int[] mJappyRates = { 0, 100, 200, 300, 400, 600, 900, 2500, 5000, 20000, 25000 };

        public int[] CurCard;

        public void ShowCard(float time, int[] cards)
        {
            CurCard = cards;
        }

        public void ResultPopOver()
        {
            mUserBar.ShowSaveButton();
        }

        public void PlayerCanOP()
        {
            mUserBar.ShowBFButton();
        }

        public int[] GetJappyRates()
        {
            // Returns the array itself, not a copy, so a caller's edits change the rates.
            return mJappyRates;
        }

        public void ShowServerMsg(string msg)
        {
            GameManager.OpenBoxPage(msg, GameManager.BtnType.enType_Tip);
        }

        public bool updateCash(int value)
        {
            return SendCash(CMD_BET, value);
        }

        public bool updateFoldCash(int value)
        {
            return SendCash(CMD_FOLD, value);
        }

        public void ConvertCash(int type)
        {
            Send(CMD_CONVERT, type);
        }

        public void RefreshCash()
        {
            Send(CMD_REFRESH_CASH, 0);
        }

        public void ClickFullHouseButton()
        {
            Send(CMD_FULL_HOUSE, 0);
        }

        public void ClickSaveButton()
        {
            Send(CMD_SAVE, 0);
        }

        private bool SendCash(int cmd, int value)
        {
            // Equal coins pass: with 100 coins, a value of 100 is sent, while 101 returns false
            // and sends nothing. Account info must already be set.
            if (LoginManager.GetInstance().GetAccountBaseInfo().coin < value)
            {
                return false;
            }
            Send(cmd, value);
            return true;
        }

        private void Send(int cmd, int value)
        {
            ClientTcpSocket.SendMsgToServerRoom(JsonUtility.ToJson(new CS_SUBS_PLAYER_OP { cmd = cmd, value = value }), true);
        }
    }
}
