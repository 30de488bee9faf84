/*
 * Holds fixed names of two UI page assets and loads the head sprite at Resources Head/<number>.
 */
using UnityEngine;

public static class GameUtility
{
	public static string NetworkPageAssetPath { get { return "UINetworkPage"; } }
	public static string ProfilePageAssetPath { get { return "UIProfilePage"; } }

	public static Sprite GetHeadSprite(int headIcon)
	{
		return Resources.Load<Sprite>("Head/" + headIcon);
	}
}
