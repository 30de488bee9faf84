/*
 * Runs a panel of four data pages (payout, statistic, history, limit), each a child component that
 * is shown or hidden by toggling its GameObject. MyStart must run first: it finds the pages,
 * initialises the statistic page and hides all four. After that, ShowDataPage, SpecialOpen,
 * OpenDefaultPage and CloseAllPage all read and change a single CurShowingPage reference to decide
 * which page is open. The history page builds one item per record in two parallel lists, and
 * clicking an item sends a detail request for that record.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    public class UIGame7DataBase : MonoBehaviour
    {
        /// <summary>
        /// Selects a page for ShowDataPage, SpecialOpen and SetData; Limit is served by a second
        /// payout-type component.
        /// </summary>
        public enum enDataPageType
        {
            Payout,
            Statistic,
            History,
            Limit
        }

        /// <summary>
        /// Set only by MyStart, so calling any other method before it will fail.
        /// </summary>
        UIGame7DataPayout mDataPayout;
        UIGame7DataStatistic mDataStatistic;
        UIGame7DataHistory mDataHistory;
        /// <summary>
        /// Shares its type with mDataPayout; MyStart sets it to the second UIGame7DataPayout found
        /// under this object.
        /// </summary>
        UIGame7DataPayout mDataLimit;


        public void MyStart()
        {
            mDataPayout = GetComponentInChildren<UIGame7DataPayout>();
            mDataStatistic = GetComponentInChildren<UIGame7DataStatistic>();
            mDataHistory = GetComponentInChildren<UIGame7DataHistory>();
            // Index 1 takes the second payout component in hierarchy search order, so the child
            // order decides which one is Limit.
            mDataLimit = GetComponentsInChildren<UIGame7DataPayout>()[1];

            // Init runs before Close, while the statistic page may still be active.
            mDataStatistic.Init();

            mDataPayout.Close();
            mDataStatistic.Close();
            mDataHistory.Close();
            mDataLimit.Close();
        }

       
        
       
        public void ClearData()
        {
            mDataHistory.ClearData();
        }

       


        void OnDestroy()
        {
            mDataPayout = null;
            mDataStatistic = null;
            mDataHistory = null;
            mDataLimit = null;

            // Clearing the current page makes any later open call treat the panel as empty.
            CurShowingPage = null;
        }
        //数据显示Page的开关放到这里来
        UIGame7DataBase CurShowingPage;


        /// <summary>
        /// 以免快速点击导致动画混乱, 尤其align text color tween动画(虽然动画不完整, 但这个操作也基本对强迫症受不了)
        /// </summary>
        public bool SpecialOpen(enDataPageType pageType)
        {
            // Opens only when no page is showing, so repeated clicks cannot swap pages while one
            // is already open.
            if (CurShowingPage == null)
            {
                ShowDataPage(pageType, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the current page, then picks the requested one. With toggle set, asking for the
        /// page that is already open leaves it closed and returns false. For example, History open
        /// plus ShowDataPage(History, true) hides History, sets CurShowingPage to null and returns
        /// false. Any other case shows the chosen page and returns true.
        /// </summary>
        public bool ShowDataPage(enDataPageType pageType, bool toggle)
        {
            UIGame7DataBase curSelectPage = null;

            if (CurShowingPage != null)
            {
                // Closing first means that when the same page is requested without toggle, it is
                // hidden and then shown again.
                CurShowingPage.Close();
            }

            switch (pageType)
            {
                case enDataPageType.Payout:
                    curSelectPage = mDataPayout;
                    break;
                case enDataPageType.Statistic:
                    curSelectPage = mDataStatistic;
                    break;
                case enDataPageType.History:
                    curSelectPage = mDataHistory;
                    break;
                case enDataPageType.Limit:
                    curSelectPage = mDataLimit;
                    break;
                default:
                    break;
            }

            if (toggle)
            {
                //如果相同, 相当于关闭界面
                if (CurShowingPage != curSelectPage)
                {
                    CurShowingPage = curSelectPage;
                }
                else
                {
                    CurShowingPage = null;
                    return false;
                }
            }
            else
            {
                CurShowingPage = curSelectPage;
            }

            CurShowingPage.Show();

            return true;
        }

        public bool CurIsStatisticPageOpen()
        {
            return CurShowingPage == mDataStatistic;
        }

        public bool CurPageIsHistory
        {
            get { return CurShowingPage == mDataHistory; }
        }


        public void OpenDefaultPage()
        {
            // The default payout page opens only when nothing is showing and the scene status is
            // Nothing.
            if (CurShowingPage == null && UIGame7Root.Instance.GetCurScenceStatus() == enLogicScenceStatus.Nothing)
            {
                CurShowingPage = mDataPayout;
                CurShowingPage.Show();
            }


        }

        public bool CurIsHistoryPageOpen()
        {
            return CurShowingPage == mDataHistory;
        }
        
        

        /// <summary>
        /// Forwards the data to the matching page; each page casts it to the type it expects.
        /// </summary>
        public void SetData(enDataPageType pageType, object data)
        {
            switch (pageType)
            {
                case enDataPageType.Payout:
                    mDataPayout.SetData(data);
                    break;
                case enDataPageType.Statistic:
                    mDataStatistic.SetData(data);
                    break;
                case enDataPageType.History:
                    mDataHistory.SetData(data);
                    break;
                case enDataPageType.Limit:
                    mDataLimit.SetData(data);
                    break;
                default:
                    break;
            }
        }


        public void CloseAllPage()
        {
            // The reference is cleared before the pages close, so after this call every open
            // method sees an empty panel.
            CurShowingPage = null;
            mDataHistory.Close();
            mDataStatistic.Close();
            mDataPayout.Close();
            mDataLimit.Close();
        }

        /// <summary>
        /// Private, yet also called on the other page instances, which share this class.
        /// </summary>
        private void Show()
        {
            this.gameObject.SetActive(true);
        }


        private void Close()
        {
            this.gameObject.SetActive(false);
        }
    }



    public class UIGame7DataHistory : UIGame7DataBase
    {
        [SerializeField]
        GameObject mContentH, mContentV, mItemPrefabH, mItemPrefabV;

        readonly string STR_FORMAT_WIN = "{WIN}";
        readonly string STR_FORMAT_NUM = "{NUM}";

        void OnDestroy()
        {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }
        

        /// <summary>
        /// Gets the period from the child text "text_periode", the type from "text_type" and the
        /// record id from the item's name, which WriteData set to roomId. The request is sent only
        /// when both numbers parse; any exception is logged, not rethrown.
        /// </summary>
        private void HandleWinLoseClick(GameObject itemObj)
        {
            try
            {
                int periodId = 0;
                if (int.TryParse(itemObj.transform.Find("text_periode").GetComponent<Text>().text, out periodId))
                {
                    string historyType = itemObj.transform.Find("text_type").GetComponent<Text>().text;
                    int historyId = 0;
                    if (int.TryParse(itemObj.transform.name, out historyId))
                    {
                        UIGame7Root.Instance.SendHistoryDetail(periodId, historyType, historyId);
                    }

                }
            }
            catch (System.Exception exc)
            {
                UnityEngine.Debug.LogError("win lose click error " + exc.Message);
            }
        }

        void OnEnable()
        {
            // Resets both list contents to their origin each time the page is enabled.
            mContentH.transform.localPosition = Vector3.zero;
            mContentV.transform.localPosition = Vector3.zero;
        }

        public void ClearData()
        {
            ClearAllChild();
        }

        void ClearAllChild()
        {
            // Destroy takes effect at the end of the frame, so childCount stays the same while
            // this loop runs.
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Skips records with an empty periode. The item's Text components are filled by position:
        /// 0 game, 1 periode, 2 type, 3 amount, 4 balance. Amount and balance get thousand
        /// separators and have their size adjusted with the value 18.
        /// </summary>
        void WriteData(GameObject content, GameObject prefab, HistoryData history)
        {
            if (!string.IsNullOrEmpty(history.periode))
            {
                try
                {
                    var item = Instantiate(prefab, content.transform);
                    item.SetActive(true);
                    item.GetComponentsInChildren<Text>()[0].text = history.game;
                    item.GetComponentsInChildren<Text>()[1].text = history.periode;
                    item.GetComponentsInChildren<Text>()[2].text = history.type;
                    item.GetComponentsInChildren<Text>()[3].text = StringUtil.GetThousandSeperatorString(history.amount);
                    item.GetComponentsInChildren<Text>()[4].text = StringUtil.GetThousandSeperatorString(history.balance);
                    UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[3], 18);
                    UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[4], 18);
                    // The name stores roomId so that HandleWinLoseClick can parse it back as the
                    // history id.
                    item.name = history.roomId.ToString();

                    // The ScrollRect is expected two levels above the content; a value of 1
                    // scrolls the list to its top.
                    content.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
                    item.GetComponent<Button>().onClick.AddListener(()=>{HandleWinLoseClick(item.gameObject);});

                    UIGame7Root.Instance.AddXiahuaxian(item.GetComponentsInChildren<Text>()[2]);
                }
                catch (System.Exception exc)
                {
                    UnityEngine.Debug.LogError("history write data error" + exc.Message);
                }
            }
        }

        public void SetData(object rawData)
        {
            HistoryData data = (HistoryData)rawData;
            // A record without isAdd replaces both lists, while one with isAdd is appended to the
            // existing items.
            if (!data.isAdd)
            {
                ClearAllChild();
            }
            //add
            WriteData(mContentH, mItemPrefabH, data);
            WriteData(mContentV, mItemPrefabV, data);
        }
    }
}
