/*
 * Fills one row of the game's history list from a record. SetHistoryItem copies the record's card
 * values into mCardList, and only if the record has cards does it call SetInfo. SetInfo first
 * calls SetCard to show one image per card, then writes the label texts, then resizes the player
 * label to fit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6HistoryPageItem : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] mCardSprite;
        [SerializeField]
        private Image[] mCardImage;
        [SerializeField]
        private Text mPlayerText;
        [SerializeField]
        private Text mTypeText;
        [SerializeField]
        private Text mBetText;
        [SerializeField]
        private Text mScoreText;
        [SerializeField]
        private Text mDateText;

        /// <summary>
        /// Rebuilt as a new list on each SetHistoryItem call, so cards from an earlier record do
        /// not carry over.
        /// </summary>
        List<int> mCardList;
        
        void Start()
        {
        }

        void OnDestroy()
        {
            mCardSprite = null;
            mCardImage = null;
            mCardList = null;
        }

        /// <summary>
        /// 设置历史记录Item
        /// </summary>
        /// <param name="item"></param>
        public void SetHistoryItem(UIGame6HistoryPage.HistoryItem item)
        {
            mCardList = new List<int>();
            // When Card is null, no images or texts are updated, and the row keeps whatever it
            // showed before.
            if (item.Card != null)
            {
                for (int i = 0; i < item.Card.Length; i++)
                {
                    mCardList.Add(item.Card[i]);
                }
                SetInfo();
            }            
        }

        void SetCard(List<int> cardList)
        {
            // Example: with 5 image slots and 3 cards, slots 0 to 2 show the sprites for those
            // cards and slots 3 and 4 are hidden.
            for (int i = 0; i < mCardImage.Length; i++)
            {
                if (i < cardList.Count)
                {
                    mCardImage[i].gameObject.SetActive(true);
                    mCardImage[i].sprite = mCardSprite[cardList[i]];
                }
                else
                {
                    mCardImage[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 设置历史item信息
        /// </summary>
        void SetInfo()
        {
            SetCard(mCardList);
            //玩家
            mPlayerText.text = "我dsankdjlsndjksahcxznnfosia";
            //牌型
            mTypeText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Const.KEY_GAME6_HISTORYPAGE_TIPE) + LMMonoSingleton<LocManager>.GetInstance().GetText(Const.KEY_GAME6_HISTORY_4);
            //下注
            mBetText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Const.KEY_GAME6_HISTORYPAGE_BET) + StringUtil.GetThousandSeperatorString(20181123);

            //积分
            mScoreText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Const.KEY_GAME6_HISTORYPAGE_SCORE) + StringUtil.GetThousandSeperatorString(2200);
            //时间
            mDateText.text = LMMonoSingleton<LocManager>.GetInstance().GetText(Const.KEY_GAME6_HISTORYPAGE_DATE) + "8102/9/28";

            // Sets the label's width to the text's preferred width and keeps its current height.
            mPlayerText.GetComponent<RectTransform>().sizeDelta = new Vector2(mPlayerText.preferredWidth, mPlayerText.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
}
