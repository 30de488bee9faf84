using ClientProto;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	/// <summary>
	/// The detail panel of a seated player, and the player-id search popup of the player list.
	/// </summary>
	public class InfoDetailForPointGame : MonoBehaviour
	{
		[SerializeField] private GameObject mDetailGo;
		[SerializeField] private Text mNameText;
		[SerializeField] private Text mIdText;
		[SerializeField] private Text mCoinText;
		[SerializeField] private Image mHeadImage;
		[SerializeField] private GameObject mSearchPopGo;

		public void UpdateInfomation(RoomMember member)
		{
			mDetailGo.SetActive(true);
			mNameText.text = member.name;
			mIdText.text = member.id;
			mCoinText.text = StringUtil.GetThousandSeperatorString(member.jetton);
			mHeadImage.sprite = GameUtility.GetHeadSprite(int.Parse(member.icon));
		}

		public void UpdatePlayerIdSearchPop()
		{
			mSearchPopGo.SetActive(true);
		}
	}
}
