/*
 * Drives one seat's panel at a four-seat card table: the avatar, name, chip total, turn timer,
 * played cards, remaining-card counter, dealing animation, win/lose popup, and the sit-down and
 * profile buttons. A table controller reached through UIGame14Root.GetInstance() supplies seat
 * transforms, number and card sprites, and callbacks that run when animations end. Seat state is
 * kept in mCurPosition, selfSit, mySelfSit, isHavePop and isGaming. SetMyState fixes the home
 * seat, and the move methods walk the avatar around the table and then restore selfSit from
 * mySelfSit. Many public methods come in pairs with identical bodies, so a change to one usually
 * has to be copied to its twin.
 */
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game14
{
    /// <summary>
    /// One instance per seat. Unity calls Update every frame, and Update only advances the turn
    /// timer; every other change happens when the table controller calls a public method.
    /// </summary>
    public class UIGame14Player : MonoBehaviour
    {
        /// <summary>
        /// Only read by the sit-button logic. The sit button can appear only when this is
        /// enPlayerMode_Watch and the seat is empty.
        /// </summary>
        private enPlayerMode mMode;                             //玩家模式　

        [SerializeField] private Image head;                    //玩家头像

        /// <summary>
        /// Clicking it runs SitOnDown, which is wired in OnEnable.
        /// </summary>
        [SerializeField] private Button sit;                    //玩家下桌按钮
        /// <summary>
        /// Its fillAmount is driven each frame by GameTime as a fraction between 0 and 1.
        /// </summary>
        [SerializeField] private Image time;                   //玩家倒计时

        [SerializeField] private Text coin;                     //玩家金钱

        [SerializeField] private Text playerName;               //玩家名字

        [SerializeField] private GameObject pass;               //玩家不出
        [SerializeField] private GameObject singleCard;         //玩家单张牌显示
        [SerializeField] private GameObject doubleCard;         //玩家双张牌显示
        /// <summary>
        /// Holds at least five child Images, indexed 0..4, which show the cards played in the
        /// current turn.
        /// </summary>
        [SerializeField] private GameObject fiveCard;           //玩家牌长度
        /// <summary>
        /// Shown or hidden according to whether the seat is occupied or in play.
        /// </summary>
        [SerializeField] private GameObject seatParent;         //座位隐藏
        [SerializeField] private GameObject waitImg;            //等待显示
        [SerializeField] private Image sitTableNum;             //桌子序号显示
        [SerializeField] private Image sitNameNum;              //名字后面序号显示
        /// <summary>
        /// Indexed by SetShowCardNum with num % 10, and index 10 is used for a count of one, so the
        /// array needs at least 11 entries.
        /// </summary>
        [SerializeField] private Sprite[] numImg;               //数字图片资源
        /// <summary>
        /// Its children are the face-down cards that DealPus activates one per call and tweens out
        /// to Endpoint or EndpointS.
        /// </summary>
        [SerializeField] private Transform cardNormal;          //卡牌的父级
        [SerializeField] private Vector3 Endpoint;              //卡牌发牌终点坐标
        [SerializeField] private Vector3 EndpointS;             //卡牌发牌终点坐标S　
        /// <summary>
        /// Index of the next cardNormal child to deal. It is reset to 0 by the clear and reset
        /// methods.
        /// </summary>
        private int dealCardNum;                                //以发几张牌

        /// <summary>
        /// 我的牌数量
        /// </summary>
        [HideInInspector] public int myCardNum = 13;

        /// <summary>
        /// home张数显示
        /// </summary>
        [SerializeField] private GameObject CardNum;
        /// <summary>
        /// The fixed transform that the seat walk targets. A seat whose offset transform sits at
        /// this position ends the path built in SetPlayerSitS and similar methods.
        /// </summary>
        [SerializeField] private Transform mPlayerPosition;
        [SerializeField] private Text myBet;
        /// <summary>
        /// Gets Arrows[0] from the root for a zero or positive round result and Arrows[1] for a
        /// negative one.
        /// </summary>
        [SerializeField] private Image Arrow;                   //上下俩种背景图片
        /// <summary>
        /// The popup that shows the round result. ShowBet resizes it to fit the text and then
        /// floats it up.
        /// </summary>
        [SerializeField] private GameObject ImgCoin;
        [SerializeField] private GameObject winEffect;
        /// <summary>
        /// 需要使用的一些数据　
        /// </summary>
        [SerializeField] private GameObject myDataOBj;

        /// <summary>
        /// Holds the avatar icon id as a string. It is "0" while no member is set, and
        /// PendPlayerClear and OnInitPendPlayer put it back to "0".
        /// </summary>
        private string mHead = "0";
        /// <summary>
        /// Passed to the buy-in panel as a string in SitOnDown.
        /// </summary>
        private int mRoomId;                                    //房间id　
        /// <summary>
        /// Copy of the seated member's name, icon and chips, shown by the profile panel. CurBetMiss
        /// overwrites jetton with the post-round amount.
        /// </summary>
        private ClientProto.RoomMember mRoomMember = new ClientProto.RoomMember();

        /// <summary>
        /// 我的ID
        /// </summary>
        private string mID = string.Empty;

        /// <summary>
        /// 我的名字
        /// </summary>
        private string mName = string.Empty;

        /// <summary>
        /// Optional in the inspector. The listeners are attached only when it is assigned.
        /// </summary>
        [SerializeField] private Button mHeadButton;

        /// <summary>
        /// 当前玩家所在的座位号 = SystemConfig.SEAT_EAST ~ SEAT_NORTH
        /// </summary>
        [HideInInspector] public int mCurPosition = -1;

        /// <summary>
        /// Chat bubble component that SetTalkVisible and OnSetPlayerTalk forward to.
        /// </summary>
        [SerializeField] private UIGame14Talk mTalk;

        [SerializeField] private GameObject arrow;

        /// <summary>
        /// 我被安插在新的座位　不会覆盖原来的座位　
        /// 表示现在的位置
        /// </summary>
        [HideInInspector] public int selfSit = -1;

        /// <summary>
        /// 表示我真正的座位位置
        /// </summary>
        int mySelfSit = -1;

        /// <summary>
        /// Chip amount passed to ShowBet as myCurMoney. It is set from the member's jetton when the
        /// player sits, and from the account coin when the sit button is clicked.
        /// </summary>
        private long mCurMoney;

        /// <summary>
        /// 倒计时相关
        /// </summary>
        private float countD;
        /// <summary>
        /// Full length of the current countdown in seconds. It is the denominator of the timer
        /// fill.
        /// </summary>
        private float originalTime;
        /// <summary>
        /// While true, GameTime counts countD down each frame. It turns itself off once countD
        /// reaches 0.
        /// </summary>
        bool isCountingDown = false;
        [HideInInspector]
        public bool isHavePop = false;//是否被坐下　　

        /// <summary>
        /// Marks this seat as taking part in the current hand. When a move animation ends, this
        /// flag decides whether seatParent and CardNum are shown for seats other than the local
        /// one.
        /// </summary>
        bool isGaming = false;

        /// <summary>
        /// 玩家移动结束后的推荐时间
        /// </summary>
        private float PLAYER_MOVE_TIME = 1f;

        /// <summary>
        /// Local target that HeadDoAnimation tweens to before ReciveHead snaps the panel to
        /// headRecive.
        /// </summary>
        private Vector3 headTarget = new Vector3(47f, -90f, 0f);
        /// <summary>
        /// Declared as Vector2, so the Vector3 initializer loses its z when it is converted. It is
        /// applied as an anchoredPosition.
        /// </summary>
        private Vector2 headRecive = new Vector3(480f, 8f, 0f);
        /// <summary>
        /// Local target that HeadDoAnimationS tweens to before ReciveHeadS snaps the panel to
        /// headReciveS.
        /// </summary>
        private Vector3 headTargetS = new Vector3(197f, -790f, 0f);
        private Vector3 headReciveS = new Vector3(495f, -581f, 0f);

        // Use this for initialization
        void Start()
        {

        }

        void Update()
        {
            // Runs every frame but does nothing unless a countdown is active.
            GameTime();
        }

        private void OnEnable()
        {
            // Listeners are added here and removed in OnDisable. This pairing stops the handlers
            // from stacking up each time the object is re-enabled.
            sit.onClick.AddListener(SitOnDown);

            if (mHeadButton != null)
            {
                mHeadButton.onClick.AddListener(SeatInfo);
            }
        }

        private void OnDisable()
        {
            sit.onClick.RemoveListener(SitOnDown);

            if (mHeadButton != null)
            {
                mHeadButton.onClick.RemoveListener(SeatInfo);
            }
        }

        /// <summary>
        /// Places the seat for a given position. pos -1 puts the panel at mPlayerPosition; any
        /// other pos uses the root's seat transform for selfSit. SitNum is indexed pos + 1, so -1
        /// maps to entry 0.
        /// </summary>
        public void OnInitPlayer(int pos = -1, int selfSit = -1)
        {
            seatParent.SetActive(false);
            mCurPosition = pos;
            // The same number sprite is set on both the table-number Image and the name-number
            // Image.
            sitTableNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            sitNameNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            this.selfSit = selfSit;
            this.transform.position = pos == -1 ? mPlayerPosition.position : UIGame14Root.GetInstance().GetPosByOffset(selfSit).position;
            Debug.Log(pos + "    " + selfSit);
        }

        //玩家出牌
        public void OnPlayerPutCardList(int[] cardList, int cardNum)
        {
            // The card count is stored before the null check. A null list therefore still updates
            // myCardNum but returns before the counter display is refreshed.
            myCardNum = cardNum;
            if (cardList == null)
            {
                return;
            }
            // Seat offset 1 fills the five slots from the right. For three cards, children 4, 3
            // and 2 are shown, and card 0 goes to child 4, card 1 to child 3 and card 2 to child
            // 2. Any other seat fills children 0..Length-1 from the left.
            if (selfSit == 1)
            {
                // Lower bound 5 - Length, so a five-card list shows children 4 down to 0. A list
                // longer than five would ask for a negative child index.
                for (int i = 4; i >= 5 - cardList.Length; i--)
                {
                    fiveCard.transform.GetChild(i).gameObject.SetActive(true);
                }
                for (int i = 0; i < cardList.Length; i++)
                {
                    Debug.Log("玩家出的牌：" + cardList[i]);//告诉服务器的牌
                    fiveCard.transform.GetChild(4 - i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetSpriteByCardId(cardList[i]);
                }
            }
            else
            {
                for (int i = 0; i < cardList.Length; i++)
                {
                    fiveCard.transform.GetChild(i).gameObject.SetActive(true);
                }
                for (int i = 0; i < cardList.Length; i++)
                {
                    Debug.Log("玩家出的牌：" + cardList[i]);//告诉服务器的牌
                    fiveCard.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetSpriteByCardId(cardList[i]);
                }
            }

            // Pushes the card row back to z = -300 and tweens it forward to 0 in 0.1 s. When the
            // tween completes, the root's PlayerDataRst is called, so that callback is delayed by
            // the tween.
            fiveCard.transform.localPosition = new Vector3(fiveCard.transform.localPosition.x, fiveCard.transform.localPosition.y, -300);
            fiveCard.transform.DOLocalMoveZ(0, 0.1f).OnComplete(delegate
            {
                UIGame14Root.GetInstance().PlayerDataRst();
            });
            // Refreshes the remaining-card counter with the count given by the caller, not with
            // the number of cards just played.
            SetShowCardNum(myCardNum);

        }

        //协程停　播放抢庄的时间　等等
        IEnumerator ShowBet(bool visible, long beginBet, long  endBet, long myCurMoney=0)
        {
            // Coroutine started by CurBetMiss and OnSetPlayerBall. It waits 0.1 s before drawing,
            // so a StopAllCoroutines from the reset methods within that window cancels the popup
            // entirely.
            yield return new WaitForSeconds(0.1f);
            ImgCoin.SetActive(visible);
            // The text is placed back at its local origin before it is measured, so the +20 shift
            // below does not add up over repeated calls.
            myBet.transform.localPosition = new Vector3(0, 0, 0);
            myBet.text = StringUtil.GetThousandSeperatorString(beginBet);//3249
            // preferredWidth is read after the text is assigned, so the layout below fits the
            // formatted string, commas included.
            float w = myBet.preferredWidth;
            myBet.transform.localPosition = new Vector3(myBet.transform.localPosition.x + 20, myBet.transform.localPosition.y, 0);
            // Sizes the popup to the text. For w = 80 the background becomes 140 x 25, the "Image"
            // child moves to x = -36 and the "ImgArrow" child to x = -60.
            ImgCoin.GetComponent<RectTransform>().sizeDelta = new Vector2(w + 60, 25);
            ImgCoin.transform.Find("Image").localPosition = new Vector3(-(w / 2 - 4), 0, 0);
            ImgCoin.transform.Find("ImgArrow").localPosition = new Vector3(-(w / 2 + 20), 0, 0);

            // Floats the popup to local y 40 over 1 s. When that tween finishes, the root animates
            // endBet into the coin Text, with myCurMoney as the starting amount.
            ImgCoin.transform.DOLocalMoveY(40, 1f).OnComplete(delegate
            {//将钱飞回去（需求更改）//假设是赢的飞进来
                //需求：1.总的钱要变  2.飞回去是实时飞钱 3.飞钱的时候不显示彩头
                UIGame14Root.GetInstance().AddCoinToPlayer(endBet, coin, false, true, null, myCurMoney, false, 0.5f);
            });
        }

        /// <summary>
        /// 移动头像　回去自己的座位　
        /// </summary>
        void ReciveHeadS()
        {
            // Completion callback of HeadDoAnimationS. It snaps the panel to the fixed local
            // position headReciveS.
            this.transform.localPosition = headReciveS;
        }

        /// <summary>
        /// 移动桌面位置
        /// </summary>
        /// <param name="num">Number.</param>
        public void SetTableSeatNum(int num)
        {

            // Writes to the child named "Image" of each number object, not to the number Image
            // itself, and then shows the table number. It uses the same num + 1 indexing as the
            // other seat-number setters.
            sitTableNum.transform.Find("Image").GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[num + 1];
            sitNameNum.transform.Find("Image").GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[num + 1];
            sitTableNum.gameObject.SetActive(true);

        }

        /// <summary>
        /// 显示倒计时　
        /// 同时设置玩家背景
        /// </summary>
        /// <param name="gameValue">Game value.</param>
        /// <param name="timeBegin">Time begin.</param>
        /// <param name="countTime">Count time.</param>
        public void OnSetTimeBg(bool gameValue, int timeBegin = 0, int countTime = 0)
        {
            // Starts or stops this seat's turn display. The arrow, the timer and the countdown
            // flag all follow gameValue, and any pass marker or played cards are hidden.
            arrow.SetActive(gameValue);

            // The millisecond arguments are divided by 1000 in integer arithmetic before being
            // stored as seconds. For example, countTime 10000 and timeBegin 15000 give countD 10
            // and originalTime 15, so the fill starts at about 0.67.
            countD = countTime / 1000;
            originalTime = timeBegin / 1000;
            Debug.Log("当前的时间显示   位置为" + mCurPosition);
            time.gameObject.SetActive(gameValue);
            isCountingDown = gameValue;

            // Clearing the pass marker and played cards here means each new turn starts with an
            // empty card area for this seat.
            SetPassPic(false);
            SetPlayerPus(false, null);
        }
        /// <summary>
        /// 设置头像移动到相对于自己的位置
        /// </summary>
        public void SetPlayerSit()
        {
            // Stops any walk animation running under the "MoveS" id for this seat, then snaps the
            // panel straight to its home seat. The local player's seat (mCurPosition equal to the
            // root's mCurSitNum) runs a zero-length head tween instead of toggling seatParent.
            DOTween.Kill("MoveS" + mCurPosition);//头像移动总时间
            if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
            {
                HeadDoAnimationS(0);
            }
            else
            {
                seatParent.SetActive(isGaming);
            }
            // The seat-number block is visible only while nobody sits here.
            sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
            // Positions the panel from mySelfSit, so selfSit and the on-screen position both end
            // on the home seat.
            this.transform.position = UIGame14Root.GetInstance().GetPosByOffset(mySelfSit).position;
            selfSit = mySelfSit;
        }

        /// <summary>
        /// 设置头像移动到相对于自己的位置
        /// </summary>
        public void ResetPlayerSit()
        {
            // Same steps as SetPlayerSit: kill the "MoveS" walk, settle the head or seat
            // visibility, and snap to mySelfSit.
            DOTween.Kill("MoveS" + mCurPosition);//头像移动总时间
            if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
            {
                HeadDoAnimationS(0);
            }
            else
            {
                seatParent.SetActive(isGaming);
            }
            sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
            this.transform.position = UIGame14Root.GetInstance().GetPosByOffset(mySelfSit).position;
            selfSit = mySelfSit;
        }

        /// <summary>
        /// Gets the single card dealer.
        /// </summary>
        public void OnlySingleCardDealer()
        {
            // Clears the dealt-card stack. Every cardNormal child is hidden and returned to the
            // local origin, and dealCardNum restarts at 0 so the next DealPus starts at child 0.
            doubleCard.SetActive(true);

            dealCardNum = 0;
            for (int i = 0; i < cardNormal.childCount; i++)
            {
                cardNormal.GetChild(i).gameObject.SetActive(false);
                cardNormal.GetChild(i).localPosition = new Vector3(0, 0, 0);
            }

        }

        /// <summary>
        /// Resets the dealt cards.
        /// </summary>
        public void ResetDealCards()
        {
            // Same reset as OnlySingleCardDealer. The two-digit counter object is also turned on
            // here.
            doubleCard.SetActive(true);

            dealCardNum = 0;
            for (int i = 0; i < cardNormal.childCount; i++)
            {
                cardNormal.GetChild(i).gameObject.SetActive(false);
                cardNormal.GetChild(i).localPosition = new Vector3(0, 0, 0);
            }

        }

        /// <summary>
        /// Sets the arrow visible.
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void SetArrowVisible(bool vis)
        {
            // Shows or hides the turn arrow on its own, without touching the timer.
            arrow.SetActive(vis);
        }

        /// <summary>
        /// Sets the arrow visible.
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void OnSetArrowVisible(bool vis)
        {
            arrow.SetActive(vis);
        }
        /// <summary>
        /// Pends the head do animation.
        /// </summary>
        void HeadDoAnimation(float time)
        {
            // Tweens the panel to headTarget over the given seconds. ReciveHead then reads account
            // and room data and hands them to the root, so that callback runs only after the
            // tween.
            this.transform.DOLocalMove(headTarget, time)
                .OnComplete(ReciveHead);
        }
        /// <summary>
        /// @_@
        /// 被换到新座位上面
        /// </summary>
        /// <param name="pos">Seat number.</param>
        public void SeatInPosition(int pos)
        {
            // Shows the seat number after a seat change. It uses the same "Image" child lookup and
            // pos + 1 indexing as SetTableSeatNum.
            sitTableNum.transform.Find("Image").GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[pos + 1];
            sitNameNum.transform.Find("Image").GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[pos + 1];
            sitTableNum.gameObject.SetActive(true);
        }
        /// <summary>
        /// 不出时显示那个UI　
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void SetPassPic(bool vis)
        {
            // Toggles only the pass marker. Played cards are handled separately by SetPlayerPus.
            pass.SetActive(vis);
        }
        /// <summary>
        /// 显示牌 不出情况（nutype 单牌 双牌 五张）
        /// </summary>
        /// <param name="vis">是否显示牌</param>
        /// <param name="cardList">显示的牌　id</param>
        public void SetPlayerPus(bool vis, int[] cardList)
        {

            // With a list, sets the sprite and visibility of the first Length slots and leaves the
            // rest unchanged. Without a list, it toggles all five slots, so fiveCard must have at
            // least five children.
            if (cardList != null)
            {
                for (int i = 0; i < cardList.Length; i++)
                {
                    fiveCard.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetSpriteByCardId(cardList[i]);
                    fiveCard.transform.GetChild(i).gameObject.SetActive(vis);
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    fiveCard.transform.GetChild(i).gameObject.SetActive(vis);
                }
            }

        }
        /// <summary>
        /// 玩家头像回归位置　
        /// </summary>
        /// <param name="time"></param>
        void HeadDoAnimationS(float time)
        {
            // Tweens to headTargetS over the given seconds, and ReciveHeadS then snaps to
            // headReciveS. A 0 duration is passed when the walk is being cut short.
            this.transform.DOLocalMove(headTargetS, time)
               .OnComplete(ReciveHeadS);
        }


        /// <summary>
        /// Sets the is round dealer.
        /// </summary>
        /// <param name="val">If set to <c>true</c> value.</param>
        /// <param name="time">Time.</param>
        public void OnSetIsRoundDealer(bool val, int timeBegin = 0, int countTime = 0)
        {
            // Same body as OnSetTimeBg. It turns the arrow and timer on or off, restarts the
            // countdown from milliseconds, and clears the pass marker and cards.
            arrow.SetActive(val);
            countD = countTime / 1000;
            originalTime = timeBegin / 1000;
            Debug.Log("当前的时间显示   位置为" + mCurPosition);
            time.gameObject.SetActive(val);
            isCountingDown = val;

            SetPassPic(false);
            SetPlayerPus(false, null);
        }

        /// <summary>
        /// Clears the player state.
        /// </summary>
        public void ClearPlayerState()
        {
            // Stops the ShowBet coroutine and any "Move" walk, then snaps the panel to its home
            // seat using GetPosByOffsetM rather than GetPosByOffset. The local player's seat is
            // finished with a zero-length HeadDoAnimation.
            StopAllCoroutines();
            DOTween.Kill("Move" + mCurPosition);//头像移动总时间
            if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
            {
                HeadDoAnimation(0f);
            }
            else
            {
                seatParent.SetActive(isGaming);
            }
            sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
            this.transform.position = UIGame14Root.GetInstance().GetPosByOffsetM(mySelfSit).position;
            selfSit = mySelfSit;
        }
        /// <summary>
        /// Resets the player.
        /// </summary>
        public void ResetPlayer()
        {
            // Resets the per-hand visuals: the pass marker, wait overlay, result popup, card
            // counter, played cards and win glow. Dealt cards under cardNormal are left as they
            // are, and the name, id and chips are kept.
            StopAllCoroutines();
            isGaming = false;
            pass.SetActive(false);
            SetWaitImg(false);
            ImgCoin.SetActive(false);
            CardNum.SetActive(false);
            // The popup's local position is reset because ShowBet moves it up to y 40. Without
            // this reset, the next result would start from there.
            ImgCoin.transform.localPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 5; i++)
            {
                fiveCard.transform.GetChild(i).gameObject.SetActive(false);
            }
            SetWinEffect(false);
            dealCardNum = 0;


        }

        /// <summary>
        /// Fills the seat from a server room member. The avatar, name, id, chip total and profile
        /// copy are set, the sit button is hidden, and the seat is marked occupied. int.Parse
        /// throws if member.icon is not a plain integer. The sitDown argument is not read.
        /// </summary>
        public void mOnInitPlayer(RoomMember member, bool myself, SC_CMD_ROOM_SITDOWN_body sitDown = null)
        {
            playerName.text = member.name;
            Debug.LogError("Player:" + this.gameObject.name);
            head.gameObject.SetActive(true);
            mHead = member.icon;
            head.sprite = GameUtility.GetHeadSprite(int.Parse(member.icon));
            sit.gameObject.SetActive(false);
            seatParent.SetActive(true);
            // isHavePop now makes the seat-number block stay hidden after any later move, and
            // keeps the sit button off in SetPlayerMode.
            isHavePop = true;

            mID = member.id;
            mName = member.name;

            mRoomMember.name = member.name;
            mRoomMember.icon = member.icon;
            mRoomMember.jetton = member.jetton;

            mCurMoney = member.jetton;
            coin.text = StringUtil.GetThousandSeperatorString(member.jetton);
            // Hides the played-card slots and shows the player data block.
            OnSetPlayerSit(true);

            sitTableNum.transform.parent.gameObject.SetActive(false);
            // For the local player this shows the wait overlay and leaves isGaming false. Other
            // players get isGaming true.
            PlayerSitting(myself);
        }

        /// <summary>
        /// Sets the player.
        /// </summary>
        /// <param name="beginBet">Stand money.</param>
        /// <param name="endBet">Money.</param>
        /// <param name="playerNaem">Name.</param>
        /// <param name="headIndex">Head.</param>
        public void OnSetPlayer(long beginBet, long endBet, string playerNaem, int headIndex = 0)
        {
            // Draws the end-of-round summary. The popup sits at local y 35, the result is shown
            // with thousand separators, the coin Text shows endBet, and the arrow sprite is picked
            // from the sign of beginBet, with 0 counting as non-negative.
            playerName.text = playerNaem;
            head.sprite = GameUtility.GetHeadSprite(headIndex);
            myBet.text = StringUtil.GetThousandSeperatorString(beginBet);//3249
            ImgCoin.transform.localPosition = new Vector3(0, 35, 0);
            ImgCoin.SetActive(true);
            coin.text = StringUtil.GetThousandSeperatorString(endBet);
            if (beginBet >= 0)
            {
                Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];

            }
            else
            {
                Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];
            }
            seatParent.SetActive(true);
            head.gameObject.SetActive(true);
            myDataOBj.SetActive(true);
            // The table-number image is hidden and the name-number image shown, so only the number
            // next to the name stays visible in the summary.
            sitTableNum.gameObject.SetActive(false);
            sitNameNum.gameObject.SetActive(true);

        }

        /// <summary>
        /// Called every frame from Update. For example, with countD 10 and originalTime 15, the
        /// fill drops from about 0.67 to 0 over 10 s, and then the countdown stops with countD held
        /// at 0.
        /// </summary>
        private void GameTime()
        {
            if (isCountingDown)
            {
                countD -= Time.deltaTime;
                // originalTime comes from timeBegin / 1000, so it is the divisor of the fill
                // ratio.
                time.GetComponent<Image>().fillAmount = countD / originalTime;

                if (countD <= 0)
                {
                    isCountingDown = false;
                    countD = 0;
                }
            }
        }
        /// <summary>
        /// 在玩家坐下之后的初始化状态
        /// </summary>
        public void OnSetPlayerSit(bool vis)
        {
            // Hides the played-card slots and shows or hides the player data block.
            SetPlayerPus(false, null);
            myDataOBj.SetActive(vis);
        }

        /// <summary>
        /// Pends the sit visble.
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void PendSitVisble(bool vis)
        {
            // Sets the sit button and then calls Clear. The seat is therefore emptied every time,
            // whichever value vis has.
            sit.gameObject.SetActive(vis);
            Clear();
        }

        /// <summary>
        /// Sets the sit visible.
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void OnSetSitVisible(bool vis)
        {
            // Same as PendSitVisble: sets the sit button, then runs the full Clear.
            sit.gameObject.SetActive(vis);
            Clear();
        }
        /// <summary>
        /// Gets my name.
        /// </summary>
        /// <returns>The my name.</returns>
        public string GetPendingPlayerName()
        {
            // Returns the name stored at sit-down, or an empty string after Clear.
            return mName;
        }

        /// <summary>
        /// Sets the begin game.
        /// </summary>
        public void SetBeginGame(bool vis)
        {
            // Toggles the parent of the table-number image, which is the same block that the move
            // methods show only for empty seats.
            sitTableNum.transform.parent.gameObject.SetActive(vis);

        }

        /// <summary>
        /// Sets the begin game.
        /// </summary>
        public void OnSetBeginGame(bool vis)
        {
            sitTableNum.transform.parent.gameObject.SetActive(vis);

        }

        //玩家对话
        /// <summary>
        /// Sets the talk visible.
        /// </summary>
        /// <param name="isShow">If set to <c>true</c> is show.</param>
        /// <param name="talkSession">Talk session.</param>
        /// <param name="expressions">Expressions.</param>
        public void SetTalkVisible(bool isShow, string talkSession, Sprite[] expressions)
        {
            // Passes the chat text and expression sprites straight to the talk bubble.
            mTalk.ZPlayerTalk(isShow, talkSession, expressions);
        }
        /// <summary>
        ///不出显示　
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void OnBasePassPic(bool vis)
        {
            // Same effect as SetPassPic.
            pass.SetActive(vis);
        }
        /// <summary>
        /// Moves the head through the seats to this player's position.
        /// </summary>
        public void SetPlayerSitS()
        {
            // Walks the panel around the table from its current offset selfSit to the seat whose
            // transform matches mPlayerPosition. A negative selfSit means no seat is assigned, and
            // the method does nothing.
            if (selfSit < 0)
            {
                return;
            }
            // The data block is shown only if someone sits here, and the number block stays hidden
            // during the walk.
            myDataOBj.SetActive(isHavePop);
            sitTableNum.transform.parent.gameObject.SetActive(false);
            List<Transform> beziers = new List<Transform>();
            bool isTarget = false;
            // Collects seat transforms from selfSit up to 3, then wraps from 0 up to selfSit - 1,
            // and stops at the first one located at mPlayerPosition. For example, selfSit 2 with
            // the target at offset 0 gives [2, 3, 0]. If nothing matches, all four offsets are
            // collected.
            for (int i = selfSit; i < 4 && !isTarget; i++)
            {
                beziers.Add(UIGame14Root.GetInstance().GetPosByOffset(i));
                if (beziers[beziers.Count - 1].position == mPlayerPosition.position)
                {
                    isTarget = true;
                }
            }
            for (int i = 0; i < selfSit && !isTarget; i++)
            {
                beziers.Add(UIGame14Root.GetInstance().GetPosByOffset(i));
                if (beziers[beziers.Count - 1].position == mPlayerPosition.position)
                {
                    isTarget = true;
                }
            }

            // The first entry is the current seat, so a path of one entry means the panel is
            // already in place and no tween is built.
            if (beziers.Count > 1)
            {
                // Each leg gets an equal share. With three entries each leg lasts 1/3 s, and with
                // two entries 0.5 s.
                float time = PLAYER_MOVE_TIME / beziers.Count;
                Sequence sequence = DOTween.Sequence();
                // This id is what SetPlayerSit and ResetPlayerSit kill to cut the walk short.
                sequence.SetId("MoveS" + mCurPosition);
                // The card counter and win glow are hidden while moving, and are shown again only
                // once the walk ends.
                CardNum.SetActive(false);
                winEffect.SetActive(false);
                if (beziers.Count > 2)
                {
                    // Appends one linear move per remaining seat, starting at index 1 because
                    // index 0 is where the panel already is.
                    for (int i = 1; i < beziers.Count; i++)
                    {
                        bool last = i == beziers.Count - 1;
                        // OnComplete here is set on the sequence itself, and each assignment
                        // replaces the previous one. The callback that stays is the one from the
                        // final pass, where last is true, and it runs after the whole path.
                        sequence.Append(this.transform.DOMove(beziers[i].position, time).SetEase(Ease.Linear))
                            .OnComplete(delegate
                            {
                                sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                                if (last)
                                {
                                    seatParent.SetActive(true);
                                    if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                                    {
                                        // Only the local player's seat then slides its head to the
                                        // headTargetS spot. Other seats show the card counter if
                                        // they are in the hand.
                                        HeadDoAnimationS(time);
                                    }
                                    else
                                    {
                                        CardNum.SetActive(isGaming);
                                    }
                                }
                            });
                    }
                }
                else
                {
                    // Two-entry path: a single move. The local player's head tween then gets time
                    // - 0.1 s, which is 0.4 s for the 0.5 s leg.
                    sequence.Append(this.transform.DOMove(beziers[1].position, time).SetEase(Ease.Linear))
                 .OnComplete(delegate
                 {
                     seatParent.SetActive(true);
                     sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                     if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                     {
                         HeadDoAnimationS(time - 0.1f);
                     }
                     else
                     {
                         CardNum.SetActive(isGaming);
                     }
                 });
                }
            }
            else
            {
                // No move needed. The final state is applied at once, and the local player's head
                // tween gets a fixed 0.9 s.
                seatParent.SetActive(true);
                sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                {
                    HeadDoAnimationS(0.9f);
                }
                else
                {
                    CardNum.SetActive(isGaming);
                }
            }

            // Runs right after the tween is set up, so selfSit is back at mySelfSit before the
            // walk finishes. A second call during the walk starts from the home seat.
            beziers.Clear();
            beziers = null;
            selfSit = mySelfSit;
        }

        /// <summary>
        /// Resets the player.
        /// </summary>
        public void OnBaseClearPalyer()
        {
            // Same body as ResetPlayer. It stops coroutines, clears in-hand visuals and resets
            // dealCardNum, and leaves dealt cards and identity as they are.
            StopAllCoroutines();
            isGaming = false;
            pass.SetActive(false);
            SetWaitImg(false);
            ImgCoin.SetActive(false);
            CardNum.SetActive(false);
            ImgCoin.transform.localPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 5; i++)
            {
                fiveCard.transform.GetChild(i).gameObject.SetActive(false);
            }
            SetWinEffect(false);
            dealCardNum = 0;
        }
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <returns>The name.</returns>
        public string GetName()
        {
            // Same value as GetPendingPlayerName.
            return mName;
        }

        public void Clear()
        {
            // Full seat wipe: every visual is hidden, the seat is marked empty, the dealt cards
            // are stacked back at the origin, and the id, name and card count (13) are reset.
            // mHead and isGaming are not changed here.
            head.gameObject.SetActive(false);
            ImgCoin.SetActive(false);
            pass.SetActive(false);
            SetWaitImg(false);
            time.gameObject.SetActive(false);
            ImgCoin.transform.localPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 5; i++)
            {
                fiveCard.transform.GetChild(i).gameObject.SetActive(false);
            }
            // After this, SetPlayerMode can show the sit button again for watching players.
            isHavePop = false;
            CardNum.SetActive(false);
            myDataOBj.SetActive(false);
            winEffect.SetActive(false);
            dealCardNum = 0;
            for (int i = 0; i < cardNormal.childCount; i++)
            {
                cardNormal.GetChild(i).gameObject.SetActive(false);
                cardNormal.GetChild(i).localPosition = new Vector3(0, 0, 0);
            }
            mID = string.Empty;
            mName = string.Empty;
            // 13 is also the count at which DealPus shows the counter, so an empty seat starts
            // from a full hand.
            myCardNum = 13;
        }

        public void OnClearPlayer()
        {
            // Identical wipe to Clear.
            head.gameObject.SetActive(false);
            ImgCoin.SetActive(false);
            pass.SetActive(false);
            SetWaitImg(false);
            time.gameObject.SetActive(false);
            ImgCoin.transform.localPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 5; i++)
            {
                fiveCard.transform.GetChild(i).gameObject.SetActive(false);
            }
            isHavePop = false;
            CardNum.SetActive(false);
            myDataOBj.SetActive(false);
            winEffect.SetActive(false);
            dealCardNum = 0;
            for (int i = 0; i < cardNormal.childCount; i++)
            {
                cardNormal.GetChild(i).gameObject.SetActive(false);
                cardNormal.GetChild(i).localPosition = new Vector3(0, 0, 0);
            }
            mID = string.Empty;
            mName = string.Empty;
            myCardNum = 13;
        }
        /// <summary>
        /// 此方法要修改成 根据位置进行的变身　
        /// </summary>
        public void SetPlayer()
        {

            // Same walk as SetPlayerSitS, using GetPosByOffset transforms and the "MoveS" tween
            // id.
            if (selfSit < 0)
            {
                return;
            }
            // As in SetPlayerSitS, only occupied seats show the data block during and after the
            // walk.
            myDataOBj.SetActive(isHavePop);
            sitTableNum.transform.parent.gameObject.SetActive(false);
            List<Transform> beziers = new List<Transform>();
            bool isTarget = false;
            // Builds the path as in SetPlayerSitS: from selfSit up to 3, then wrapping from 0, and
            // stopping at the mPlayerPosition match.
            for (int i = selfSit; i < 4 && !isTarget; i++)
            {
                beziers.Add(UIGame14Root.GetInstance().GetPosByOffset(i));
                if (beziers[beziers.Count - 1].position == mPlayerPosition.position)
                {
                    isTarget = true;
                }
            }
            for (int i = 0; i < selfSit && !isTarget; i++)
            {
                beziers.Add(UIGame14Root.GetInstance().GetPosByOffset(i));
                if (beziers[beziers.Count - 1].position == mPlayerPosition.position)
                {
                    isTarget = true;
                }
            }

            if (beziers.Count > 1)
            {
                // PLAYER_MOVE_TIME is split evenly across the entries in the path.
                float time = PLAYER_MOVE_TIME / beziers.Count;
                Sequence sequence = DOTween.Sequence();
                sequence.SetId("MoveS" + mCurPosition);
                CardNum.SetActive(false);
                winEffect.SetActive(false);
                if (beziers.Count > 2)
                {
                    for (int i = 1; i < beziers.Count; i++)
                    {
                        bool last = i == beziers.Count - 1;
                        // As in SetPlayerSitS, only the last OnComplete assignment on the sequence
                        // stays, and it runs once the whole path is done.
                        sequence.Append(this.transform.DOMove(beziers[i].position, time).SetEase(Ease.Linear))
                            .OnComplete(delegate
                            {
                                sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                                if (last)
                                {
                                    seatParent.SetActive(true);
                                    if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                                    {
                                        HeadDoAnimationS(time);
                                    }
                                    else
                                    {
                                        CardNum.SetActive(isGaming);
                                    }
                                }
                            });
                    }
                }
                else
                {
                    sequence.Append(this.transform.DOMove(beziers[1].position, time).SetEase(Ease.Linear))
                 .OnComplete(delegate
                 {
                     seatParent.SetActive(true);
                     sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                     if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                     {
                         HeadDoAnimationS(time - 0.1f);
                     }
                     else
                     {
                         CardNum.SetActive(isGaming);
                     }
                 });
                }
            }
            else
            {
                // Already at the target. The end state is applied without a tween.
                seatParent.SetActive(true);
                sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                {
                    HeadDoAnimationS(0.9f);
                }
                else
                {
                    CardNum.SetActive(isGaming);
                }
            }

            beziers.Clear();
            beziers = null;
            // Restored immediately, before any tween finishes.
            selfSit = mySelfSit;
        }

        /// <summary>
        /// 头像沿座位移动到自己的位置
        /// </summary>
        public void MovePlayerSit()
        {
            // Walk variant that reads GetPosByOffsetM transforms, uses the "Move" tween id, and
            // ends the local player's seat with HeadDoAnimation. That in turn calls ReciveHead,
            // which reports to the root.
            if (selfSit < 0)
            {
                return;
            }
            List<Transform> beziers = new List<Transform>();
            bool isTarget = false;
            // The number block is hidden before the path is built and shown again at the end only
            // for empty seats.
            sitTableNum.transform.parent.gameObject.SetActive(false);
            // Same wrap-around path search as SetPlayerSitS, but over the M transforms.
            for (int i = selfSit; i < 4 && !isTarget; i++)
            {
                beziers.Add(UIGame14Root.GetInstance().GetPosByOffsetM(i));
                if (beziers[beziers.Count - 1].position == mPlayerPosition.position)
                {
                    isTarget = true;
                }
            }
            for (int i = 0; i < selfSit && !isTarget; i++)
            {
                beziers.Add(UIGame14Root.GetInstance().GetPosByOffsetM(i));
                if (beziers[beziers.Count - 1].position == mPlayerPosition.position)
                {
                    isTarget = true;
                }
            }

            if (beziers.Count > 1)
            {
                float time = PLAYER_MOVE_TIME / beziers.Count;
                Sequence sequence = DOTween.Sequence();
                // ClearPlayerState and PendUpdatePlayer kill this id to stop the walk.
                sequence.SetId("Move" + mCurPosition);
                CardNum.SetActive(false);
                winEffect.SetActive(false);
                if (beziers.Count > 2)
                {
                    for (int i = 1; i < beziers.Count; i++)
                    {
                        bool last = i == beziers.Count - 1;
                        // The OnComplete assigned on the last pass is the one kept on the
                        // sequence, and it runs after every leg.
                        sequence.Append(this.transform.DOMove(beziers[i].position, time).SetEase(Ease.Linear))
                            .OnComplete(delegate
                            {
                                if (last)
                                {
                                    seatParent.SetActive(true);
                                    if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                                    {
                                        // For three or more legs, the local player's head tween
                                        // uses the per-leg time. For example, 1/3 s on a
                                        // three-entry path.
                                        HeadDoAnimation(time);
                                    }
                                    else
                                    {
                                        CardNum.SetActive(isGaming);
                                    }
                                }
                                sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                            });
                    }
                }
                else
                {
                    sequence.Append(this.transform.DOMove(beziers[1].position, time).SetEase(Ease.Linear))
                 .OnComplete(delegate
                 {
                     seatParent.SetActive(true);
                     if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                     {
                         // Two-entry path: the head tween uses the full 0.5 s leg time, not the
                         // shortened value that SetPlayerSitS uses.
                         HeadDoAnimation(time);
                     }
                     else
                     {
                         CardNum.SetActive(isGaming);
                     }
                     sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                 });
                }
            }
            else
            {
                seatParent.SetActive(true);
                if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                {
                    // Already at the target: a 1 s head tween for the local player.
                    HeadDoAnimation(1f);
                }
                else
                {
                    CardNum.SetActive(isGaming);
                }
                sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
            }

            beziers.Clear();
            beziers = null;
            // selfSit is reset synchronously, as in the other walk methods.
            selfSit = mySelfSit;
        }

        /// <summary>
        /// 头像沿座位移动到自己的位置
        /// </summary>
        public void MovePlayerSitM()
        {
            // Same body as MovePlayerSit: the M transforms, the "Move" id, and HeadDoAnimation at
            // the end.
            if (selfSit < 0)
            {
                return;
            }
            List<Transform> beziers = new List<Transform>();
            bool isTarget = false;
            sitTableNum.transform.parent.gameObject.SetActive(false);
            // Wrap-around path search over the GetPosByOffsetM seats, stopping at mPlayerPosition.
            for (int i = selfSit; i < 4 && !isTarget; i++)
            {
                beziers.Add(UIGame14Root.GetInstance().GetPosByOffsetM(i));
                if (beziers[beziers.Count - 1].position == mPlayerPosition.position)
                {
                    isTarget = true;
                }
            }
            for (int i = 0; i < selfSit && !isTarget; i++)
            {
                beziers.Add(UIGame14Root.GetInstance().GetPosByOffsetM(i));
                if (beziers[beziers.Count - 1].position == mPlayerPosition.position)
                {
                    isTarget = true;
                }
            }

            if (beziers.Count > 1)
            {
                // With four entries, for example when no seat matched, each leg lasts 0.25 s.
                float time = PLAYER_MOVE_TIME / beziers.Count;
                Sequence sequence = DOTween.Sequence();
                sequence.SetId("Move" + mCurPosition);
                CardNum.SetActive(false);
                winEffect.SetActive(false);
                if (beziers.Count > 2)
                {
                    for (int i = 1; i < beziers.Count; i++)
                    {
                        bool last = i == beziers.Count - 1;
                        // Only the final OnComplete assignment on the sequence stays, and it runs
                        // after the whole walk.
                        sequence.Append(this.transform.DOMove(beziers[i].position, time).SetEase(Ease.Linear))
                            .OnComplete(delegate
                            {
                                if (last)
                                {
                                    seatParent.SetActive(true);
                                    if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                                    {
                                        HeadDoAnimation(time);
                                    }
                                    else
                                    {
                                        CardNum.SetActive(isGaming);
                                    }
                                }
                                sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                            });
                    }
                }
                else
                {
                    sequence.Append(this.transform.DOMove(beziers[1].position, time).SetEase(Ease.Linear))
                 .OnComplete(delegate
                 {
                     seatParent.SetActive(true);
                     if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                     {
                         HeadDoAnimation(time);
                     }
                     else
                     {
                         CardNum.SetActive(isGaming);
                     }
                     sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
                 });
                }
            }
            else
            {
                // Path of one entry: no tween, final state applied now.
                seatParent.SetActive(true);
                if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
                {
                    HeadDoAnimation(1f);
                }
                else
                {
                    CardNum.SetActive(isGaming);
                }
                sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
            }

            beziers.Clear();
            beziers = null;
            // Home seat restored for the next call.
            selfSit = mySelfSit;
        }

        /// <summary>
        /// 发牌显示
        /// </summary>
        /// <param name="isMy">If set to <c>true</c> is my.</param>
        public void DealPus(bool isMy)
        {
            // Deals one face-down card. The next cardNormal child is shown and tweened in 0.5 s to
            // Endpoint for the local player or EndpointS otherwise. cardNormal needs more than
            // dealCardNum children, or GetChild fails.
            cardNormal.GetChild(dealCardNum).gameObject.SetActive(true);
            cardNormal.GetChild(dealCardNum).DOLocalMove(isMy ? Endpoint : EndpointS, 0.5f);
            dealCardNum++;

            // The counter is shown only when the thirteenth card is dealt. Before that, CardNum
            // keeps whatever visibility it had.
            if (dealCardNum == 13)
            {
                SetShowCardNum(dealCardNum);
            }



        }

        /// <summary>
        /// 玩家清除自己数据　
        /// </summary>
        public void PendPlayerClear()
        {
            // Empties the seat after someone leaves. The head and seat block are hidden, the sit
            // button is shown to watchers, the number block is shown, and mHead goes back to "0".
            // The name and id are kept.
            isHavePop = false;
            head.gameObject.SetActive(false);
            seatParent.SetActive(false);
            if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                sit.gameObject.SetActive(true);
            }
            winEffect.SetActive(false);
            sitTableNum.transform.parent.gameObject.SetActive(true);
            mHead = "0";
        }

        /// <summary>
        /// Same body as PendPlayerClear.
        /// </summary>
        public void OnInitPendPlayer()
        {
            isHavePop = false;
            head.gameObject.SetActive(false);
            seatParent.SetActive(false);
            if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                sit.gameObject.SetActive(true);
            }
            winEffect.SetActive(false);
            sitTableNum.transform.parent.gameObject.SetActive(true);
            mHead = "0";
        }


        /// <summary>
        /// Same as DealPus: one card per call, with the counter shown at 13.
        /// </summary>
        public void DealPusM(bool isMy)
        {
            cardNormal.GetChild(dealCardNum).gameObject.SetActive(true);
            cardNormal.GetChild(dealCardNum).DOLocalMove(isMy ? Endpoint : EndpointS, 0.5f);
            dealCardNum++;

            if (dealCardNum == 13)
            {
                SetShowCardNum(dealCardNum);
            }
        }

        /// <summary>
        /// Sets the player state.
        /// </summary>
        /// <param name="playerState">Player state.</param>
        public void SetPlayerState(Big2Proto.ChairStatus playerState)
        {

            // Applies a server seat snapshot. playCardList is read first, so it must not be null
            // even when isPlaying is false.
            int cardCount = playerState.playCardList.Length;
            if (playerState.isPlaying)
            {
                // playerAction 0 only logs, so no cards or pass marker are drawn for that state.
                // Any other action shows the played cards, or shows the pass marker when the list
                // is empty.
                if (playerState.playerAction == 0)
                {//这个状态显示的不准确　不排除此坑　
                    Debug.Log("等待出牌");
                }
                else
                {
                    if (cardCount > 0)
                    {
                        SetPlayerPus(true, playerState.playCardList);
                    }
                    else
                    {   //显示不出牌
                        SetPlayerPus(false, null);
                        SetPassPic(true);
                    }
                }
                //更新纸牌数量
                SetShowCardNum(playerState.cardCount);

            }

            // Set on every call, including when the seat is not playing, and later read when walk
            // animations end.
            isGaming = playerState.isPlaying;

        }

        /// <summary>
        /// Sets the player state.
        /// </summary>
        /// <param name="playerState">Player state.</param>
        public void OnSetPlayerState(Big2Proto.ChairStatus playerState)
        {

            // Same snapshot handling as SetPlayerState: the card list must be non-null, action 0
            // only logs, an empty list shows pass, and isGaming follows isPlaying.
            int cardCount = playerState.playCardList.Length;
            if (playerState.isPlaying)
            {
                if (playerState.playerAction == 0)
                {
                    Debug.Log("等待出牌");
                }
                else
                {
                    if (cardCount > 0)
                    {
                        SetPlayerPus(true, playerState.playCardList);
                    }
                    else
                    {   //显示不出牌
                        SetPlayerPus(false, null);
                        SetPassPic(true);
                    }
                }
                //更新纸牌数量
                SetShowCardNum(playerState.cardCount);

            }

            isGaming = playerState.isPlaying;

        }

        //下注从新设置以及　收到下注消息刷新
        /// <summary>
        /// Ons the freirchange bet.
        /// </summary>
        public void CurBetMiss(int beginBet, int endBet)
        {
            // Shows the raw result and stores the post-round chips in the profile copy. A negative
            // beginBet gets Arrows[1]. Zero or positive gets Arrows[0] and the win glow. ShowBet
            // then redraws the text with separators after 0.1 s.
            myBet.text = beginBet.ToString();//不显示的时候为负数
            mRoomMember.jetton = endBet;//输赢完之后的筹码
            if (beginBet < 0)
            {
                Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];

            }
            else
            {
                Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];
                SetWinEffect(true);
            }
            // mCurMoney is passed as the starting amount that the root animates from toward
            // endBet.
            StartCoroutine(ShowBet(true, beginBet, endBet, mCurMoney));
        }

        /// <summary>
        /// Sets the player.
        /// </summary>
        /// <param name="num">Number.</param>
        /// <param name="offset">Table offset.</param>
        public void SetPlayer(int num = -1, int offset = -1)
        {
            // Also places the panel at mPlayerPosition when num is -1, so callers pass num -1 for
            // the fixed position and a seat number with its offset otherwise.
            seatParent.SetActive(false);
            mCurPosition = num;
            sitTableNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            sitNameNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            selfSit = offset;
            // This is the same as OnInitPlayer: -1 goes to mPlayerPosition, otherwise to the seat at
            // offset.
            this.transform.position = num == -1 ? mPlayerPosition.position : UIGame14Root.GetInstance().GetPosByOffset(offset).position;
            Debug.Log(num + "    " + offset);
        }
        /// <summary>
        /// Sets my state.
        /// </summary>
        /// <param name="num">Number.</param>
        public void SetMyState(int num)
        {
            // Sets the home seat. mySelfSit is assigned only here and in OnSetMyState, and every
            // walk and snap method restores selfSit from it.
            mCurPosition = num;
            selfSit = num;
            mySelfSit = num;
            sitTableNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[num + 1];
            sitNameNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[num + 1];
        }

        /// <summary>
        /// Sets my state.
        /// </summary>
        /// <param name="num">Number.</param>
        public void OnSetMyState(int num)
        {
            // Same as SetMyState.
            mCurPosition = num;
            selfSit = num;
            mySelfSit = num;
            sitTableNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[num + 1];
            sitNameNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[num + 1];
        }

        /// <summary>
        /// Sets the current position.
        /// </summary>
        /// <param name="num">Number.</param>
        public void SetCurPosition(int num = -1)
        {
            // Updates only the seat number and its sprites. The panel stays where it is, and
            // selfSit and mySelfSit are unchanged.
            mCurPosition = num;
            sitTableNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            sitNameNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
        }

        /// <summary>
        /// Sets the current position.
        /// </summary>
        /// <param name="num">Number.</param>
        public void OnSetCurPosition(int num = -1)
        {
            // Same as SetCurPosition.
            mCurPosition = num;
            sitTableNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            sitNameNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <returns>The ID.</returns>
        public string GetID()
        {
            // Empty until a member sits, and again after Clear.
            return mID;
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <returns>The ID.</returns>
        public string GetPlayerID()
        {
            return mID;
        }

        /// <summary>
        /// Sit-button handler. It reads the room's settings from the lobby and the account's coin
        /// balance, opens the buy-in panel with the small stake and this seat, and then notifies
        /// the server.
        /// </summary>
        private void SitOnDown()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body enterRoomRespond = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterInfo();
            ClientProto.FixRoomInfo fixRoomInfo = enterRoomRespond.roomInfo;
            // fixRoomPrivate is a JSON string inside the room info, and it has to be parsed to get
            // the stake.
            Big2Proto.FixRoomBig2Info bigFroomInfo = JsonUtility.FromJson<Big2Proto.FixRoomBig2Info>(fixRoomInfo.fixRoomPrivate);
            mCurMoney = LMMonoSingleton<LoginManager>.GetInstance().mAccountBaseInfo.coin;
            Debug.Log("当前我的钱为++++++++++++++" + mCurMoney);
            GameObject obj = UIManager.OpenUI(PrefabPath.Game14Panel, false);
            if (obj != null)
            {
                UIGame14BuyIn buyIn = obj.GetComponent<UIGame14BuyIn>();
                if (buyIn != null)
                {
                    // The buy-in panel gets the room id as a string and mCurPosition as the seat.
                    // The existing note says the server only accepts this position.
                    buyIn.OnInitInfo(mCurMoney, bigFroomInfo.smallStake, mRoomId.ToString(), mCurPosition, false);
                }
                //必须mCurPosition 别的Position后台没有
                ClientProto.CS_OPEN_INPUT_MONEY msg = new CS_OPEN_INPUT_MONEY
                {
                    cmd = 87,
                    gameid = "14",
                    sitNum = mCurPosition
                };
                string msgs = JsonUtility.ToJson(msg);
                // Sent only when the buy-in panel opened. If OpenUI returns null, nothing reaches
                // the server.
                ClientTcpSocket.SendMsgToServerRoom(msgs, false);
            }
        }

        /// <summary>
        /// 打开玩家信息界面
        /// </summary>
        private void SeatInfo()
        {
            // Plays the click sound and opens the profile panel with the stored mRoomMember copy.
            // That copy carries the chip value from sit-down or from the last CurBetMiss.
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(SoundName.Click);
            GameObject obj = UIManager.OpenUI(PrefabPath.Game14ProfilePanel, false);
            if (obj != null)
            {
                Game14ProfilePage profilePage = obj.GetComponent<Game14ProfilePage>();
                if (profilePage != null)
                {
                    profilePage.OnInitInfo(mRoomMember, 0);
                }
            }
        }

        /// <summary>
        /// Pends the update player.
        /// </summary>
        public void PendUpdatePlayer()
        {
            // Same body as ClearPlayerState. It stops the result coroutine and the "Move" walk,
            // snaps to the home seat through GetPosByOffsetM, and restores selfSit.
            StopAllCoroutines();
            DOTween.Kill("Move" + mCurPosition);//头像移动总时间
            if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum)
            {
                HeadDoAnimation(0f);
            }
            else
            {
                seatParent.SetActive(isGaming);
            }
            sitTableNum.transform.parent.gameObject.SetActive(!isHavePop);
            this.transform.position = UIGame14Root.GetInstance().GetPosByOffsetM(mySelfSit).position;
            selfSit = mySelfSit;
        }
        /// <summary>
        /// Sets the win effect.
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void SetWinEffect(bool vis)
        {
            // CurBetMiss turns it on for a zero or positive result, and the walk methods turn it
            // off while moving.
            winEffect.SetActive(vis);
        }

        /// <summary>
        /// 显示是庄家那个背景
        /// </summary>
        /// <param name="beginBet">Stand money.</param>
        /// <param name="endBet">Money.</param>
        /// <param name="name">Name.</param>
        /// <param name="headIndex">Head.</param>
        public void OnSetDealerPlayer(long beginBet, long endBet, string name, int headIndex = 0)
        {
            // Same drawing as OnSetPlayer(long, long, string, int): summary popup at y 35, arrow
            // picked from the sign of beginBet, and data block and name number shown.
            playerName.text = name;
            head.sprite = GameUtility.GetHeadSprite(headIndex);
            myBet.text = StringUtil.GetThousandSeperatorString(beginBet);//3249
            ImgCoin.transform.localPosition = new Vector3(0, 35, 0);
            ImgCoin.SetActive(true);
            coin.text = StringUtil.GetThousandSeperatorString(endBet);
            if (beginBet >= 0)
            {
                Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];

            }
            else
            {
                Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];
            }
            seatParent.SetActive(true);
            head.gameObject.SetActive(true);
            myDataOBj.SetActive(true);
            sitTableNum.gameObject.SetActive(false);
            sitNameNum.gameObject.SetActive(true);

        }
        /// <summary>
        /// 准备赢光效隐藏
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void OnSetWinEffect(bool vis)
        {
            winEffect.SetActive(vis);
        }

        /// <summary>
        /// Sets the player pass.
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        public void OnSetPlayerPass(bool vis)
        {
            // Hides the played-card slots and shows or hides the data block, without showing the
            // pass marker.
            SetPlayerPus(false, null);
            myDataOBj.SetActive(vis);
        }
        /// <summary>
        /// 这个是针对设置等待　（其中有些动态设置不需要这样的去操作）
        /// 是默认显示设置（之前更新方式　这个情况已经足矣）
        /// </summary>
        /// <param name="isPending">If set to <c>true</c> is pending.</param>
        public void PendSetWaitImg(bool isPending)
        {
            // Same effect as PlayerSitting: a pending seat shows the wait overlay and is not
            // counted in the hand.
            SetWaitImg(isPending);
            isGaming = !isPending;
        }
        /// <summary>
        /// Sets the wait image.
        /// </summary>
        /// <param name="isPending">If set to <c>true</c> is pending.</param>
        public void SetWaitImg(bool isPending)
        {
            // The overlay and the head's "ImgMask" child are toggled together, so the head needs a
            // child by that name.
            waitImg.SetActive(isPending);
            head.transform.Find("ImgMask").gameObject.SetActive(isPending);
        }

        /// <summary>
        /// Sets the wait image.
        /// </summary>
        /// <param name="isPending">If set to <c>true</c> is pending.</param>
        public void OnSetWaitImg(bool isPending)
        {
            // Same as SetWaitImg, but it leaves isGaming alone.
            waitImg.SetActive(isPending);
            head.transform.Find("ImgMask").gameObject.SetActive(isPending);
        }

        /// <summary>
        /// Sets the show card number.
        /// </summary>
        /// <param name="num">Card num.</param>
        public void SetShowCardNum(int num)
        {
            // Shows the remaining-card count with digit sprites. For 10 or more, the two-digit
            // object is used: 13 shows numImg[3] on the object itself and numImg[1] on its "Card"
            // child. Below 10, one digit numImg[num] is shown, except that a count of 1 uses
            // numImg[10].
            myCardNum = num;
            CardNum.SetActive(true);
            if (num >= 10)
            {
                singleCard.SetActive(false);
                doubleCard.SetActive(true);
                doubleCard.GetComponent<Image>().sprite = numImg[num % 10];
                doubleCard.transform.Find("Card").GetComponent<Image>().sprite = numImg[1];

            }
            else
            {
                singleCard.SetActive(true);
                doubleCard.SetActive(false);
                // Below 10, num % 10 is just num, so this branch is taken only for a count of
                // exactly one.
                if (num % 10 == 1)
                {
                    singleCard.GetComponent<Image>().sprite = numImg[10];
                }
                else
                {
                    singleCard.GetComponent<Image>().sprite = numImg[num % 10];
                }

            }
        }

        /// <summary>
        /// Gets the head.
        /// </summary>
        /// <returns>The head.</returns>
        public string GetHead()
        {
            // Returns the member's icon id, or "0" when the seat is empty or after
            // PendPlayerClear.
            return mHead;
        }

        /// <summary>
        /// Gets the head.
        /// </summary>
        /// <returns>The head.</returns>
        public string GetHeadIcon()
        {
            // Same value as GetHead.
            return mHead;
        }
        /// <summary>
        /// Ons the set player talk.
        /// </summary>
        /// <param name="isShow">If set to <c>true</c> is show.</param>
        /// <param name="talkSession">Talk session.</param>
        /// <param name="expressions">Expressions.</param>
        public void OnSetPlayerTalk(bool isShow, string talkSession, Sprite[] expressions)
        {
            // Same as SetTalkVisible.
            mTalk.ZPlayerTalk(isShow, talkSession, expressions);

        }
        /// <summary>
        /// Ons the cards visible.
        /// </summary>
        /// <param name="vis">If set to <c>true</c> vis.</param>
        /// <param name="cardList">Card list.</param>
        public void OnCardVisible(bool vis, int[] cardList)
        {
            // Same logic as SetPlayerPus: with a list, sprites and visibility for the first Length
            // slots; with null, visibility for all five.
            if (cardList != null)
            {
                for (int i = 0; i < cardList.Length; i++)
                {
                    fiveCard.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetSpriteByCardId(cardList[i]);
                    fiveCard.transform.GetChild(i).gameObject.SetActive(vis);
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    fiveCard.transform.GetChild(i).gameObject.SetActive(vis);
                }
            }

        }

        /// <summary>
        /// Same body as mOnInitPlayer. It throws if member.icon is not an integer string, and it
        /// does not read sitDown.
        /// </summary>
        public void OnBaseInitPlayer(RoomMember member, bool myself, SC_CMD_ROOM_SITDOWN_body sitDown = null)
        {
            playerName.text = member.name;
            Debug.LogError("Player:" + this.gameObject.name);
            head.gameObject.SetActive(true);
            mHead = member.icon;
            head.sprite = GameUtility.GetHeadSprite(int.Parse(member.icon));
            sit.gameObject.SetActive(false);
            seatParent.SetActive(true);
            isHavePop = true;

            mID = member.id;
            mName = member.name;

            mRoomMember.name = member.name;
            mRoomMember.icon = member.icon;
            mRoomMember.jetton = member.jetton;

            mCurMoney = member.jetton;
            coin.text = StringUtil.GetThousandSeperatorString(member.jetton);
            OnSetPlayerSit(true);

            sitTableNum.transform.parent.gameObject.SetActive(false);
            PlayerSitting(myself);
        }

        /// <summary>
        /// Ons the set player.
        /// </summary>
        /// <param name="state">State.</param>
        public void OnSetPlayer(enPlayerMode state)
        {
            // Stores the mode and refreshes the sit button. It is visible only while watching with
            // no one seated here.
            mMode = state;
            if (mMode == enPlayerMode.enPlayerMode_Watch && !isHavePop)
            {
                sit.gameObject.SetActive(true);
            }
            else
            {
                sit.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sets the player mode.
        /// </summary>
        /// <param name="state">State.</param>
        public void SetPlayerMode(enPlayerMode state)
        {
            // Same as OnSetPlayer(enPlayerMode).
            mMode = state;
            if (mMode == enPlayerMode.enPlayerMode_Watch && !isHavePop)
            {
                sit.gameObject.SetActive(true);
            }
            else
            {
                sit.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 在玩家坐下之后设置等待状态
        /// </summary>
        /// <param name="isSelf">If set to <c>true</c> is self.</param>
        public void PlayerSitting(bool isSelf)
        {
            // The local player sits down in a waiting state and is not counted as in the hand
            // until PendSetWaitImg(false). Other seated players are counted at once.
            SetWaitImg(isSelf);
            isGaming = !isSelf;
        }

        /// <summary>
        /// Runs after HeadDoAnimation completes. It pins the panel at headRecive, then gives the
        /// root the account info and the room's parsed gameStatus so it can refill the local
        /// player's data.
        /// </summary>
        private void ReciveHead()
        {
            ClientProto.AccountBaseInfo aBaseInfo = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo();
            ClientProto.SC_CMD_ROOM_ENTER_body enterRoomRespond = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterInfo();
            ClientProto.FixRoomInfo fixRoomInfo = enterRoomRespond.roomInfo;
            // Parsed again on each call, so changes to the room's private settings are seen every
            // time.
            Big2Proto.FixRoomBig2Info bigFroomInfo = JsonUtility.FromJson<Big2Proto.FixRoomBig2Info>(fixRoomInfo.fixRoomPrivate);
            this.transform.GetComponent<RectTransform>().anchoredPosition = headRecive;
            UIGame14Root.GetInstance().PlayerDataRecive(aBaseInfo, bigFroomInfo.gameStatus);
        }

        /// <summary>
        /// Ons the set show card num.
        /// </summary>
        /// <param name="num">Card num.</param>
        public void OnSetShowCardNum(int num)
        {
            // Same counter logic as SetShowCardNum: two digit sprites for 10 or more, and
            // numImg[10] for a count of one.
            myCardNum = num;
            CardNum.SetActive(true);
            if (num >= 10)
            {
                singleCard.SetActive(false);
                doubleCard.SetActive(true);
                doubleCard.GetComponent<Image>().sprite = numImg[num % 10];
                doubleCard.transform.Find("Card").GetComponent<Image>().sprite = numImg[1];

            }
            else
            {
                singleCard.SetActive(true);
                doubleCard.SetActive(false);
                if (num % 10 == 1)
                {
                    singleCard.GetComponent<Image>().sprite = numImg[10];
                }
                else
                {
                    singleCard.GetComponent<Image>().sprite = numImg[num % 10];
                }

            }
        }
        /// <summary>
        /// Sets the player.
        /// </summary>
        /// <param name="num">Number.</param>
        /// <param name="offset">Table offset.</param>
        public void SetPlayerM(int num = -1, int offset = -1)
        {
            // Like SetPlayer(int, int), but the seat transform comes from GetPosByOffsetM. num -1
            // still uses mPlayerPosition.
            seatParent.SetActive(false);
            mCurPosition = num;
            sitTableNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            sitNameNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            selfSit = offset;
            this.transform.position = num == -1 ? mPlayerPosition.position : UIGame14Root.GetInstance().GetPosByOffsetM(offset).position;
            Debug.Log(num + "    " + offset);
        }

        /// <summary>
        /// Sets the player.
        /// </summary>
        /// <param name="num">Number.</param>
        /// <param name="offset">Table offset.</param>
        public void OnSetPlayerM(int num = -1, int offset = -1)
        {
            // Same as SetPlayerM.
            seatParent.SetActive(false);
            mCurPosition = num;
            sitTableNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            sitNameNum.GetComponent<Image>().sprite = UIGame14Root.GetInstance().SitNum[mCurPosition + 1];
            selfSit = offset;
            this.transform.position = num == -1 ? mPlayerPosition.position : UIGame14Root.GetInstance().GetPosByOffsetM(offset).position;
            Debug.Log(num + "    " + offset);
        }
        /// <summary>
        /// Ons the set player ball.
        /// </summary>
        /// <param name="beginBet">Stand money.</param>
        /// <param name="endBet">Money.</param>
        public void OnSetPlayerBall(int beginBet, int endBet)
        {
            // Same as CurBetMiss: raw text, jetton stored, arrow and win glow from the sign, then
            // the ShowBet animation.
            myBet.text = beginBet.ToString();//不显示的时候为负数
            mRoomMember.jetton = endBet;//输赢完之后的筹码
            if (beginBet < 0)
            {
                Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];

            }
            else
            {
                Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];
                SetWinEffect(true);
            }
            // ShowBet waits 0.1 s, so a reset within that time cancels the popup.
            StartCoroutine(ShowBet(true, beginBet, endBet, mCurMoney));
        }

        //玩家出牌
        public void PlayerPutCardList(int[] cardList, int cardNum)
        {
            // Same as OnPlayerPutCardList. A null list only records the count. Offset 1 fills
            // slots from the right, the row tweens in on z, and the counter is refreshed.
            myCardNum = cardNum;
            if (cardList == null)
            {
                return;
            }
            // For example, two cards at offset 1 go to children 4 and 3. At any other offset they
            // go to children 0 and 1.
            if (selfSit == 1)
            {
                for (int i = 4; i >= 5 - cardList.Length; i--)
                {
                    fiveCard.transform.GetChild(i).gameObject.SetActive(true);
                }
                for (int i = 0; i < cardList.Length; i++)
                {
                    Debug.Log("玩家出的牌：" + cardList[i]);
                    fiveCard.transform.GetChild(4 - i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetSpriteByCardId(cardList[i]);
                }
            }
            else
            {
                for (int i = 0; i < cardList.Length; i++)
                {
                    fiveCard.transform.GetChild(i).gameObject.SetActive(true);
                }
                for (int i = 0; i < cardList.Length; i++)
                {
                    Debug.Log("玩家出的牌：" + cardList[i]);
                    fiveCard.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetSpriteByCardId(cardList[i]);
                }
            }

            // The row starts at z -300 and moves to 0 in 0.1 s, and only then does the root's
            // PlayerDataRst run.
            fiveCard.transform.localPosition = new Vector3(fiveCard.transform.localPosition.x, fiveCard.transform.localPosition.y, -300);
            fiveCard.transform.DOLocalMoveZ(0, 0.1f).OnComplete(delegate
            {
                UIGame14Root.GetInstance().PlayerDataRst();
            });
            // Uses the count passed in, which is the cards still held, so the display matches the
            // server rather than the cards shown.
            SetShowCardNum(myCardNum);
        }
    }
}
