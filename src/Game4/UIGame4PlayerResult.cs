/*
 * Sets a seat's result text to blank, or to the localized win or lose string.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame4PlayerResult : MonoBehaviour
{
	[SerializeField] private Text mResultText;

	public void SetResultText()
	{
		mResultText.text = string.Empty;
	}

	public void SetResultText(bool win)
	{
		// The win or lose key is looked up through LocManager on each call.
		mResultText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(win ? Localization.KEY_GAME4_RESULT_WIN : Localization.KEY_GAME4_RESULT_LOSE);
	}

	//winNoticeType above 0: this seat won the pot
	public void SetResultText(int winNoticeType)
	{
		SetResultText(winNoticeType > 0);
	}
}
