using UnityEngine;

public static class UIGame4RoomElementRes
{
	//card faces are Resources/Poker/card_<id>, id 0..51
	public static Sprite GetPokeSpriteByID(int id)
	{
		return Resources.Load<Sprite>("Poker/card_" + id);
	}
}
