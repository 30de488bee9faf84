using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's profile at the table. The component stays on an active object; mPageRoot is shown
/// and hidden.
/// </summary>
public class UIGame4ProfilePage : MonoBehaviour
{
	[SerializeField] private GameObject mPageRoot;
	[SerializeField] private Text mNameText;
	[SerializeField] private Text mChipsText;

	public void OpenProfilePage(ClientProto.RoomMember member)
	{
		GameDataMgr.mClickProfile = gameObject;
		mPageRoot.SetActive(true);
		mNameText.text = member.name;
		mChipsText.text = StringUtil.GetThousandSeperatorString(member.jetton);
	}

	public void CloseProfilePage()
	{
		mPageRoot.SetActive(false);
	}
}
