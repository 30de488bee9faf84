/*
 * Shows a tip, then hides its own object after the given number of seconds. A new tip cancels the
 * old timer, so each tip gets its full time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UITipsPage : MonoBehaviour
{
	[SerializeField]
	private Text mContentText;

	public void ShowPrompt(string content, float time)
	{
		mContentText.text = content;
		StopAllCoroutines();
		StartCoroutine(HideAfter(time));
	}

	private IEnumerator HideAfter(float time)
	{
		yield return new WaitForSeconds(time);
		gameObject.SetActive(false);
	}
}
