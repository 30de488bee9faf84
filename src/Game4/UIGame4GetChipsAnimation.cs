using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The won chips flying from the pot to a seat; the seat's balance changes when they land.
/// </summary>
public class UIGame4GetChipsAnimation : MonoBehaviour
{
	[SerializeField] private Transform mChips;
	[SerializeField] private Transform mPotTransform;
	[SerializeField] private Text mWinText;

	private const float MOVE_TIME = 0.5f;

	public void Play(long jettonPlayer, long chipNum, UIGame4PlayerPoker owner)
	{
		mWinText.text = "+" + StringUtil.GetThousandSeperatorString(chipNum);
		mChips.position = mPotTransform.position;
		mChips.gameObject.SetActive(true);
		mChips.DOMove(owner.transform.position, MOVE_TIME).OnComplete(delegate
		{
			mChips.gameObject.SetActive(false);
			owner.SetPlayerJetton(jettonPlayer, false);
		});
	}
}
