/*
 * Each Talk call replaces what is shown and restarts one shared hide timer, so only the latest
 * message decides when the chat disappears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	/// <summary>
	/// The seat's chat bubble: text in the own or the other bubble, or an emoji animation, hidden
	/// after SHOW_TIME seconds.
	/// </summary>
	public class UIPointTalk : MonoBehaviour
	{
		[SerializeField] private GameObject mMyBubble;
		[SerializeField] private GameObject mOtherBubble;
		[SerializeField] private Text mMyText;
		[SerializeField] private Text mOtherText;
		[SerializeField] private UISpriteAnimation mEmoji;

		private const float SHOW_TIME = 3f;
		private Coroutine mHideCor;

		public void Talk(bool isMy, string text, Sprite[] sprites)
		{
			// Any non-empty sprite array makes the message an emoji and hides both bubbles, though
			// the text is still written into the chosen label. Null or empty sprites give a text
			// bubble.
			bool isEmoji = sprites != null && sprites.Length > 0;
			mMyBubble.SetActive(isMy && !isEmoji);
			mOtherBubble.SetActive(!isMy && !isEmoji);
			if (isMy) mMyText.text = text;
			else mOtherText.text = text;

			mEmoji.gameObject.SetActive(isEmoji);
			if (isEmoji)
			{
				mEmoji.SpriteFrames = new List<Sprite>(sprites);
				mEmoji.Play();
			}

			// Stopping the old coroutine keeps an earlier message's 3-second timer from cutting
			// this one short.
			if (mHideCor != null) StopCoroutine(mHideCor);
			mHideCor = StartCoroutine(HideTalk());
		}

		private IEnumerator HideTalk()
		{
			yield return new WaitForSeconds(SHOW_TIME);
			mMyBubble.SetActive(false);
			mOtherBubble.SetActive(false);
			mEmoji.gameObject.SetActive(false);
		}
	}
}
