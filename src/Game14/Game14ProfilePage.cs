/*
 * Fills a seat profile from a RoomMember: the name, the jetton with thousand separators, and a
 * head sprite chosen by the numeric icon.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game14
{
    public class Game14ProfilePage : MonoBehaviour
    {
        [SerializeField] private Text mName;
        [SerializeField] private Text mCoin;
        [SerializeField] private Image mHead;

        public void OnInitInfo(RoomMember member, int index)
        {
            mName.text = member.name;
            mCoin.text = StringUtil.GetThousandSeperatorString(member.jetton);
            // int.Parse throws if icon is not an integer string.
            mHead.sprite = GameUtility.GetHeadSprite(int.Parse(member.icon));
        }
    }
}
