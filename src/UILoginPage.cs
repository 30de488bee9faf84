/*
 * Drives the login screen. Awake picks the register button and logo visibility, writes the version
 * text and publishes the instance through GetLoginPage. Start restores remembered credentials,
 * shows any pending back-to-login reason and fills the language dropdown. Button listeners are
 * attached in OnEnable and removed in OnDisable. The login click validates the fields, saves or
 * clears the remembered credentials, then hands off to LoginManager. The user name is kept
 * lowercase, and a frame stamp stops the change handler from reacting to its own rewrite.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class UILoginPage : MonoBehaviour
{
    /// <summary>
    /// Frame number of the last lowercase rewrite done by ProcessInput; -1 means none yet, so the
    /// first value change always gets processed.
    /// </summary>
    private int mValueChangeFrameCount = -1;

    [SerializeField]
    private InputField mUserNameInputField;
    [SerializeField]
    private InputField mPasswordInputField;
    [SerializeField]
    private Toggle mRemembermeToggle;
    [SerializeField]
    private Button mRegisterButton;
    [SerializeField]
    private Button mLoginButton;
    [SerializeField]
    private UIDropDown mSettingDropdown;
    [SerializeField]
    private Text mVersionText;
    [SerializeField]
    private GameObject mLANVEDORLogoImg;
    [SerializeField]
    private GameObject mOldLogoImg;

    /// <summary>
    /// Set by DoEscape and never cleared here, so after the first Escape prompt every later Escape
    /// goes straight to OnExitGameHandle with OK and quits, even if the prompt was cancelled.
    /// </summary>
    private GameObject mEscapeMessageBox;

    void Awake()
    {//放在DownLoadTask会有问题，会依赖这个对象初始化
        // Only the live app identifier on a non-Android platform hides registration and shows the
        // old logo; every other combination shows the other logo. Either logo may be unassigned,
        // but the register button must be.
        if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.Android)
        {
            mRegisterButton.gameObject.SetActive(false);
            if (mLANVEDORLogoImg)
                mLANVEDORLogoImg.SetActive(false);
            if (mOldLogoImg)
                mOldLogoImg.SetActive(true);
        }
        else
        {
            if (mLANVEDORLogoImg)
                mLANVEDORLogoImg.SetActive(true);
            if (mOldLogoImg)
                mOldLogoImg.SetActive(false);
        }

        _instance = this;
        // For example, version 57 downloaded from the website reads "1.0.57p", otherwise "1.0.57".
        mVersionText.text = string.Format("1.0.{0}{1}", LoginManager.version, (LoginManager.isDownLoadFromWebSite ? "p" : string.Empty));

        // Runs after the branch above, so these skins hide registration on every platform; nothing
        // here shows it again.
        if (LoginManager.IsSkin11 || LoginManager.IsSkin12 || LoginManager.GetInstance().IsNewRasskin())
        {
            //#183782,皮肤2.1，2.2都去掉账号注册
            mRegisterButton.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // The first press opens the quit prompt; any press after that quits directly.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mEscapeMessageBox != null)
            {
                OnExitGameHandle(enMessageBoxResult.OK);
            }
            else
            {
                DoEscape();
            }
        }
        
        // IOS, InputField.characterLimit mode has a bug 
        if (!mUserNameInputField.isFocused)
        {
            // Runs every frame the field is unfocused, so text restored from prefs or set by code
            // is lowercased by the next frame.
            ProcessInput();
        }
    }

    void Start()
    {
        // Added in Start and never removed, unlike the button listeners, so it is registered once
        // for the object's lifetime.
        mUserNameInputField.onValueChanged.AddListener(fun_userName_onValueChanged);
        if (mRemembermeToggle.isOn)
        {
            // Restores only when the toggle starts on; a missing key gives an empty field.
            mUserNameInputField.text = PlayerPrefs.GetString(BaseUIForm.prefsKey_loginUserName, string.Empty);
            mPasswordInputField.text = PlayerPrefs.GetString(BaseUIForm.prefsKey_loginPassword, string.Empty);
        }

        //显示账号被抢了框
        if (LoginManager.GetInstance().mBackLoginReason != string.Empty && LoginManager.GetInstance().mBackLoginReason != null)
        {
            // The reason is cleared only when the box opened, so if OpenUI returns null it stays
            // pending for the next visit.
            GameObject pageObj = UIManager.OpenUI(UIManager.GetMessageBoxFormName(), false);
            if (pageObj != null)
            {
                UIMessageBoxPage page = pageObj.GetComponent<UIMessageBoxPage>();
                if (page != null)
                {
                    page.ShowMessageBox(enMessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(Language.KEY_NOTICE_TITLE), LoginManager.GetInstance().mBackLoginReason, OnLoginAnotherAccountPanel);
                }

                LoginManager.GetInstance().mBackLoginReason = string.Empty;
            }
        }

        InitLangOptionUI();

        //需要通过接口请求获取logo
        if (m_URLLogo != null)
        {
            // The handle is kept so OnDestroy can stop the coroutine.
            m_GetLogoCor = StartCoroutine(SetLogoImage());
        }
    }

    #region 【一些协议】
    void OnLoginAnotherAccountPanel(enMessageBoxResult _result)
    {
        UIManager.CloseUI(UIManager.GetMessageBoxFormName());
    }

    #endregion

    #region 【界面上点击按钮】
    //注册账号：
    void OnRegisterClick()
    {
        // When not connected, the click only shows the not-connected form and starts a reconnect;
        // the user has to click again afterwards.
        if (ClientTcpSocket.GetConnectStatus() != enConnectStatus.enConnectStatus_Connected)
        {
            UIManager.OpenUI(UIManager.ServerNotConnectFormName, false);
            ClientTcpSocket.GoToConnectServer();
            return;
        }

        SoundManager.GetInstance().PlaySound(LocManager.GetInstance().GetAudioClip(SoundCommonType.SoundButtonClick));

        // Without a serialized page, the register form is opened through UIManager with a null
        // back callback. Otherwise the serialized pages are reused, their BoxShow animation is
        // replayed from the start and OnGoBackLogin is passed in.
        if (mRegisterPage == null)
        {
            GameObject pageObj = UIManager.OpenUI(UIManager.RegisterFormName, false);
            if (pageObj != null)
            {
                UIRegisterPage comp = pageObj.GetComponent<UIRegisterPage>();
                if (comp != null)
                {
                    comp.OnVisible(null);
                }
            }
        }
        else
        {
            mRegisterPage.gameObject.SetActive(true);
            mRegisterPage.GetComponentInChildren<Animator>().Play("BoxShow", 0, 0);
			mRegisterPage.OnVisible (OnGoBackLogin);			
            if (mRegisterPageOtherFace != null)
            {
                mRegisterPageOtherFace.gameObject.SetActive(true);
                mRegisterPageOtherFace.GetComponentInChildren<Animator>().Play("BoxShow", 0, 0);
				mRegisterPageOtherFace.OnVisible (OnGoBackLogin);
            }
        }
    }
    [SerializeField]
    private UIRegisterPage mRegisterPage;
    [SerializeField]
    private UIRegisterPage mRegisterPageOtherFace;    

    /// <summary>
    /// Closes both register faces, whichever are assigned.
    /// </summary>
    public void OnGoBackLogin()
    {
        if (mRegisterPage != null)
        {
            mRegisterPage.EndShowUI();
        }
        if (mRegisterPageOtherFace != null)
        {
            mRegisterPageOtherFace.EndShowUI();
        }
    }

    //账号登陆：
    void OnLoginClick()
    {
        // Lowercases first so the name sent is lowercase even if it was typed in this same frame.
        ProcessInput();
        if (ClientTcpSocket.GetConnectStatus() != enConnectStatus.enConnectStatus_Connected)
        {
            UIManager.OpenUI(UIManager.ServerNotConnectFormName, false);
            ClientTcpSocket.GoToConnectServer();
            return;
        }

        SoundManager.GetInstance().PlaySound(LocManager.GetInstance().GetAudioClip(SoundCommonType.SoundButtonClick));
        string szMsgTitle = "NOTICE";
        string szMsg = string.Empty;
        if (mUserNameInputField == null || mPasswordInputField == null)
        {
            szMsg = "App is Error !!!";
        }
        if (mUserNameInputField.text.Length <= 0 || mPasswordInputField.text.Length <= 0)
        {
            szMsg = LocManager.GetInstance().GetText(Language.KEY_LOGIN_USENAMENULL);
        }
        // An empty message means the input passed. When both checks hit, the later message wins.
        if (szMsg != null && szMsg.Length > 1)
        {
            OpenMessageBox(enMessageBoxType.enMessageBoxType_OK, szMsgTitle, szMsg, OnLoginAnotherAccountPanel);
            return;
        }

        // The toggle is read at login time, so unchecking it deletes both saved keys rather than
        // leaving old values behind.
        if (mRemembermeToggle.isOn)
        {
            PlayerPrefs.SetString(BaseUIForm.prefsKey_loginUserName, mUserNameInputField.text);
            PlayerPrefs.SetString(BaseUIForm.prefsKey_loginPassword, mPasswordInputField.text);
        }
        else
        {
            PlayerPrefs.DeleteKey(BaseUIForm.prefsKey_loginUserName);
            PlayerPrefs.DeleteKey(BaseUIForm.prefsKey_loginPassword);
        }
        LoginManager.GetInstance().OnLoginClick(mUserNameInputField.text, mPasswordInputField.text, false);
    }
    #endregion

    #region View Update
    /// <summary>
    /// Skips the connection check, field validation and remember-me handling of OnLoginClick. It
    /// calls LoginManager with true instead of false, after the wait form is shown.
    /// </summary>
    public void OpenDirectLogin(string userName, string pwd)
    {
        mUserNameInputField.text = userName;
        mPasswordInputField.text = pwd;
        UIManager.OpenUI(UIManager.LoginWaitFormName, false);
        StartCoroutine(DelayLogin(0f));
    }

    /// <summary>
    /// The wait form is closed just before the login call, so it is visible at least until the
    /// coroutine resumes.
    /// </summary>
    private IEnumerator DelayLogin(float second)
    {
        yield return new WaitForSeconds(second);
        UIManager.CloseUI(UIManager.LoginWaitFormName);
        LoginManager.GetInstance().OnLoginClick(mUserNameInputField.text, mPasswordInputField.text, true);
    }

    /// <summary>
    /// Does nothing when the form or its UIMessageBoxPage component is missing.
    /// </summary>
    private void OpenMessageBox(enMessageBoxType type, string title, string msg, MsgBoxDelegate callback)
    {
        GameObject pageObj = UIManager.OpenUI(UIManager.GetMessageBoxFormName(), false);
        if (pageObj != null)
        {
            UIMessageBoxPage page = pageObj.GetComponent<UIMessageBoxPage>();
            if (page != null)
            {
                page.ShowMessageBox(type, title, msg, callback);
            }
        }
    }

    #endregion


    //键盘大小写，IOS设置InputField lineType为singleLine、无法通过设置contentType设置字母大小写
    private void fun_userName_onValueChanged(string value)
    {
        // Skips the change event raised by ProcessInput's own assignment in the same frame, so the
        // rewrite does not trigger itself.
        if (Time.frameCount != mValueChangeFrameCount)
        {
            ProcessInput();
        }
    }

    //键盘大小写，IOS设置InputField lineType为singleLine、无法通过设置contentType设置字母大小写
    void ProcessInput()
    {
        string tempstr = mUserNameInputField.text;
        // For example, "Alice" becomes "alice". The frame is stamped before the assignment,
        // because the assignment raises onValueChanged straight away.
        if (tempstr.ToLower() != tempstr)
        {
            mValueChangeFrameCount = Time.frameCount;
            mUserNameInputField.text = tempstr.ToLower();
        }
    }

    /// <summary>
    /// Shows the raw current language value until InitLangOptionUI in Start replaces it with its
    /// description.
    /// </summary>
    void OnEnable()
    {
        string cur_lan = UIDropDown.GetNow();
        mSettingDropdown.mCurText.text = cur_lan;

        // These listeners are paired with the removals in OnDisable, so disabling and enabling
        // again does not stack duplicate handlers.
        if (mRegisterButton != null)
        {
            mRegisterButton.onClick.AddListener(OnRegisterClick);
        }
        if (mLoginButton != null)
        {
            mLoginButton.onClick.AddListener(OnLoginClick);
        }
    }

    void OnDisable()
    {
        if (mRegisterButton != null)
        {
            mRegisterButton.onClick.RemoveListener(OnRegisterClick);
        }
        if (mLoginButton != null)
        {
            mLoginButton.onClick.RemoveListener(OnLoginClick);
        }
    }

    void OnDestroy()
    {
        mUserNameInputField = null;
        mPasswordInputField = null;
        mRemembermeToggle = null;
        mRegisterButton = null;
        mLoginButton = null;

        // Stops the logo coroutine so it does not run after this object is gone.
        if (m_GetLogoCor != null)
        {
            StopCoroutine(m_GetLogoCor);
            m_GetLogoCor = null;
        }
    }

    #region 【语言处理】
    /// <summary>
    /// 设置语言下拉框
    /// </summary>
    public void InitLangOptionUI()
    {
        // AddValue appends, so each call adds the full language list again; Start calls this once.
        string cur_lan = UIDropDown.GetNow();
        List<LocalizationItem> allLanInfo = LocManager.GetInstance().GetAllLanInfo();
        mSettingDropdown.onItemEvent = delegate(int index)
        {
            // The list is fetched again at selection time and indexed by dropdown position, which
            // relies on it keeping the order used when the items were added.
            string setLanguage = LocManager.GetInstance().GetAllLanInfo()[index].mLanguage;
            PlayerPrefs.SetString(BaseUIForm.prefsKey_Language, setLanguage);
            GlobalEventNotify.GetInstance().Fire(5, null);
            // Refreshes every localized text in the scene for the new language, then triggers a
            // relogin.
            UGUILocText[] allLocTexts = FindObjectsOfType<UGUILocText>();
            foreach (UGUILocText item in allLocTexts)
            {
                item.RefreshText();
            }

            LoginManager.GetInstance().OnReloginClick();
        };
        for (int i = 0; i < allLanInfo.Count; i++)
        {
            mSettingDropdown.AddValue(allLanInfo[i].mLanguageDes);
            // For example, if the current value equals an entry's mLanguage, the dropdown shows
            // that entry's mLanguageDes; if none match, the raw value set in OnEnable stays.
            if (cur_lan.Equals(allLanInfo[i].mLanguage))
            {
                mSettingDropdown.mCurText.text = allLanInfo[i].mLanguageDes;
            }
        }
    }
    #endregion

    #region 【提示框协议】
    void DoEscape()
    {
        // Keeps the opened form so Update can tell that the prompt has already been shown.
        mEscapeMessageBox = UIManager.OpenUI(UIManager.GetMessageBoxFormName(), false);
        UIMessageBoxPage page = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        if (page != null)
        {
            page.ShowMessageBox(enMessageBoxType.enMessageBoxType_OK_CACNEL, LocManager.GetInstance().GetText(Language.KEY_NOTICE_TITLE), LocManager.GetInstance().GetText(Language.KEY_ESCAPE_GAME), OnExitGameHandle);
        }
    }

    /// <summary>
    /// OK quits the application, CANCEL closes the message box; any other result is ignored.
    /// </summary>
    void OnExitGameHandle(enMessageBoxResult _result)
    {
        if (_result == enMessageBoxResult.OK)
        {
            Application.Quit();
        }
        if (_result == enMessageBoxResult.CANCEL)
        {
            UIManager.CloseUI(UIManager.GetMessageBoxFormName());
        }
    }
    #endregion
    /// <summary>
    /// Assigned in Awake, so the page that woke last is the one returned.
    /// </summary>
    private static UILoginPage _instance;
    public static UILoginPage GetLoginPage()
    {
        return _instance;
    }


    #region 【Logo】
    /// <summary>
    /// When assigned, Start fetches the logo through a coroutine; when null, no request is made.
    /// </summary>
    [SerializeField]
    private GameObject m_URLLogo;
    private Coroutine m_GetLogoCor;
    #endregion
}
