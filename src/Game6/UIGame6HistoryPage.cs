/*
 * A history page whose entries each carry one hand's card array.
 */
using UnityEngine;

namespace Game6
{
    public class UIGame6HistoryPage : MonoBehaviour
    {
        public class HistoryItem
        {
            public int[] Card;
        }
    }
}
