/*
 * Builds a list of bet areas from both layouts once and wires each button to the number or extern
 * click handler. Every area sharing an index is updated together, so the horizontal and vertical
 * copies stay in step. Clicks reach the public events only while betting is on. Highlights are
 * cloned onto areas and tracked for removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game7
{
    /// <summary>
    /// 一种桌面布局的下注区. 横竖两个布局下各有 Number(数字区) 和 Extern(外围区) 两组按钮,
    /// 每个按钮下有 Count(下注额), Chip(筹码图), Blue(自己下注的蓝色底图).
    /// 下注区序号: 数字区 0..n-1, 外围区接在后面.
    /// </summary>
    public class UIGame7TableChipsItem : MonoBehaviour
    {
        private class BetArea
        {
            public int index;
            public bool horizontal;
            public Transform trans;
            public Text count;
            public Image chip;
            public Image blue;
        }

        [SerializeField] private RectTransform mHorizontalRect;
        [SerializeField] private RectTransform mVerticalRect;

        public Action<int> onNumberClickEvent;
        public Action<int> onExternClickEvent;

        private UIGame7TableChips mTable;
        private List<BetArea> mAreas = new List<BetArea>();
        private List<GameObject> mHighLights = new List<GameObject>();
        private bool mIsBetOn;

        public void Init()
        {
            // Takes the first UIGame7TableChips found on this object or its parents; if there is
            // none, the [0] throws IndexOutOfRangeException.
            mTable = GetComponentsInParent<UIGame7TableChips>()[0];
            // Areas are added only on the first call, so calling Init again doesn't duplicate
            // entries or listeners; it only clears the bets.
            if (mAreas.Count == 0)
            {
                AddAreas(mHorizontalRect);
                AddAreas(mVerticalRect);
            }
            ClearAllBet();
        }

        void AddAreas(RectTransform rect)
        {
            Transform numbers = rect.Find("Number");
            Transform externs = rect.Find("Extern");
            for (int i = 0; i < numbers.childCount; i++)
            {
                // Copying i gives each lambda its own index; capturing the shared for-loop
                // variable would hand every button its final value.
                int index = i;
                // The click passes the position within its group, while the stored index is
                // combined: with 10 number buttons, extern button 2 clicks as 2 but is stored as
                // 12.
                AddArea(numbers.GetChild(i), i, rect == mHorizontalRect, () => { HandleNumberClick(index); });
            }
            for (int i = 0; i < externs.childCount; i++)
            {
                int index = i;
                AddArea(externs.GetChild(i), numbers.childCount + i, rect == mHorizontalRect, () => { HandleExternClick(index); });
            }
        }

        void AddArea(Transform trans, int index, bool horizontal, UnityAction click)
        {
            BetArea area = new BetArea();
            area.index = index;
            area.horizontal = horizontal;
            area.trans = trans;
            // Each button must have Count, Chip and Blue children with these components, or Find
            // returns null and this line throws.
            area.count = trans.Find("Count").GetComponent<Text>();
            area.chip = trans.Find("Chip").GetComponent<Image>();
            area.blue = trans.Find("Blue").GetComponent<Image>();
            trans.GetComponent<Button>().onClick.AddListener(click);
            mAreas.Add(area);
        }

        void HandleNumberClick(int index)
        {
            // Clicks while betting is off, or with no listener, are ignored.
            if (mIsBetOn && onNumberClickEvent != null)
            {
                onNumberClickEvent(index);
            }
        }

        void HandleExternClick(int index)
        {
            if (mIsBetOn && onExternClickEvent != null)
            {
                onExternClickEvent(index);
            }
        }

        public RectTransform GetHorizontalRect()
        {
            return mHorizontalRect;
        }

        public RectTransform GetVerticalRect()
        {
            return mVerticalRect;
        }

        /// <summary>
        /// 横桌倾斜时, 下注额文字反向转回来, 保持正对屏幕
        /// </summary>
        public void Set3DSpecialTransform(bool is3d)
        {
            // Uses the negated tilt angles when tilted and identity when flat; vertical areas are
            // never touched.
            Quaternion rot = is3d ? Quaternion.Euler(-UIGame7Config.Table3DRotationH.x, -UIGame7Config.Table3DRotationH.y, 0f) : Quaternion.identity;
            foreach (BetArea area in mAreas)
            {
                if (area.horizontal)
                {
                    area.count.transform.localRotation = rot;
                }
            }
        }

        public void SetBetStatus(bool on)
        {
            mIsBetOn = on;
        }

        public void SetOneBetCount(int index, long totalAmount, long self, long userTotal, bool isOwnErrorBet)
        {
            foreach (BetArea area in mAreas)
            {
                // Loops over all areas rather than stopping at the first, so both layouts' copies
                // of the index update; an unknown index changes nothing.
                if (area.index == index)
                {
                    SetArea(area, totalAmount, self, userTotal, isOwnErrorBet);
                }
            }
        }

        void SetArea(BetArea area, long totalAmount, long self, long userTotal, bool isOwnErrorBet)
        {
            // Zero or negative totals show blank text; the blue backing appears only when the
            // player's own bet is positive.
            area.count.text = totalAmount > 0 ? StringUtil.GetThousandSeperatorString(totalAmount) : string.Empty;
            area.chip.sprite = mTable.GetChipsImg(self, userTotal, area.chip, isOwnErrorBet);
            area.blue.enabled = self > 0;
        }

        public void ClearAllBet()
        {
            foreach (BetArea area in mAreas)
            {
                SetArea(area, 0, 0, 0, false);
            }
        }

        public void RemoveAllBlueImg()
        {
            foreach (BetArea area in mAreas)
            {
                area.blue.enabled = false;
            }
        }

        public void SetHighLightImage(GameObject highLight, int index)
        {
            foreach (BetArea area in mAreas)
            {
                if (area.index == index)
                {
                    // Makes one clone per matching area, so a call adds two highlights when both
                    // layouts have that index.
                    GameObject go = Instantiate(highLight, area.trans);
                    go.SetActive(true);
                    mHighLights.Add(go);
                }
            }
        }

        public void RemoveAllHighLight()
        {
            foreach (GameObject go in mHighLights)
            {
                Destroy(go);
            }
            // Clearing after destroying keeps the list from holding destroyed objects for the next
            // removal.
            mHighLights.Clear();
        }
    }
}
