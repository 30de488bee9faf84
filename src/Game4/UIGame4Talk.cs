/*
 * Shows or hides a Game4 chat bubble and, when sprites are given, loops them as an expression.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4Talk : MonoBehaviour
{
	[SerializeField] private Text mTalkText;
	[SerializeField] private UISpriteAnimation mExpression;

	public void ShowTalk(bool show, string text, Sprite[] sprites)
	{
		gameObject.SetActive(show);
		mTalkText.text = text;
		mExpression.gameObject.SetActive(sprites != null);
		if (sprites != null)
		{
			// Copies the array into a new list, so later edits to sprites don't change the frames.
			mExpression.SpriteFrames = new List<Sprite>(sprites);
			mExpression.Loop = true;
			mExpression.PlayToEnd();
		}
	}
}
