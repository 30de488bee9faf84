/*
 * Switches the game UI between a horizontal and a vertical layout by moving each live UI element
 * onto a matching slot in a layout template. UIPositionChange picks the template for the requested
 * layout. The top, middle and bottom helpers then pair each element, found by path under this
 * object, with a template child by index. They tween its position and rotation and copy its size
 * and scale at once. Every tween goes into a shared list that StopTween completes and clears
 * before the next switch, and onWhirlEvent fires as soon as the tweens start, not when they
 * finish.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
	/// <summary>
	/// UI位置转换
	/// </summary>
	public class UIGame6PositionChange : LMMonoSingleton<UIGame6PositionChange>
	{
		/// <summary>
		/// 竖屏幕时，jackpot显示最上方文字的位置
		/// </summary>
		const int FIRST_JACKPOT_TEXT_POSITION_X = -156;
		/// <summary>
		/// 竖屏幕时，jackpot显示最上方文字的位置
		/// </summary>
		const int FIRST_JACKPOT_TEXT_POSITION_Y = 95;

		const float TIME_DOTWEEN = 0.5f;

		public delegate void HandleUIWhirlDelegate();

		public enum enPositionType
		{
			HorizontalScreen = 0,
			VerticalScreen = 1,
		}

		/// <summary>
		/// Raised after a real layout switch, right after the tweens start; a request for the
		/// current layout does not raise it.
		/// </summary>
		public HandleUIWhirlDelegate onWhirlEvent;

		[SerializeField]
		private	Button mChangeButton;
		/// <summary>
		/// Children 0, 1 and 2 of each template hold the top, middle and bottom slots, and the
		/// helpers read their children by index, so the template's child order must match.
		/// </summary>
		[SerializeField]
		private Transform mHorizontalTf;
		[SerializeField]
		private Transform mVerticalTf;

		/// <summary>
		/// Starts as HorizontalScreen (value 0), so a first request for horizontal is ignored.
		/// </summary>
		private enPositionType curPositionType;
		public enPositionType CurPositionType
		{
			get { return curPositionType; }
		}

		public float DotweenTime { get { return TIME_DOTWEEN; } }

		/// <summary>
		/// tween动画列表，用于动画切换时，俱停上一段动画
		/// </summary>
		private List<Tweener> tweenerLst = new List<Tweener>();

		public void UIPositionChange(enPositionType type)
		{
			// A same-layout request returns early: no tweens are killed and no event fires.
			if (type != curPositionType)
			{
				StopTween();
				Transform rootTransform = null;
				// Set before the helpers run because ResetJackpotTextColumn reads it to choose the
				// column shape.
				curPositionType = type;

				switch (type)
				{
					case enPositionType.HorizontalScreen:
						rootTransform = mHorizontalTf;
						break;
					case enPositionType.VerticalScreen:
						rootTransform = mVerticalTf;
						break;
					default:
					 	rootTransform = mHorizontalTf;
						Debug.LogError("positon change error! cur position tye is " + type);
						break;
				}
				UITopPositionChange(rootTransform);
				UIMidPositionChange(rootTransform);
				UIDownPositionChange(rootTransform);

				if(onWhirlEvent != null)
					onWhirlEvent();
			}
		}

		#region UI [X]按键
		// UI [X]按键
		private void HandleChangeButtonClick()
		{
			if (curPositionType == enPositionType.HorizontalScreen)
				UIPositionChange(enPositionType.VerticalScreen);
			else
				UIPositionChange(enPositionType.HorizontalScreen);
		}
		#endregion

		#region 监听 UI变更
		private void UITopPositionChange(Transform rootTransform)
		{
			var arrowborderTf = rootTransform.GetChild(0);
			//TOP
			DoPositionChange("Top", arrowborderTf.GetChild(0));

			//Speaker
			DoPositionChange("Top/Broadcast/Icon",arrowborderTf.GetChild(1));
		}

		/// <summary>
		/// UI中下方的position变更
		/// </summary>
		/// <param name="rootTransform"></param>
		private void UIMidPositionChange(Transform rootTransform)
		{
			var screenTf = rootTransform.GetChild(1);

			//BetAndJackpotText
			DoPositionChange("Mid/BetAndJackpotText/BetText", screenTf.GetChild(0));
			DoPositionChange("Mid/BetAndJackpotText/JackpotText", screenTf.GetChild(1));
			ResetJackpotTextColumn();

			//Center
			DoPositionChange("Mid/Center", screenTf.GetChild(2));
		}

		private void UIDownPositionChange(Transform rootTransform)
		{
			var functionTf = rootTransform.GetChild(2);

			//Double&CoinExchange
			DoPositionChange("Down/DoubleButton", functionTf.GetChild(0));
			DoPositionChange("Down/CoinButton", functionTf.GetChild(1));
			//Down
			DoPositionChange("Down/DownBar/DownBg", functionTf.GetChild(2));
			DoPositionChange("Down/DownBar/RoomIdText", functionTf.GetChild(3));
			DoPositionChange("Down/DownBar/PlayerNameText", functionTf.GetChild(4));
			DoPositionChange("Down/DownBar/CashText", functionTf.GetChild(5));
			DoPositionChange("Down/DownBar/RoomUniqueIdText", functionTf.GetChild(6));
			DoPositionChange("Down/GameButton", functionTf.GetChild(7));
		}

		private void DoPositionChange(string curName, Transform target)
		{
			// The path is relative to this object; a missing element is skipped and its template
			// slot goes unused.
			Transform curTransform = transform.Find(curName);
			if (curTransform == null)
				return;

			// Target values are read when the tween starts; OnComplete snaps to the slot's values
			// as they are at completion.
			tweenerLst.Add(curTransform.DOMove(target.position, TIME_DOTWEEN).OnComplete(() => { curTransform.position = target.position; }));
			tweenerLst.Add(curTransform.DORotate(target.rotation.eulerAngles, TIME_DOTWEEN).OnComplete(() => { curTransform.rotation = target.rotation; }));
			// Size and scale are not animated, so the element jumps to its new size while it is
			// still moving.
			curTransform.GetComponent<RectTransform>().sizeDelta = target.GetComponent<RectTransform>().sizeDelta;
			curTransform.localScale = target.localScale;
		}

		private void DoLocalPositionChange(Transform curTf, Vector3 target)
		{
			tweenerLst.Add(curTf.DOLocalMove(target, TIME_DOTWEEN).OnComplete(() => { curTf.localPosition = target; }));
		}

		/// <summary>
		/// 重置JackpotText中的Column位置
		/// </summary>
		private void ResetJackpotTextColumn()
		{
			Transform jackpotText = transform.Find("Mid/BetAndJackpotText/JackpotText");
			// Row width and height come from JackpotText's first child; the rows moved are
			// children 5 to 9, so JackpotText needs at least ten children.
			Vector2 columeSize = jackpotText.GetChild(0).GetComponent<RectTransform>().sizeDelta;

			Vector3 relativeCenter;
			if (curPositionType == enPositionType.VerticalScreen)
			{
				// Vertical: the column starts five rows below the top text; with 30-high rows,
				// child 5 goes to (-156, -55) and children 6 to 9 step down to -85, -115, -145 and
				// -175.
				relativeCenter = new Vector3(FIRST_JACKPOT_TEXT_POSITION_X, FIRST_JACKPOT_TEXT_POSITION_Y - columeSize.y * 5);
			}
			else
			{
				// Horizontal: the column is shifted right by one row width and level with the top
				// text; width 200 and height 30 give child 5 at (44, 95) and child 9 at (44, -25).
				relativeCenter = new Vector3(FIRST_JACKPOT_TEXT_POSITION_X + columeSize.x, FIRST_JACKPOT_TEXT_POSITION_Y);
			}
			DoLocalPositionChange(jackpotText.GetChild(5), relativeCenter);
			for (int i = 6; i < 10; i++)
			{
				DoLocalPositionChange(jackpotText.GetChild(i), relativeCenter - new Vector3(0, columeSize.y * (i - 5)));
			}
		}
		#endregion

		#region MonoBehaviour
		protected void OnEnable()
		{
			// Paired with RemoveListener in OnDisable, so re-enabling doesn't register the handler
			// twice.
			mChangeButton.onClick.AddListener(HandleChangeButtonClick);
			StopTween();
		}

		protected void Start()
		{
		}

		protected void OnDisable()
		{
			mChangeButton.onClick.RemoveListener(HandleChangeButtonClick);
		}

		protected void OnDestroy()
		{
			mChangeButton = null;
			mHorizontalTf = null;
			mVerticalTf = null;
			onWhirlEvent = null;
		}
		#endregion

		/// <summary>
		/// 停止展示上一帧位置变换的动画播放
		/// </summary>
		private void StopTween()
		{
			if (tweenerLst.Count > 0)
			{
				for (int i = 0; i < tweenerLst.Count; i++)
					tweenerLst[i].Kill(true);

				tweenerLst.Clear();
			}
		}
	}
}
