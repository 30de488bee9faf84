/*
 * GameManager keeps session-wide settings (version string, platform number, sound and first-login
 * flags, loaded config objects) and shows short notices through UIManager. OpenBoxPage turns a key
 * into text, localized when the key parses as an integer and used verbatim otherwise, then shows
 * it either as a modal OK box or as a tip. Init starts the localization, login and lobby managers
 * and then picks the row of banned IDs that matches this app's bundle identifier. isHaveGameId
 * reads that row, so Init must run first.
 */
using System;
using System.Text;
using UnityEngine;


public partial class GameManager : LMMonoSingleton<GameManager>
{
    public bool mFirstLogin;

    private string mNowVersion = string.Empty;

    private int mCurPlatform = 2;

    private bool mEnableSound = true;
    #region new code
    public enum BtnType
    {
        enType_Box = 0,
        enType_Tip = 1
    };
    private GetName mGetName;
    private JsonConfigData mJsonConfigData;
    //Bundle 对应地址
    private AssetBundleJson _assetBundleJson;
    //禁用玩家
    string[] mbanUserName;
    //禁玩家游戏
    string[] mbanUserId;

    /// <summary>
    /// Key "0" means no body text, so only the tip (or an empty string) is shown. For example, key
    /// "12" becomes LocManager's text for (LocKey)12, while key "Server busy" is shown as is. With
    /// tip "Error: ", the result is "Error: " + that text.
    /// </summary>
    public static void OpenBoxPage(string key, BtnType type, string tip = "")
    {
        switch (type)
        {
            case BtnType.enType_Box:
                // The form is closed only when it is the current top UI, so a notice of the same
                // kind already on screen is dismissed before the new one opens.
                if (UIManager.GetCurrentUI().CompareTo(UIManager.GetMessageBoxFormName()) == 0)
                {
                    UIManager.CloseUI(UIManager.GetMessageBoxFormName());
                }
                break;
            case BtnType.enType_Tip:
                if (UIManager.GetCurrentUI().CompareTo(UIManager.TipsUI()) == 0)
                {
                    UIManager.CloseUI(UIManager.TipsUI());
                }
                break;
            default:
                break;
        }
        string noticetitle = LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE);
        string noticecontent = string.Empty;
        if (key != "0")
        {
            int indexKey = 0;
            if (int.TryParse(key, out indexKey))
            {
                noticecontent = LocManager.GetInstance().GetText((LocKey)indexKey);
            }
            else
            {
                noticecontent = key;
            }
        }
        if (!string.IsNullOrEmpty(tip))
        {
            // The tip is prepended with no separator, so any spacing must be part of tip itself.
            noticecontent = tip + noticecontent;
        }
        switch (type)
        {
            case BtnType.enType_Box:
                Hint(noticetitle, noticecontent);
                break;
            case BtnType.enType_Tip:
                ShowPrompt(noticecontent);
                break;
            default:
                break;
        }
    }

    private static void ShowPrompt(string content)
    {
        GameObject obj = UIManager.OpenUI(UIManager.TipsUI(), false);
        if (obj != null)
        {
            UITipsPage script = obj.GetComponent<UITipsPage>();
            if (script != null)
            {
                script.ShowPrompt(content, 1f);
            }
        }
    }

    private static void Hint(string title, string content)
    {
        // The close is unconditional, so a box already open is replaced by the new one and its OK
        // callback is bound again.
        UIManager.CloseUI(UIManager.GetMessageBoxFormName());
        GameObject obj = UIManager.OpenUI(UIManager.GetMessageBoxFormName(), false);
        if (obj != null)
        {
            UIMessageBoxPage script = obj.GetComponent<UIMessageBoxPage>();
            if (script != null)
            {
                // This is an OK-only box. OnMessageBoxClosed ignores the result and just closes
                // the form.
                script.ShowMessageBox(enMessageBoxType.enMessageBoxType_OK, title, content, OnMessageBoxClosed);
            }
        }
    }

    private static void OnMessageBoxClosed(enMessageBoxResult result)
    {
        UIManager.CloseUI(UIManager.GetMessageBoxFormName());
    }

    public string NowVersion
    {
        get { return mNowVersion; }
        set { mNowVersion = value; }
    }
    public GetName GetNameData
    {
        get { return mGetName; }
        set { mGetName = value; }
    }
    public int CurPlatform
    {
        get { return mCurPlatform; }
        set { mCurPlatform = value; }
    }
    public bool EnableSound
    {
        get { return mEnableSound; }
        set { mEnableSound = value; }
    }
    public bool FirstLogin
    {
        get { return mFirstLogin; }
        set { mFirstLogin = value; }
    }
    public JsonConfigData JsonConfigData
    {
        get { return mJsonConfigData; }
        set { mJsonConfigData = value; }
    }
    public AssetBundleJson AssetBundleJson
    {
        get { return _assetBundleJson; }
        set { _assetBundleJson = value; }
    }
    internal string[] BanUserId
    {
        get { return mbanUserId; }
    }
    /// <summary>
    /// num must be less than array.Length, or the indexing throws IndexOutOfRangeException. The row
    /// array is stored itself, not a copy.
    /// </summary>
    void SetBanRow(int num, string[][] array)
    {
        mbanUserId = array[num];
    }
    /// <summary>
    /// Uses the same key-to-text rule as OpenBoxPage, but returns empty for null or empty input as
    /// well as for "0".
    /// </summary>
    public static string GetIsAvailability(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        string message = string.Empty;
        if (text != "0")
        {
            int indexKey = 0;
            if (int.TryParse(text, out indexKey))
            {
                message = LocManager.GetInstance().GetText((LocKey)indexKey);
            }
            else
            {
                message = text;
            }
        }
        return message;
    }

    /// <summary>
    /// 判断那个平台
    /// </summary>
    private void SelectBanRowForApp()
    {
        // Lists are searched in order: BanConfig.mBundleIdName, BanConfig.miosBundleIdName, then
        // the same two in DefaultBanConfig, and the first match wins. Both name lists of a config
        // index into that config's mBanUserId, so a match at miosBundleIdName[1] selects row 1.
        // With no match at all, row 0 of the default config is used.
        string bundleId = Application.identifier;

        for (int i = 0; i < BanConfig.mBundleIdName.Length; i++)
        {
            if (BanConfig.mBundleIdName[i].CompareTo(bundleId) == 0)
            {
                SetBanRow(i, BanConfig.mBanUserId);
                return;
            }
        }
        for (int i = 0; i < BanConfig.miosBundleIdName.Length; i++)
        {
            if (BanConfig.miosBundleIdName[i].CompareTo(bundleId) == 0)
            {
                SetBanRow(i, BanConfig.mBanUserId);
                return;
            }
        }
        for (int i = 0; i < DefaultBanConfig.mBundleIdName.Length; i++)
        {
            if (DefaultBanConfig.mBundleIdName[i].CompareTo(bundleId) == 0)
            {
                SetBanRow(i, DefaultBanConfig.mBanUserId);
                return;
            }
        }
        for (int i = 0; i < DefaultBanConfig.miosBundleIdName.Length; i++)
        {
            if (DefaultBanConfig.miosBundleIdName[i].CompareTo(bundleId) == 0)
            {
                SetBanRow(i, DefaultBanConfig.mBanUserId);
                return;
            }
        }
        SetBanRow(0, DefaultBanConfig.mBanUserId);
    }
    #endregion


    public void Init()
    {
        LocManager.GetInstance().Init();
        LoginManager.GetInstance().Init();
        LobbyManager.GetInstance().Init();
        // This runs after the three managers start. It is the step that fills mbanUserId for
        // isHaveGameId.
        SelectBanRowForApp();
    }

    internal bool BanPlayers(string userName)
    {
        string[] ban = GetBannedUserNames();
        bool isBanned = false;
        // A null list means nobody is banned. The match is exact and case-sensitive via
        // string.Equals, and the loop stops at the first hit.
        if (ban != null)
        {
            for (int i = 0; i < ban.Length; i++)
            {
                if (ban[i].Equals(userName))
                {
                    isBanned = true;
                    break;
                }
            }
        }

        return isBanned;
    }
    /// <summary>
    /// 禁止游戏
    /// </summary>
    internal bool isHaveGameId(string gameId)
    {
        bool isHave = false;

        // mbanUserId is only set by SelectBanRowForApp, which Init calls. Calling this before Init
        // meets a null array here.
        for (int i = 0; i < mbanUserId.Length; i++)
        {
            // String.CompareTo is a culture-sensitive comparison, not an ordinal one. A result of
            // 0 counts as a match and ends the search.
            if (mbanUserId[i].CompareTo(gameId) == 0)
            {
                isHave = true;
                break;
            }
        }
        // Logs the result on every call, whether or not the ID is found.
        Debug.Log("----------------have game --------" + isHave);
        return isHave;
    }
}
