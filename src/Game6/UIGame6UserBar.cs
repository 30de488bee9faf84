/*
 * Drives a game's player action bar: bet, fold, save, full-house and coin buttons. The cash logic
 * itself is handed to the UIGame6Root singleton, and sounds go to SoundManager. Init sets
 * visibility by player type and Start wires the fixed coin and refresh buttons, while
 * ShowBetFoldButton rebuilds the bet, fold and card listeners each time the bar state changes,
 * storing the IsShowBet and IsShowFold flags it used. A disabled button stays visible at half
 * alpha with no listener rather than being hidden. Coin buttons slide between x = 0 and x =
 * -mOffsetCount through DOTween tweens tracked by GameObject name, and Update fires a delayed
 * bet/fold reveal one real second after ShowBetFoldButtonAfterSendCard.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6UserBar : MonoBehaviour
    {
        /// <summary>
        /// Card images that act as extra bet buttons; ChangeCardAsBetBtnClick gives every element
        /// the same single handler as the main bet button.
        /// </summary>
        [SerializeField]
        private Button[] mCardAsBetButton;

        [SerializeField]
        private Button mCrditAsCoinButton;

        [SerializeField]
        private Button mLogoAsBetButton;

        [SerializeField]
        private Button mFullHouseBtn;

        [SerializeField]
        private Button mBetButton;

        [SerializeField]
        private Button mFoldButton;

        [SerializeField]
        private Button mConvertButton;

        [SerializeField]
        private Button mCoinInButton;

        [SerializeField]
        private Button mCoinOutButton;

        [SerializeField]
        private Button mCashRefreshButton;

        [SerializeField]
        private Animator mBetAni;

        [SerializeField]
        private Animator mFoldAni;

        [SerializeField]
        private GameObject mCoinBtnRoot;

        [SerializeField]
        private GameObject mBetFoldRoot;

        [SerializeField]
        private GameObject mFullCahRoot;

        [SerializeField]
        private Sprite mFULBtnSprite;

        [SerializeField]
        private Sprite mGrayBtnSprite;

        [SerializeField]
        private Text mCashText;

        /// <summary>
        /// Horizontal local offset for the slid-away position, so ShowCoinButton moves buttons
        /// between x = 0 and x = -600; it is private and not serialized, so the inspector cannot
        /// change it.
        /// </summary>
        private int mOffsetCount = 600;

        /// <summary>
        /// Running slide tweens keyed by GameObject name, created lazily on the first move; two
        /// targets with the same name would share one entry, so a new tween for one kills the
        /// other's.
        /// </summary>
        private Dictionary<string, Tween> mButtonFlyDic;

        private delegate void OnCompleteDo();

        private event OnCompleteDo onCompletDo;

        private Color fulTextColor = new Color(0, 0, 0, 1);

        /// <summary>
        /// Watchers see none of the betting, coin or cash controls; showAddCash false leaves the
        /// cash text's active state as it was.
        /// </summary>
        public void Init(UIGame6Root.PlayerType type, bool showAddCash = true)
        {
            // Completes any pending slide and stops the dim coroutine, so a reused bar starts from
            // settled positions.
            StopAllTween();

            mBetButton.gameObject.SetActive(type != UIGame6Root.PlayerType.Watcher);
            mFoldButton.gameObject.SetActive(type != UIGame6Root.PlayerType.Watcher);
            mCoinBtnRoot.SetActive(type != UIGame6Root.PlayerType.Watcher);
            mFullCahRoot.SetActive(type != UIGame6Root.PlayerType.Watcher);

            if(showAddCash)
                mCashText.gameObject.SetActive(type != UIGame6Root.PlayerType.Watcher);

            // includeInactive is true because for a watcher the bet button was just deactivated
            // above, and the label lookup would otherwise miss it.
            mBetButton.GetComponentInChildren<Text>(true).text = LMMonoSingleton<LocManager>.GetInstance().GetText(LocManager.KEY_GAME6_BUTTON_BET);
        }

        private void Start()
        {
            // Only these fixed handlers are wired here; bet, fold, card and full-house listeners
            // are added later by the state methods.
            AddButtonListener();
        }

        private void AddButtonListener()
        {
            mConvertButton.onClick.AddListener(HandleConvertEvent);
            mCoinInButton.onClick.AddListener(HandleConvertEvent);
            mCrditAsCoinButton.onClick.AddListener(HandleConvertEvent);
            mCoinOutButton.onClick.AddListener(HandleCoinOutEvent);
            mLogoAsBetButton.onClick.AddListener(HandleBetEvent);
            mCashRefreshButton.onClick.AddListener(UIGame6Root.GetInstance().RefreshCash);
        }

        /// <summary>
        /// Each listener is removed while its field still holds the button, and only then is the
        /// field nulled.
        /// </summary>
        private void RemoveButtonListener()
        {
            mFullHouseBtn.onClick.RemoveListener(HandleFullHouseOpenEvent);
            mFullHouseBtn = null;

            mBetButton.onClick.RemoveAllListeners();
            mBetButton = null;

            mFoldButton.onClick.RemoveListener(HandleFlodEvent);
            mFoldButton = null;

            mConvertButton.onClick.RemoveListener(HandleConvertEvent);
            mConvertButton = null;

            mCoinInButton.onClick.RemoveListener(HandleConvertEvent);
            mCoinInButton = null;

            mCrditAsCoinButton.onClick.RemoveAllListeners();
            mCrditAsCoinButton = null;

            mCoinOutButton.onClick.RemoveListener(HandleCoinOutEvent);
            mCoinOutButton = null;

            // Must run before the array is nulled, since it loops over mCardAsBetButton to strip
            // each card's listeners.
            ChangeCardAsBetBtnClick(null);
            mCardAsBetButton = null;

            mLogoAsBetButton = null;

            mCashRefreshButton.onClick.RemoveAllListeners();
            mCashRefreshButton = null;
        }

        private void HandleFullHouseOpenEvent()
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(BundleName.SevenPoker_CLICK));

            UIGame6Root.GetInstance().ClickFullHouseButton();
        }

        private void DestoryAnimator()
        {
            mBetAni = null;
            mFoldAni = null;
        }

        private void DestoryGameObject()
        {
            mCoinBtnRoot = null;
            mBetFoldRoot = null;
            mFullCahRoot = null;
        }

        private void OnDestroy()
        {
            RemoveButtonListener();
            DestoryGameObject();
        }

        /// <summary>
        /// Arms the delayed reveal in Update, so about one real second later the bet and fold
        /// buttons become clickable; IsShowBet is forced true because Update only checks the timer
        /// while it is set.
        /// </summary>
        public void ShowBetFoldButtonAfterSendCard()
        {
            IsShowBet = true;
            WillShowBetTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// -1 means no reveal is pending; any other value is the realtimeSinceStartup at which the
        /// one-second wait began.
        /// </summary>
        private float WillShowBetTime = -1;

        /// <summary>
        /// Last bet/fold states passed to ShowBetFoldButton; ENAfterClick reuses them to restore
        /// the same state, and ShowBFButton keeps the fold flag.
        /// </summary>
        private bool IsShowBet = true;

        private bool IsShowFold = true;

        /// <summary>
        /// Clears every card button and then adds action to each, so repeated calls never stack
        /// handlers; null leaves all cards with no listener.
        /// </summary>
        private void ChangeCardAsBetBtnClick(UnityAction action)
        {
            for (int i = 0; i < mCardAsBetButton.Length; ++i)
            {
                mCardAsBetButton[i].onClick.RemoveAllListeners();
            }

            if (action != null)
            {
                for (int i = 0; i < mCardAsBetButton.Length; ++i)
                {
                    mCardAsBetButton[i].onClick.AddListener(action);
                }
            }
        }

        /// <summary>
        /// 开启或禁用彩金头像的下注按钮
        /// </summary>
        /// <param name="isPlayerHandleEvent">true禁用下注和弃牌按钮（半透明） false启用</param>
        /// <param name="isForbidden">未使用</param>
        /// <param name="isShowBet">下注按钮是否显示</param>
        /// <param name="isShowSave">save按钮是否显示</param>
        public void ShowBetFoldButton(bool isPlayerHandleEvent, bool isForbidden, bool isShowBet = true, bool isShowSave = true)
        {
            // Every call starts from no bet, fold or card listeners, so the state below is built
            // fresh rather than layered on earlier calls.
            mBetButton.onClick.RemoveAllListeners();
            mFoldButton.onClick.RemoveAllListeners();
            ChangeCardAsBetBtnClick(null);

            IsShowBet = isShowBet;
            IsShowFold = isShowSave;

            // Dimmed mode puts both buttons at half alpha with no listener, whatever isShowBet and
            // isShowSave say, though those flags are still stored.
            if (isPlayerHandleEvent)
            {
                Color colorBet = mBetButton.GetComponent<Image>().color;

                Color colorBetText = mBetButton.GetComponentInChildren<Text>().color;

                // Only alpha changes; r, g and b are read back from the current color, so tints
                // set elsewhere survive.
                mBetButton.GetComponent<Image>().color = new Color(colorBet.r, colorBet.g, colorBet.b, 0.5f);

                mBetButton.GetComponentInChildren<Text>().color = new Color(colorBetText.r, colorBetText.g, colorBetText.b, 0.5f);

                Color colorFold = mFoldButton.GetComponent<Image>().color;

                Color colorFoldText = mFoldButton.GetComponentInChildren<Text>().color;

                mFoldButton.GetComponent<Image>().color = new Color(colorFold.r, colorFold.g, colorFold.b, 0.5f);

                mFoldButton.GetComponentInChildren<Text>().color = new Color(colorFoldText.r, colorFoldText.g, colorFoldText.b, 0.5f);
            }
            else
            {
                // Card buttons follow the bet button, so a hidden bet also makes the cards
                // unclickable.
                if (IsShowBet)
                {
                    mBetButton.onClick.AddListener(HandleBetEvent);

                    ChangeCardAsBetBtnClick(HandleBetEvent);
                }

                if (IsShowFold)
                    mFoldButton.onClick.AddListener(HandleFlodEvent);

                Color colorBet = mBetButton.GetComponent<Image>().color;

                Color colorBetText = mBetButton.GetComponentInChildren<Text>().color;

                // Example: isShowBet true and isShowSave false give a bet button at alpha 1 with
                // HandleBetEvent and a fold button at alpha 0.5 with no listener.
                mBetButton.GetComponent<Image>().color = new Color(colorBet.r, colorBet.g, colorBet.b, isShowBet ? 1f : 0.5f);

                mBetButton.GetComponentInChildren<Text>().color = new Color(colorBetText.r, colorBetText.g, colorBetText.b, isShowBet ? 1f : 0.5f);

                Color colorFold = mFoldButton.GetComponent<Image>().color;

                Color colorFoldText = mFoldButton.GetComponentInChildren<Text>().color;

                mFoldButton.GetComponent<Image>().color = new Color(colorFold.r, colorFold.g, colorFold.b, isShowSave ? 1f : 0.5f);

                mFoldButton.GetComponentInChildren<Text>().color = new Color(colorFoldText.r, colorFoldText.g, colorFoldText.b, isShowSave ? 1f : 0.5f);
            }
        }

        /// <summary>
        /// Offsets the value.
        /// </summary>
        /// <param name="offsetValue">Offset value.</param>
        /// <param name="isPlayerHandleEvent">true时开启移动画 false不开启滑动</param>
        /// <param name="targetGo">Target go.</param>
        private void DoButtonLocalMovexX(float offsetValue, bool isPlayerHandleEvent, float delay, params GameObject[] targetGo)
        {
            mButtonFlyDic = mButtonFlyDic != null ? mButtonFlyDic : new Dictionary<string, Tween>();

            Tween tempTween = null;

            if (isPlayerHandleEvent)
            {
                for (int i = 0; i < targetGo.Length; i++)
                {
                    // Inactive targets are skipped, so their position and any tween already on
                    // them are left as they are.
                    if (!targetGo[i].activeSelf)
                        continue;

                    int index = i;

                    // Kills an earlier slide for the same name so two tweens never drive one
                    // transform; the slot is then overwritten below.
                    if (mButtonFlyDic.ContainsKey(targetGo[i].name))
                    {
                        mButtonFlyDic[targetGo[i].name].Kill();
                        mButtonFlyDic[targetGo[i].name] = null;
                    }

                    // The lambda captures index, a per-iteration copy of i, so each completion
                    // touches its own target.
                    tempTween = targetGo[i].transform.DOLocalMoveX(offsetValue, UIGame6Config.TWEEN_BUTTON_FLY_TIME).SetDelay(delay)
                    .OnComplete(() =>
                    {
                        mButtonFlyDic.Remove(targetGo[index].name);
                        tempTween = null;
                        // Snaps to the exact target x on completion; the two-argument Vector3 sets
                        // z to 0.
                        targetGo[index].transform.localPosition = new Vector3(offsetValue, targetGo[index].transform.localPosition.y);
                    });

                    // Plays the tween at six times normal speed, so the move takes one sixth of
                    // TWEEN_BUTTON_FLY_TIME.
                    tempTween.timeScale = 6;

                    if (mButtonFlyDic.ContainsKey(targetGo[i].name))
                        mButtonFlyDic[targetGo[i].name] = tempTween;
                    else
                        mButtonFlyDic.Add(targetGo[index].name, tempTween);
                }
            }
            else
            {
                // Instant mode moves every target, active or not, in one frame.
                for (int n = 0; n < targetGo.Length; n++)
                {
                    targetGo[n].transform.localPosition = new Vector3(offsetValue, targetGo[n].transform.localPosition.y);
                }
            }
        }

        /// <summary>
        /// 监听各个按钮，玩家操作会走到其中
        /// </summary>
        private void HandleBetEvent()
        {
            // updateCash(5) reports whether the bet went through; a false result shows the
            // KEY_GAME6_INFO_NOCHIPS text instead of playing the bet sound.
            if (UIGame6Root.GetInstance().updateCash(5) == true)
            {
                LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(BundleName.SevenPoker_GAME_BET));
            }
            else
            {
                UIGame6Root.GetInstance().ShowServerMsg(LMMonoSingleton<LocManager>.GetInstance().GetText(LocManager.KEY_GAME6_INFO_NOCHIPS));
            }
        }

        private void HandleFlodEvent()
        {

            // Same pattern as betting, using updateFoldCash(1) and the fold sound.
            if (UIGame6Root.GetInstance().updateFoldCash(1) == true)
            {
                LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(BundleName.SevenPoker_GAME_FOLD));
            }
            else
            {
                UIGame6Root.GetInstance().ShowServerMsg(LMMonoSingleton<LocManager>.GetInstance().GetText(LocManager.KEY_GAME6_INFO_NOCHIPS));
            }

        }

        #region 指示灯的运行
        /// <summary>
        /// Toggling adds or removes the full-house listener; it is removed before each add, so it
        /// is never attached twice.
        /// </summary>
        public void ShowFulButton(bool isEnabled)
        {
            // When disabled, the button uses the grey sprite and loses its listener, so it stays
            // visible but does nothing.
            if (isEnabled == false)
            {
                mFullHouseBtn.GetComponent<Image>().sprite = mGrayBtnSprite;

                mFullHouseBtn.onClick.RemoveListener(HandleFullHouseOpenEvent);
            }
            else
            {
                mFullHouseBtn.GetComponent<Image>().sprite = mFULBtnSprite;

                mFullHouseBtn.onClick.RemoveListener(HandleFullHouseOpenEvent);
                mFullHouseBtn.onClick.AddListener(HandleFullHouseOpenEvent);
            }

            // Coin-out visibility is tied to the full-house state here, and ShowCoinButton can
            // later change it again.
            mCoinOutButton.gameObject.SetActive(isEnabled);
        }

        /// <summary>
        /// type 0 hides all three coin buttons and snaps them to x=0 without animation. Types 1 to
        /// 3 show them and slide them; isAnimated chooses an animated or instant move. 3 behaves
        /// like 2 but hides coin-out.
        /// </summary>
        public void ShowCoinButton(bool a, bool isAnimated, int type)
        {
            // Any type other than 0 shows all three buttons, but only 1 to 3 slide them, so type 4
            // shows them all snapped to x = 0.
            mConvertButton.gameObject.SetActive(type != 0);
            mCoinInButton.gameObject.SetActive(type != 0);
            mCoinOutButton.gameObject.SetActive(type != 0);

            if (type == 1)
            {
                // Type 1 puts convert at x = 0 and slides coin-in and coin-out to x = -600; type 2
                // is the mirror image.
                DoButtonLocalMovexX(0, isAnimated, 0, mConvertButton.gameObject);
                DoButtonLocalMovexX(-mOffsetCount, isAnimated, 0, mCoinInButton.gameObject, mCoinOutButton.gameObject);
            }
            else if (type == 2)
            {
                DoButtonLocalMovexX(-mOffsetCount, isAnimated, 0, mConvertButton.gameObject);
                DoButtonLocalMovexX(0, isAnimated, 0, mCoinInButton.gameObject, mCoinOutButton.gameObject);
            }
            else if (type == 3)
            {
                DoButtonLocalMovexX(-mOffsetCount, isAnimated, 0, mConvertButton.gameObject);
                DoButtonLocalMovexX(0, isAnimated, 0, mCoinInButton.gameObject, mCoinOutButton.gameObject);

                // Deactivated after the move call, so with isAnimated true its slide tween has
                // already been started.
                mCoinOutButton.gameObject.SetActive(false);
            }
            else
            {
                // Type 0 and any other value land here and always snap without animation, ignoring
                // isAnimated.
                DoButtonLocalMovexX(0, false, 0, mConvertButton.gameObject, mCoinInButton.gameObject, mCoinOutButton.gameObject);
            }
        }
        #endregion

        /// <summary>
        /// 停止所有的Tween
        /// </summary>
        private void StopAllTween(bool isComplete = true)
        {
            // Kill(isComplete) with isComplete=true completes each tween first, so buttons jump to
            // their target positions. OnComplete removes entries during that, so values are copied
            // to a list before iterating.
            if (mButtonFlyDic != null && mButtonFlyDic.Count > 0)
            {
                List<Tween> tweens = mButtonFlyDic.Values.ToList();
                for (int i = 0; i < tweens.Count; i++)
                {
                    tweens[i].Kill(isComplete);
                }
                mButtonFlyDic.Clear();
            }

            // Also cancels a pending ENAfterClick, which would otherwise restore the buttons a
            // second later.
            if (ShowBetBtnCor != null)
            {
                StopCoroutine(ShowBetBtnCor);
                ShowBetBtnCor = null;
            }
        }
        #region 供外部Call的方法
        public void HideBFButton()
        {
            // Hides by dimming both buttons with no listeners; IsShowBet false also suspends
            // Update's pending reveal until something sets it true again.
            ShowBetFoldButton(false, false, false, false);
        }

        public void ShowBFButton()
        {
            mBetButton.GetComponentInChildren<Text>().text = LMMonoSingleton<LocManager>.GetInstance().GetText(LocManager.KEY_GAME6_BUTTON_BET);
            // Enables bet while keeping the fold button in whatever state it last had.
            ShowBetFoldButton(false, true, true, IsShowFold);
            // Rebuilds the bet handlers again; the end state is still one HandleBetEvent on the
            // bet button and on each card button.
            ChangeBetButtonEvent(true);
        }

        public void HideBetButton()
        {
        }

        public void ShowSaveButton()
        {
            // Turns the bet button into a save button: the label is swapped, fold is dimmed, and
            // the handler is redirected to HandleSaveEvent for the bet and card buttons.
            mBetButton.GetComponentInChildren<Text>().text = LMMonoSingleton<LocManager>.GetInstance().GetText(LocManager.KEY_GAME6_BUTTON_SAVE);
            ShowBetFoldButton(false, false, true, false);
            ChangeBetButtonEvent(false);
        }

        private void ChangeBetButtonEvent(bool setBetEvent)
        {
            // Removing all listeners first leaves a single handler, whichever of bet or save was
            // attached before.
            mBetButton.onClick.RemoveAllListeners();
            if (setBetEvent)
            {
                mBetButton.onClick.AddListener(HandleBetEvent);
                ChangeCardAsBetBtnClick(HandleBetEvent);
            }
            else
            {
                mBetButton.onClick.AddListener(HandleSaveEvent);
                ChangeCardAsBetBtnClick(HandleSaveEvent);
            }

        }

        private void HandleSaveEvent()
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(BundleName.SevenPoker_CLICK));
            UIGame6Root.GetInstance().ClickSaveButton();
        }

        public void SetGameStart()
        {
        }
        #endregion

        #region 监听各个按钮的事件
        private void HandleConvertEvent()
        {
          
                LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(BundleName.SevenPoker_CHIPS_REDEEM));
                // Convert, coin-in and the credit button all share this handler and request mode
                // 1; coin-out uses mode 2.
                UIGame6Root.GetInstance().ConvertCash(1);
          
        }

        private void HandleCoinOutEvent()
        {

            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(BundleName.SevenPoker_CLICK));
            UIGame6Root.GetInstance().ConvertCash(2);
        }
        #endregion

        /// <summary>
        /// Handle of the running ENAfterClick, kept so it can be stopped before a restart or in
        /// StopAllTween.
        /// </summary>
        private Coroutine ShowBetBtnCor;

        /// <summary>
        /// Restarting rather than stacking means rapid clicks extend the dim window instead of
        /// ending it early.
        /// </summary>
        private void AfterClick()
        {
            if (ShowBetBtnCor != null)
            {
                StopCoroutine(ShowBetBtnCor);
                ShowBetBtnCor = null;
            }

            ShowBetBtnCor = StartCoroutine(ENAfterClick());
        }

        IEnumerator ENAfterClick()
        {
            // Dims and detaches the buttons for one second of scaled time, then restores them with
            // the flags read at the end, so any ShowBetFoldButton call during the wait decides the
            // final state.
            ShowBetFoldButton(true, false, IsShowBet, IsShowFold);

            yield return new WaitForSeconds(1f);

            ShowBetFoldButton(false, false, IsShowBet, IsShowFold);
        }

        private void Update()
        {
            // Example: armed at realtime 12.0, the first frame at 13.0 or later clears the timer
            // and enables both buttons; realtimeSinceStartup ignores Time.timeScale. If IsShowBet
            // went false meanwhile, the timer stays armed and fires on the first frame after it is
            // true again.
            if (WillShowBetTime != -1 && IsShowBet)
            {
                if (Time.realtimeSinceStartup >= WillShowBetTime + 1)
                {
                    WillShowBetTime = -1;

                    // Forces both bet and fold on, overriding any fold state stored before.
                    ShowBetFoldButton(false, true, true, true);
                }
            }
        }
    }
}
