/*
 * Turns two quick pointer clicks on this Unity component into a double-click callback, ignoring
 * clicks until enabled. lastClickTime is -1 when no click is pending, otherwise the Time.time of
 * the first click; a second click within 0.2 seconds fires OnDoubleClick and clears it. Every
 * enable or disable method clears any pending click.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace PointGame
{
    internal sealed class Point3DCardClick : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Invoked on each detected double click; when null, the double click does nothing.
        /// </summary>
        internal Action OnDoubleClick;
        private float doubleClickInterval = 0.2f;
        private float lastClickTime = -1f;
        private bool isClickEnabled;
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isClickEnabled)
            {
                if (lastClickTime == -1f)
                {
                    lastClickTime = UnityEngine.Time.time;
                }
                else if (UnityEngine.Time.time - lastClickTime <= doubleClickInterval)
                {
                    HandleDoubleClick();
                    // Clearing here makes a third quick click start a new pair instead of firing
                    // again.
                    lastClickTime = -1f;
                }
                else
                {
                    // A click too late to pair becomes the new first click; clicks at 1.0 and 1.5
                    // leave 1.5 pending.
                    lastClickTime = UnityEngine.Time.time;
                }
            }
        }
        internal void EnableClick()
        {
            isClickEnabled = true;
            lastClickTime = -1f;
        }
        internal void DisableClick()
        {
            isClickEnabled = false;
            lastClickTime = -1f;
        }
        private void HandleDoubleClick()
        {
            if (OnDoubleClick != null)
                OnDoubleClick();
        }
        /// <summary>
        /// Shares lastClickTime with OnPointerClick, so one click through each method can pair into
        /// a double click.
        /// </summary>
        public void HandlePointerClick(PointerEventData eventData)
        {
            if (isClickEnabled)
            {
                if (lastClickTime == -1f)
                {
                    lastClickTime = UnityEngine.Time.time;
                }
                else if (UnityEngine.Time.time - lastClickTime <= doubleClickInterval)
                {
                    HandleDoubleClick();
                    lastClickTime = -1f;
                }
                else
                {
                    lastClickTime = UnityEngine.Time.time;
                }
            }
        }
        internal void DisableClickInput()
        {
            isClickEnabled = false;
            lastClickTime = -1f;
        }
        internal void EnableClickInput()
        {
            isClickEnabled = true;
            lastClickTime = -1f;
        }
    }
}
