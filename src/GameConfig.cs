/*
 * Serializable shapes for JSON config files that JsonUtility reads from TextAsset resources under
 * Config/. BanConfig and DefaultBanConfig each parse one such file once, on first use of the
 * class, and expose its three arrays as public static fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class IPData
{
	public string ip;
	public int port;
}

[Serializable]
public class JsonConfigData
{
	public List<IPData> ip_data;
}

[Serializable]
public class GetName
{
	public string[] names;
}

[Serializable]
public class AssetBundleJson
{
}

[Serializable]
public class BanTable
{
	public string[] mBundleIdName;
	public string[] miosBundleIdName;
	public string[][] mBanUserId;

	public static BanTable Load(string name)
	{
		return JsonUtility.FromJson<BanTable>(Resources.Load<TextAsset>("Config/" + name).text);
	}
}

public static class BanConfig
{
	/// <summary>
	/// Static fields initialize in textual order, so mTable is loaded before the three fields below
	/// read it. Those fields share the same array objects with mTable.
	/// </summary>
	private static readonly BanTable mTable = BanTable.Load("BanConfig");
	public static string[] mBundleIdName = mTable.mBundleIdName;
	public static string[] miosBundleIdName = mTable.miosBundleIdName;
	public static string[][] mBanUserId = mTable.mBanUserId;
}

public static class DefaultBanConfig
{
	private static readonly BanTable mTable = BanTable.Load("DefaultBanConfig");
	public static string[] mBundleIdName = mTable.mBundleIdName;
	public static string[] miosBundleIdName = mTable.miosBundleIdName;
	public static string[][] mBanUserId = mTable.mBanUserId;
}
