/*
 * Shows a set of statistic percentages, one per text, cleared on Init.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    public class UIGame7DataStatistic : UIGame7DataBase
    {
        /// <summary>
        /// 各统计项的百分比
        /// </summary>
        [SerializeField] private Text[] mValueTexts = new Text[0];

        public void Init()
        {
            foreach (Text text in mValueTexts)
            {
                text.text = string.Empty;
            }
        }

        public void SetData(object data)
        {
            // data must be an int[] at least as long as mValueTexts; extra entries are ignored,
            // and fewer make it throw.
            int[] percents = (int[])data;
            for (int i = 0; i < mValueTexts.Length; i++)
            {
                mValueTexts[i].text = percents[i] + "%";
            }
        }
    }
}
