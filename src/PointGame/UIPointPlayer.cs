/*
 * Drives one seat of the point-game table: it holds the seat's identity, room and running bet
 * total, and shows either a player view or an empty-seat prompt. Two serialized player views can
 * be wired, one for the Game mode and one for the Watch mode, and most public methods forward to
 * whichever matches mMode, doing nothing or returning a default when that view is missing.
 * EnterRoom, LeaveRoom and SetHistoryInfo switch the seat between its occupied root and its invite
 * or sit-down roots. SetMode should run before EnterRoom, because it clears identity and the mode
 * picks which view and which empty-seat prompt is used. Bets accumulate in mTurnAllChip through
 * UpdatePlayerStakeAndStatue until ResetTurnChip, SetTurnChip or Clear.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    /// <summary>
    /// 德州玩家
    /// </summary>
    public class UIPointPlayer : MonoBehaviour
    {
        /// <summary>
        /// 玩家自己view
        /// </summary>
        [SerializeField] private UIPointPlayerPoker mUIGame4PlayerPokerGame;

        /// <summary>
        /// 观战玩家view
        /// </summary>
        [SerializeField] private UIPointPlayerPoker mUIGame4PlayerPokerWatch;

        /// <summary>
        /// Root that is shown while the seat holds a player; EnterRoom, SetHistoryInfo and
        /// LeaveRoom toggle it against the two empty-seat roots below.
        /// </summary>
        [SerializeField] private GameObject mPokerRootObj; //玩家有数据的时候

        /// <summary>
        /// Empty-seat prompt used in the Game mode; EnterRoom with a null member and LeaveRoom show
        /// this one when mMode is Game.
        /// </summary>
        [SerializeField] private GameObject mInviteRootObj; //没有玩家的时候
        /// <summary>
        /// Empty-seat prompt used in the Watch mode; it is shown through ObserveUpdateSitDown
        /// rather than directly, so the button state is refreshed at the same time.
        /// </summary>
        [SerializeField] private GameObject mSitdownRootObj; //没有玩家的时候
        /// <summary>
        /// Click handler is attached in OnEnable and detached in OnDisable, so the listener count
        /// stays at one however often the seat is toggled.
        /// </summary>
        [SerializeField] private Button mInviteButton; //没有玩家的时候
        /// <summary>
        /// Wired to OnSitDownButtonClick in OnEnable; ObserveUpdateSitDown sets its enabled flag.
        /// </summary>
        [SerializeField] private Button mSitdownButton; //没有玩家的时候

        /// <summary>
        /// 玩家说话
        /// </summary>
        [SerializeField] private UIPointTalk mTalk;

        /// <summary>
        /// 玩家开局筹码
        /// </summary>
        [SerializeField] private UIPointPlayerChip mPlayerStartUpChip;


        /// <summary>
        /// 玩家模式 
        /// </summary>
        [SerializeField] private enPlayerMode mMode;

        /// <summary>
        /// 房间id
        /// </summary>
        private string mRoomID;

        /// <summary>
        /// 玩家id
        /// </summary>
        private string mID = string.Empty;

        /// <summary>
        /// 玩家名字
        /// </summary>
        private string mName = string.Empty;

        /// <summary>
        /// 玩家座位号
        /// </summary>
        private int mChairID = -1;

        /// <summary>
        /// 当前房间人数
        /// </summary>
        private int mCurRoomCount = -1;

        /// <summary>
        /// 当前第几个玩家位置
        /// </summary>
        private int mCurPosition = -1;


        /// <summary>
        /// 当局下注总额
        /// </summary>
        private long mTurnAllChip;

        /// <summary>
        /// 玩家下注状态
        /// </summary>
        private int mBetState;

        /// <summary>
        /// 玩家是否在游戏中
        /// </summary>
        [SerializeField] private bool mIsPlaying;

        /// <summary>
        /// 玩家是否已经弃牌
        /// </summary>
        [SerializeField] private bool isPlayerFold;

        /// <summary>
        /// 5人玩法 玩家位置点
        /// </summary>
        [SerializeField] private Transform playerFivePosition;

        /// <summary>
        /// 7人玩法 玩家位置点
        /// </summary>
        [SerializeField] private Transform playerSevenPosition;

        /// <summary>
        /// 玩家位置移动时间
        /// </summary>
        private float PLAYER_MOVE_TIME = 0.5f;

        /// <summary>
        /// Handle of a seat-move coroutine; ResetPlayer stops it when it is set and OnDestroy drops
        /// the reference.
        /// </summary>
        private Coroutine mPlayerMoveCor;

        /// <summary>
        /// 玩家发送手牌
        /// </summary>
        /// <param name="holeCards"></param>
        /// <param name="bigShowCards"></param>
        public void PlayerSendCardRes(DominoProto.CmpPlayer holeCards, int[] bigShowCards)
        {
            // Only the view matching the current mode receives the cards; in any other mode, or
            // with that view unassigned, the call has no effect.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                //如果是玩家 在Game游戏view
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetHandCardData(holeCards, bigShowCards);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetHandCardData(holeCards, bigShowCards);
                }
            }
        }


        /// <summary>
        /// 玩家是否已经弃牌
        /// </summary>
        public bool IsPlayerFold
        {
            // Set true by ShowFold and MarkFold and false by EnterRoom for a Game-mode player.
            get { return isPlayerFold; }
            set { isPlayerFold = value; }
        }

        /// <summary>
        /// 发牌结束
        /// </summary>
        public void SendCardsEnd()
        {
        }

        /// <summary>
        /// 开局 玩家状态更新
        /// </summary>
        /// <param name="value"></param>
        public void OnStart(UIPointPlayerChip.enChipState value)
        {
            // A zero turn total means nothing is on the table for this seat, so the start-up chip
            // call is skipped.
            if (mTurnAllChip != 0)
                //显示身上的开局筹码 / 自己下注
            {
                Shangzhu(value, true);
            }
        }

        /// <summary>
        /// 获取玩家名字
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return mName;
        }

        /// <summary>
        /// 获取玩家id
        /// </summary>
        /// <returns></returns>
        public string GetID()
        {
            return mID;
        }

        /// <summary>
        /// 显示玩家牌型
        /// </summary>
        /// <param name="cardType"></param>
        /// <param name="cardValue"></param>
        public void SetCardType(int cardType, int cardValue)
        {
            // Same mode dispatch as the other forwarding methods: the Game view in Game mode, the
            // Watch view in Watch mode.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetCardType(cardType, cardValue);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetCardType(cardType, cardValue);
                }
            }
        }

        /// <summary>
        /// 更新玩家金币
        /// </summary>
        /// <param name="coin"></param>
        public void UpdateCoin(long coin)
        {
            // The coin value is passed on with true as the second argument for both views.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.UpdateCoin(coin, true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.UpdateCoin(coin, true);
                }
            }
        }

        /// <summary>
        /// 显示历史记录里的玩家信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        public void SetHistoryInfo(DominoProto.hisMemberInfo info, bool b, bool c = true)
        {
            // The history display always uses the Game view whatever mMode holds; the Watch view
            // is hidden first so that, if both fields reference the same component, the following
            // SetActive(true) leaves it visible.
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }

            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }

            // bIsSet decides between an occupied seat, showing the history data, and an empty one,
            // showing the invite root and clearing the view's history.
            if (info.bIsSet)
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }

                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }

                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }

                // No null check here, so this branch needs mUIGame4PlayerPokerGame assigned.
                mUIGame4PlayerPokerGame.SetHistoryInfo(info, b, c);
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }

                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }

                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }

                mUIGame4PlayerPokerGame.ClearHistoryInfo();
            }
        }

        /// <summary>
        /// 设置玩家模式
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="active"></param>
        public void SetMode(enPlayerMode mode, bool active)
        {
            // Clear runs before the mode changes, so id, name, turn total and the playing flag are
            // reset, while chair, room, bet state and fold flag are kept.
            Clear();
            mMode = mode;
            // Deactivating the object also runs OnDisable, which detaches the button listeners
            // until it is enabled again.
            gameObject.SetActive(active);
        }

        /// <summary>
        /// 邀请好友
        /// </summary>
        private void OnInviteFriendClick()
        {
            // Only plays the click sound and logs; no other action is taken here.
            SoundManager.GetInstance().PlaySound(LocManager.GetInstance().GetAudioClip(LocManager_DataProto.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }

        /// <summary>
        /// 设置玩家是否在游戏中 
        /// 1.玩家A加注到10
        /// 2.玩家B弃牌
        /// 3.玩家C跟到10之后 弹出全下按钮
        /// </summary>
        public void SetPlayerIsPlaying(long a, bool isShowAllInBtn = false)
        {
            // The stored mIsPlaying flag is passed along with the caller's amount, so SetIsPlaying
            // should run first when the playing state changes.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerHandCard(a, mIsPlaying, isShowAllInBtn);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerHandCard(a, mIsPlaying, isShowAllInBtn);
                }
            }
        }

        /// <summary>
        /// 玩家进入房间
        /// </summary>
        /// <param name="value"></param>
        /// <param name="ChairID"></param>
        public void EnterRoom(ClientProto.RoomMember value, int ChairID, string roomId)
        {
            // Chair and room are stored before ResetPlayer because the reset does not touch them
            // and OnSitDownButtonClick later reads both.
            mChairID = ChairID;
            mRoomID = roomId;
            // Stops win animations and any seat-move coroutine and resets both views' state before
            // the new member data is applied.
            ResetPlayer();

            // A null member means the seat is empty; otherwise id and name are cached for GetID
            // and GetName.
            if (value != null)
            {
                mID = value.id;
                mName = value.name;

                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }


                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }

                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }


                //自己玩家
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    // The other view is hidden before this one is shown, so when both fields point
                    // to the same component it ends up active.
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }

                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.SetPlayerInfo(value);
                        
                        // A newly seated Game-mode player starts unfolded; the Watch branch leaves
                        // the flag as it was.
                        IsPlayerFold = false;
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }

                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.SetPlayerInfo(value);
                    }
                }
            }
            else
            {
                // Empty seat: both player views and the occupied root are hidden, then the mode
                // chooses which prompt appears.
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }

                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }

                // Game mode offers an invite on an empty seat, Watch mode offers a sit-down.
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }


                    if (mSitdownRootObj != null)
                    {
                        mSitdownRootObj.gameObject.SetActive(false);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(false);
                    }


                    //坐下
                    if (mSitdownRootObj != null)
                    {
                        // Shows the sit-down root and refreshes its button rather than only
                        // activating the root.
                        ObserveUpdateSitDown();
                    }
                }
            }
        }


        /// <summary>
        /// 发字牌
        /// </summary>
        public void UpdatePlayersHoleCard(long userCoin, long stakeCoin, long stakeCoinMin)
        {
        }


        /// <summary>
        /// 游戏开始时 将玩家状态 设置为空闲状态
        /// </summary>
        public void OnStart()
        {
            // 0 is the idle bet state; other values come from the enPlayerBetState cast in
            // UpdatePlayerStakeAndStatue or from SetBetState.
            mBetState = 0;
        }

        public Transform GetChipContainerPos()
        {
            // Returns null when the mode has no matching view, so callers must check before
            // animating chips toward it.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetChipContainerPos();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetChipContainerPos();
                }
            }

            return null;
        }


        /// <summary>
        /// 获取座位号
        /// </summary>
        public int ChairID
        {
            // Stays -1 until EnterRoom assigns a chair.
            get { return mChairID; }
        }


        /// <summary>
        /// 获取玩家是否在游戏中
        /// </summary>
        /// <returns></returns>
        public bool IsPlaying()
        {
            return mIsPlaying;
        }

        /// <summary>
        /// 设置玩家是否在游戏中
        /// </summary>
        /// <param name="isPlaying"></param>
        public void SetIsPlaying(bool isPlaying)
        {
            mIsPlaying = isPlaying;
        }

        /// <summary>
        /// 玩家是否显示并且在游戏中
        /// </summary>
        /// <returns></returns>
        public bool IsActivePlaying()
        {
            bool isActivePlaying = false;
            // Uses activeSelf, so a seat whose own object is active still counts even if a parent
            // is inactive.
            if (gameObject.activeSelf && mIsPlaying)
            {
                isActivePlaying = true;
            }

            return isActivePlaying;
        }

        /// <summary>
        /// 每局结束  把押注归0
        /// </summary>
        public void ResetTurnChip()
        {
            // Only the turn total is cleared; the bet state and playing flag are left unchanged.
            mTurnAllChip = 0;
        }

        /// <summary>
        /// 获取当局下注总额
        /// </summary>
        /// <returns></returns>
        public long GetTurnChip()
        {
            return mTurnAllChip;
        }

        /// <summary>
        /// 玩家座位聊天说话
        /// </summary>
        /// <param name="_isMy"></param>
        /// <param name="text"></param>
        /// <param name="SpritesArray"></param>
        public void SetChatBubbleText(bool _isMy, string text, Sprite[] SpritesArray)
        {
            // Forwards straight to the talk component; no mode check is made, so mTalk must be
            // assigned.
            mTalk.Talk(_isMy, text, SpritesArray);
        }

        /// <summary>
        /// 玩家上注  下一级状态
        /// </summary>
        /// <param name="strStakeStatue"></param>
        /// <param name="mStakeCoinAdd"></param>
        /// <param name="isHandInit"></param>
        public void UpdatePlayerStakeAndStatue(enPlayerBetState strStakeStatue, long mStakeCoinAdd,
            bool isHandInit = false)
        {
            // The stake is added to a running total and the view receives the total, not the
            // increment; for example a 20 bet followed by a 40 raise shows 60.
            mTurnAllChip += mStakeCoinAdd;
            // The enum is stored as its int value, which GetBetState returns and SetBetState can
            // overwrite.
            mBetState = (int)strStakeStatue;
            
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.UpdatePlayPokerPlayerInfo(strStakeStatue, mTurnAllChip,
                        isHandInit);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.UpdatePlayPokerPlayerInfo(strStakeStatue, mTurnAllChip,
                        isHandInit);
                }
            }
        }

        /// <summary>
        /// 设置玩家下注状态
        /// </summary>
        /// <param name="betState"></param>
        public void SetBetState(int betState)
        {
            mBetState = betState;
        }

        /// <summary>
        /// 获取玩家下注状态
        /// </summary>
        /// <returns></returns>
        public int GetBetState()
        {
            return mBetState;
        }

        /// <summary>
        /// 获取玩家金币
        /// </summary>
        /// <returns></returns>
        public long GetCoin()
        {
            // Reads the coin from the active mode's view, not from local state; 0 is returned when
            // no matching view exists, which is indistinguishable from an empty balance.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetCoin();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetCoin();
                }
            }

            return 0;
        }

        /// <summary>
        /// 筹码飞向目标
        /// </summary>
        /// <param name="isMove"></param>
        /// <param name="target"></param>
        /// <param name="isAnimation"></param>
        /// <returns></returns>
        public Tween MoveChips(bool isMove, Transform target, bool isAnimation = false)
        {
            // Moving returns the mode's tween so callers can chain or await it; the non-move
            // branch resets both views and always returns null.
            if (isMove)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.MoveChips(true, target, isAnimation);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.MoveChips(true, target, isAnimation);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    // Both views are reset because either may have been used earlier; with the
                    // same component in both fields it is reset twice.
                    mUIGame4PlayerPokerGame.MoveChips(false, null, false);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.MoveChips(false, null, false);
                }
            }

            return null;
        }

        /// <summary>
        /// 播放赢牌动画
        /// </summary>
        public void PlayWinCardAnim()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayWinCardAnim();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayWinCardAnim();
                }
            }
        }

        /// <summary>
        /// 刷新手牌
        /// </summary>
        public void RefreshHandCard()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.RefreshHandCard();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.RefreshHandCard();
                }
            }
        }

        /// <summary>
        /// 显示比牌结果
        /// </summary>
        /// <param name="potCmpRes"></param>
        public void ShowPotResult(DominoProto.PotCmpRes potCmpRes)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowPotResult(potCmpRes);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowPotResult(potCmpRes);
                }
            }
        }

        /// <summary>
        /// 玩家弃牌 显示弃牌
        /// </summary>
        public void ShowFold()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowFold(true);
                    // The fold flag is set only when the mode's view exists, so the flag and the
                    // displayed fold stay in step.
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowFold(true);
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// 标记玩家已弃牌
        /// </summary>
        public void MarkFold()
        {
            // Sets the fold flag without changing the view, unlike ShowFold; it still requires the
            // mode's view to exist.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// 显示自己的手牌
        /// </summary>
        public void ShowMyHandCard()
        {
            // Only the local player's own Game view, while active, reveals its hand.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsMe)
            {
                mUIGame4PlayerPokerGame.ShowMyHandCard();
            }
        }

        /// <summary>
        /// 重置手牌
        /// </summary>
        public void ResetCards()
        {
            // Both views are reset regardless of mode so no leftover cards remain after a mode
            // switch.
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ResetCards();
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ResetCards();
            }
        }

        /// <summary>
        /// 停止玩家移动动画
        /// </summary>
        public void KillMoveTweens()
        {
            // DOTween.Kill by id stops every tween with that id globally, not only tweens on this
            // seat; ids Move0 to Move6 cover seven seat positions.
            DOTween.Kill("Move1");
            DOTween.Kill("Move2");
            DOTween.Kill("Move3");
            DOTween.Kill("Move4");
            DOTween.Kill("Move5");
            DOTween.Kill("Move6");
            DOTween.Kill("Move0");
        }

        /// <summary>
        /// 播放发牌动画
        /// </summary>
        public void PlaySendCardAnim()
        {
            // The animation comes from the mode's view; with no matching view the call does
            // nothing.
            UIPointSendCardAnimation sendCardAnimation = GetSendCardAnimation();
            if (sendCardAnimation != null)
            {
                sendCardAnimation.Play();
            }
        }

        /// <summary>
        /// 停止发牌动画
        /// </summary>
        public void StopSendCardAnim()
        {
            UIPointSendCardAnimation sendCardAnimation = GetSendCardAnimation();
            if (sendCardAnimation != null)
            {
                sendCardAnimation.Stop();
            }
        }

        /// <summary>
        /// 玩家自己view和观战view是否分开
        /// </summary>
        /// <returns></returns>
        public bool IsSeparateView()
        {
            // The two fields may reference the same component; only distinct references count as
            // separate views.
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 切换邀请和坐下
        /// </summary>
        /// <param name="showSitDown"></param>
        public void SwitchSitDown(bool showSitDown)
        {
            // Switches only when the currently shown prompt is active, so an occupied seat, where
            // both prompts are hidden, is left untouched.
            if (showSitDown)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                    {
                        // Going through ObserveUpdateSitDown shows the sit-down root and refreshes
                        // its button in one step.
                        ObserveUpdateSitDown();
                    }
                }
            }
            else if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
            {
                mSitdownRootObj.gameObject.SetActive(false);
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }


        /// <summary>
        /// 设置玩家位置
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="roomCount"></param>
        public void SetPlayerPos(int pos = -1, int roomCount = -1)
        {
            // A roomCount of -1 asks the game root for the current table size; for example
            // SetPlayerPos(2) in a 7-seat room moves the seat to the root's seven-player point 2.
            mCurRoomCount = roomCount == -1 ? RootForPointGame.GetInstance().GetCurRoomCount() : roomCount;
            // Cached so later calls can see which layout and slot were last applied.
            mCurPosition = pos;
            switch (mCurRoomCount)
            {
                // Only 5- and 7-seat tables are laid out; a pos of -1 uses this seat's own
                // serialized anchor, any other pos uses the shared point from the root.
                case 5:
                    // A seat without a 5-seat anchor is hidden in that layout, even when a pos is
                    // given.
                    if (playerFivePosition == null)
                        gameObject.SetActive(false);
                    else
                        transform.position = (pos == -1) ? playerFivePosition.position :
                            RootForPointGame.GetInstance().GetFivePlayerPosById(pos).transform.position;
                    break;
                case 7:
                    if (playerSevenPosition == null)
                        gameObject.SetActive(false);
                    else
                        transform.position = (pos == -1) ? playerSevenPosition.position :
                            RootForPointGame.GetInstance().GetSevenPlayerPosById(pos).transform.position;

                    break;
                // Any other table size only logs an error and leaves the transform where it was.
                default:
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }


            // The per-view layout is refreshed only for the default anchor, passing the room size
            // and the current playing flag to both views.
            if (pos == -1)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerUIPos(mCurRoomCount, mIsPlaying);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerUIPos(mCurRoomCount, mIsPlaying);
                }
            }
        }


        //移动位置
        public void SetPlayerPosAction()
        {
        }

        /// <summary>
        /// 玩家进入房间 预制取消
        /// </summary>
        /// <returns></returns>
        private IEnumerator DoMovePlayer()
        {
            // Waits one second and finishes.
            yield return new WaitForSeconds(1);
        }

        /// <summary>
        /// 设置玩家在游戏中状态 当玩家最后一次下注的时候 
        /// </summary>
        public void SetInGame(bool isInGame)
        {
            // Forwards the flag to the mode's view only; mIsPlaying is not changed here.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetInGame(isInGame);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetInGame(isInGame);
                }
            }
        }

        /// <summary>
        /// 重置游戏状态
        /// </summary>
        public void ResetGameState()
        {
            // Both views are reset regardless of mode; ResetPlayer and LeaveRoom both rely on
            // this.
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ResetState();
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ResetState();
            }
        }

        /// <summary>
        /// 玩家说话
        /// </summary>
        /// <param name="txt"></param>
        public void SendChat(string txt, float time = -1f)
        {
            // Chat bubbles are drawn only when the views are distinct and the seat is in Game
            // mode; otherwise the text is ignored.
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    mUIGame4PlayerPokerGame.UpdateChatBubbles(txt, time);
                }
            }
        }

        private void OnSitDownButtonClick()
        {
            // Room limits come from the lobby's room-enter info, whose fixRoomPrivate string is
            // parsed as JSON into the room settings.
            ClientProto.SC_CMD_ROOM_ENTER_body roomENTER = LobbyManager.GetInstance().GetRoomEnterInfo();
            DominoProto.FixRoomTexasInfo fixRoomInfos =
                JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomENTER.roomInfo.fixRoomPrivate);

            // If the account coin is below the room's minimum gold, a toast is shown and nothing
            // else happens, not even the click sound.
            if (LoginManager.GetInstance().GetAccountBaseInfo().coin < fixRoomInfos.minGold)
            {
                RootForPointGame.GetInstance().ShowToast(LocManager.GetInstance().GetText(LocMsgKey
                    .KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }


            Debug.Log("坐下:" + mChairID);
            SoundManager.GetInstance().PlaySound(
                LocManager.GetInstance().GetAudioClip(LocManager_DataProto.DOMINO_CLICK));
            long myCoin = LoginManager.GetInstance().GetAccountBaseInfo().coin;
            // The take-coin page receives the account coin, the room's min and max gold, game id,
            // room id and this seat's chair number.
            GameObject takeCoinObj = UIManager.OpenUI(UIManager.TakeCoinFormName, false);
            if (takeCoinObj != null)
            {
                UITakeCoinPage page =
                    takeCoinObj.GetComponent<UITakeCoinPage>();
                if (page != null)
                {
                    page.OnEnterGameTakeCoinPage(myCoin, fixRoomInfos.minGold, fixRoomInfos.maxGold, roomENTER.gameid,
                        mRoomID
                        , 1, mChairID, true, 0L);
                }
            }

            // The seat number is taken from the object name, which must contain a space followed
            // by the number in parentheses; "PlayerInfo_4 (4)" splits to "(4)", strips to "4" and
            // stores 4 in the root's mCurSitNum, while a failed parse sets it to 0.
            if (int.TryParse(gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty),
                out RootForPointGame.GetInstance().mCurSitNum))
            {
                print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }

        /// <summary>
        /// 观战玩家坐下
        /// </summary>
        public void ObserveUpdateSitDown()
        {
            // Shows the sit-down prompt and enables its button.
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if (LoginManager.GetInstance().GetAccountBaseInfo().coin <
                    RootForPointGame.GetInstance().GetMinPlayerChips() * 2)
                {
                    mSitdownButton.enabled = true;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }

        /// <summary>
        /// 玩家离开房间
        /// </summary>
        public void LeaveRoom(long iTurnJetton)
        {
            // Hiding the occupied root and showing the mode's empty-seat prompt mirrors the
            // null-member branch of EnterRoom.
            mIsPlaying = false;
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }

            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }

                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }

                if (mSitdownRootObj != null)
                {
                    ObserveUpdateSitDown();
                }
            }

            //重置游戏状态
            ResetGameState();
            //重置玩家信息
            Clear();


            // The passed turn total is only logged here.
            Debug.LogError("iTurnJetton:" + iTurnJetton);

            // The Watch view's animation is stopped first; the Game view is stopped only when it
            // is a different component, so a shared view is not stopped twice.
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.StopWinCardAnim();
            }


            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.StopWinCardAnim();
            }
            
            // The Watch view is hidden last, after its animation and state have been reset.
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// 判断是不是我的这一轮
        /// </summary>
        /// <returns></returns>
        public bool IsMeRound()
        {
            // Always returns false.
            return false;
        }

        /// <summary>
        /// 判断是不是玩家我
        /// </summary>
        public bool IsMe
        {
            // True only in Game mode for the object named exactly "PlayerInfo_0 (0)", so renaming
            // that seat in the scene changes who counts as the local player.
            get { return mMode == enPlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)"; }
        }

        /// <summary>
        /// 获取发牌动画
        /// </summary>
        /// <returns></returns>
        public UIPointSendCardAnimation GetSendCardAnimation()
        {
            // Null when the mode has no matching view; PlaySendCardAnim and StopSendCardAnim check
            // for that.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetSendCardAnimation();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
                }
            }


            return null;
        }

        /// <summary>
        /// 玩家开局筹码
        /// </summary>
        /// <param name="playerMove"></param>
        /// <param name="update"></param>
        public void Shangzhu(UIPointPlayerChip.enChipState playerMove, bool update = false)
        {
        }

        /// <summary>
        /// 重置玩家视图
        /// </summary>
        public void ResetPlayer()
        {
            // Stops win animations on both views, skipping the Watch view when it is the same
            // component as the Game view.
            ResetPlayerFoldFlashLightEffect();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.StopWinCardAnim();
            }

            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.StopWinCardAnim();
            }

            // The coroutine handle is not cleared after stopping, so a later call may stop it
            // again.
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }

            ResetGameState();
        }

        public void ResetPlayerFoldFlashLightEffect()
        {
        }

        private void Start()
        {
        }

        /// <summary>
        /// Listeners are added on each enable and removed on each disable so repeated SetActive
        /// calls do not stack handlers.
        /// </summary>
        void OnEnable()
        {
            //若是游戏这边框架 则手动注册拟点击系统
            if (mInviteButton != null)
            {
                mInviteButton.onClick.AddListener(OnInviteFriendClick);
            }

            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.AddListener(OnSitDownButtonClick);
            }
        }

        void OnDisable()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.RemoveListener(OnInviteFriendClick);
            }

            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.RemoveListener(OnSitDownButtonClick);
            }
        }

        /// <summary>
        /// 点击状态改成 checkraise 和bet可以识牌的状态
        /// </summary>
        /// <param name="identificationState"></param>
        internal void SetIdentificationState(int identificationState)
        {
            // The Game view takes priority when active and is told whether this seat is the local
            // player; otherwise the active Watch view is updated as a non-local player.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.SetPlayerCardIdentificationState(IsMe, identificationState);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.SetPlayerCardIdentificationState(false, identificationState);
            }
        }


        void OnDestroy()
        {
            // References are dropped when the seat is destroyed.
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }

        /// <summary>
        /// Replaces the accumulated turn total outright, unlike UpdatePlayerStakeAndStatue which
        /// adds to it.
        /// </summary>
        public void SetTurnChip(long chip)
        {
            Debug.LogError("SetTurnChip：" + chip);
            mTurnAllChip = chip;
        }

        /// <summary>
        /// Resets identity, turn total and the playing flag; chair, room, bet state and fold flag
        /// are left for other methods to manage.
        /// </summary>
        private void Clear()
        {
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }

        private void InitPlayerOtherData()
        {
            mChairID = -1;
        }
    }
}
