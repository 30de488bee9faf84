/*
 * Shows a buy-in offer, formatting the money and small stake with thousand separators, and keeps
 * the room id and seat for later.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game14
{
    public class UIGame14BuyIn : MonoBehaviour
    {
        [SerializeField] private Text mMoney;
        [SerializeField] private Text mSmallStake;
        [HideInInspector] public string mRoomId;
        /// <summary>
        /// Stays -1 until OnInitInfo supplies a seat.
        /// </summary>
        [HideInInspector] public int mPosition = -1;

        public void OnInitInfo(long money, long smallStake, string roomId, int position, bool flag)
        {
            mMoney.text = StringUtil.GetThousandSeperatorString(money);
            mSmallStake.text = StringUtil.GetThousandSeperatorString(smallStake);
            mRoomId = roomId;
            mPosition = position;
        }
    }
}
