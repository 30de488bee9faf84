/*
 * Parses two JSON configs from Resources under Config/ the first time each is requested, and
 * caches the results in GameManager fields for later calls.
 */
using UnityEngine;

public partial class GameManager
{
    public JsonConfigData GetJsonConfigData()
    {
        if (mJsonConfigData == null)
        {
            mJsonConfigData = JsonUtility.FromJson<JsonConfigData>(Resources.Load<TextAsset>("Config/JsonConfigData").text);
        }
        return mJsonConfigData;
    }

    private string[] GetBannedUserNames()
    {
        if (mbanUserName == null)
        {
            mGetName = JsonUtility.FromJson<GetName>(Resources.Load<TextAsset>("Config/GetName").text);
            mbanUserName = mGetName.names;
        }
        return mbanUserName;
    }
}
