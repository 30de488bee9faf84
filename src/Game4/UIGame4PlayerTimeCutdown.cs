using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ring round a seat's head that empties while the player is to act.
/// </summary>
public class UIGame4PlayerTimeCutdown : MonoBehaviour
{
	[SerializeField] private Image mTimeImage;

	private float mEndTime;
	private float mTotalTime;

	public void StartCutdown(int left, int total)
	{
		gameObject.SetActive(true);
		mTotalTime = total;
		mEndTime = Time.time + left;
		mTimeImage.fillAmount = left / mTotalTime;
	}

	public void StopCutdown()
	{
		gameObject.SetActive(false);
	}

	void Update()
	{
		float left = mEndTime - Time.time;
		if (left < 0)
			left = 0;
		mTimeImage.fillAmount = left / mTotalTime;
	}
}
