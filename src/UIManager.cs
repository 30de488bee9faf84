/*
 * Opens and closes UI forms by name as direct children of the scene object UIRoot. mOpenedForms
 * keeps them in the order they were opened, so GetCurrentUI can report the newest form that is
 * still active.
 */
using System.Collections.Generic;
using UnityEngine;

public static class UIManager
{
	private static List<string> mOpenedForms = new List<string>();

	public static string ServerNotConnectFormName { get { return "UIServerNotConnectPage"; } }
	public static string RegisterFormName { get { return "UIRegisterPage"; } }
	public static string LoginWaitFormName { get { return "UILoginWaitPage"; } }
	public static string TakeCoinFormName { get { return "UITakeCoinPage"; } }

	public static string GetMessageBoxFormName()
	{
		return "UIMessageBoxPage";
	}

	public static string TipsUI()
	{
		return "UITipsPage";
	}

	public static string GetCurrentUI()
	{
		// Walks from the newest entry back, skipping forms that were hidden by other means or are
		// no longer under UIRoot. It returns an empty string when none is active.
		for (int i = mOpenedForms.Count - 1; i >= 0; i--)
		{
			Transform form = FindForm(mOpenedForms[i]);
			if (form != null && form.gameObject.activeSelf)
			{
				return mOpenedForms[i];
			}
		}
		return string.Empty;
	}

	public static GameObject OpenUI(string formName, bool flag)
	{
		Transform form = FindForm(formName);
		if (form == null)
		{
			Debug.LogError("UI not found: " + formName);
			return null;
		}
		form.gameObject.SetActive(true);
		// Remove followed by Add moves a reopened form to the end, so each name appears once and
		// reopening makes that form current.
		mOpenedForms.Remove(formName);
		mOpenedForms.Add(formName);
		return form.gameObject;
	}

	public static void CloseUI(string formName)
	{
		Transform form = FindForm(formName);
		if (form != null)
		{
			form.gameObject.SetActive(false);
		}
		mOpenedForms.Remove(formName);
	}

	private static Transform FindForm(string formName)
	{
		GameObject root = GameObject.Find("UIRoot");
		return root == null ? null : root.transform.Find(formName);
	}
}

public static class BaseUIForm
{
	public static string prefsKey_loginUserName { get { return "loginUserName"; } }
	public static string prefsKey_loginPassword { get { return "loginPassword"; } }
	public static string prefsKey_Language { get { return LanguageConfig.LanguageTag; } }
}
