/*
 * The back button runs the action given to OnVisible, or hides the page itself when no action was
 * given.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIRegisterPage : MonoBehaviour
{
	[SerializeField]
	private Button mBackButton;
	private Action mOnBack;

	void Awake()
	{
		mBackButton.onClick.AddListener(OnBackClick);
	}

	public void OnVisible(Action onBack)
	{
		mOnBack = onBack;
	}

	public void EndShowUI()
	{
		gameObject.SetActive(false);
	}

	private void OnBackClick()
	{
		if (mOnBack != null)
		{
			mOnBack();
		}
		else
		{
			EndShowUI();
		}
	}
}
