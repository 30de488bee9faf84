/*
 * Fills a player panel with the logged-in account's name, coin count and head sprite when it
 * starts, then keeps them current. While the component is enabled it listens on GlobalEventNotify
 * for user-info success and money-update events, and a click on the head button opens the profile
 * page. OnEnable registers the listeners and OnDisable removes the same handlers, so each enable
 * and disable pair stays balanced. Every refresh reads the account again from LoginManager; the
 * event content is not used.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPlayerInfo : MonoBehaviour
{

    [SerializeField]
    private Button mHeadButton;
    [SerializeField]
    private Image mHeadImage;
    [SerializeField]
    private Text mNameText;
    [SerializeField]

    private Text mChipsText;

    [SerializeField]
    private int CurId;

    // Use this for initialization
    void Start()
    {
        ClientProto.AccountBaseInfo mAccountBaseInfo = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (mAccountBaseInfo != null)
        {
            mNameText.text = mAccountBaseInfo.name;
            long coins = mAccountBaseInfo.coin;
            // When CurId is 6 the coins are divided by 100 with integer division before
            // formatting, so 12345 is shown as 123.
            if (CurId == 6)
            {
                coins = coins / 100;
            }
            mChipsText.text = StringUtil.GetThousandSeperatorString(coins);
            int headIcon = 0;
            string urlString = mAccountBaseInfo.icon;
            // A null or empty icon string maps to head index 0. Any other value goes to int.Parse,
            // which throws on non-numeric text.
            if (urlString == null || (urlString != null && urlString.Length == 0))
            {
                headIcon = 0;
            }
            else
            {
                headIcon = int.Parse(urlString);
            }
            // The sprite is replaced only when the lookup returns one, so the image set in the
            // prefab stays otherwise.
            Sprite mSprte = GameUtility.GetHeadSprite(headIcon);
            if (mSprte != null)
            {
                mHeadImage.sprite = mSprte;
            }
        }
    }

    void OnDisable()
    {
        // GetInstanceWithoutCreate is used so that unregistering during teardown does not create
        // the notifier.
        if (LMMonoSingleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            LMMonoSingleton<GlobalEventNotify>.GetInstanceWithoutCreate().UnRegisterEvent(UIEventType.GetUserinfo_Success, UpdateGameHeadImage);
            LMMonoSingleton<GlobalEventNotify>.GetInstanceWithoutCreate().UnRegisterEvent(UIEventType.MONEYUPDATE, UpdateGameGoldNum);
        }
        
        mHeadButton.onClick.RemoveListener(OnHeadClick);
    }

    void OnEnable()
    {
        LMMonoSingleton<GlobalEventNotify>.GetInstance().RegisterEvent(UIEventType.GetUserinfo_Success, UpdateGameHeadImage);
        LMMonoSingleton<GlobalEventNotify>.GetInstance().RegisterEvent(UIEventType.MONEYUPDATE, UpdateGameGoldNum);
        mHeadButton.onClick.AddListener(OnHeadClick);
    }

    void OnDestroy()
    {

        mHeadButton = null;
        mHeadImage = null;
        mNameText = null;
        mChipsText = null;
    }

    void OnHeadClick()
    {
        Debug.Log("弹出用户详情");
        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(TGSfxType.CLICK));
        // The profile page's ShowUserInfo runs only when both the opened object and its
        // UIProfilePage component exist.
        GameObject mAccountBaseInfoPage = UIManager.OpenUI(GameUtility.ProfilePageAssetPath, false);

        if (mAccountBaseInfoPage != null)
        {

            UIProfilePage mProfilePage = mAccountBaseInfoPage.GetComponent<UIProfilePage>();
            if (mProfilePage != null)
            {
                mProfilePage.ShowUserInfo();
            }
        }
    }

    /// <summary>
    /// Applies the same CurId 6 rule as Start; idType and content are ignored.
    /// </summary>
    void UpdateGameGoldNum(int idType, object content)
    {
        ClientProto.AccountBaseInfo mAccountBaseInfo = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (mAccountBaseInfo != null)
        {
            long coins = mAccountBaseInfo.coin;
            if (CurId == 6)
            {
                coins = coins / 100;
            }
            mChipsText.text = StringUtil.GetThousandSeperatorString(coins);
        }
    }

    /// <summary>
    /// When the account info is null, head sprite 0 is used and the name is left as it was.
    /// </summary>
    void UpdateGameHeadImage(int idType , object content)
    {
        int headIcon = 0;
        ClientProto.AccountBaseInfo mAccountBaseInfo = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (mAccountBaseInfo != null)
        {
            string urlString = mAccountBaseInfo.icon;
            if (urlString == null || (urlString != null && urlString.Length == 0))
            {
                headIcon = 0;
            }
            else
            {
                headIcon = int.Parse(urlString);
            }
            mNameText.text = mAccountBaseInfo.name;
        }
        // mHeadImage is null-checked here because OnDestroy clears the field and the event can
        // still arrive.
        Sprite mSprte = GameUtility.GetHeadSprite(headIcon);
        if (mSprte != null && mHeadImage != null)
        {
            mHeadImage.sprite = mSprte;
        }
    }
}
