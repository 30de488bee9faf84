using UnityEngine;

public partial class GameManager
{
    public JosnConfigData GetJosnConfigData()
    {
        if (mJosnConfigData == null)
        {
            mJosnConfigData = JsonUtility.FromJson<JosnConfigData>(Resources.Load<TextAsset>("Config/JosnConfigData").text);
        }
        return mJosnConfigData;
    }

    private string[] banPlayers()
    {
        if (mbanUserName == null)
        {
            mGetName = JsonUtility.FromJson<GetName>(Resources.Load<TextAsset>("Config/GetName").text);
            mbanUserName = mGetName.names;
        }
        return mbanUserName;
    }
}
