/*
 * Drives the betting table view for one of three table layouts: Init picks the matching chip item
 * from the 24, 36 and 50 variants, hides the other two, sets the frame sprites and routes that
 * item's number and outside-bet clicks to UIGame7Root. Almost every later call (bet status,
 * per-area amounts, highlights, clearing, the 3D switch) forwards to that chosen item, so Init
 * must run first or CurTableChipsItem is null. TableTo3D moves, rotates and scales the horizontal
 * and vertical table images together with the item's matching rects, either at once or through
 * DOTween tweens kept in four three-slot arrays, then swaps frame, shadow and mask visibility.
 * GetChipsImg picks a chip sprite for one area from the combined bet sum, the blind list and the
 * current chip value held by UIGame7Root.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    public class UIGame7TableChips : MonoBehaviour
    {
        /// <summary>
        /// 横转3d的table
        /// </summary>
        [SerializeField] private GameObject mTableMaskGo;
        /// <summary>
        /// Horizontal and vertical frame objects; Init sets their Image sprites, and TableTo3D
        /// shows them only in the 3D state.
        /// </summary>
        [SerializeField] private GameObject mTableFrameGoH;
        [SerializeField] private GameObject mTableFrameGoV;
        /// <summary>
        /// Shadow object, shown together with the frames in 3D; for the 36 layout Init disables its
        /// Image component.
        /// </summary>
        [SerializeField] private GameObject mTableShaodwGo;

    
        /// <summary>
        /// 底图24个下注区
        /// </summary>
        [SerializeField] private UIGame7TableChipsItem mTableChipsItem24;
        /// <summary>
        /// Alternative to the 24-area item; after Init exactly one of the three items is active.
        /// </summary>
        [SerializeField] private UIGame7TableChipsItem mTableChipsItem36;
    
        [SerializeField] private UIGame7TableChipsItem mTableChipsItem50;
        /// <summary>
        /// Table background images that TableTo3D moves with the chip item's horizontal and
        /// vertical rects.
        /// </summary>
        [SerializeField] private RectTransform mTableImgH;
        [SerializeField] private RectTransform mTableImgV;
        /// <summary>
        /// Highlight object handed to the current item whenever a highlight index is set.
        /// </summary>
        [SerializeField] private GameObject mHighLightGo;
        /// <summary>
        /// Chip sprites read by GetChipsImg: index 0 for no blind data or no bets, the last entry
        /// as the fallback, and indices up to the blind count minus two for blind brackets.
        /// </summary>
        [SerializeField] private Sprite[] mChipsSprite;

        /// <summary>
        /// 错误下注提示
        /// </summary>
        [SerializeField] private Sprite mErrorBetSprite;

        /// <summary>
        /// 下注区蓝色背景图片
        /// </summary>
        [SerializeField] private Sprite mBlueBkgSprite;
        /// <summary>
        /// The full border is used for every layout except T36, which gets the torn horizontal and
        /// vertical borders.
        /// </summary>
        [SerializeField] private Sprite mBorderFullSprite;
        [SerializeField] private Sprite mBorderTornHSprite;
        [SerializeField] private Sprite mBorderTornVSprite;

        /// <summary>
        /// 当前下注区item
        /// </summary>
        private UIGame7TableChipsItem CurTableChipsItem;
    
    
        /// <summary>
        /// Each array has one slot each for the move, rotate and scale tween of a rect, filled in
        /// that order by TableTo3DTween; StopTween kills all twelve.
        /// </summary>
        private Tweener[] TableTweenersH = new Tweener[3];
        private Tweener[] TableTweenersV = new Tweener[3];
        private Tweener[] TableChipsTweenersH = new Tweener[3];
        private Tweener[] TableChipsTweenersV = new Tweener[3];



        /// <summary>
        /// 点击数字区下注
        /// </summary>
        /// <param name="index"></param>
        void HandleNumberBetClick(int index)
        {
            // Negative indices are logged and dropped, so the root only receives non-negative
            // number-area indices.
            if (index < 0)
            {
                Debug.LogError("bet index error : " + index);
                return;
            }

            UIGame7Root.Instance.SendNumberClickBet(index);
        }

        /// <summary>
        /// Same guard as for number bets, forwarding outside-bet indices instead.
        /// </summary>
        void HanldeExternBetClick(int index)
        {
            if (index < 0)
            {
                Debug.LogError("bet index error : " + index);
                return;
            }

            UIGame7Root.Instance.SendExternClickBet(index);
        }


        
        /// <summary>
        /// Sets one rect's local position, rotation and scale. It either starts three tweens of
        /// UIGame7Config.TweenTime stored in tweens[0..2] or assigns the values at once.
        /// </summary>
        private void TableTo3DTween(RectTransform img, Vector2 pos, Vector3 rot, Vector3 scale, Tweener[] tweens, bool isTween)
        {
            if (isTween)
            {
                tweens[0] = img.DOLocalMove(pos,UIGame7Config.TweenTime);
                tweens[1] = img.DOLocalRotate(rot,UIGame7Config.TweenTime);
                tweens[2] = img.DOScale(scale,UIGame7Config.TweenTime);
            }
            else
            {
                img.localPosition = pos;
                img.localRotation = Quaternion.Euler(rot.x,rot.y,rot.z);
                img.localScale = scale;
            }
        }

        /// <summary>
        /// Kills all running table tweens so that a new switch does not compete with a
        /// half-finished one for the same transforms.
        /// </summary>
        private void StopTween()
        {
            TableTweenersH[0].Kill();
            TableTweenersH[1].Kill();
            TableTweenersH[2].Kill();

            TableTweenersV[0].Kill();
            TableTweenersV[1].Kill();
            TableTweenersV[2].Kill();
        
            TableChipsTweenersH[0].Kill();
            TableChipsTweenersH[1].Kill();
            TableChipsTweenersH[2].Kill();
        
        
            TableChipsTweenersV[0].Kill();
            TableChipsTweenersV[1].Kill();
            TableChipsTweenersV[2].Kill();
        }

        private void Start()
        {
        }

        /// <summary>
        /// Any type other than T24 and T36 falls through to the 50-area item and also gets the full
        /// border.
        /// </summary>
        public void Init(enTableType type)
        {
            UIGame7TableChipsItem otherTableItem1 = null;
            UIGame7TableChipsItem otherTableItem2 = null;
            // Frame sprites are only touched when both frame objects are assigned; each Image is
            // then null-checked separately.
            if (mTableFrameGoH && mTableFrameGoV)
            {
                var frameImgH = mTableFrameGoH.transform.GetComponent<Image>();
                var frameImgV = mTableFrameGoV.transform.GetComponent<Image>();
                Sprite frameSpriteH = mBorderFullSprite;
                Sprite frameSpriteV = mBorderFullSprite;
                if (type == enTableType.T36)
                {
                    frameSpriteH = mBorderTornHSprite;
                    frameSpriteV = mBorderTornVSprite;
                }

                if (frameImgH)
                    frameImgH.sprite = frameSpriteH;
                if (frameImgV)
                    frameImgV.sprite = frameSpriteV;
            }

            if (type == enTableType.T24)
            {
                CurTableChipsItem = mTableChipsItem24;
                otherTableItem1 = mTableChipsItem36;
                otherTableItem2 = mTableChipsItem50;
            }
            else if (type == enTableType.T36)
            {
                CurTableChipsItem = mTableChipsItem36;
                otherTableItem1 = mTableChipsItem24;
                otherTableItem2 = mTableChipsItem50;
                // The 36 layout disables only the shadow's Image, not its object. TableTo3D can
                // still toggle the object, but the shadow stays invisible.
                if (mTableShaodwGo)
                {
                    var shaowImg = mTableShaodwGo.transform.GetComponent<Image>();
                    if(shaowImg)
                        shaowImg.enabled = false;
                }
            }
            else
            {
                CurTableChipsItem = mTableChipsItem50;
                otherTableItem1 = mTableChipsItem36;
                otherTableItem2 = mTableChipsItem24;
            }
        
            // The other two items are deactivated so that only the chosen layout is drawn and
            // receives clicks.
            if(otherTableItem1!=null)
                otherTableItem1.gameObject.SetActive(false);
            if(otherTableItem2 != null)
                otherTableItem2.gameObject.SetActive(false);
            if (CurTableChipsItem != null)
            {
                CurTableChipsItem.GetComponent<RectTransform >().localScale = Vector3.one;
                CurTableChipsItem.gameObject.SetActive(true);
                CurTableChipsItem.Init();
                // The handlers are assigned, not added, so calling Init again replaces the earlier
                // handlers rather than stacking them.
                CurTableChipsItem.onNumberClickEvent = HandleNumberBetClick;
                CurTableChipsItem.onExternClickEvent = HanldeExternBetClick;
            }
        }

        /// <summary>
        /// Alias of Init.
        /// </summary>
        public void InitTable(enTableType type)
        {
            Init(type);
        }

        /// <summary>
        /// 2d变3d 或 3d变2d 启用动画
        /// </summary>
        /// <param name="isTo3d"></param>
        /// <param name="isTween"></param>
        public void TableTo3D(bool isTo3d, bool isTween)
        {
            // Earlier tweens are killed first; otherwise a quick toggle would leave old tweens
            // pulling the same rects toward the previous targets.
            StopTween();
            // Leaving 3D returns both sides to the origin with unit scale; entering 3D uses the
            // configured 3D values.
            Vector2 horiPos = isTo3d ? UIGame7Config.Table3DPositionH : Vector2.zero;
            Vector2 verPos = isTo3d ? UIGame7Config.Table3DPositionV : Vector2.zero;

            // Only the horizontal side rotates, and the vertical side always targets zero
            // rotation. The Vector2 rotation widens to a Vector3 with z set to 0.
            Vector2 horiRot =isTo3d ? UIGame7Config.Table3DRotationH : Vector2.zero;
            Vector3 horiScale = isTo3d ? UIGame7Config.Table3DScaleH : Vector3.one;
            Vector3 verScale = isTo3d ? UIGame7Config.Table3DScaleV : Vector3.one;
            
            // The background image and the item's rect on the same side get identical targets and
            // duration, so they move as one.
            TableTo3DTween(mTableImgH,horiPos,horiRot,horiScale,TableTweenersH,isTween);
            TableTo3DTween(CurTableChipsItem.GetHorizontalRect(),horiPos,horiRot,horiScale,TableChipsTweenersH,isTween);
            
            TableTo3DTween(mTableImgV,verPos,Vector3.zero,verScale,TableTweenersV,isTween);
            TableTo3DTween(CurTableChipsItem.GetVerticalRect(),verPos,Vector3.zero,verScale,TableChipsTweenersV,isTween);

            // All twelve tweens share UIGame7Config.TweenTime, so hooking the vertical chip scale
            // tween runs the visibility swap at the end of the whole animation.
            if (isTween)
            {
                TableChipsTweenersV[2].OnComplete(() =>
                {
                    // Frames and shadow show only in 3D; the mask shows only in 2D.
                    mTableFrameGoH.gameObject.SetActive(isTo3d);
                    mTableFrameGoV.gameObject.SetActive(isTo3d);
                    mTableShaodwGo.gameObject.SetActive(isTo3d);
                    mTableMaskGo.gameObject.SetActive(!isTo3d);
                });
            }
            else
            {
                mTableFrameGoH.gameObject.SetActive(isTo3d);
                mTableFrameGoV.gameObject.SetActive(isTo3d);
                mTableShaodwGo.gameObject.SetActive(isTo3d);
                mTableMaskGo.gameObject.SetActive(!isTo3d);
            }
        
            // This call runs at once in both paths and is not deferred to the end of the tween.
            CurTableChipsItem.Set3DSpecialTransform(isTo3d);
        }
        
     

        /// <summary>
        /// 清除所有筹码 数值归零
        /// </summary>
        public void ClearAllChips()
        {
            // Clears the current item's bets; ClearAllChip makes the same call.
            CurTableChipsItem.ClearAllBet();
        }

        public void SwitchTableTo3D(bool isTo3d, bool isTween)
        {
            TableTo3D(isTo3d, isTween);
        }

        /// <summary>
        /// Both highlight setters pass the shared highlight object and the index to the current
        /// item.
        /// </summary>
        public void SetValueHighLight(int index)
        {
            CurTableChipsItem.SetHighLightImage(mHighLightGo,index);
        }

        public void SetHighLight(int index)
        {
            CurTableChipsItem.SetHighLightImage(mHighLightGo,index);
        }

        public void StartBet()
        {
            // Opens betting on the current item. StartTableBet does the same, and StopBet and
            // StopTableBet close it.
            CurTableChipsItem.SetBetStatus(true);
        }
        
        
        /// <summary>
        /// 左上角累积金额设置
        /// </summary>
        public void SetOneBet(int index,long totalAmount, long self, long userTotal,bool isOwnErrorBet = false)
        {
            // Forwards the index, area total, own amount, user total and error flag unchanged;
            // SetOneBetCount makes the same call.
            CurTableChipsItem.SetOneBetCount(index, totalAmount, self,userTotal,isOwnErrorBet);
        }

        /// <summary>
        /// 左上角累积金额除零
        /// </summary>
        public void ClearAllChip()
        {
            CurTableChipsItem.ClearAllBet();
        }

        public void RemoveAllBlueImg()
        {
            // Both blue-image methods forward to the same item call.
            CurTableChipsItem.RemoveAllBlueImg();
        }

        public void ClearAllBlueImg()
        {
            CurTableChipsItem.RemoveAllBlueImg();
        }
        
        public void StopBet()
        {
            CurTableChipsItem.SetBetStatus(false);
        }

        public void SetOneBetCount(int index, long totalAmount, long self, long userTotal,bool isOwnErrorBet = false)
        {
            CurTableChipsItem.SetOneBetCount(index, totalAmount, self,userTotal,isOwnErrorBet);
        }

        public void ShowTableMask()
        {
            // Shows only the mask object; HideTableMask and HideMask reverse this.
            mTableMaskGo.SetActive(true);
        }

        public void ShowMask()
        {
            mTableMaskGo.SetActive(true);
        }
    
    
        public void StartTableBet()
        {
            CurTableChipsItem.SetBetStatus(true);
        }

        public void RemoveHighLight()
        {
            CurTableChipsItem.RemoveAllHighLight();
        }

        public Sprite GetBlueSprite()
        {
            // Both getters return the same blue background sprite.
            return mBlueBkgSprite;
        }

        public Sprite GetBlueBkgSprite()
        {
            return mBlueBkgSprite;
        }
        
        /// <summary>
        /// 根据自己和别人下的总筹码数计算应该展示什么筹码图片
        /// </summary>
        /// <param name="self"></param>
        /// <param name="total"></param>
        /// <param name="img"></param>
        /// <returns></returns>
        public Sprite GetChipsImg(long self, long total, Image img,bool isOwnErrorBet = false)
        {
            // An own error bet always shows the error sprite, before any blind data is read.
            if (isOwnErrorBet)
            {
                return mErrorBetSprite;
            }
            
            int curIdx = 0;
            for (int i = 0; i < mChipsSprite.Length; ++i)
            {
                if (img.sprite == mChipsSprite[i])
                {
                    curIdx = i;
                    break;
                }
            }
            
            int useIdx = -1;
            // With no blind list the first sprite is used, whatever the amounts.
            if (UIGame7Root.Instance.CurAllBlind == null) // 筹码大小配置
            {
                return mChipsSprite[0];
            }

            // A value of -1 counts as no bet, so it adds nothing to the sum.
            self = self == -1 ? 0 : self;
            total = total == -1 ? 0 : total;
            long sum = self + total;
            // No bets at all shows the first sprite.
            if (sum == 0)
            {
                return mChipsSprite[0];
            }

            // A sum under the smallest blind shows the last sprite.
            if (sum < UIGame7Root.Instance.CurAllBlind[0])
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            // able stays true unless the current chip value equals one of the blinds compared
            // below. While it is true, the last sprite wins over any bracket.
            var able = true;
            if (UIGame7Root.Instance.CurAllBlind != null) // 筹码大小配置
            {
                // Scans blinds up to index Length-3 for the bracket where blind[i] <= sum <
                // blind[i+1]. Example: blinds {10, 50, 100, 500}, current chip 50 and sum 70. Step
                // i=0 fails and i=1 matches, so useIdx is 1 and able becomes false, giving
                // mChipsSprite[1].
                for (int i = 0; i < UIGame7Root.Instance.CurAllBlind.Length - 2; ++i)
                {
                    if (UIGame7Root.Instance.CurAllBlind[i] <= sum && sum < UIGame7Root.Instance.CurAllBlind[i + 1])
                    {
                        useIdx = i;
                    }

                    if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[i])
                    {
                        able = false;
                    }
                }
                // Sums at or above blind[Length-2] match no bracket and take index Length-2; with
                // the example list, a sum of 700 gives useIdx 2.
                if(useIdx == -1)
                    useIdx = UIGame7Root.Instance.CurAllBlind.Length - 2;

                // The loop stops before Length-2, so a current chip equal to that blind is checked
                // here; the last blind is never compared.
                if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[UIGame7Root.Instance.CurAllBlind.Length - 2])
                {
                    able = false;
                }
            }

            // If the current chip matched none of the compared blinds, such as 500 in the example
            // list, the last sprite is returned whatever the sum.
            if (able)
            {
                return mChipsSprite[mChipsSprite.Length-1];
            }
            return mChipsSprite[useIdx];
        }

        /// <summary>
        /// Alias of GetChipsImg.
        /// </summary>
        public Sprite GetChipsSprite(long self, long total, Image img, bool isOwnErrorBet = false)
        {
            return GetChipsImg(self, total, img, isOwnErrorBet);
        }

        public void RemoveAllHighLight()
        {
            CurTableChipsItem.RemoveAllHighLight();
        }
        
        public void StopTableBet()
        {
            CurTableChipsItem.SetBetStatus(false);
        }

        /// <summary>
        /// Drops the serialized and runtime references when the component is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            mTableChipsItem24 = null;
            mTableChipsItem36 = null;
            mTableChipsItem50 = null;
            mTableImgH = null;
            mTableImgV = null;
            mChipsSprite = null;
            mErrorBetSprite = null;
            CurTableChipsItem = null;

            TableTweenersH = null;
            TableTweenersV = null;
            TableChipsTweenersH = null;
            TableChipsTweenersV = null;
            mHighLightGo = null;

            mTableMaskGo = null;
            mTableFrameGoH = null;
            mTableFrameGoV = null;
            mTableShaodwGo = null;
        }

        public void HideTableMask()
        {
            // Hides the mask; TableTo3D shows it again when switching back to 2D.
            mTableMaskGo.SetActive(false);
        }

        public void HideMask()
        {
            mTableMaskGo.SetActive(false);
        }
    }
}
