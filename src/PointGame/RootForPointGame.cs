using UnityEngine;

namespace PointGame
{
	/// <summary>
	/// The PointGame table root: room facts, the seat anchors for 5 and 7 players, head textures
	/// and tips.
	/// </summary>
	public class RootForPointGame : LMMonoSingleton<RootForPointGame>
	{
		[SerializeField] private GameObject[] mFivePlayerPos;
		[SerializeField] private GameObject[] mSevenPlayerPos;
		[SerializeField] private int mCurRoomCount = 5;
		[SerializeField] private string mRoomLevel;
		[SerializeField] private long mMinPlayerChips;

		/// <summary>
		/// The seat number last clicked to sit down.
		/// </summary>
		public int mCurSitNum;

		public Texture GetHeadIconByUrl(string url)
		{
			return Resources.Load<Texture>("Head/" + url);
		}

		public void ShowToast(string msg)
		{
			GameManager.OpenBoxPage(msg, GameManager.BtnType.enType_Tip);
		}

		public string GetRoomLevel()
		{
			return mRoomLevel;
		}

		public int GetCurRoomCount()
		{
			return mCurRoomCount;
		}

		public GameObject GetFivePlayerPosById(int id)
		{
			return mFivePlayerPos[id];
		}

		public GameObject GetSevenPlayerPosById(int id)
		{
			return mSevenPlayerPos[id];
		}

		public long GetMinPlayerChips()
		{
			return mMinPlayerChips;
		}
	}
}
