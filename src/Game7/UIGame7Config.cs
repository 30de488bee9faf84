/*
 * Table layout constants for the H and V layouts, plus helpers that shorten amounts and shrink
 * text to fit its box.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    public static class UIGame7Config
    {
        public static readonly float TweenTime = 0.5f;
        public static readonly Vector2 Table3DPositionH = new Vector2(0f, 80f);
        public static readonly Vector2 Table3DPositionV = new Vector2(0f, 120f);
        public static readonly Vector2 Table3DRotationH = new Vector2(45f, 0f);
        public static readonly Vector3 Table3DScaleH = new Vector3(0.85f, 0.85f, 1f);
        public static readonly Vector3 Table3DScaleV = new Vector3(0.8f, 0.8f, 1f);

        /// <summary>
        /// 1000 -> 1K, 2500000 -> 2.5M
        /// </summary>
        public static string GetKg(int value)
        {
            if (value >= 1000000)
            {
                // Uses float division with the current culture's formatting, so 1500 gives 1.5K,
                // and some cultures print a comma for the point. Values below 1000, including
                // negatives, print unchanged.
                return (value / 1000000f) + "M";
            }
            if (value >= 1000)
            {
                return (value / 1000f) + "K";
            }
            return value.ToString();
        }

        /// <summary>
        /// 从size开始缩小字号, 直到文字放得进自己的宽度
        /// </summary>
        public static void AutoFixTextSize(Text text, int size)
        {
            text.fontSize = size;
            // Stops at size 1 even if the text still overflows; sizeDelta.x equals the width only
            // when the rect's anchors don't stretch.
            while (text.fontSize > 1 && text.preferredWidth > text.rectTransform.sizeDelta.x)
            {
                text.fontSize--;
            }
        }
    }
}
