/*
 * Plays out the settlement of one card-compare result as a timed sequence. SetResultData stores
 * the result and sums its five win amounts. If cards still need dealing, it starts the deal on the
 * game root and waits for it; otherwise it shows the cards at once. Update then runs one step each
 * time the timer passes, normally a second apart. The order is a pending card reveal, then
 * jackpot, full, murni, shadow and plain win. Each step is raised through its delegate and zeroed
 * on the stored result so the next tick moves on. The sequence ends on the plain-win step or when
 * nothing is left.
 */
using Poker7Proto;
using UnityEngine;

namespace Game6
{
    public class UIGame6ResultControl : MonoBehaviour
    {
        public delegate void JappyDelegate(int winType, int jpWinType, long jpWin);
        public delegate void MurniDelegate(long murniWin, int CondType, long winJetton);
        public delegate void OnlyWDelegate(long jetton, int CondType);
        public delegate void ShowDelegate(int[] cards, int[] showkeys);
        public delegate void VoidDelegate();
        public delegate void WinDelegate(long wantGold);


        //所有结果都是动态的，不可能事先存到content中去
        public ShowDelegate OnShowCard;
        /// <summary>
        /// Each callback is null-checked, so an unset one only skips its display; the step still
        /// zeroes its amount.
        /// </summary>
        public MurniDelegate mMurniWin;
        public JappyDelegate mJpWin;
        public WinDelegate mFullWin;
        public OnlyWDelegate mOnlyWin;
        public WinDelegate mShadowWin;

        private SC_SUBS_COMP_CARDS_RES mResultData = null;
        private UIGame6Root mGameRoot;
        private bool mIsDoTing = false;
        /// <summary>
        /// Set by the jackpot step; it stops the closing popup for the rest of this sequence.
        /// </summary>
        private bool mIsJappyWin = false;
        private float mNextToThingTime = -1f;
        private int mStepIndex = 0;
        private long mBigWinCount = 100000L;
        /// <summary>
        /// Summed before any field is zeroed, so at the end it still decides between popup and lose
        /// sound.
        /// </summary>
        private long AllWin;
        private long JattenWin;
        /// <summary>
        /// When true, the timer is reset after every step, so the sequence advances one step per
        /// frame.
        /// </summary>
        private bool IsNotWait = false;
        //是否为直接派奖，如果不是，需要一个缓播牌过程
        private bool isDirectWin = true;


        // Update is called once per frame
        void Update()
        {
            if (mIsDoTing && mNextToThingTime < Time.time)
            {
                mStepIndex++;
                mNextToThingTime = Time.time + 1f;

                // First step after a deal: reveals the cards and their key cards once the deal
                // delay has passed.
                if (!isDirectWin)
                {
                    isDirectWin = true;
                    if (OnShowCard != null)
                        OnShowCard(mResultData.cardList, mResultData.ShowKeyCard);
                    mStepIndex = 0;
                    print("select"+ Time.time);
                }
#region JP
                //JP有结算后，不进入任何结算
                //右上角派彩
                //先检查JP
                else if (mResultData.nowPlayer.jpWin > 0)
                {
                    if (mJpWin != null)
                        mJpWin(mResultData.cardType, mResultData.jPCardType, mResultData.nowPlayer.jpWin + mResultData.nowPlayer.winJetton);
                    //不管JP赢了多少，只结算JP赢的金额
                    mResultData.nowPlayer.jpWin = 0L;
                    mResultData.nowPlayer.winJetton = 0L;
                    mIsJappyWin = true;
                }
#endregion

#region 光之彩
                else if (mResultData.nowPlayer.fullWin > 0)
                {
                    if (mFullWin != null)
                        mFullWin(mResultData.nowPlayer.fullWin);
                    mResultData.nowPlayer.fullWin = 0L;
                }
#endregion

#region Murni
                //没有JP后再检查Murni
                else if (mResultData.nowPlayer.murniWin > 0)
                {
                    if (mMurniWin != null)
                        mMurniWin(mResultData.nowPlayer.murniWin, mResultData.cardType, mResultData.nowPlayer.winJetton);
                    mResultData.nowPlayer.murniWin = 0L;
                }
#endregion

#region 影之彩
                //先检查Shadow
                else if (mResultData.nowPlayer.shadowWin > 0)
                {
                    if (mShadowWin != null)
                        mShadowWin(mResultData.nowPlayer.shadowWin);
                    mResultData.nowPlayer.shadowWin = 0L;

                    mNextToThingTime = Time.time + 1f;
                }
#endregion
#region winJetton

                else if (mResultData.nowPlayer.winJetton > 0)
                {
                    if (mOnlyWin != null)
                    {
                        print("only win");
                        mOnlyWin(mResultData.nowPlayer.winJetton, mResultData.cardType);
                    }
                    if (AllWin > 0 && !mIsJappyWin)
                    {
                        mGameRoot.ResultPopOver();
                    }
                    mIsDoTing = false;
                }
                else
                {
                    // Nothing left: popup if anything was won and no jackpot was shown, otherwise
                    // the lose sound.
                    if (AllWin>0)
                    {
                        if (!mIsJappyWin)
                        {
                            mGameRoot.ResultPopOver();
                        }
                    }
                    else
                    {
                        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(LocKey.SevenPoker_GAME_LOSE));

                    }
                    print("not win");
                    mIsDoTing = false;
                }
#endregion
                if (IsNotWait)
                    mNextToThingTime = 0;
            }
        }

        public void Stop()
        {
        }
        //直接派奖过程2
        public void SetResultData(SC_SUBS_COMP_CARDS_RES resultData, UIGame6Root gameRoot, bool nowait = false)
        {
            mResultData = resultData;
            mGameRoot = gameRoot;

            IsNotWait = nowait;
            //是否为直接派奖(猜大小后的牌可以直接派)
            isDirectWin = true;

            AllWin = resultData.nowPlayer.winJetton + resultData.nowPlayer.fullWin + resultData.nowPlayer.jpWin + resultData.nowPlayer.murniWin + resultData.nowPlayer.shadowWin;
            JattenWin = resultData.nowPlayer.winJetton;

            mStepIndex = 0;
            //显示翻牌
            if (gameRoot.CurCard == null && resultData.cardList != null)
            {
                //需要先发牌
                print("执行1");

                isDirectWin = false;
                gameRoot.ShowCard(6f, resultData.cardList);
                mNextToThingTime = Time.time + resultData.cardList.Length * UIGame6Config.TWEEN_SHOWCARD_TIME;
            }
            else if (resultData.cardList != null && resultData.cardList.Length > gameRoot.CurCard.Length)
            {
                //缓发牌
                //服务器发送过来的牌数量多于当前牌面的牌数量
                print("执行2" + Time.time);

                mNextToThingTime = Time.time + (resultData.cardList.Length - gameRoot.CurCard.Length) * UIGame6Config.TWEEN_SHOWCARD_TIME;

                isDirectWin = false;
                gameRoot.ShowCard(6f, resultData.cardList);
            }
            if (isDirectWin)
            {
                if (OnShowCard != null)
                {
                    print("执行3");
                    OnShowCard(mResultData.cardList, mResultData.ShowKeyCard);
                }
                mStepIndex = 0;
                mNextToThingTime = Time.time + 1f;
            }
            mIsDoTing = true;
            // Cleared for each new result so an earlier jackpot can't suppress this popup.
            mIsJappyWin = false;

            // Makes the first step run on the next frame, overriding any delay set above.
            if (nowait)
                mNextToThingTime = 0;
        }
    }
}
