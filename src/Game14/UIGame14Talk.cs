/*
 * Shows or hides a seat's chat bubble with its text, and plays the given expression frames on a
 * loop when any are passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game14
{
    public class UIGame14Talk : MonoBehaviour
    {
        [SerializeField] private Text mTalkText;
        [SerializeField] private UISpriteAnimation mExpression;

        public void ZPlayerTalk(bool isShow, string talkSession, Sprite[] expressions)
        {
            gameObject.SetActive(isShow);
            mTalkText.text = talkSession;
            // A null array hides the expression; an empty one shows it with no frames.
            mExpression.gameObject.SetActive(expressions != null);
            if (expressions != null)
            {
                mExpression.SpriteFrames = new List<Sprite>(expressions);
                mExpression.Loop = true;
                mExpression.PlayToEnd();
            }
        }
    }
}
