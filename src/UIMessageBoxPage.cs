/*
 * Shows a title and text, and hides the cancel button unless the type is OK-cancel. The pressed
 * button is reported to the callback given with the latest ShowMessageBox.
 */
using UnityEngine;
using UnityEngine.UI;

public enum enMessageBoxType
{
	enMessageBoxType_OK,
	enMessageBoxType_OK_CACNEL,
}

public enum enMessageBoxResult
{
	OK,
	CANCEL,
}

public delegate void MsgBoxDelegate(enMessageBoxResult result);

public class UIMessageBoxPage : MonoBehaviour
{
	[SerializeField]
	private Text mTitleText;
	[SerializeField]
	private Text mContentText;
	[SerializeField]
	private Button mOKButton;
	[SerializeField]
	private Button mCancelButton;
	private MsgBoxDelegate mCallback;

	void Awake()
	{
		mOKButton.onClick.AddListener(delegate { OnResult(enMessageBoxResult.OK); });
		mCancelButton.onClick.AddListener(delegate { OnResult(enMessageBoxResult.CANCEL); });
	}

	public void ShowMessageBox(enMessageBoxType type, string title, string content, MsgBoxDelegate callback)
	{
		mTitleText.text = title;
		mContentText.text = content;
		mCancelButton.gameObject.SetActive(type == enMessageBoxType.enMessageBoxType_OK_CACNEL);
		mCallback = callback;
	}

	private void OnResult(enMessageBoxResult result)
	{
		// The page is not closed here. The callback stays set, so later clicks report again, and
		// with a null callback clicks do nothing.
		if (mCallback != null)
		{
			mCallback(result);
		}
	}
}
