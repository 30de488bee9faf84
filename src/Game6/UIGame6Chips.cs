using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

using Game_7Poker = GameDefine.Ctx.Game_7Poker;
using System;

using eSubsGameStatus = Poker7Proto.eSubsGameStatus;
using SevenPokerSound = TKDefine.HallPortal.TipKey_LitJson.SoundTable.Udder_SevenPoker_;

namespace Game6
{
    /// <summary>
    /// 游戏Num6的面板上的筹码相关显示
    /// </summary>
    public class UIGame6Chips : MonoBehaviour
    {
        /// <summary>
        /// 特殊牌型
        /// </summary>
        public enum enJoppyType
        {
            /// <summary>
            /// 皇家同花顺
            /// </summary>
            RoyalFlush,

            /// <summary>
            /// 五条
            /// </summary>
            FiveOfKind,
            /// <summary>
            /// 同花顺
            /// </summary>
            StraightFlush,
            /// <summary>
            /// 四条
            /// </summary>
            FourOfKind,
            /// <summary>
            /// 葫芦
            /// </summary>
            FullHouse,
            /// <summary>
            /// 同花
            /// </summary>
            Flush,
            /// <summary>
            /// 顺子
            /// </summary>
            Straight,
            /// <summary>
            /// 三条
            /// </summary>
            ThreeOfKind,
            /// <summary>
            /// 两对
            /// </summary>
            TwoPair,
            /// <summary>
            /// 一对
            /// </summary>
            AcePair
        }

        #region UI field
        /// <summary>
        /// 第一场次牌面下方的TF显示
        /// </summary>
        [SerializeField] private Text mTFFULText;
        /// <summary>
        /// 牌局免费次数
        /// </summary>
        [SerializeField] private Text mTFCrditText;
        /// <summary>
        /// 加注倍率文本
        /// </summary>
        [SerializeField] private Text mTFBetText;
        /// <summary>
        /// 比牌的烟雾夸张显示文本
        /// </summary>
        [SerializeField] private Text mBonusShadowText;
        /// <summary>
        /// 我的现金文本
        /// </summary>
        [SerializeField] private Text mCashText;
        /// <summary>
        /// SideBet
        /// </summary>
        [SerializeField] private Text mBonusCountText;
        /// <summary>
        /// 当前牌型文本
        /// </summary>
        [SerializeField] private Text mCurCardTypeText;
        /// <summary>
        /// 奖金表提示文本
        /// </summary>
        [SerializeField] private Text mJappyPointText;
        /// <summary>
        /// 下注筹码数量文本
        /// </summary>
        [SerializeField] private Text[] mChipsCountTexts;
        /// <summary>
        /// 下注金额文本
        /// </summary>
        [SerializeField] private Text[] mChipsValueTexts;
        /// <summary>
        /// 奖金表的表现
        /// </summary>
        [SerializeField] private Text[] mJappyValueTexts;

        /// <summary>
        /// 奖金表的根物体
        /// </summary>
        [SerializeField] private GameObject mJackPotRoot;



        #endregion
        #region cor field
        /// <summary>
        /// 奖金表循环动态表现
        /// </summary>
        private Coroutine mJappyAniCor;
        /// <summary>
        /// 奖金表循环动态表现
        /// </summary>
        private Coroutine mJpTextAniCor;

        /// <summary>
        /// Stopped and cleared in StopCor together with the two prize-table coroutine handles.
        /// </summary>
        private Coroutine FullAniCor;
        #endregion
        #region tween field

        /// <summary>
        /// Flash tweens made by ControlTextFlashing, with the list created on first use. Looping
        /// flashes stay here until StopTweens kills them and drops the list. A single fade removes
        /// itself when it completes.
        /// </summary>
        private List<Tween> mTextFlashingTweenLst;

        /// <summary>
        /// Created on first use by ControlImageFlashing. A tween from that method removes itself
        /// from this list when it is killed.
        /// </summary>
        private List<Tween> mImgFlashingTweenLst;

        /// <summary>
        /// Count tweens from LetNumberJump and OnlyWinTextJump. StopTweens kills them with
        /// completion, so each one runs its OnComplete and leaves its exact target number in its
        /// text before the list is dropped.
        /// </summary>
        private List<Tween> mCountJumpTweenLst;

        /// <summary>
        /// 奖金表文本闪烁表现
        /// </summary>
        private Tween[] mJappyTween;

        /// <summary>
        /// 最大倍率闪烁动画
        /// </summary>
        private Tween mFullWinTween;



        #endregion
        #region private field

        /// <summary>
        /// 默认的注池
        /// </summary>
        private int mDefaultBlind = 0;

        /// <summary>
        /// 奖池个数
        /// </summary>
        private int mCurBonusCount = 0;


        #endregion

        /// <summary>
        /// Colour of the even-numbered prize rows. Odd rows use white, set in SetJappyText and
        /// SetJappyTextWithAni.
        /// </summary>
        private Color TextColor_Yellow = new Color(1, 0.8f, 0.2f, 1);


        /// <summary>
        /// Only Win加分动画
        /// </summary>
        /// <param name="value">当前值</param>
        public float EndFullWIn(long value)
        {
            // Writes value into the bonus text and then parses that text back with commas
            // stripped. The count-down target is therefore the shown number minus value, floored
            // at 0. For a text of 1,500 and a value of 1500, the bonus counts from 1,500 down to
            // 0.
            SetTextFormat(value, mBonusCountText, true, false, null);

            float time = 0;

            // ControlTextFlashing starts this flash at alpha 0, and it loops until StopTweens or
            // Init kills it.
            ControlTextFlashing(mBonusCountText);

            long curCount = long.Parse(mBonusCountText.text.Replace(",", string.Empty));

            curCount = curCount - value < 0 ? 0 : (curCount - value);
            // OnlyWinTextJump returns the length of the count, which the credit count-up below
            // reuses and this method returns.
            time += OnlyWinTextJump(curCount, mBonusCountText, true, false, null, 0);

            // isAddCountNow adds the current credit to value, so the credit rises by value.
            // OnlyWinTextJump sizes its duration from the difference, so this rise lasts as long
            // as the bonus count-down of the same amount.
            SetTFCrditValue(value, true, true, true, 0, time, true);

            return time;

        }


        // Use this for initialization
        void Start()
        {

        }

        void Update()
        {

        }

        /// <summary>
        ///  播放贾比亮灯效果，先在奖金表内播放第一种奖金的动画，然后自动播放最终奖金的动画，最后获取最终奖金
        /// </summary>
        /// <param name="startType">点亮奖金表的哪个奖金</param>
        /// <param name="jappyType">最终奖金的数值</param>
        /// <param name="jappyCount">最终奖金的数额</param>
        /// <param name="soundAction">声音的委托</param>
        /// <returns></returns>
        private IEnumerator JappyBonusAnimation(enJoppyType startType, enJoppyType jappyType, long jappyCount, System.Action soundAction)
        {
            float time;//一次奖金的时间
            Text startText;//起始文本
            Text jappyText;//贾比文本
            bool isFullWin;//是否是最后一次动画
            int jappyCur;//已跳转的圈数

            // Step duration divides the total run time by the number of lamp steps. The lamp moves
            // down from startType, so with TWEEN_JAPPY_COUNT 2, startType 3 and jappyType 5, the
            // divisor is 2*10 + (3-5+10)%10 + 1 = 29.
            time = UIGame6Config.TWEEN_JAPPY_TIME_ALL / ((UIGame6Config.TWEEN_JAPPY_COUNT) * 10f + ((int)startType - (int)jappyType + 10) % 10 + 1);
            // Five tween slots: slot 0 is the prize-point text flash from OnlyJPTextFlash, slots 1
            // and 2 flash the start row's label and value, and slots 3 and 4 flash the final row's
            // label and value.
            mJappyTween = (mJappyTween == null) ? new Tween[5] : mJappyTween;
            // A row's child index equals its enum value, with RoyalFlush at 0 down to AcePair at
            // 9. Each row has its value Text as child 0 and an Image under a child named Mask.
            startText = mJackPotRoot.transform.GetChild((int)startType).GetComponent<Text>();
            jappyText = mJackPotRoot.transform.GetChild((int)jappyType).GetComponent<Text>();
            mJappyTween[1] = ControlTextFlashing(startText);
            mJappyTween[2] = ControlTextFlashing(startText.transform.GetChild(0).GetComponent<Text>());
            // Slots 3 and 4 are filled only if the lamp stops on a row other than the start row.
            mJappyTween[3] = null;
            mJappyTween[4] = null;
            //播放循环声音
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SevenPokerSound.SevenPoker_JIPPY_LOOP));
            isFullWin = false;
            jappyCur = 0;
            // Runs TWEEN_JAPPY_COUNT full laps and then one final lap. jappyCur equal to
            // TWEEN_JAPPY_COUNT marks the final lap.
            while (jappyCur <= UIGame6Config.TWEEN_JAPPY_COUNT)
            {

                isFullWin = jappyCur == UIGame6Config.TWEEN_JAPPY_COUNT;

                // Every lap begins at the start row.
                enJoppyType tempIndex = startType;

                while (true)
                {
                    // A Mask alpha of 0.5 lights the current row for one step of time seconds, and
                    // the mask is turned off again before the lamp moves on.
                    mJackPotRoot.transform.GetChild((int)tempIndex).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    yield return new WaitForSeconds(time);

                    mJackPotRoot.transform.GetChild((int)tempIndex).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0);
                    if (isFullWin)
                    {
                        // On the final lap the lamp stops on jappyType and relights it, so that
                        // row stays highlighted after the run.
                        if (tempIndex == jappyType)
                        {
                            mJackPotRoot.transform.GetChild((int)tempIndex).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                            // When the final row is the start row, only the start-row flashes
                            // exist, and those are killed below.
                            if (startText != jappyText)
                            {
                                mJappyTween[3] = ControlTextFlashing(jappyText);
                                mJappyTween[4] = ControlTextFlashing(jappyText.transform.GetChild(0).GetComponent<Text>());
                            }

                            break;
                        }
                    }
                    else
                    {
                        // A full lap ends after lighting the row that follows the start in wrap
                        // order, so all ten rows light once. With startType 3 a lap lights 3, 2,
                        // 1, 0, 9, … , 4.
                        if (tempIndex == ((startType != enJoppyType.AcePair) ? (startType + 1) : enJoppyType.RoyalFlush))
                        {
                            break;
                        }
                    }
                    // Steps toward index 0 and wraps from RoyalFlush to AcePair.
                    tempIndex = tempIndex != enJoppyType.RoyalFlush ? tempIndex - 1 : enJoppyType.AcePair;

                }
                if (isFullWin)
                {
                    break;
                }
                jappyCur++;
            }
            // The start-row flashes are killed with completion and removed from the flash list so
            // StopTweens won't touch them again. Their text alpha is then set back to 1.
            if (mJappyTween[1] != null)
            {
                mJappyTween[1].Kill(true);
                mTextFlashingTweenLst.Remove(mJappyTween[1]);
                startText.color = new Color(startText.color.r, startText.color.g, startText.color.b, 1);
            }
            if (mJappyTween[2] != null)
            {
                mJappyTween[2].Kill(true);
                mTextFlashingTweenLst.Remove(mJappyTween[2]);
                startText.transform.GetChild(0).GetComponent<Text>().color = new Color(startText.transform.GetChild(0).GetComponent<Text>().color.r, startText.transform.GetChild(0).GetComponent<Text>().color.g, startText.transform.GetChild(0).GetComponent<Text>().color.b, 1);
            }
            mJappyTween[1] = null;
            mJappyTween[2] = null;
            long winCount = 0;
            // Continues only if the final row's value text parses as a number with commas
            // stripped. Otherwise the count, the win sound and soundAction are all skipped.
            if (long.TryParse(mJackPotRoot.transform.GetChild((int)jappyType).GetChild(0).GetComponent<Text>().text.Replace(",", string.Empty), out winCount))
            {
                // The count runs on the start row's value text, which turns red and moves from its
                // current number to jappyCount.
                Text t = startText.transform.GetChild(0).GetComponent<Text>();
                t.color = Color.red;

                LetNumberJump(jappyCount, t, true, false, null, 0);
                //结果动画
                LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SevenPokerSound.SevenPoker_JIPPY_WIN));

                if (soundAction != null)
                {
                    soundAction.Invoke();
                }

            }
            // Reached only when the coroutine runs to its end. If StopJappyTween or StopCor stops
            // the coroutine earlier, this call never happens.
            UIGame6Root.GetInstance().PlayerCanOP();
        }

        /// <summary>
        /// Restores the default colours of the chip texts, the FUL text and the bonus text at full
        /// alpha. Both arrays use the same index, so mChipsValueTexts must be at least as long as
        /// mChipsCountTexts.
        /// </summary>
        private void ResetColor()
        {
            for (int i = 0; i < mChipsCountTexts.Length; i++)
            {
                mChipsCountTexts[i].color = new Color(0, 0.933333337f, 0, 1);
                mChipsValueTexts[i].color = new Color(0.9137255f, 0.7019608f, 0.019607844f, 1);
            }
            mTFFULText.color = Color.white;
            mBonusCountText.color = Color.red;
        }

        /// <summary>
        /// Starts the prize-point text flash in slot 0, with TWEEN_JPTEXT_TIME per fade.
        /// StopJappyTween kills this flash and hides the text.
        /// </summary>
        private void OnlyJPTextFlash()
        {
            mJappyTween = (mJappyTween == null) ? new Tween[5] : mJappyTween;
            mJappyTween[0] = ControlTextFlashing(mJappyPointText, true, UIGame6Config.TWEEN_JPTEXT_TIME);
        }
        /// <summary>
        /// 给目标UI文本显示以一个数字格式
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="targetText">目标文本</param>
        /// <param name="isAddComma">是否以逗号形式显示</param>
        /// <param name="isAddLeftZero">是否需要在左边追加补零然后显示</param>
        /// <param name="strs"></param>
        private void SetTextFormat(long value, Text targetText, bool isAddComma, bool isAddLeftZero, string[] strs)
        {
            string targetValue = string.Empty;
            // Zero padding takes precedence over the comma flag and pads to at least nine digits.
            // 1234 becomes 000001234, and longer numbers are not cut.
            if (isAddLeftZero)
            {
                targetValue = value.ToString().PadLeft(9, '0');
            }
            else
            {
                if (isAddComma)
                {
                    targetValue = StringUtil.GetThousandSeperatorString(value);
                }
                else
                {
                    targetValue = value.ToString();
                }
            }
            // strs is the old text split on ':'. Passing it on keeps a label prefix in front of
            // the new number.
            if (strs != null && strs.Length > 0)
            {
                SetTargetTextLetfValue(strs, targetText, targetValue);
            }
            else
            {
                targetText.text = targetValue;
            }


        }
        /// <summary>
        /// 设置指针文本左边的固定字眼
        /// </summary>
        /// <param name="strs">左边字眼</param>
        /// <param name="targetText">指针文本</param>
        /// <param name="rightValueStr">右边的值</param>
        private void SetTargetTextLetfValue(string[] strs, Text targetText, string rightValueStr)
        {
            // With no colon in the old text (a single piece), the value replaces the whole text.
            // Otherwise every piece but the last is joined without its colons, and ': ' plus the
            // value is appended, so 'CASH: 1,000' with 2,000 becomes 'CASH: 2,000'.
            if (strs.Length != 1)
            {
                targetText.text = string.Empty;
                for (int i = 0; i < strs.Length - 1; i++)
                {
                    targetText.text += strs[i];
                }
                targetText.text = targetText.text + ": " + rightValueStr;
            }
            else
            {
                targetText.text = rightValueStr;
            }
        }


        /// <summary>
        /// Fills the ten rows from the array in reverse: row 0 gets jappyValue[10] and row 9 gets
        /// jappyValue[1]. The array therefore needs at least 11 entries, and entry 0 is not shown.
        /// Each number goes through MoneyUtil.MoneyDivide100.
        /// </summary>
        private void SetJappyText(int[] jappyValue)
        {
            mJappyValueTexts[0].text = MoneyUtil.MoneyDivide100(jappyValue[10]);
            mJappyValueTexts[1].text = MoneyUtil.MoneyDivide100(jappyValue[9]);
            mJappyValueTexts[2].text = MoneyUtil.MoneyDivide100(jappyValue[8]);
            mJappyValueTexts[3].text = MoneyUtil.MoneyDivide100(jappyValue[7]);
            mJappyValueTexts[4].text = MoneyUtil.MoneyDivide100(jappyValue[6]);
            mJappyValueTexts[5].text = MoneyUtil.MoneyDivide100(jappyValue[5]);
            mJappyValueTexts[6].text = MoneyUtil.MoneyDivide100(jappyValue[4]);
            mJappyValueTexts[7].text = MoneyUtil.MoneyDivide100(jappyValue[3]);
            mJappyValueTexts[8].text = MoneyUtil.MoneyDivide100(jappyValue[2]);
            mJappyValueTexts[9].text = MoneyUtil.MoneyDivide100(jappyValue[1]);

            // Colours each value text and its row label by the same index, alternating yellow and
            // white, so mJackPotRoot needs at least as many children as there are value texts.
            for (int i = 0; i < mJappyValueTexts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    mJackPotRoot.transform.GetChild(i).GetComponent<Text>().color = TextColor_Yellow;
                    mJappyValueTexts[i].color = TextColor_Yellow;
                }
                else
                {
                    mJappyValueTexts[i].color = Color.white;
                    mJackPotRoot.transform.GetChild(i).GetComponent<Text>().color = Color.white;
                }
            }
        }
        /// <summary>
        /// 设置第一场次牌面下方的TF显示
        /// </summary>
        /// <param name="text"></param>
        public void SetTFFulValue(string text)
        {
            // A null or empty text shows the literal 'error' in place of the localized label and
            // value.
            if (!string.IsNullOrEmpty(text))
            {
                mTFFULText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Game_7Poker.KEY_GAME6_TEXT_FUL) + " " + text;
            }
            else
            {
                mTFFULText.text = "error";
            }

        }
        /// <summary>
        /// 隐藏奖金表所有高亮贴图
        /// </summary>
        private void HideAllChipsMask()
        {
            // Every child of the prize root needs a Mask child with an Image; otherwise Find
            // returns null and this line throws.
            for (int i = 0; i < mJackPotRoot.transform.childCount; i++)
            {
                mJackPotRoot.transform.GetChild(i).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
        }
        /// <summary>
        /// 初始化牌面下方面板显示
        /// </summary>
        /// <param name="isclearChipsCount">是否需要清理下注额度</param>
        public void Init(bool isclearChipsCount = true)
        {
            // Resets the panel for a new hand. Coroutines stop before tweens, and StopTweens
            // completes the count tweens so they write their final numbers before the values below
            // are reset.
            mCurBonusCount = 0;
            mDefaultBlind = 0;
            StopCor();
            StopTweens();
            HideAllChipsMask();
            // Hides the prize-point text through alpha 0 instead of deactivating it, so a later
            // flash can fade it back in.
            mJappyPointText.color = new Color(mJappyPointText.color.r, mJappyPointText.color.g, mJappyPointText.color.b, 0);
            // With the flag set, SetChipsCount takes its default branch. The table is refilled
            // from the raw rates at multiple 1, the chip values are cleared because vals is null,
            // and the bonus text is emptied.
            if (isclearChipsCount)
            {
                SetChipsCount(Poker7Proto.eSubsGameStatus.enGameState_noStart, false, null);
            }
            // Runs last because StopTweens kills text flashes without completing them, which can
            // leave partial alpha. This call rewrites those texts' colours at full alpha.
            ResetColor();
        }


        /// <summary>
        /// 在奖金表上显示对应牌型的赢分
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="index">牌型序号</param>
        public void SetOnlyWin(long value, int index)
        {
            // Indexes 1 to 10 map to row 10 - index, so 10 is RoyalFlush and 1 is AcePair. Any
            // other index does nothing.
            if (10 - index >= 0 && 10 - index <= 9)
            {
                SetCardType((enJoppyType)(10 - index), value);
            }
        }



        /// <summary>
        /// 给目标UI文本显示以一个数字格式
        /// </summary>
        /// <param name="targetCount">数值</param>
        /// <param name="targetText">目标文本</param>
        /// <param name="isAddComma">是否以逗号形式显示</param>
        /// <param name="isAddLeftZero">是否需要在左边追加补零然后显示</param>
        /// <param name="onCountJumpEvent">累计计算时，需要执行的事件</param>
        private void LetNumberJump(long targetCount, Text targetText, bool isAddComma, bool isAddLeftZero, UIGame6Config.CountJumpDelegate onCountJumpEvent, float flashTime, float time = -1)
        {
            // Splits the current text on ':' so a 'label:' prefix survives, and starts from the
            // number after the last colon. If that part does not parse, as with an empty text, no
            // tween is made and the text is left unchanged.
            string[] strs = targetText.text.Split(':');

            // OnComplete writes the exact target, because the tween runs in float: each step is
            // floored, and large long values lose precision as float.
            TweenCallback SetTextFormatAction = delegate
            {
                SetTextFormat(targetCount, targetText, isAddComma, isAddLeftZero, strs);
            };

            long startCount = -1;
            if (long.TryParse(strs[strs.Length - 1].Replace(",", string.Empty), out startCount))
            {
                mCountJumpTweenLst = (mCountJumpTweenLst == null) ? new List<Tween>() : mCountJumpTweenLst;

                // Tweens a float from startCount to targetCount over TWEEN_PLAY_TIME, or over time
                // when one is given, after a delay of flashTime. Each update writes the floored
                // value.
                Tween coundJumpTween = DOTween.To(delegate (float value)
                {
                    long curValue = (long)Mathf.Floor(value);
                    SetTextFormat(curValue, targetText, isAddComma, isAddLeftZero, strs);
                    if (onCountJumpEvent != null)
                    {
                        onCountJumpEvent();
                    }

                }, startCount, targetCount, (time == -1) ? UIGame6Config.TWEEN_PLAY_TIME : time).SetDelay(flashTime).OnComplete(SetTextFormatAction);

                // Stored so StopTweens can complete it early.
                mCountJumpTweenLst.Add(coundJumpTween);
            }
        }

        /// <summary>
        /// LetNumberJump播放的数字变动加分动画
        /// </summary>
        /// <param name="targetCount"></param>
        /// <param name="targetText"></param>
        /// <param name="isAddComma"></param>
        /// <param name="isAddLeftZero"></param>
        /// <param name="onCountJumpEvent"></param>
        /// <param name="flashTime"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private float OnlyWinTextJump(long targetCount, Text targetText, bool isAddComma, bool isAddLeftZero, UIGame6Config.CountJumpDelegate onCountJumpEvent, float flashTime, float time = -1)
        {
            // Counts a text to targetCount while a looping chip sound plays. The length comes from
            // the size of the change, and the sound stops on completion or when there is nothing
            // to count.
            long curCount = -1;
            string[] strs = targetText.text.Split(':');

            TweenCallback SetTextFormatAction = delegate
            {
                SetTextFormat(targetCount, targetText, isAddComma, isAddLeftZero, strs);
                LMMonoSingleton<SoundManager>.GetInstance().StopSound();
            };

            LMMonoSingleton<SoundManager>.GetInstance().PlayLoopSound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SevenPokerSound.SevenPoker_CHIPS_MOVETO_TABLE));

            float music_time = 0;

            if (long.TryParse(strs[strs.Length - 1].Replace(",", string.Empty), out curCount))
            {
                // Only the size of the change is split into segments here; the direction is
                // applied in the update below.
                long value = (curCount - targetCount > 0) ? (curCount - targetCount) : (targetCount - curCount);
                List<float> tempList = new List<float>();

                // Each pass takes one segment from the low three digits. Segment k covers
                // stringNumber*10^k units and lasts stringNumber/100 seconds, so each later
                // segment counts ten times faster. For 1234 this gives 234 (2.34s), then 100 at
                // scale 10 (1s): 3.34s for 234 + 1000.
                for (; value > 0; value /= 10)
                {
                    long stringNumber = value % 1000;

                    // If the low three digits are under 100 and at least 1000 remains, the segment
                    // takes 1000 more. For 5000 this gives 1000 (10s), then 400 at scale 10 (4s),
                    // covering 1000 + 4000. A starting difference under 100 yields only
                    // zero-length segments, so the count takes no time and OnComplete writes the
                    // target.
                    if (stringNumber < 100)
                    {
                        stringNumber = value >= 1000 ? 1000 + stringNumber : 0;
                    }

                    music_time += (float)(stringNumber) / 100;
                    tempList.Add((float)(stringNumber) / 100);
                    // After the subtraction value is a multiple of 1000, so dividing by 10 brings
                    // the next scale's digits into the low three places.
                    value -= stringNumber;
                }
                // A zero difference yields no segments, so the target is written and the loop sound
                // stopped at once with no tween, and 0 is returned.
                if (tempList.Count <= 0)
                {
                    SetTextFormatAction();
                    return 0;
                }
                print("all time is " + music_time);

                mCountJumpTweenLst = (mCountJumpTweenLst == null) ? new List<Tween>() : mCountJumpTweenLst;

                // Captured by every update call; it holds the amount counted so far, before the
                // direction is applied.
                long nowCurCount = 0;

                // The tween value goes from 0 to music_time over music_time seconds with Linear
                // ease, so it equals the seconds elapsed after the delay.
                Tween coundJumpTween = DOTween.To(delegate (float tweenValue)
                {
                    float tempValue = tweenValue;
                    // Within the first segment the count rises by 100 per second. Past it, each
                    // whole segment adds its full amount, and the current segment adds its elapsed
                    // part times 100*10^index.
                    if (tempValue <= tempList[0])
                    {
                        nowCurCount = (long)(tempValue * 100);
                    }
                    else
                    {
                        tempValue -= tempList[0];
                        nowCurCount = (long)(tempList[0] * 100);

                        int index = 1;
                        while (tempValue > 0 && index < tempList.Count)
                        {
                            // Stops adding once the remaining time is spent, or once every segment
                            // is added when float rounding leaves a tiny remainder.
                            float dif = tempList[index] - tempValue;

                            if (dif > 0)
                            {
                                nowCurCount += (long)(tempValue * Mathf.Pow(10, index) * 100);
                            }
                            else
                            {
                                nowCurCount += (long)(tempList[index] * Mathf.Pow(10, index) * 100);
                            }
                            tempValue -= tempList[index];
                            index++;
                        }
                    }
                    // Counts down from curCount or up from it toward targetCount, clamped so float
                    // rounding never passes the target. Equal values were handled before the tween
                    // was made.
                    if (curCount > targetCount)
                    {
                        nowCurCount = curCount - nowCurCount;
                        if (nowCurCount < targetCount)
                        {
                            nowCurCount = targetCount;
                        }
                    }
                    else
                    {
                        if (curCount < targetCount)
                        {
                            nowCurCount = curCount + nowCurCount;
                            if (nowCurCount > targetCount)
                            {
                                nowCurCount = targetCount;
                            }
                        }
                    }
                    SetTextFormat(nowCurCount, targetText, isAddComma, isAddLeftZero, strs);
                    if (onCountJumpEvent != null)
                    {
                        onCountJumpEvent();
                    }
                }, 0, music_time, music_time).SetDelay(flashTime).SetEase(Ease.Linear).OnComplete(SetTextFormatAction);


                // Stored so StopTweens can complete it early.
                mCountJumpTweenLst.Add(coundJumpTween);
            }
            else
            {
                LMMonoSingleton<SoundManager>.GetInstance().StopSound();
            }

            // Returns the animation length so callers can time the next step. If the shown number
            // can't be parsed it returns 0 and stops the loop sound started above.
            return music_time;
        }


        /// <summary>
        /// 设置文本闪动效果
        /// </summary>
        /// <param name="targetText"></param>
        /// <param name="isLoop"></param>
        /// <param name="time"></param>
        private Tween ControlTextFlashing(Text targetText, bool isLoop = true, float time = -1)
        {
            // Sets the text to alpha 0 and fades it to 1 in a Yoyo loop, with each pass lasting
            // time. A time of -1 means TWEEN_FLASHING_TIME_TEXT.
            mTextFlashingTweenLst = (mTextFlashingTweenLst == null) ? new List<Tween>() : mTextFlashingTweenLst;

            time = (time == -1) ? UIGame6Config.TWEEN_FLASHING_TIME_TEXT : time;
            // tempColor is captured before the alpha change, so completion restores the original
            // RGB at alpha 1.
            Color tempColor = targetText.GetComponent<Text>().color;
            targetText.GetComponent<Text>().color = new Color(tempColor.r, tempColor.g, tempColor.b, 0);
            Tween flashTween = null;
            flashTween = DOTween.ToAlpha(() => { return targetText.GetComponent<Text>().color; }, (a) => { targetText.GetComponent<Text>().color = a; }, 1, time)
                .SetLoops(isLoop ? -1 : 1, LoopType.Yoyo).OnComplete(delegate
                {
                    targetText.GetComponent<Text>().color = new Color(tempColor.r, tempColor.g, tempColor.b, 1);
                    if (mTextFlashingTweenLst != null && mTextFlashingTweenLst.Contains(flashTween))
                    {
                        mTextFlashingTweenLst.Remove(flashTween);
                        flashTween = null;
                    }
                });

            mTextFlashingTweenLst.Add(flashTween);
            return flashTween;
        }
        /// <summary>
        /// 设置UI图像闪动
        /// </summary>
        /// <param name="go"></param>
        /// <param name="isHide"></param>
        private void ControlImageFlashing(GameObject go, bool isHide = false)
        {

            // Enables the Mask image and fades its alpha from 0 to 1 in Yoyo loops: 2 loops end
            // faded out and 3 end lit. OnKill, which also runs when the tween finishes, sets the
            // matching final alpha and removes the tween from the list.
            mImgFlashingTweenLst = (mImgFlashingTweenLst == null) ? new List<Tween>() : mImgFlashingTweenLst;

            Image targetImg = go.transform.Find("Mask").GetComponent<Image>();
            targetImg.enabled = true;
            Color tempColor = targetImg.color;
            targetImg.color = new Color(tempColor.r, tempColor.g, tempColor.b, 0);
            Tween tempTween = null;
            tempTween = DOTween.ToAlpha(() => { return targetImg.color; }, (a) => { targetImg.color = a; }, 1, UIGame6Config.TWEEN_FLASHING_TIME_IMG)
                .SetLoops(isHide ? 2 : 3, LoopType.Yoyo).OnKill(delegate
                {
                    targetImg.color = new Color(targetImg.color.r, targetImg.color.g, targetImg.color.b, isHide ? 0 : 1);
                    mImgFlashingTweenLst.Remove(tempTween);
                    tempTween = null;
                });
        }
        /// <summary>
        /// 设置倍率文本
        /// </summary>
        /// <param name="text"></param>
        public void SetTFBetValue(string text)
        {
            // The label goes in mTFBetText itself. GetComponentsInChildren lists that Text first,
            // so index 1 is the first child Text, which shows the rate with an X suffix, or
            // 'error' when the rate is empty.
            mTFBetText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Game_7Poker.KET_GAME6_TEXT_BET);
            mTFBetText.GetComponentsInChildren<Text>()[1].text = (string.IsNullOrEmpty(text)) ? "error" : (text + "X");
        }
        /// <summary>
        /// 显示mCashText
        /// </summary>
        public void ShowCash()
        {
            mCashText.gameObject.SetActive(true);
        }
        /// <summary>
        /// 播放牌型动画
        /// </summary>
        /// <param name="startType">起始牌型</param>
        /// <param name="jappyType">最终牌型</param>
        /// <param name="jappyCount">最终牌型的钱</param>
        public void PlayJappyBonusAnimation(enJoppyType startType, enJoppyType jappyType, long jappyCount, System.Action soundAction)
        {
            // Stops any earlier lamp run, along with its flashes and lit masks, so only one run is
            // active. The prize-point flash starts after that stop, which would otherwise kill it.
            StopJappyTween();

            mJappyAniCor = StartCoroutine(JappyBonusAnimation(startType, jappyType, jappyCount, soundAction));

            OnlyJPTextFlash();
        }

        private void StopTweens()
        {

            // Count tweens are killed with completion so their texts end on the target; flash
            // tweens are killed where they stand. Both lists are then set to null and recreated on
            // next use.
            if (mCountJumpTweenLst != null)
            {
                for (int i = 0; i < mCountJumpTweenLst.Count; i++)
                {
                    mCountJumpTweenLst[i].Kill(true);
                }
                mCountJumpTweenLst.Clear();
                mCountJumpTweenLst = null;
            }
            if (mTextFlashingTweenLst != null)
            {
                for (int i = 0; i < mTextFlashingTweenLst.Count; i++)
                {
                    mTextFlashingTweenLst[i].Kill();
                }
                mTextFlashingTweenLst.Clear();
                mTextFlashingTweenLst = null;
            }
            StopJappyTween();
        }

        /// <summary>
        /// 停止奖金表动画
        /// </summary>
        private void StopJappyTween()
        {
            // Stops the coroutines without clearing their handles; StopCor clears them.
            if (mJappyAniCor != null)
            {
                StopCoroutine(mJappyAniCor);
            }
            if (mJpTextAniCor != null)
            {
                StopCoroutine(mJpTextAniCor);
            }
            // Each filled slot is killed with completion and cleared. Then every mask is hidden
            // and the prize-point text goes to alpha 0.
            if (mJappyTween != null)
            {
                for (int i = 0; i < mJappyTween.Length; i++)
                {
                    if (mJappyTween[i] != null)
                    {
                        mJappyTween[i].Kill(true);
                        mJappyTween[i] = null;
                    }
                }
            }
            HideAllChipsMask();
            mJappyPointText.color = new Color(mJappyPointText.color.r, mJappyPointText.color.g, mJappyPointText.color.b, 0);
        }
        /// <summary>
        /// 隐藏mCashText
        /// </summary>
        public void HideCash()
        {
            mCashText.gameObject.SetActive(false);
        }
        /// <summary>
        /// 设置筹码奖金
        /// </summary>
        /// <param name="chips"></param>
        public void SetChipsPrize(params int[] chips)
        {
            // Reverses the order before display: chips {a, b, c} show as c, b, a in the count
            // texts, without commas.
            int[] temp = new int[chips.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                temp[temp.Length - 1 - i] = chips[i];
            }
            SetChipsShow(temp, mChipsCountTexts, false);
        }

        /// <summary>
        /// 给一组文本显示筹码数值
        /// </summary>
        /// <param name="values">数值</param>
        /// <param name="texts">目标文本</param>
        /// <param name="isAddComma">是否以逗号形式显示</param>
        private void SetChipsShow(int[] values, Text[] texts, bool isAddComma)
        {
            // A null array clears every text. Texts past the end of values are cleared, and extra
            // values are ignored.
            if (values == null)
            {
                for (int i = 0; i < texts.Length; i++)
                {
                    texts[i].text = string.Empty;
                }
            }
            else
            {
                for (int i = 0; i < texts.Length; i++)
                {
                    if (i < values.Length)
                    {
                        SetTextFormat(values[i], texts[i], isAddComma, false, null);
                    }
                    else
                    {
                        texts[i].text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Index 10 maps to row 9, and indexes 0 to 9 are used as given. The row turns red and
        /// shows value with commas.
        /// </summary>
        public void SetValueRed(int index, long value)
        {
            index = index == 10 ? 9 : index;

            mJappyValueTexts[index].color = Color.red;
            SetTextFormat(value, mJappyValueTexts[index], true, false, null);
        }

        /// <summary>
        /// Writes value into the row's value text in red and starts a looping flash on its row
        /// label.
        /// </summary>
        public void SetCardType(enJoppyType enJappyType, long value)
        {
            Text targetText = mJackPotRoot.transform.GetChild((int)enJappyType).GetComponent<Text>();
            SetTextFormat(value, mJappyValueTexts[((int)enJappyType)], true, false, null);
            mJappyValueTexts[(int)enJappyType].color = Color.red;
            ControlTextFlashing(targetText);
        }
        /// <summary>
        /// 给目标文本设置筹码数
        /// </summary>
        /// <param name="gameState"></param>
        /// <param name="isRoleIn">是否下注过</param>
        /// <param name="vals">下注筹码大小</param>
        public void SetChipsCount(eSubsGameStatus gameState, bool isRoleIn, int[] vals)
        {
            // valueAdd sums all bets and valuePoker keeps the last one. In the named states vals
            // must be non-null, because vals.Length is read.
            int valueAdd = 0;
            int valuePoker = 0;
            if (vals != null)
            {
                for (int i = 0; i < vals.Length; i++)
                {
                    valueAdd += vals[i];
                    valuePoker = vals[i];
                }
            }
            // The bonus shown is ten times the bet total: bets of 100 and 200 give 3000, and the
            // prize multiple passed on is 200 * 2 = 400.
            valueAdd *= 10;
            switch (gameState)
            {
                case eSubsGameStatus.enGameState_sendCard_1:
                case eSubsGameStatus.enGameState_waitBet_2:
                    SetChipsShow(vals, mChipsValueTexts, true);
                    // isRoleIn decides both whether the bonus counts up from its current text and
                    // whether the prize table animates.
                    SetBonus(valueAdd, isRoleIn, 0);
                    SetJappyValue(vals.Length, enJoppyType.FourOfKind, isRoleIn, valuePoker);
                    break;
                case eSubsGameStatus.enGameState_sendCard_2:
                case eSubsGameStatus.enGameState_waitBet_3:
                    SetChipsShow(vals, mChipsValueTexts, true);
                    SetBonus(valueAdd, isRoleIn, 0);
                    SetJappyValue(vals.Length, enJoppyType.FullHouse, isRoleIn, valuePoker);
                    break;
                case eSubsGameStatus.enGameState_sendCard_3:
                case eSubsGameStatus.enGameState_waitBet_4:
                    SetChipsShow(vals, mChipsValueTexts, true);
                    SetBonus(valueAdd, isRoleIn, 0);
                    SetJappyValue(vals.Length, enJoppyType.FullHouse, isRoleIn, valuePoker);
                    break;
                case eSubsGameStatus.enGameState_sendCard_4:
                case eSubsGameStatus.enGameState_waitCompareCard:
                    SetChipsShow(vals, mChipsValueTexts, true);
                    SetBonus(valueAdd, isRoleIn, 0);
                    SetJappyValue(vals.Length, enJoppyType.FullHouse, isRoleIn, valuePoker);
                    break;
                // Any other state sets the table at multiple 1, shows vals or clears the chip
                // values when vals is null, and empties the bonus text through -1.
                default:
                    SetJappyValue(-1, enJoppyType.FullHouse, isRoleIn, 1);
                    SetChipsShow(vals, mChipsValueTexts, true);
                    SetBonus(-1, false, 0);
                    break;
            }
        }

        /// <summary>
        /// 按下注筹码计算并刷新奖金表
        /// </summary>
        /// <param name="chipsCount">下注次数，-1为不计倍数</param>
        /// <param name="jappyType">牌型</param>
        /// <param name="isAni">是否播放数值变动动画</param>
        /// <param name="chipsValue">单次下注筹码</param>
        public void SetJappyValue(int chipsCount, enJoppyType jappyType, bool isAni, int chipsValue)
        {
            int[] values = new int[UIGame6Root.GetInstance().GetJappyRates().Length];
            // Each rate is multiplied by chipsValue * chipsCount, or by 1 when chipsCount is -1.
            // For example, a bet of 200 placed twice gives a multiple of 400.
            int multiple = chipsCount == -1 ? 1 : chipsValue * chipsCount;
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = UIGame6Root.GetInstance().GetJappyRates()[i] * multiple;
            }
            // The animated path divides by 100 in integer arithmetic and counts each row. The
            // plain path formats through MoneyUtil.MoneyDivide100.
            if (isAni)
            {
                SetJappyTextWithAni(values);
            }
            else
            {
                SetJappyText(values);
            }
        }

        /// <summary>
        /// 重置奖金表
        /// </summary>
        public void SetJappyValue(params int[] jappyValue)
        {
            // Writes the given array directly, with the same 11-entry reversed layout as
            // SetJappyText.
            SetJappyText(jappyValue);
        }

        /// <summary>
        /// 奖金表对应项标红并闪烁提示文本
        /// </summary>
        public void SetJappyValue(int index)
        {
            // Starts the prize-point flash and marks one row red; index 10 maps to row 9.
            OnlyJPTextFlash();
            index = index == 10 ? 9 : index;
            mJappyValueTexts[index].color = Color.red;
        }
        /// <summary>
        /// 设置一个假的奖金值
        /// <param name="value">为0的时候为，移除现有数值，并播放烟雾效果，为-1的时候只移除数值</param>
        /// </summary>
        public void SetShadowBonusValue(long value)
        {
            PriSetShadowBonusValue(value);
        }

        /// <summary>
        /// Zero kills the current shadow flash and clears the text. Any other value, negative
        /// included, writes the plain number and starts a new looping flash held in mFullWinTween.
        /// </summary>
        private void PriSetShadowBonusValue(long value)
        {
            if (value == 0)
            {
                if (mFullWinTween != null)
                {
                    mFullWinTween.Kill();
                }
                mBonusShadowText.text = string.Empty;
            }
            else
            {
                mBonusShadowText.text = value + string.Empty;
                mFullWinTween = ControlTextFlashing(mBonusShadowText);
            }
        }


        /// <summary>
        /// 设置筹码奖金
        /// </summary>
        /// <returns>动画持续时间</returns>
        public float SetChipsPrizeWin(long value, int index)
        {
            // Reads the chip count at index with commas stripped; long.Parse throws if the text is
            // not a number. The target is that number minus value, floored at 0. The method
            // restores the credit label and returns the length of the count.
            long winCount = long.Parse(mChipsCountTexts[index].text.Replace(",", string.Empty));

            winCount = winCount - value < 0 ? 0 : (winCount - value);
            mTFCrditText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Game_7Poker.KEY_GAME6_TEXT_CRDIT);

            return (OnlyWinTextJump(winCount, mChipsCountTexts[index], true, false, null, 0));
        }

        /// <summary>
        /// 设置免费次数文本
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="isAddComma">是否以逗号分隔</param>
        /// <param name="isAddLeftZero">是否显示数值</param>
        /// <param name="isAddCountNow">是否累计当前value</param>
        /// <param name="flashTime">延迟累计时间</param>
        /// <param name="time">累计时间</param>
        /// <param name="isOnlyWin">是否mOnlyWin加分 </param>
        public void SetTFCrditValue(long value, bool isAddComma, bool isAddLeftZero, bool isAddCountNow = false, float flashTime = 0, float time = -1, bool isOnlyWin = false)
        {
            // isAddCountNow parses the shown credit from the second Text (GetComponentsInChildren
            // lists mTFCrditText itself first) and adds it, so value becomes the new total.
            if (isAddCountNow)
            {
                value += long.Parse(mTFCrditText.GetComponentsInChildren<Text>()[1].text.Replace(",", string.Empty));
            }
            mTFCrditText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Game_7Poker.KEY_GAME6_TEXT_CRDIT);
            // isAddLeftZero works as the show flag: false empties the credit number. When the
            // number is shown, isAddComma chooses animation, and isOnlyWin picks OnlyWinTextJump
            // over LetNumberJump. Without isAddComma, the number is written at once with commas.
            if (isAddLeftZero)
            {
                if (isAddComma)
                {
                    if (isOnlyWin)
                    {
                        OnlyWinTextJump(value, mTFCrditText.GetComponentsInChildren<Text>()[1], true, false, null, flashTime, time);
                    }
                    else
                    {
                        LetNumberJump(value, mTFCrditText.GetComponentsInChildren<Text>()[1], true, false, null, flashTime, time);
                    }

                }
                else
                {
                    SetTextFormat(value, mTFCrditText.GetComponentsInChildren<Text>()[1], true, false, null);
                }
            }
            else
            {
                mTFCrditText.GetComponentsInChildren<Text>()[1].text = string.Empty;
            }
        }

        /// <summary>
        /// Passes straight to SetBonusText, where time becomes the delay before the count starts.
        /// </summary>
        public void SetBonus(int val, bool add, float time)
        {
            SetBonusText(val, add, time);
        }

        /// <summary>
        /// 奖金表数值切换动画
        /// </summary>
        /// <param name="jappyValue"></param>
        private void SetJappyTextWithAni(int[] jappyValue)
        {
            // Recolours the value texts in alternating yellow and white but leaves the row labels
            // as they are.
            for (int i = 0; i < mJappyValueTexts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    mJappyValueTexts[i].color = TextColor_Yellow;
                }
                else
                {
                    mJappyValueTexts[i].color = Color.white;
                }
            }
            // Uses the same reversed layout as SetJappyText. Each target is the value divided by
            // 100 in integer arithmetic, so 12345 gives 123, and a row animates only if its
            // current text parses as a whole number.
            LetNumberJump(jappyValue[10] / 100, mJappyValueTexts[0], true, false, null, 0);
            LetNumberJump(jappyValue[9] / 100, mJappyValueTexts[1], true, false, null, 0);
            LetNumberJump(jappyValue[8] / 100, mJappyValueTexts[2], true, false, null, 0);
            LetNumberJump(jappyValue[7] / 100, mJappyValueTexts[3], true, false, null, 0);
            LetNumberJump(jappyValue[6] / 100, mJappyValueTexts[4], true, false, null, 0);
            LetNumberJump(jappyValue[5] / 100, mJappyValueTexts[5], true, false, null, 0);
            LetNumberJump(jappyValue[4] / 100, mJappyValueTexts[6], true, false, null, 0);
            LetNumberJump(jappyValue[3] / 100, mJappyValueTexts[7], true, false, null, 0);
            LetNumberJump(jappyValue[2] / 100, mJappyValueTexts[8], true, false, null, 0);
            LetNumberJump(jappyValue[1] / 100, mJappyValueTexts[9], true, false, null, 0);

        }

        /// <summary>
        /// 奖金表最终牌型的加分动画
        /// </summary>
        /// <param name="startType">起始牌型</param>
        /// <param name="jappyType">最终牌型</param>
        /// <param name="jappyCount">最终牌型的钱</param>
        /// <returns>动画持续时间</returns>
        public float EndJappyWin(enJoppyType startType, enJoppyType jappyType, long jappyCount)
        {
            // Shows the final row's amount on the start row in red, lights the final row and
            // flashes its label, then writes jappyCount into the start row's value text.
            float time = 0;
            Text startText = mJackPotRoot.transform.GetChild((int)startType).GetComponent<Text>();
            Text jappyText = mJackPotRoot.transform.GetChild((int)jappyType).GetComponent<Text>();
            mJappyValueTexts[(int)startType].text = mJappyValueTexts[(int)jappyType].text;
            mJappyValueTexts[(int)startType].color = Color.red;
            mJackPotRoot.transform.GetChild((int)jappyType).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            ControlTextFlashing(jappyText);
            SetTextFormat(jappyCount, mJappyValueTexts[(int)startType], true, false, null);
            long winCount = jappyCount;
            // If the start row's child 0 parses, the start row's value text counts down to the
            // parsed number minus jappyCount, floored at 0, and the credit rises by jappyCount
            // over the same span. If it does not parse, nothing counts and 0 is returned.
            if (long.TryParse(mJackPotRoot.transform.GetChild((int)startType).GetChild(0).GetComponent<Text>().text.Replace(",", string.Empty), out winCount))
            {
                Text t = startText.transform.GetChild(0).GetComponent<Text>();
                Color color = t.color;
                t.color = Color.red;
                time = OnlyWinTextJump(winCount > jappyCount ? winCount - jappyCount : 0, mJappyValueTexts[(int)startType], true, false, null, 0);
                SetTFCrditValue(jappyCount, true, true, true, 0, time, true);
                t.color = color;
            }
            return time;
        }

        /// <summary>
        /// full的加分动画
        /// </summary>
        /// <param name="value">full的值</param>
        public void SetFulWinAni(long value)
        {
            // Like EndFullWIn, but it starts from the bonus already shown, waits one second before
            // counting, and leaves the credit untouched.
            long winCount = long.Parse(mBonusCountText.text.Replace(",", string.Empty));

            winCount = winCount - value < 0 ? 0 : (winCount - value);
            OnlyWinTextJump(winCount, mBonusCountText, true, false, null, 1);
        }


        /// <summary>
        /// murin加分动画
        /// </summary>
        /// <param name="value">murin的值</param>
        public void SetMurinWin(long value, int index, long costValue)
        {
            print("murni win" + value);
            // GetComponentsInParent lists the value text itself first, so [0] is this row's value
            // and [1] is the nearest parent Text. When the value equals half of costValue (integer
            // division), that parent turns red.
            long curChipsCount = long.Parse(mJappyValueTexts[10 - index].GetComponentsInParent<Text>()[0].text.Replace(",", string.Empty));

            if (curChipsCount == costValue / 2)
            {
                mJappyValueTexts[10 - index].GetComponentsInParent<Text>()[1].color = Color.red;
            }
            // The chip count text at the same index flashes, so mChipsCountTexts must reach index
            // 10 - index.
            ControlTextFlashing(mChipsCountTexts[10 - index]);
        }

        /// <summary>
        /// murin加分动画
        /// </summary>
        /// <param name="value">murin的值</param>
        public float EndMurinWin(long value, int index, long costValue)
        {
            float time = 0;
            print("murni win" + value);
            // The chip count at 10 - index counts down by value while the credit rises by value
            // over the same time, and that time is returned.
            time = SetChipsPrizeWin(value, 10 - index);
            SetTFCrditValue(value, true, true, true, 0, time, true);
            long chipsValue = long.Parse(mJappyValueTexts[10 - index].GetComponentsInParent<Text>()[0].text.Replace(",", string.Empty));

            if (chipsValue == costValue / 2)
            {
                mJappyValueTexts[10 - index].GetComponentsInParent<Text>()[1].color = Color.red;
            }

            ControlTextFlashing(mChipsCountTexts[10 - index]);

            return time;
        }

        /// <summary>
        /// shadow加分特效，烟雾和ful加分
        /// </summary>
        /// <param name="value">加分的值</param>
        public void SetShadowWin(long value)
        {
            print("shadow bonus win");
            SetShadowBonusValue(value);
        }

        /// <summary>
        /// Writes value into the shadow text and flashes it, counts it down to 0 without commas,
        /// and raises the credit by value over that length. A value of 0 clears the text, so
        /// nothing counts and the returned time is 0.
        /// </summary>
        public float EndShadowWin(long value)
        {
            float time = 0;
            SetShadowBonusValue(value);

            time += OnlyWinTextJump(0, mBonusShadowText, false, false, null, 0);
            SetTFCrditValue(value, true, true, true, 0, time, true);
            return time;
        }

        /// <summary>
        /// Coroutine form that writes the shadow value and then waits 1.5 seconds.
        /// </summary>
        private IEnumerator ENShadowWin(long value)
        {
            SetShadowBonusValue(value);
            yield return new WaitForSeconds(1.5f);
        }


        /// <summary>
        /// 刷新当前现金
        /// </summary>
        public void SetCash(long val, bool isLetNumberJump)
        {
            SetPlayerCash(val, isLetNumberJump);
        }

        /// <summary>
        /// Writes the bonus amount and starts looping flashes on the FUL and bonus texts, which run
        /// until StopTweens or Init stops them.
        /// </summary>
        public void SetFullWin(long value)
        {
            SetTextFormat(value, mBonusCountText, true, false, null);
            ControlTextFlashing(mTFFULText);
            ControlTextFlashing(mBonusCountText);
        }

        /// <summary>
        /// Passes straight through to PlayJappyBonusAnimation.
        /// </summary>
        public void PlayJappyBonus(enJoppyType startType, enJoppyType jappyType, long jappyCount, System.Action soundAction)
        {
            PlayJappyBonusAnimation(startType, jappyType, jappyCount, soundAction);
        }

        /// <summary>
        /// 加分直至倍率动画后，播放金钱闪烁效果
        /// </summary>
        public float EndOnlyWin(long value, int index)
        {
            // Indexes 1 to 10 select row 10 - index. Within that range the row is marked and
            // flashed before its amount counts down.
            if (10 - index >= 0 && 10 - index <= 9)
            {
                SetCardType((enJoppyType)(10 - index), value);
            }

            float time = SetJappyWin(value, 10 - index);

            // The credit rises by value over the count-down time, and that time is returned.
            SetTFCrditValue(value, true, true, true, 0, time, true);
            return time;
        }

        /// <summary>
        /// EndOnlyWin播放的数字变动加分动画
        /// </summary>
        /// <param name="index">djp操作值</param>
        /// <param name="value">只赢分数值</param>
        public float SetJappyWin(long value, int index)
        {
            // Parses the row text; long.Parse throws if it is not a number. The target is the
            // parsed number minus value, floored at 0. The row turns red, and the method returns
            // the length of the count.
            long winCount = long.Parse(mJappyValueTexts[index].text.Replace(",", string.Empty));

            winCount = winCount - value < 0 ? 0 : (winCount - value);
            mTFCrditText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Game_7Poker.KEY_GAME6_TEXT_CRDIT);
            mJappyValueTexts[index].color = Color.red;

            return OnlyWinTextJump(winCount, mJappyValueTexts[index], true, false, null, 0);
        }

        /// <summary>
        /// 按牌面数值设置TF显示
        /// </summary>
        /// <param name="card">牌面数值</param>
        public void SetFulShow(int card)
        {
            // The card value mod 13 picks the rank: 1 is A, 11 is J, 12 is Q and 0 is K, and other
            // remainders show as digits. For example, 14 gives A and 26 gives K.
            string text = (card % 13).ToString();
            switch (text)
            {
                case "1":
                    text = "A";
                    break;
                case "11":
                    text = "J";
                    break;
                case "12":
                    text = "Q";
                    break;
                case "0":
                    text = "K";
                    break;
                default:
                    break;
            }
            SetTFFulValue(text);
        }

        /// <summary>
        /// 按游戏状态刷新面板筹码信息
        /// </summary>
        /// <param name="status">游戏状态</param>
        public void SetChipsInfo(Poker7Proto.SC_SUBS_GAME_STATUS status)
        {
            // Refreshes the panel from a status message: the credit is written at once with
            // commas, FUL is set to A, chip prizes come from bBet in reverse order, bets and table
            // update without animation, the shadow is cleared, and the cash is written directly.
            SetTFCrditValue(status.nowPlayer.totalJetton, false, true, false, 0, -1, false);
            SetFulShow(1);
            SetChipsPrize(status.bBet);
            SetChipsCount(status.gameStatus, false, status.nowPlayer.betLists);
            SetShadowBonusValue(0);
            SetCash(status.nowPlayer.allPacketJetton, false);
        }

        /// <summary>
        /// 设置金额奖金显示
        /// </summary>
        /// <param name="val">int类型显示的数值</param>
        /// <param name="add">是否累计当前值</param>
        /// <param name="time">从mBlind.text数值到val数值的累计时间</param>
        private void SetBonusText(int val, bool add, float time)
        {
            // Zero and -1 both empty the bonus text.
            if (val == -1 || val == 0)
            {
                mBonusCountText.text = string.Empty;
            }
            else
            {
                if (add)
                {
                    // LetNumberJump cannot parse an empty text, so the text is set to 0 first to
                    // give the count a starting value.
                    if (mBonusCountText.text.CompareTo(string.Empty) == 0)
                    {
                        mBonusCountText.text = "0";
                    }
                    // Counts without commas, after a delay of time seconds, over the default play
                    // time.
                    LetNumberJump(val, mBonusCountText, false, false, null, time, -1);
                }
                else
                {
                    SetTextFormat(val, mBonusCountText, false, false, null);
                }
            }
        }


        /// <summary>
        /// 设置现金显示
        /// </summary>
        /// <param name="val">long类型的数值</param>
        /// <param name="isLetNumberJump">是否累计变动，通过长度和时间变化进行累计</param>
        private void SetPlayerCash(long val, bool isLetNumberJump)
        {
            // Negative amounts show as 0.
            val = val > 0 ? val : 0;
            if (isLetNumberJump)
            {
                // mCashText reads 'CASH: n' after a direct write, so the split on ':' in
                // LetNumberJump keeps the label during the count.
                LetNumberJump(val, mCashText, true, false, null, 0);
            }
            else
            {
                mCashText.text = "CASH: " + StringUtil.GetThousandSeperatorString(val);
            }

        }

        /// <summary>
        /// StopTweens runs first because StopJappyTween reads mJackPotRoot and mJappyPointText, and
        /// DestroyGameObject sets mJackPotRoot to null. The completed count tweens also write their
        /// last numbers at that point.
        /// </summary>
        void OnDestroy()
        {
            StopTweens();
            DestroyText();
            DestroyGameObject();
            StopCor();
        }

        /// <summary>
        /// Stops the lamp, prize-text and Full coroutines and clears each handle, so later stops
        /// skip them.
        /// </summary>
        private void StopCor()
        {
            if (mJappyAniCor != null)
            {
                StopCoroutine(mJappyAniCor);
                mJappyAniCor = null;
            }
            if (mJpTextAniCor != null)
            {
                StopCoroutine(mJpTextAniCor);
                mJpTextAniCor = null;
            }
            if (FullAniCor != null)
            {
                StopCoroutine(FullAniCor);
                FullAniCor = null;
            }
        }

        /// <summary>
        /// Only drops the reference; the object itself is not destroyed.
        /// </summary>
        private void DestroyGameObject()
        {
            mJackPotRoot = null;
        }

        /// <summary>
        /// Only drops these Text references; the Unity objects remain.
        /// </summary>
        private void DestroyText()
        {
            mBonusShadowText = null;
            mCashText = null;
            mBonusCountText = null;
        }
    }
}
