/*
 * Shows localized text from LocManager in the Text component on the same GameObject. A positive
 * locID picks the key, and any other value falls back to locType. Each setter stores the ID and
 * redraws, and Start and OnEnable redraw too.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIGame10LocText : MonoBehaviour
{
	public int locID;

	public LocKey locType;

	public void SetLocID(int id)
	{
		locID = id;
		UpdateText();
	}

	public void UpdateText()
	{
		string text = string.Empty;
		// With locID 0 the text comes from locType, while with locID 5 it comes from (LocKey)5.
		text = ((locID <= 0) ? LMMonoSingleton<LocManager>.GetInstance().GetText(locType) : LMMonoSingleton<LocManager>.GetInstance().GetText((LocKey)locID));
		if (text != null && text.Length > 0)
		{
			// "<br>" markers become line breaks, and a null or empty lookup clears the Text.
			GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			GetComponent<Text>().text = string.Empty;
		}
	}

	public void SetLocKey(LocKey key)
	{
		locID = (int)key;
		UpdateText();
	}

	private void OnEnable()
	{
		UpdateText();
	}

	public void ChangeLocKey(LocKey key)
	{
		locID = (int)key;
		UpdateText();
	}

	/// <summary>
	/// Produces the same result as UpdateText.
	/// </summary>
	public void RefreshText()
	{
		string text = string.Empty;
		text = ((locID <= 0) ? LMMonoSingleton<LocManager>.GetInstance().GetText(locType) : LMMonoSingleton<LocManager>.GetInstance().GetText((LocKey)locID));
		if (text != null && text.Length > 0)
		{
			GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			GetComponent<Text>().text = string.Empty;
		}
	}

	public void ChangeLocID(int id)
	{
		locID = id;
		UpdateText();
	}

	private void Start()
	{
		UpdateText();
	}
}
