using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	/// <summary>
	/// The hand-type badge shown on a winner's seat.
	/// </summary>
	public class UIPointPlayerResult : MonoBehaviour
	{
		[SerializeField] private Text mTypeText;

		public void SetInfo(bool show, string type)
		{
			gameObject.SetActive(show);
			if (mTypeText != null) mTypeText.text = type;
		}

		public void SetActiveFalse()
		{
			gameObject.SetActive(false);
		}
	}
}
