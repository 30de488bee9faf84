/*
 * Drives one seat of a Texas hold'em table: avatar, nickname, chip count, open and hand card
 * images, bet-chip marker, turn timer, dealer marker and result text. SetPlayerInfo or
 * InitPlayerInfo binds a ClientProto.RoomMember and turns every card slot face down and hidden.
 * After that, bet states, card ids and settlement records arrive through public methods that swap
 * sprites, toggle GameObjects and tint Images, and ResetPlayer returns the seat to its empty look
 * between hands. State shared across calls is the bound member (its id and jetton are read by the
 * getters, and SetPlayerJetton writes jetton back), the deferred card-type text that Update
 * applies, and the dealer marker's cached home position. Several behaviours are reachable under
 * two public names with identical bodies, for example ShowBestPokeType and ShowBestPokeCards, so a
 * change to one should be matched in its twin.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;


public class UIGame4PlayerPoker : MonoBehaviour
{
    /// <summary>
    /// Avatar image. SetHeadGray tints it, GameUtility.GetHeadSprite supplies its sprite, and its
    /// child named "touxiang" is the all-in mark that SetPlayerJetton shows and that ResetPlayer
    /// and HideAllInHead hide, so that child must exist.
    /// </summary>
    [SerializeField]
    private Image mHeadImage;
    [SerializeField]
    private Text mNickName;
    /// <summary>
    /// Holds the card-type or fee text. SetCardTypeText writes it at once or leaves it to Update
    /// for a deferred write.
    /// </summary>
    [SerializeField]
    private Text mCardTypeAndFee;
    [SerializeField]
    private Image mZhangJiaImage;    //庄家图片

    /// <summary>
    /// Optional: SetWaitting and ShowWaittingThisPlayerOpearate return early when it is not
    /// assigned.
    /// </summary>
    [SerializeField]
    GameObject mWaitText;

    /// <summary>
    /// Written by SetChipsText with the formatted number, or with the localized all-in text from
    /// SetPlayerJetton.
    /// </summary>
    [SerializeField]
    private Text mChipsText;          //金额Text

    /// <summary>
    /// The timer methods null-check it, but SetPlayerInfo, InitPlayerInfo, GetChips and
    /// ShowGetChips deactivate its GameObject directly, so those methods need it assigned.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerTimeCutdown mTimeCutdown;

    /// <summary>
    /// ResetPlayer disables the Animator on this object. The isTest branch of Update plays
    /// "chuxian" on it and reads its children "Poker0" and "Poker1".
    /// </summary>
    [SerializeField]
    private GameObject mHandCardRoot;  //发牌时的手牌节点
    /// <summary>
    /// ShowHandCard and SetOpenPokers set the sprites of these slots, ShowEndHandCards hides them,
    /// and PayDiscardGray and SetDiscardGray tint them gray.
    /// </summary>
    [SerializeField]
    private Image[] mOpenPokerArray;   //明牌
    /// <summary>
    /// Each slot is expected to have a child named "SelectPoker". ResetPlayer and ShowBestPokeType
    /// look it up by name and use the result directly.
    /// </summary>
    [SerializeField]
    private Image[] mUnOpenPokerArray; //手牌
    /// <summary>
    /// Set to the card-back sprite and hidden on setup and reset, and hidden again when
    /// ShowHandCard reveals the hand cards.
    /// </summary>
    [SerializeField]
    private Image[] mOpenPokerMaskArray;//手牌的遮罩，用于显示出来的牌牌型

    /// <summary>
    /// OnEnable subscribes OnClickHeadImage to this button and OnDisable unsubscribes it.
    /// </summary>
    [SerializeField]
    Button mHeadButton;

    [SerializeField]
    private UIGame4PlayerResult mPlayerResult;
    /// <summary>
    /// StartFanPai and PlayFanPai enable it and play "kaipaifanpai". ResetPlayer disables it.
    /// </summary>
    [SerializeField]
    private Animator mAnimator;

    [SerializeField]
    Transform mTargetTransform;
    /// <summary>
    /// Optional bet-chip marker. Every use here is guarded by a null check.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerChip mPlayerChip;

    /// <summary>
    /// Play receives the player jetton, the chip count and this seat.
    /// </summary>
    [SerializeField]
    private UIGame4GetChipsAnimation mGetChipsAnimation;
    /// <summary>
    /// Handed out by GetSendCardAnimation. ResetPlayer calls Reset on it without a null check.
    /// </summary>
    [SerializeField]
    private UIGame4SendCardAnimation mSendCardAnimation;

    /// <summary>
    /// Null until SetPlayerInfo or InitPlayerInfo runs. In that state GetPlayerID returns an empty
    /// string and GetLastChips returns 0 with an error log. SetPlayerJetton writes jetton back into
    /// this same object.
    /// </summary>
    private ClientProto.RoomMember mRoomMember;

    /// <summary>
    /// Opaque gray at 125/255 ≈ 0.49 per channel. It dims cards that are out of play or not in the
    /// best hand.
    /// </summary>
    Color mColorCardGray = new Color(125 / 255.0f, 125 / 255.0f, 125 / 255.0f, 1.0f);
    /// <summary>
    /// Restores the normal card tint. SetHeadGray(false) also uses it for the avatar.
    /// </summary>
    Color mColorCardWhite = Color.white;

    /// <summary>
    /// A darker gray than the card gray (80/255 ≈ 0.31 per channel), used for a folded or idle
    /// avatar.
    /// </summary>
    Color mColorHeadGray = new Color(80 / 255.0f, 80 / 255.0f, 80 / 255.0f, 1.0f);

    //牌型显示秒数
    string mCardTypeAndFeeShowStr = string.Empty;
    /// <summary>
    /// Absolute Time.time deadline for the pending text, where -1 means nothing is pending. For
    /// example, SetCardTypeText("x", 1.5f) called at Time.time 10 stores 11.5, and the first Update
    /// after that writes "x".
    /// </summary>
    float mCardTypeAndFeeShowTime = -1;
    //设置牌型，可以选择显示秒数
    public void SetCardTypeText(string str, float time = -1)
    {
        // A positive time defers the text and leaves the current text visible until the deadline.
        // Zero or a negative time writes at once and also cancels any deferred text, so an older
        // pending string cannot overwrite it later.
        if(time > 0)
        {
            mCardTypeAndFeeShowStr = str;
            mCardTypeAndFeeShowTime = Time.time + time;
        }
        else
        {
            mCardTypeAndFee.text = str;
            mCardTypeAndFeeShowTime = -1;
        }
    }

    #region GameWinularWithPokeData
    //支付积分，弃牌界面灰色，桌上所有牌背面灰色
    public void PayDiscardGray()
    {
        // Grays the avatar and the open cards. Hand-card tint and visibility are left unchanged.
        SetHeadGray(true);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
            mOpenPokerArray[i].color = mColorCardGray;
    }
    #region Update
    void Update()
    {
        // The comparison is strict, so the text appears on the first frame after the deadline.
        // Resetting the deadline to -1 makes the write happen once.
        if (mCardTypeAndFeeShowTime > 0 && (Time.time > mCardTypeAndFeeShowTime))
        {
            mCardTypeAndFeeShowTime = -1;
            mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
        }

        // One-shot test path triggered by setting the public isTest field. It shows testChips,
        // activates the open cards, restarts "chuxian" from time 0 and logs the positions and
        // scales of Poker0 and Poker1, and testStartTime marks when it ran.
        if(isTest)
        {
            isTest = false;

            SetChipsText(testChips);

            testStartTime = Time.realtimeSinceStartup;

            //明牌列表
            for (int i = 0; i < mOpenPokerArray.Length; i++)
                mOpenPokerArray[i].gameObject.SetActive(true);
            //动画
            Animator handCardAnimator = mHandCardRoot.GetComponent<Animator>();
            if (handCardAnimator != null)
            {
                //发第一张牌
                handCardAnimator.Play("chuxian", 0, 0);
            }

            // Requires children named "Poker0" and "Poker1" under mHandCardRoot, because Find's
            // result is dereferenced directly.
            Transform cardTransform = mHandCardRoot.transform.Find("Poker0");
            Debug.LogError("chuxian:" + cardTransform.transform.localPosition.x + ":" + cardTransform.transform.localPosition.y + ":" + cardTransform.transform.localScale.x + ":" + cardTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));

            cardTransform = mHandCardRoot.transform.Find("Poker1");
            Debug.LogError("chuxian2:" + cardTransform.transform.localPosition.x + ":" + cardTransform.transform.localPosition.y + ":" + cardTransform.transform.localScale.x + ":" + cardTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
        }
        else
        {
            // Keeps logging each frame for 0.7 s of real time after the test starts. testStartTime
            // starts at -1, so before any test run the difference is at least 1 and nothing is
            // logged.
            if((Time.realtimeSinceStartup - testStartTime) < 0.7f)
            {
                Transform cardTransform = mHandCardRoot.transform.Find("Poker0");
                Debug.LogError("chuxian:" + cardTransform.transform.localPosition.x + ":" + cardTransform.transform.localPosition.y + ":" + cardTransform.transform.localScale.x + ":" + cardTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));

                cardTransform = mHandCardRoot.transform.Find("Poker1");
                Debug.LogError("chuxian2:" + cardTransform.transform.localPosition.x + ":" + cardTransform.transform.localPosition.y + ":" + cardTransform.transform.localScale.x + ":" + cardTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            }
        }
    }
    #endregion

    /// <summary>
    /// true applies the dark head gray and false restores white. Only the avatar Image is tinted.
    /// </summary>
    void SetHeadGray(bool enable)
    {
        if (enable)
        {
            mHeadImage.color = mColorHeadGray;
        }
        else
        {
            mHeadImage.color = mColorCardWhite;
        }
    }
    #region GetDataFromPool
    //获取玩家的总积分
    public long GetLastChips()
    {
        // Returns the cached member jetton, which reflects the last SetPlayerInfo or
        // SetPlayerJetton call rather than the on-screen text.
        if (mRoomMember != null)
        {
            return mRoomMember.jetton;
        }
        Debug.LogError("mRoomMember is NULL!!!!");
        return 0;
    }
    #endregion
    #region ShowWinularEachElement
    /// <summary>
    /// Shows one member's record from a settlement history entry. The nickname and winJetton (not
    /// the total chips) are always applied; everything else applies only when bIsSet is true.
    /// </summary>
    public void GetChips(TexaspokerProto.hisMemberInfo memberInfo, bool isBanker)
    {
        int[] handCards = memberInfo.handCards;
        string icon = memberInfo.icon;
        long curJetton = memberInfo.winJetton;
        bool bIsSet = memberInfo.bIsSet;
        bool bIsPlay = memberInfo.bIsPlay;
        Debug.LogError("SetNickName;" + memberInfo.name);
        SetNickName(memberInfo.name);
        SetChipsText(curJetton);

        // When bIsSet is false, cards, tints, the marker and the result keep whatever state they
        // had before.
        if (bIsSet)
        {
            SetHeadGray(false);
            if (mPlayerChip != null)
            {
                mPlayerChip.Init();
            }
            // Clears the text and cancels any deferred text before the fee replaces it. For
            // example, feeJetton 50 gives the KEY_GAME4_FEE string with "{MONEY}" replaced by
            // "50". A fee of 0 leaves the text empty.
            SetCardTypeText(string.Empty);
            //显示台费
            if (memberInfo.feeJetton > 0)
                SetCardTypeText(LMMonoSingleton<LocManager>.GetInstance().GetText(Localization.KEY_GAME4_FEE).Replace("{MONEY}", memberInfo.feeJetton.ToString()));

            // Only a positive winJetton counts as a win here. Zero is shown the same way as a
            // loss.
            mPlayerResult.SetResultText(curJetton > 0);
            int sex = 0;
            // A null or empty icon selects head 0. Otherwise int.Parse runs, and it throws
            // FormatException for a non-numeric icon.
            if (icon == null || (icon != null && icon.Length == 0))
            {
                sex = 0;
            }
            else
            {
                sex = int.Parse(icon);
            }
            mHeadImage.sprite = GameUtility.GetHeadSprite(sex);

            //庄家图片
            if (mZhangJiaImage != null)
            {
                // Toggles the dealer marker directly, with no tween and no use of the cached home
                // position.
                if (isBanker)
                {
                    mZhangJiaImage.gameObject.SetActive(true);
                }
                else
                {
                    mZhangJiaImage.gameObject.SetActive(false);
                }
            }                
            // Hides the timer by deactivating its object rather than calling StopCutdown.
            mTimeCutdown.gameObject.SetActive(false);

            // betState FOLD means the player folded. Hole cards are hidden, the avatar is grayed and
            // the chip display switches to FOLD.
            if (memberInfo.betState == (int)TexaspokerProto.enTPBetState.enTPBetState_FOLD)//弃牌
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    mUnOpenPokerArray[i].gameObject.SetActive(false);
                SetHeadGray(true);

                if (mPlayerChip != null)
                {
                    mPlayerChip.GetChips(UIGame4PlayerChip.ChipsType.FOLD);
                }
            }
            else //把牌信息放到手牌中
            {
                //需判定牌是否弃牌
                if (bIsPlay)//没弃牌
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        if (i < handCards.Length)
                        {
                            mUnOpenPokerArray[i].sprite = UIGame4RoomElementRes.GetPokeSpriteByID(handCards[i]);
                            mUnOpenPokerArray[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            mUnOpenPokerArray[i].gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    // A member who is not in play gets hidden hand cards and a gray avatar. Unlike
                    // the fold branch, the chip marker is left alone.
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    SetHeadGray(true);
                }
            }
        }
    }
    /// <summary>
    /// Resets the font size to 24 before measuring, so a size shrunk for an earlier long name does
    /// not stick. preferredWidth is measured at 24; above 150 it drops once to 20, and a name still
    /// too wide at 20 is not reduced further.
    /// </summary>
    public void SetNickName(string acName)
    {
        mNickName.fontSize = 24;
        mNickName.text = acName;
        if (mNickName.preferredWidth > 150)
            mNickName.fontSize = 20;
    }
    //手牌灰色
    public void SetPlayerEndHand()
    {
        // Grays the hand cards without hiding them. ResetPlayer restores white.
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            mUnOpenPokerArray[i].color = mColorCardGray;
    }
    #endregion
    #endregion

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Returns an empty string when no member is bound. OnClickHeadImage stores this value as the
    /// clicked id.
    /// </summary>
    public string GetPlayerID()
    {        
        if (mRoomMember != null)
        {
            return mRoomMember.id;
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns quietly when no wait object is assigned.
    /// </summary>
    public void SetWaitting(bool waitting)
    {
        if (mWaitText == null)
        {
            return;
        }
        mWaitText.SetActive(waitting);
    }

    #region Delegate
    /// <summary>
    /// Starts at -1 so that the logging window in Update stays closed until the isTest path has
    /// run.
    /// </summary>
    public float testStartTime = -1;
    void OnEnable()
    {
        // Subscribing here and removing the listener in OnDisable keeps one listener per enable
        // cycle, so repeated enable and disable does not stack click handlers.
        if (mHeadButton != null)
        {
            mHeadButton.onClick.AddListener(OnClickHeadImage);
        }
    }

    void OnDisable()
    {
        if (mHeadButton != null)
        {
            mHeadButton.onClick.RemoveListener(OnClickHeadImage);
        }
    }


    /// <summary>
    /// World position of the dealer marker's home, captured the first time the marker is shown.
    /// Vector3.zero stands for "not yet captured", so the capture repeats while the home sits
    /// exactly at the world origin.
    /// </summary>
    Vector3 mInitPos = Vector3.zero;
    /// <summary>
    /// Returns the DOTween move so the caller can chain or wait on it. It returns null when hiding,
    /// so callers must check before using the result.
    /// </summary>
    public Tween SetZhuangJiaImageShow(bool show, Transform startTransform, bool fastMove = false)
    {
        if (show)
        {
            mZhangJiaImage.gameObject.SetActive(true);

            // The home position is captured before the marker is moved to startTransform.
            // Capturing it afterwards would record the start point as home.
            if (mInitPos == Vector3.zero)
                mInitPos = mZhangJiaImage.transform.position;

            // Starts the marker at startTransform, for example the previous dealer's marker, so that
            // it appears to travel to this seat. With null it starts at home and the tween does
            // not move it.
            if(startTransform != null)
                mZhangJiaImage.transform.position = startTransform.position;
            else
                mZhangJiaImage.transform.position = mInitPos;

            // fastMove selects a 0.1 s move, and the default is 0.6 s.
            if (fastMove)
                return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.1f);
            return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.6f);
        }
        // Hiding does not clear mInitPos, so the next show tweens back to the same home.
        mZhangJiaImage.gameObject.SetActive(false);
        return null;

    }

    /// <summary>
    /// Hides the marker immediately with no tween and leaves the cached home position as it is.
    /// </summary>
    public void SetZhuangJiaImageHide()
    {
        mZhangJiaImage.gameObject.SetActive(false);
    }

    #endregion
    #region OprateBySelfInterface
    public void WinWithPokeInType()
    {

    }
    /// <summary>
    /// Makes two passes over the hand slots using cpmData.holeCards, which needs at least as many
    /// entries as there are slots. Pass one tints slot i white if holeCards[i] appears in cardList
    /// and gray otherwise. Pass two shows the slot's "SelectPoker" child if the card is in
    /// bestPokeList. For example, holeCards {12,40}, cardList {40} and best {12} give slot 0 gray
    /// with its marker shown and slot 1 white.
    /// </summary>
    public void ShowBestPokeType(TexaspokerProto.CmpPlayer cpmData, int[] bestPokeList)
    {
        int[] handPokeList = cpmData.cardList;
        //手牌数
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            // temp only acts as a found flag: any value other than -1 means the card was found.
            int temp = -1;  //如果属于手牌，值为牌的序号
            for (int j = 0; j < handPokeList.Length; j++)
            {
                if (handPokeList[j] == cpmData.holeCards[i])
                {
                    temp = i;
                    break;
                }                    
            }

            if (temp == -1)
            {
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
            else
            {
                mUnOpenPokerArray[i].color = mColorCardWhite;
            }
        }
        for (int k = 0; k < mUnOpenPokerArray.Length; k++)
        {
            int temp = -1;  //如果属于牌型，值为牌的序号
            for (int j = 0; j < bestPokeList.Length; j++)
            {
                if (bestPokeList[j] == cpmData.holeCards[k])
                {
                    temp = k;
                    break;
                }                    
            }
            //当值为牌的序号时，让牌的select图片显示         
            if (temp >= 0)
            {
                // Selection markers are only switched on here. ResetPlayer switches them off for
                // the next hand.
                Transform trans = mUnOpenPokerArray[k].transform.Find("SelectPoker");
                trans.gameObject.SetActive(true);
            }    
        }
    }
    #endregion
    
    #region Private
    /// <summary>
    /// Plays the click sound and records this seat's id as the clicked id. If that id equals the
    /// local player's id, the profile page returned by GetClickProfile is closed. Otherwise it
    /// opens every UIGame4ProfilePage under the clicked player's object with this seat's member.
    /// GetComponentsInChildren returns an empty array, not null, when none are found, and by
    /// default it skips inactive children.
    /// </summary>
    void OnClickHeadImage()
    {
        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(SoundEffect.sound_personination_info);        //播放头像点击
        GameDataMgr.mClickID = GetPlayerID();
        if (GameDataMgr.GetMyID().Equals(GameDataMgr.GetClickID()))
        {
            GameObject profileObject = GameDataMgr.GetClickProfile();//获得玩家头像点击所打开的personination界面
            if (profileObject != null)
            {
                UIGame4ProfilePage profilePage = profileObject.GetComponent<UIGame4ProfilePage>();
                if (profilePage != null)
                {
                    profilePage.CloseProfilePage();//关闭当前GameObject；界面为PersonInfo
                }
            }
        }
        else
        {
            GameObject playerObject = GameDataMgr.GetEveryPlayerObject(GameDataMgr.GetClickID(), false);//当下一个玩家头像被点击时，关闭上一个
            if (playerObject != null)
            {
                UIGame4ProfilePage[] pages = playerObject.GetComponentsInChildren<UIGame4ProfilePage>();
                if (pages != null)
                {
                    foreach (UIGame4ProfilePage item in pages)
                    {
                        if (item != null)
                        {
                            item.OpenProfilePage(mRoomMember);//打开当下头像所属玩家个人信息界面
                        }
                    }
                }
            }
        }
    }
    #endregion


    private void OnDestroy()
    {
        // Drops the references to serialized components when the seat is destroyed.
        mHeadImage = null;
        mZhangJiaImage = null;
        mChipsText = null;
        mTimeCutdown = null;
        mHandCardRoot = null;
        mOpenPokerArray = null;
        mUnOpenPokerArray = null;
        mOpenPokerMaskArray = null;
        mHeadButton = null;
        mPlayerResult = null;
        mAnimator = null;
        mTargetTransform = null;
        mPlayerChip = null;
        mGetChipsAnimation = null;
    }

    #region OutInterfaceInGame
    //为用户设置昵称
    public void SetPlayerNickName(string name)
    {
        mNickName.fontSize = 24;
        mNickName.text = name;
        if (mNickName.preferredWidth > 150)
            mNickName.fontSize = 20;
    }
    //支付积分，弃牌界面灰色，桌上所有牌背面灰色
    public void SetDiscardGray()
    {
        // Same effect as PayDiscardGray: gray avatar and gray open cards.
        SetHeadGray(true);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
            mOpenPokerArray[i].color = mColorCardGray;
    }

    void OnInit()
    {

    }
    //设置牌型
    public void ShowCardTypeText(string str, float time = -1)
    {
        if (time > 0)
        {
            mCardTypeAndFeeShowStr = str;
            mCardTypeAndFeeShowTime = Time.time + time;
        }
        else
        {
            mCardTypeAndFee.text = str;
            mCardTypeAndFeeShowTime = -1;
        }
    }

    //设置用户信息
    public void SetPlayerInfo(ClientProto.RoomMember player)
    {
        // Assigned first because later steps read mRoomMember, including chair for the banker
        // lookup.
        mRoomMember = player;

        SetNickName(player.name);              //设置昵称

        SetChipsText(player.jetton);            //设置总分数

        int sex = 0;
        // Same icon rule as GetChips: null or empty selects head 0, otherwise int.Parse, which
        // throws on non-numeric text.
        if (player.icon == null || (player.icon != null && player.icon.Length == 0))
        {
            sex = 0;
        }
        else
        {
            sex = int.Parse(player.icon);
        }
        mHeadImage.sprite = GameUtility.GetHeadSprite(sex);    //设置头像

        //庄家图片暂时隐藏
        if (mZhangJiaImage != null)
        {
            bool isBanker = UIGame4Root.GetInstance().IsBanker(mRoomMember.chair);
        }

        //明牌
        Sprite backPoker = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = backPoker;
            mOpenPokerArray[i].gameObject.SetActive(false);
        }

        //手牌
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = backPoker;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
        }
        //手牌遮罩
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = backPoker;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
        //时间
        mTimeCutdown.gameObject.SetActive(false);

        //牌型
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }

    }

    //当获得积分时，为用户展示界面
    public void ShowGetChips(TexaspokerProto.hisMemberInfo memberInfo, bool isBanker)
    {
        int[] handCards = memberInfo.handCards;
        string icon = memberInfo.icon;
        long curJetton = memberInfo.winJetton;
        bool bIsSet = memberInfo.bIsSet;
        bool bIsPlay = memberInfo.bIsPlay;
        Debug.LogError("SetNickName;" + memberInfo.name);
        SetNickName(memberInfo.name);

        SetChipsText(curJetton);

        if (bIsSet)
        {
            SetHeadGray(false);
            if (mPlayerChip != null)
            {
                mPlayerChip.Init();
            }
            SetCardTypeText(string.Empty);

            //显示台费
            if (memberInfo.feeJetton > 0)
                SetCardTypeText(LMMonoSingleton<LocManager>.GetInstance().GetText(Localization.KEY_GAME4_FEE).Replace("{MONEY}", memberInfo.feeJetton.ToString()));

            // A positive winJetton is shown as a win, and zero is shown the same way as a loss.
            mPlayerResult.SetResultText(curJetton > 0);

            //设置头像
            int sex = 0;
            if (icon == null || (icon != null && icon.Length == 0))
            {
                sex = 0;
            }
            else
            {
                sex = int.Parse(icon);
            }
            mHeadImage.sprite = GameUtility.GetHeadSprite(sex);
            //庄家图片
            if (mZhangJiaImage != null)
            {
                if (isBanker)
                {
                    mZhangJiaImage.gameObject.SetActive(true);
                }
                else
                {
                    mZhangJiaImage.gameObject.SetActive(false);
                }
            }

            mTimeCutdown.gameObject.SetActive(false);

            if (memberInfo.betState == (int)TexaspokerProto.enTPBetState.enTPBetState_FOLD)//弃牌
            {
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    mUnOpenPokerArray[i].gameObject.SetActive(false);
                SetHeadGray(true);
                if (mPlayerChip != null)
                {
                    mPlayerChip.GetChips(UIGame4PlayerChip.ChipsType.FOLD);
                }

            }
            else //把牌信息放到手牌中
            {
                //需判定牌是否弃牌
                if (bIsPlay)//没弃牌
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        if (i < handCards.Length)
                        {
                            mUnOpenPokerArray[i].sprite = UIGame4RoomElementRes.GetPokeSpriteByID(handCards[i]);
                            mUnOpenPokerArray[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            mUnOpenPokerArray[i].gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    SetHeadGray(true);
                }
            }
        }
    }

    //starting
    void OnStarting()
    {

    }
    //展示这个玩家操作等待界面
    public void ShowWaittingThisPlayerOpearate(bool show)
    {
        if (mWaitText == null)
        {
            return;
        }
        mWaitText.SetActive(show);
    }

    //玩家的分数
    public long GetPlayerJetton()
    {
        // Same value as GetLastChips: the cached member jetton, or 0 with an error log when no
        // member is bound.
        if (mRoomMember != null)
        {
            return mRoomMember.jetton;
        }
        Debug.LogError("mRoomMember is NULL!!!!");
        return 0;
    }

    //得到玩家移动的总分数
    public void GetChipsMove(long jettonPlayer, long chipNum, long fee)
    {
        if (mGetChipsAnimation != null)
        {
            mGetChipsAnimation.Play(jettonPlayer, chipNum, this);
        }
        SetCardTypeText(LMMonoSingleton<LocManager>.GetInstance().GetText(Localization.KEY_GAME4_FEE).Replace("{MONEY}", fee.ToString()), 1.5f);
    }

    /// <summary>
    /// Same steps as GetChipsMove: animation first, then the fee text deferred by 1.5 s.
    /// </summary>
    public void PlayGetChipsMove(long jettonPlayer, long chipNum, long fee)
    {
        if (mGetChipsAnimation != null)
        {
            mGetChipsAnimation.Play(jettonPlayer, chipNum, this);
        }
        SetCardTypeText(LMMonoSingleton<LocManager>.GetInstance().GetText(Localization.KEY_GAME4_FEE).Replace("{MONEY}", fee.ToString()), 1.5f);
    }

    public void ShowMaskErshou()
    {

    }
    //展示最佳牌型
    public void ShowBestPokeCards(TexaspokerProto.CmpPlayer cpmData, int[] bestPokeList)
    {
        int[] handPokeList = cpmData.cardList;
        //手牌数
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            int temp = -1;  //如果属于手牌，值为牌的序号
            for (int j = 0; j < handPokeList.Length; j++)
            {
                if (handPokeList[j] == cpmData.holeCards[i])
                {
                    temp = i;
                    break;
                }
            }

            if (temp == -1)
            {
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
            else
            {
                mUnOpenPokerArray[i].color = mColorCardWhite;
            }
        }
        for (int k = 0; k < mUnOpenPokerArray.Length; k++)
        {
            int temp = -1;  //如果属于牌型，值为牌的序号
            for (int j = 0; j < bestPokeList.Length; j++)
            {
                if (bestPokeList[j] == cpmData.holeCards[k])
                {
                    temp = k;
                    break;
                }
            }
            //当值为牌的序号时，让牌的select图片显示         
            if (temp >= 0)
            {
                Transform trans = mUnOpenPokerArray[k].transform.Find("SelectPoker");
                trans.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns the serialized send-card animation, or null if none is assigned. GetSendCardAnim
    /// returns the same reference.
    /// </summary>
    public UIGame4SendCardAnimation GetSendCardAnimation()
    {
        return mSendCardAnimation;
    }

    public UIGame4SendCardAnimation GetSendCardAnim()
    {
        return mSendCardAnimation;
    }

    //显示手牌 select是否需要弹起
    public void ShowHandCard(int[] cards, bool select = false, float delayTime = 0)
    {
        SetHeadGray(false);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mOpenPokerArray[i].sprite = UIGame4RoomElementRes.GetPokeSpriteByID(cards[i]);
            }
        }
        if (mHandCardRoot != null && select)
        {
            // An int[] argument is absent, so this resolves to the float overload below.
            ShowHandCard(delayTime);
        }
    }

    /// <summary>
    /// Same steps as the int[] ShowHandCard overload: open-card sprites, an un-grayed avatar, and
    /// the hand reveal only when select is true.
    /// </summary>
    public void SetOpenPokers(int[] cards, bool select = false, float delayTime = 0)
    {
        SetHeadGray(false);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mOpenPokerArray[i].sprite = UIGame4RoomElementRes.GetPokeSpriteByID(cards[i]);
            }
        }
        if (mHandCardRoot != null && select)
        {
            ShowHandCard(delayTime);
        }
    }

    //显示手牌，隐藏遮罩
    public void ShowHandCard(float delayTime = 0)
    {
        Debug.LogError("showHandCard");
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as ShowHandCard(float): all hand slots active and all masks hidden.
    /// </summary>
    public void ShowHandCardNoMask(float delayTime = 0)
    {
        Debug.LogError("showHandCard");
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
    }

    //结算时翻开手牌
    public void ShowEndHandCards(int[] cards, bool select)
    {
        for (int i = 0; i < mOpenPokerArray.Length; i++)
            mOpenPokerArray[i].gameObject.SetActive(false);
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mUnOpenPokerArray[i].sprite = UIGame4RoomElementRes.GetPokeSpriteByID(cards[i]);
            }
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        }
        PlayFanPai();
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }

    /// <summary>
    /// Same steps as ShowEndHandCards: faces on the hand slots, the flip animation, and the type
    /// text cleared.
    /// </summary>
    public void ShowResultHandCards(int[] cards, bool select)
    {
        for (int i = 0; i < mOpenPokerArray.Length; i++)
            mOpenPokerArray[i].gameObject.SetActive(false);
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mUnOpenPokerArray[i].sprite = UIGame4RoomElementRes.GetPokeSpriteByID(cards[i]);
            }
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        }
        PlayFanPai();
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }

    //开始翻牌
    public void StartFanPai()
    {
        // Enabling first is required because ResetPlayer disables the Animator. Play with
        // normalized time 0 on layer 0 restarts the state even if it is already playing.
        if (mAnimator != null)
        {
            mAnimator.enabled = true;
            mAnimator.Play("kaipaifanpai", 0, 0);
        }
    }

    public void PlayFanPai()
    {
        // Same as StartFanPai: enable the Animator, then restart "kaipaifanpai" from the
        // beginning.
        if (mAnimator != null)
        {
            mAnimator.enabled = true;
            mAnimator.Play("kaipaifanpai", 0, 0);
        }
    }

    //显示金额
    public void SetChipsText(long chips)
    {
        // The number goes through StringUtil.GetThousandSeperatorString for display. The raw
        // value is not kept in this class.
        mChipsText.text = StringUtil.GetThousandSeperatorString(chips);
        ShowChipsNoAllIn();
    }

    /// <summary>
    /// Same as SetChipsText. It requires mChipsText assigned, because this method does not check
    /// it.
    /// </summary>
    public void ShowChipsText(long chips)
    {
        mChipsText.text = StringUtil.GetThousandSeperatorString(chips);
        ShowChipsNoAllIn();
    }

    private void ShowChipsNoAllIn()
    {
    }

    //更新玩家的分数，全下时显示全下
    public void SetPlayerJetton(long jetton, bool isAllIn)
    {
        if (mRoomMember != null)
        {
            mRoomMember.jetton = jetton;
        }
        if (mChipsText != null)
        {
            SetChipsText(jetton);
            if (isAllIn && jetton == 0)
            {
                // Replaces the formatted zero that SetChipsText just wrote with the localized
                // all-in text.
                mChipsText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Localization.KEY_GAME4_USER_GOLD_ALLIN);
                ShowChipsNoAllIn();
                mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same steps as SetPlayerJetton: the member jetton is updated, and the all-in text and mark
    /// appear only for isAllIn with a jetton of 0.
    /// </summary>
    public void UpdatePlayerJetton(long jetton, bool isAllIn)
    {
        if (mRoomMember != null)
        {
            mRoomMember.jetton = jetton;
        }
        if (mChipsText != null)
        {
            SetChipsText(jetton);
            if (isAllIn && jetton == 0)
            {
                mChipsText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Localization.KEY_GAME4_USER_GOLD_ALLIN);
                ShowChipsNoAllIn();
                mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
            }
        }
    }


    //初始化
    public void InitPlayerInfo(ClientProto.RoomMember player)
    {
        mRoomMember = player;

        SetNickName(player.name);              //设置昵称

        SetChipsText(player.jetton);            //设置总分数

        int sex = 0;
        if (player.icon == null || (player.icon != null && player.icon.Length == 0))
        {
            sex = 0;
        }
        else
        {
            sex = int.Parse(player.icon);
        }
        mHeadImage.sprite = GameUtility.GetHeadSprite(sex);    //设置头像

        //庄家图片暂时隐藏
        if (mZhangJiaImage != null)
        {
            bool isBanker = UIGame4Root.GetInstance().IsBanker(mRoomMember.chair);
        }

        //明牌
        Sprite backPoker = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = backPoker;
            mOpenPokerArray[i].gameObject.SetActive(false);
        }

        //手牌
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = backPoker;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
        }
        //手牌遮罩
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = backPoker;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
        //时间
        mTimeCutdown.gameObject.SetActive(false);

        //牌型
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }
    //获取庄家图片
    public Transform GetZhangJiaTransform()
    {
        if (mZhangJiaImage.gameObject.activeSelf)
        {
            return mZhangJiaImage.transform;
        }
        return null;
    }

    //回合结束，重制玩家信息
    public void ResetPlayer()
    {
        if (mAnimator != null)
        {
            // A disabled Animator stops writing animated values, so it cannot reapply them over
            // the sprite and colour resets below.
            mAnimator.enabled = false;
        }

        //明牌
        Sprite backPoker = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = backPoker;
            mOpenPokerArray[i].gameObject.SetActive(false);
            mOpenPokerArray[i].color = mColorCardWhite;
        }

        //牌型
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }

        //手牌
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = backPoker;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
            mUnOpenPokerArray[i].color = mColorCardWhite;

            // Requires a "SelectPoker" child on each hand slot, because the Find result is used
            // directly.
            Transform trans = mUnOpenPokerArray[i].transform.Find("SelectPoker");
            trans.gameObject.SetActive(false);
        }


        //手牌遮罩
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = backPoker;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }

        if (mHandCardRoot != null)
        {
            Animator handCardAnimator = mHandCardRoot.GetComponent<Animator>();
            // When mHandCardRoot is assigned, it must carry an Animator, because GetComponent's
            // result is used directly.
            handCardAnimator.enabled = false;
        }

        mSendCardAnimation.Reset();

        SetHeadGray(false);

        //是否等待中
        ShowWaittingThisPlayerOpearate(false);

        // Requires the "touxiang" child under the avatar, the same as SetPlayerJetton.
        Transform allInMark = mHeadImage.transform.Find("touxiang");
        allInMark.gameObject.SetActive(false);

        if (mPlayerChip != null)
        {
            mPlayerChip.Init();
        }
    }

    //游戏结束为用户设置结束界面
    public void SetPlayerResult()
    {
        // Uses the parameterless SetResultText overload, unlike GetChips, which passes a win flag,
        // and GetPotChips, which passes winNoticeType.
        if (mPlayerResult != null)
        {
            mPlayerResult.SetResultText();
        }
    }

    /// <summary>
    /// Same call as SetPlayerResult, and skipped when no result component is assigned.
    /// </summary>
    public void ShowPlayerResult()
    {
        if (mPlayerResult != null)
        {
            mPlayerResult.SetResultText();
        }
    }

    /// <summary>
    /// Same as GetZhangJiaTransform: the marker transform while it is activeSelf, otherwise null.
    /// </summary>
    public Transform GetZhuangJiaTransform()
    {
        if (mZhangJiaImage.gameObject.activeSelf)
        {
            return mZhangJiaImage.transform;
        }
        return null;
    }

    #endregion
    #region InteractiveWithOuternalInterface
    /// <summary>
    /// Same as SetPlayerEndHand: the hand cards are grayed but stay visible.
    /// </summary>
    public void SetHandPokerGray()
    {
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            mUnOpenPokerArray[i].color = mColorCardGray;
    }
    /// <summary>
    /// Same as GetPlayerID: the member id, or empty when none is bound.
    /// </summary>
    public string GetRoomMemberID()
    {
        if (mRoomMember != null)
        {
            return mRoomMember.id;
        }
        return string.Empty;
    }
    /// <summary>
    /// Passes the pot comparison's winNoticeType to the result display. Nothing else in potCmpRes
    /// is read.
    /// </summary>
    public void GetPotChips(TexaspokerProto.PotCmpRes potCmpRes)
    {
        if (mPlayerResult != null)
        {
            mPlayerResult.SetResultText(potCmpRes.winNoticeType);
        }
    }
    /// <summary>
    /// Same as GetPotChips: only winNoticeType is forwarded.
    /// </summary>
    public void GetSendCardAnimationPara(TexaspokerProto.PotCmpRes potCmpRes)
    {
        if (mPlayerResult != null)
        {
            mPlayerResult.SetResultText(potCmpRes.winNoticeType);
        }
    }

    //倒计时
    public void StartTimeCutdown(int leftTime, int totalTime)
    {
        // Forwards both values to the timer unchanged and does nothing when no timer is assigned.
        // SetPlayerInfo and GetChips hide the timer's object, and this call does not reactivate
        // it.
        if (mTimeCutdown != null)
        {
            mTimeCutdown.StartCutdown(leftTime, totalTime);
        }
    }

    public void ShowTimeCutdown(int leftTime, int totalTime)
    {
        if (mTimeCutdown != null)
        {
            mTimeCutdown.StartCutdown(leftTime, totalTime);
        }
    }

    /// <summary>
    /// Calls StopCutdown without deactivating the timer object, unlike the direct SetActive(false)
    /// in the setup methods.
    /// </summary>
    public void StopTimeCutdown()
    {
        if (mTimeCutdown != null)
        {
            mTimeCutdown.StopCutdown();
        }
    }

    /// <summary>
    /// Same as StopTimeCutdown: StopCutdown only.
    /// </summary>
    public void HideTimeCutdown()
    {
        if (mTimeCutdown != null)
        {
            mTimeCutdown.StopCutdown();
        }
    }

    //根据下注状态显示筹码
    public void ShowBetChips(TexaspokerProto.enTPBetState betState, long chips)
    {
        // Maps bet state to marker type. ALLIN, BET and RAISE give RIASE; BIGBLIND and
        // BIGBLIND_NEWPLAYER give BIG_BLIND; SMALLBLIND gives MIN_BLIND; CHECK, CALL and FOLD map
        // to their namesakes. Any other state keeps the initial BIG_BLIND.
        UIGame4PlayerChip.ChipsType chipsType = UIGame4PlayerChip.ChipsType.BIG_BLIND;
        switch (betState)
        {
            case TexaspokerProto.enTPBetState.enTPBetState_ALLIN:
            case TexaspokerProto.enTPBetState.enTPBetState_BET:
            case TexaspokerProto.enTPBetState.enTPBetState_RAISE:
                chipsType = UIGame4PlayerChip.ChipsType.RIASE;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_BIGBLIND:
                chipsType = UIGame4PlayerChip.ChipsType.BIG_BLIND;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_SMALLBLIND:
                chipsType = UIGame4PlayerChip.ChipsType.MIN_BLIND;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_CHECK:
                chipsType = UIGame4PlayerChip.ChipsType.CHECK;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_CALL:
                chipsType = UIGame4PlayerChip.ChipsType.CALL;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_FOLD:
                chipsType = UIGame4PlayerChip.ChipsType.FOLD;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_BIGBLIND_NEWPLAYER:
                chipsType = UIGame4PlayerChip.ChipsType.BIG_BLIND;
                break;
        }
        if (mPlayerChip != null)
        {
            // The chip amount is passed through unchanged, with false as the third argument.
            mPlayerChip.ShowChips(chipsType, chips, false);
        }
    }

    public void SetBetChips(TexaspokerProto.enTPBetState betState, long chips)
    {
        // Same mapping as ShowBestPokeType's neighbour ShowBetChips: raise-like states give RIASE,
        // the blinds give their blind types, CHECK, CALL and FOLD map directly, and unmatched
        // states default to BIG_BLIND.
        UIGame4PlayerChip.ChipsType chipsType = UIGame4PlayerChip.ChipsType.BIG_BLIND;
        switch (betState)
        {
            case TexaspokerProto.enTPBetState.enTPBetState_ALLIN:
            case TexaspokerProto.enTPBetState.enTPBetState_BET:
            case TexaspokerProto.enTPBetState.enTPBetState_RAISE:
                chipsType = UIGame4PlayerChip.ChipsType.RIASE;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_BIGBLIND:
                chipsType = UIGame4PlayerChip.ChipsType.BIG_BLIND;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_SMALLBLIND:
                chipsType = UIGame4PlayerChip.ChipsType.MIN_BLIND;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_CHECK:
                chipsType = UIGame4PlayerChip.ChipsType.CHECK;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_CALL:
                chipsType = UIGame4PlayerChip.ChipsType.CALL;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_FOLD:
                chipsType = UIGame4PlayerChip.ChipsType.FOLD;
                break;
            case TexaspokerProto.enTPBetState.enTPBetState_BIGBLIND_NEWPLAYER:
                chipsType = UIGame4PlayerChip.ChipsType.BIG_BLIND;
                break;
        }
        if (mPlayerChip != null)
        {
            mPlayerChip.ShowChips(chipsType, chips, false);
        }
    }

    /// <summary>
    /// Hides the chip marker if one is assigned. ClearChips does the same.
    /// </summary>
    public void HideChips()
    {
        if (mPlayerChip != null)
        {
            mPlayerChip.HideChips();
        }
    }

    public void ClearChips()
    {
        if (mPlayerChip != null)
        {
            mPlayerChip.HideChips();
        }
    }

    //隐藏全下头像标记
    public void HideAllInHead()
    {
        mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as HideAllInHead: only the "touxiang" mark is hidden.
    /// </summary>
    public void ResetAllInHead()
    {
        mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as SetZhuangJiaImageShow: it caches the home position on first show, starts from
    /// startTransform or home, and tweens home over 0.1 s or 0.6 s. It returns null when hiding.
    /// </summary>
    public Tween ShowZhuangJiaImage(bool show, Transform startTransform, bool fastMove = false)
    {
        if (show)
        {
            mZhangJiaImage.gameObject.SetActive(true);

            if (mInitPos == Vector3.zero)
                mInitPos = mZhangJiaImage.transform.position;

            if (startTransform != null)
                mZhangJiaImage.transform.position = startTransform.position;
            else
                mZhangJiaImage.transform.position = mInitPos;

            if (fastMove)
                return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.1f);
            return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.6f);
        }
        mZhangJiaImage.gameObject.SetActive(false);
        return null;
    }

    /// <summary>
    /// Same as SetZhuangJiaImageHide: an immediate hide with the cached home position kept.
    /// </summary>
    public void HideZhuangJiaImage()
    {
        mZhangJiaImage.gameObject.SetActive(false);
    }
    #endregion



    void Update1()
    {
        if (mCardTypeAndFeeShowTime > 0 && (Time.time > mCardTypeAndFeeShowTime))
        {
            mCardTypeAndFeeShowTime = -1;
            mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
        }

        if (isTest)
        {
            isTest = false;

            SetChipsText(testChips);

            testStartTime = Time.realtimeSinceStartup;

            //明牌列表
            for (int i = 0; i < mOpenPokerArray.Length; i++)
                mOpenPokerArray[i].gameObject.SetActive(true);
            //动画
            Animator handCardAnimator = mHandCardRoot.GetComponent<Animator>();
            if (handCardAnimator != null)
            {
                //发第一张牌
                handCardAnimator.Play("chuxian", 0, 0);
            }

            Transform cardTransform = mHandCardRoot.transform.Find("Poker0");
            Debug.LogError("chuxian:" + cardTransform.transform.localPosition.x + ":" + cardTransform.transform.localPosition.y + ":" + cardTransform.transform.localScale.x + ":" + cardTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));

            cardTransform = mHandCardRoot.transform.Find("Poker1");
            Debug.LogError("chuxian2:" + cardTransform.transform.localPosition.x + ":" + cardTransform.transform.localPosition.y + ":" + cardTransform.transform.localScale.x + ":" + cardTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
        }
        else
        {
            if ((Time.realtimeSinceStartup - testStartTime) < 0.7f)
            {
                Transform cardTransform = mHandCardRoot.transform.Find("Poker0");
                Debug.LogError("chuxian:" + cardTransform.transform.localPosition.x + ":" + cardTransform.transform.localPosition.y + ":" + cardTransform.transform.localScale.x + ":" + cardTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));

                cardTransform = mHandCardRoot.transform.Find("Poker1");
                Debug.LogError("chuxian2:" + cardTransform.transform.localPosition.x + ":" + cardTransform.transform.localPosition.y + ":" + cardTransform.transform.localScale.x + ":" + cardTransform.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            }
        }
    }

    /// <summary>
    /// Public test switches read by Update. Setting isTest true runs the test path once, shows
    /// testChips in the chip text, and opens the 0.7 s logging window.
    /// </summary>
    public bool isTest = false;
    public int testChips = 0;

    //设置头像灰色
    public void SetHeadHide(bool ihide)
    {
        SetHeadGray(ihide);
    }

    /// <summary>
    /// Forwards to SetHeadGray: true gives the dark head gray and false gives white.
    /// </summary>
    public void SetPlayerHeadGray(bool enable)
    {
        SetHeadGray(enable);
    }

    private void ResetPlayer1()
    {
        mHeadImage = null;
        mZhangJiaImage = null;
        mChipsText = null;        
        mTimeCutdown = null;
        mHandCardRoot = null;        
        mOpenPokerArray = null;
        mUnOpenPokerArray = null;        
        mOpenPokerMaskArray = null;        
        mHeadButton = null;
        mPlayerResult = null;        
        mAnimator = null;
        mTargetTransform = null;
        mPlayerChip = null;
        mGetChipsAnimation = null;
    }


    //回合结束，重制玩家信息
    public void ResetPlayer2()
    {
        if (mAnimator != null)
        {
            mAnimator.enabled = false;
        }

        //明牌
        Sprite backPoker = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = backPoker;
            mOpenPokerArray[i].gameObject.SetActive(false);
            mOpenPokerArray[i].color = mColorCardWhite;
        }

        //牌型
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }

        //手牌
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = backPoker;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
            mUnOpenPokerArray[i].color = mColorCardWhite;

            Transform trans = mUnOpenPokerArray[i].transform.Find("SelectPoker");
            trans.gameObject.SetActive(false);
        }


        //手牌遮罩
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = backPoker;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }

        if (mHandCardRoot != null)
        {
            Animator handCardAnimator = mHandCardRoot.GetComponent<Animator>();
            handCardAnimator.enabled = false;
        }

        mSendCardAnimation.Reset();

        SetHeadGray(false);

        //是否等待中
        ShowWaittingThisPlayerOpearate(false);

        Transform allInMark = mHeadImage.transform.Find("touxiang");
        allInMark.gameObject.SetActive(false);

        if (mPlayerChip != null)
        {
            mPlayerChip.Init();
        }
    }



    private void SetHeadGray1(bool enable)
    {
        if (enable)
        {
            mHeadImage.color = mColorHeadGray;
        }
        else
        {
            mHeadImage.color = mColorCardWhite;
        }
    }

    private void AddHeadListener()
    {
        if (mHeadButton != null)
        {
            mHeadButton.onClick.AddListener(OnClickHeadImage);
        }
    }

    private void RemoveHeadListener()
    {
        if (mHeadButton != null)
        {
            mHeadButton.onClick.RemoveListener(OnClickHeadImage);
        }
    }

    private void OnClickHeadImage1()
    {
        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(SoundEffect.sound_personination_info);
        GameDataMgr.mClickID = GetPlayerID();
        if (GameDataMgr.GetMyID().Equals(GameDataMgr.GetClickID()))
        {
            GameObject profileObject = GameDataMgr.GetClickProfile();
            if (profileObject != null)
            {
                UIGame4ProfilePage profilePage = profileObject.GetComponent<UIGame4ProfilePage>();
                if (profilePage != null)
                {
                    profilePage.CloseProfilePage();
                }
            }
        }
        else
        {
            GameObject playerObject = GameDataMgr.GetEveryPlayerObject(GameDataMgr.GetClickID(), false);
            if (playerObject != null)
            {
                UIGame4ProfilePage[] pages = playerObject.GetComponentsInChildren<UIGame4ProfilePage>();
                if (pages != null)
                {
                    foreach (UIGame4ProfilePage page in pages)
                    {
                        if (page != null)
                        {
                            page.OpenProfilePage(mRoomMember);
                        }
                    }
                }
            }
        }
    }
}
