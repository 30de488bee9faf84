/*
 * Game7's scene root. It keeps a static Instance and starts the data view on Start. It turns
 * bet-area clicks and history requests into JSON messages sent to the room.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    public class UIGame7Root : MonoBehaviour
    {
        public const int CMD_BET_NUMBER = 701;
        public const int CMD_BET_EXTERN = 702;
        public const int CMD_HISTORY_DETAIL = 703;

        /// <summary>
        /// Set in Awake, so the most recently woken root wins; OnDestroy clears it only if it still
        /// points here.
        /// </summary>
        public static UIGame7Root Instance { get; private set; }

        [SerializeField] private UIGame7DataBase mDataBase;

        /// <summary>
        /// 筹码大小配置, 从小到大
        /// </summary>
        public long[] CurAllBlind;

        /// <summary>
        /// 当前选中的筹码
        /// </summary>
        public long CurOneChips;

        private enLogicScenceStatus mCurScenceStatus = enLogicScenceStatus.Nothing;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            // Unity's null check also treats a destroyed component as missing.
            if (mDataBase)
            {
                mDataBase.MyStart();
            }
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public enLogicScenceStatus GetCurScenceStatus()
        {
            return mCurScenceStatus;
        }

        public void SendNumberClickBet(int index)
        {
            SendBet(CMD_BET_NUMBER, index);
        }

        public void SendExternClickBet(int index)
        {
            SendBet(CMD_BET_EXTERN, index);
        }

        void SendBet(int cmd, int index)
        {
            // The chip value is read at send time, so changing CurOneChips affects only later
            // bets.
            CS_GAME7_BET msg = new CS_GAME7_BET { cmd = cmd, index = index, chips = CurOneChips };
            ClientTcpSocket.SendMsgToServerRoom(JsonUtility.ToJson(msg), false);
        }

        public void SendHistoryDetail(int periodId, string historyType, int historyId)
        {
            CS_GAME7_HISTORY_DETAIL msg = new CS_GAME7_HISTORY_DETAIL { cmd = CMD_HISTORY_DETAIL, periodId = periodId, historyType = historyType, historyId = historyId };
            ClientTcpSocket.SendMsgToServerRoom(JsonUtility.ToJson(msg), false);
        }

        /// <summary>
        /// 给文字加下划线(可点击的提示)
        /// </summary>
        public void AddXiahuaxian(Text text)
        {
            GameObject line = new GameObject("Xiahuaxian");
            // Parenting keeps the world position, so localPosition is reset afterwards to sit on
            // the text.
            line.transform.parent = text.transform;
            line.transform.localPosition = Vector3.zero;
            Text lineText = line.AddComponent<Text>();
            lineText.fontSize = text.fontSize;
            lineText.color = text.color;
            // One underscore per character present now; later text changes are not followed.
            lineText.text = new string('_', text.text.Length);
        }
    }
}
