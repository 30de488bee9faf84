using UnityEngine;

/// <summary>
/// The hold'em table: the dealer's chair, the room's buy-in and the tips it shows.
/// </summary>
public class UIGame4Root : LMMonoSingleton<UIGame4Root>
{
	public int mBankerChair = -1;

	public void ShowToast(string msg)
	{
		GameManager.OpenBoxPage(msg, GameManager.BtnType.enType_Tip);
	}

	public long GetMinGold()
	{
		ClientProto.SC_CMD_ROOM_ENTER_body roomEnter = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterInfo();
		return JsonUtility.FromJson<ClientProto.FixRoomTexasInfo>(roomEnter.roomInfo.fixRoomPrivate).minGold;
	}

	public bool IsBanker(int chair)
	{
		return chair == mBankerChair;
	}
}
