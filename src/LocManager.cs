/*
 * Loads key=value text tables from Resources under Localization/ and caches each one by name on
 * first request. It serves text from the table named by UIDropDown.GetNow(), clip names from the
 * Sound table, and the language list from the Languages table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalizationItem
{
	public string mLanguage;
	public string mLanguageDes;
}

public static class LanguageConfig
{
	public static string LanguageTag { get { return "LanguageTag"; } }
}

public enum LanguageDefine
{
	enLanguage_EN,
	enLanguage_TH,
	enLanguage_IN,
}

public class LocManager : LMMonoSingleton<LocManager>
{
	public static readonly LocKey KEY_GAME6_BUTTON_BET = LocKey.KEY_GAME6_BUTTON_BET;
	public static readonly LocKey KEY_GAME6_BUTTON_SAVE = LocKey.KEY_GAME6_BUTTON_SAVE;
	public static readonly LocKey KEY_GAME6_INFO_NOCHIPS = LocKey.KEY_GAME6_INFO_NOCHIPS;

	private List<LocalizationItem> mAllLanInfo;
	private Dictionary<string, Dictionary<string, string>> mTables = new Dictionary<string, Dictionary<string, string>>();

	public void Init()
	{
		mAllLanInfo = new List<LocalizationItem>();
		foreach (KeyValuePair<string, string> item in GetTable("Languages"))
		{
			mAllLanInfo.Add(new LocalizationItem { mLanguage = item.Key, mLanguageDes = item.Value });
		}
	}

	public List<LocalizationItem> GetAllLanInfo()
	{
		if (mAllLanInfo == null)
		{
			Init();
		}
		return mAllLanInfo;
	}

	public string GetText(Enum key)
	{
		string text;
		return GetTable(UIDropDown.GetNow()).TryGetValue(key.ToString(), out text) ? text : string.Empty;
	}

	public string GetAudioClip(Enum key)
	{
		string clip;
		return GetTable("Sound").TryGetValue(key.ToString(), out clip) ? clip : string.Empty;
	}

	private Dictionary<string, string> GetTable(string name)
	{
		Dictionary<string, string> table;
		if (!mTables.TryGetValue(name, out table))
		{
			table = new Dictionary<string, string>();
			TextAsset asset = Resources.Load<TextAsset>("Localization/" + name);
			if (asset != null)
			{
				// Each line splits at its first '=' only, so values may contain '='. Lines with no
				// '=' or starting with '=' are skipped, and a later duplicate key overwrites an
				// earlier one. Trim also removes the '\r' of CRLF files. Example: ' A = b=c\r'
				// stores key 'A' with value 'b=c'.
				foreach (string line in asset.text.Split('\n'))
				{
					int split = line.IndexOf('=');
					if (split > 0)
					{
						table[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
					}
				}
			}
			// A missing asset still caches an empty table, so later lookups return empty strings
			// without trying to load again.
			mTables[name] = table;
		}
		return table;
	}
}
