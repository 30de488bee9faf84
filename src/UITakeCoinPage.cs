/*
 * Stores the take-coin request's coin, gold limits, game, room and chair in public fields, and
 * shows the three amounts with thousand separators.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITakeCoinPage : MonoBehaviour
{
	[SerializeField]
	private Text mCoinText;
	[SerializeField]
	private Text mMinText;
	[SerializeField]
	private Text mMaxText;
	public long mCoin;
	public long mMinGold;
	public long mMaxGold;
	public string mGameId;
	public string mRoomId;
	public int mChairId;

	public void OnEnterGameTakeCoinPage(long coin, long minGold, long maxGold, string gameId, string roomId, int a, int chairId, bool b, long c)
	{
		mCoin = coin;
		mMinGold = minGold;
		mMaxGold = maxGold;
		mGameId = gameId;
		mRoomId = roomId;
		mChairId = chairId;
		// Example: minGold 10000 shows as 10,000.
		mCoinText.text = StringUtil.GetThousandSeperatorString(coin);
		mMinText.text = StringUtil.GetThousandSeperatorString(minGold);
		mMaxText.text = StringUtil.GetThousandSeperatorString(maxGold);
	}
}
