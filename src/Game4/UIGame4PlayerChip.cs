using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A seat's chip stack on the table. Hidden it has scale 0; shown it has scale 1, and only a
/// fully shown stack is collected into the pot.
/// </summary>
public class UIGame4PlayerChip : MonoBehaviour
{
	public enum ChipsType
	{
		FOLD,
		CHECK,
		CALL,
		RIASE,
		MIN_BLIND,
		BIG_BLIND,
	}

	[SerializeField] private Image mChipImage;
	[SerializeField] private Text mChipsText;
	//one sprite per ChipsType
	[SerializeField] private Sprite[] mChipSprites;
	[SerializeField] private Transform mPotTransform;

	private const float SHOW_TIME = 0.2f;
	private const float COLLECT_TIME = 0.3f;
	private Vector3 mHomePos;
	private Tween mTween;

	void Awake()
	{
		mHomePos = transform.localPosition;
	}

	public void Init()
	{
		mTween.Kill();
		transform.localPosition = mHomePos;
		transform.localScale = Vector3.zero;
	}

	//animate: pop the stack in instead of showing it at once
	public void ShowChips(ChipsType type, long chips, bool animate)
	{
		Init();
		mChipImage.sprite = mChipSprites[(int)type];
		mChipsText.text = StringUtil.GetThousandSeperatorString(chips);
		if (animate)
			mTween = transform.DOScale(Vector3.one, SHOW_TIME);
		else
			transform.localScale = Vector3.one;
	}

	public void GetChips(ChipsType type)
	{
		Init();
		mChipImage.sprite = mChipSprites[(int)type];
		mChipsText.text = string.Empty;
		transform.localScale = Vector3.one;
	}

	public void HideChips()
	{
		Init();
	}

	//collect into the pot
	public void CollectChips()
	{
		mTween = transform.DOMove(mPotTransform.position, COLLECT_TIME).OnComplete(Init);
	}
}
