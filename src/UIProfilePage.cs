/*
 * Fills the name, coin and head from the account info that LoginManager stored, so it needs a
 * completed login. An empty icon falls back to head sprite 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIProfilePage : MonoBehaviour
{
	[SerializeField]
	private Text mNameText;
	[SerializeField]
	private Text mCoinText;
	[SerializeField]
	private Image mHeadImage;

	public void ShowUserInfo()
	{
		ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
		mNameText.text = info.name;
		mCoinText.text = StringUtil.GetThousandSeperatorString(info.coin);
		mHeadImage.sprite = GameUtility.GetHeadSprite(string.IsNullOrEmpty(info.icon) ? 0 : int.Parse(info.icon));
	}
}
