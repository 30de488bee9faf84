/*
 * Flies mCard from mFrom to mTo with a DOTween move after showing the object; Stop kills that kept
 * tween and hides the object.
 */
using DG.Tweening;
using UnityEngine;

namespace PointGame
{
	/// <summary>
	/// A card flying from the dealer to the seat.
	/// </summary>
	public class UIPointSendCardAnimation : MonoBehaviour
	{
		[SerializeField] private Transform mCard;
		[SerializeField] private Transform mFrom;
		[SerializeField] private Transform mTo;

		private const float SEND_TIME = 0.3f;
		private Tween mTween;

		public void Play()
		{
			gameObject.SetActive(true);
			// Putting the card back at mFrom first makes each Play start from the dealer.
			mCard.position = mFrom.position;
			mTween = mCard.DOMove(mTo.position, SEND_TIME);
		}

		public void Stop()
		{
			mTween.Kill();
			gameObject.SetActive(false);
		}
	}
}
