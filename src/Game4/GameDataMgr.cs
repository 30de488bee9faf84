using UnityEngine;

/// <summary>
/// Hold'em table data the game fills in: the local player's id, the id of the head last clicked
/// and the profile page that click opened.
/// </summary>
public static class GameDataMgr
{
	public static string mClickID = string.Empty;
	public static GameObject mClickProfile;

	public static string GetMyID()
	{
		ClientProto.AccountBaseInfo account = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo();
		return account == null ? string.Empty : account.id;
	}

	public static string GetClickID()
	{
		return mClickID;
	}

	public static GameObject GetClickProfile()
	{
		return mClickProfile;
	}

	//the seat the player sits in, or null
	public static GameObject GetEveryPlayerObject(string id, bool flag)
	{
		foreach (UIGame4Player player in Object.FindObjectsOfType<UIGame4Player>())
		{
			if (player.GetID() == id)
				return player.gameObject;
		}
		return null;
	}
}
