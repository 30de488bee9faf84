/*
 * Drives one seat's widgets from room and history data. SetPlayerInfo and UpdateCoin fill the
 * name, head and coin, and UpdatePlayPokerPlayerInfo and MoveChips show and fly the turn chips.
 * The hand-card methods share mShowCards and mIsShowFace, which RefreshHandCard turns into card
 * sprites. ResetState and ClearHistoryInfo return the seat to empty between hands.
 */
using System.Collections;
using ClientProto;
using DG.Tweening;
using DominoProto;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	/// <summary>
	/// One view of a seat (the player's own or the spectator's): name, coin, head, turn chips,
	/// cards, card type, fold, win, result, history and chat bubble.
	/// </summary>
	public class UIPointPlayerPoker : MonoBehaviour
	{
		[SerializeField] private Text mNameText;
		[SerializeField] private Text mCoinText;
		[SerializeField] private Image mHeadImage;
		[SerializeField] private Transform mChipContainer;
		[SerializeField] private Text mChipText;
		[SerializeField] private GameObject mCardRootGo;
		[SerializeField] private Image[] mCardImages;
		[SerializeField] private Text mCardTypeText;
		[SerializeField] private GameObject mFoldGo;
		[SerializeField] private GameObject mWinGo;
		[SerializeField] private GameObject mResultGo;
		[SerializeField] private GameObject mAllInBtnGo;
		[SerializeField] private GameObject mOutGameMaskGo;
		[SerializeField] private GameObject mIdentifyGo;
		[SerializeField] private GameObject mFiveLayoutGo;
		[SerializeField] private GameObject mSevenLayoutGo;
		[SerializeField] private GameObject mChatBubbleGo;
		[SerializeField] private Text mChatText;
		[SerializeField] private UIPointSendCardAnimation mSendCardAnimation;

		private const float CHIP_MOVE_TIME = 0.5f;
		private const string CARD_PATH = "PointGame/Card/";

		private long mCoin;
		/// <summary>
		/// These two fields are read only by RefreshHandCard, so every method that changes them
		/// calls it afterwards.
		/// </summary>
		private int[] mShowCards;
		private bool mIsShowFace;
		private Coroutine mChatCor;

		public void SetPlayerInfo(RoomMember member)
		{
			mNameText.text = member.name;
			// member.icon must hold an integer string, because int.Parse throws on empty or
			// non-numeric text. The number selects the sprite at Resources Head/<n>.
			mHeadImage.sprite = GameUtility.GetHeadSprite(int.Parse(member.icon));
			UpdateCoin(member.jetton, true);
		}

		public void UpdateCoin(long coin, bool isUpdate)
		{
			mCoin = coin;
			mCoinText.text = StringUtil.GetThousandSeperatorString(coin);
		}

		public long GetCoin()
		{
			return mCoin;
		}

		public void SetPlayerHandCard(long a, bool isPlaying, bool isShowAllInBtn)
		{
			mCardRootGo.SetActive(isPlaying);
			mAllInBtnGo.SetActive(isShowAllInBtn);
		}

		public void UpdatePlayPokerPlayerInfo(enPlayerBetState state, long turnAllChip, bool isHandInit)
		{
			// The chip pile shows only when the turn total is above zero. The text is written even
			// while the pile is hidden, so it is current when the pile shows.
			mChipContainer.gameObject.SetActive(turnAllChip > 0);
			mChipText.text = StringUtil.GetThousandSeperatorString(turnAllChip);
		}

		public Transform GetChipContainerPos()
		{
			return mChipContainer;
		}

		/// <summary>
		/// The turn chips are hidden; with a move and an animation a copy of them flies to target
		/// and is destroyed there.
		/// </summary>
		public Tween MoveChips(bool isMove, Transform target, bool isAnimation)
		{
			// The chips are hidden in every case. A call without both move and animation just
			// clears them and returns null, so check the result before chaining on it.
			mChipContainer.gameObject.SetActive(false);
			if (!isMove || !isAnimation) return null;

			// The clone goes under the same parent, so it starts at the pile's position with the
			// same content. The original stays hidden in place for the next turn.
			GameObject flyChips = Instantiate(mChipContainer.gameObject, mChipContainer.parent);
			flyChips.SetActive(true);
			return flyChips.transform.DOMove(target.position, CHIP_MOVE_TIME).OnComplete(() => Destroy(flyChips));
		}

		public void SetHandCardData(CmpPlayer holeCards, int[] bigShowCards)
		{
			// Only bigShowCards is stored and the face flag keeps its value, so the cards stay
			// face down unless ShowMyHandCard has already run.
			mShowCards = bigShowCards;
			RefreshHandCard();
		}

		/// <summary>
		/// One card image per held card, face down until ShowMyHandCard or a history hand.
		/// </summary>
		public void RefreshHandCard()
		{
			for (int i = 0; i < mCardImages.Length; i++)
			{
				// Images beyond the card count are hidden, and all of them are hidden when
				// mShowCards is null. Example: with 3 cards and 5 images, images 0 to 2 show and 3
				// to 4 hide; cards beyond the number of images are not drawn.
				bool show = mShowCards != null && i < mShowCards.Length;
				mCardImages[i].gameObject.SetActive(show);
				if (show) mCardImages[i].sprite = Resources.Load<Sprite>(CARD_PATH + (mIsShowFace ? mShowCards[i].ToString() : "back"));
			}
		}

		public void ShowMyHandCard()
		{
			mIsShowFace = true;
			RefreshHandCard();
		}

		public void ResetCards()
		{
			mShowCards = null;
			mIsShowFace = false;
			RefreshHandCard();
			mCardTypeText.gameObject.SetActive(false);
		}

		public void SetCardType(int cardType, int cardValue)
		{
			mCardTypeText.gameObject.SetActive(true);
			mCardTypeText.text = cardValue.ToString();
		}

		public void ShowFold(bool show)
		{
			mFoldGo.SetActive(show);
		}

		public void PlayWinCardAnim()
		{
			mWinGo.SetActive(true);
		}

		public void StopWinCardAnim()
		{
			mWinGo.SetActive(false);
		}

		public void ShowPotResult(PotCmpRes res)
		{
			mResultGo.SetActive(true);
		}

		/// <summary>
		/// A past hand: name, win, head, fold (betState 1) and the cards face up.
		/// </summary>
		public void SetHistoryInfo(hisMemberInfo info, bool b, bool c)
		{
			mNameText.text = info.name;
			mCoinText.text = StringUtil.GetThousandSeperatorString(info.winJetton);
			mHeadImage.sprite = GameUtility.GetHeadSprite(int.Parse(info.icon));
			ShowFold(info.betState == 1);
			mShowCards = info.handCards;
			mIsShowFace = true;
			RefreshHandCard();
		}

		public void ClearHistoryInfo()
		{
			mNameText.text = string.Empty;
			mCoinText.text = string.Empty;
			ShowFold(false);
			ResetCards();
		}

		public void SetPlayerUIPos(int roomCount, bool isPlaying)
		{
			// Only room sizes 5 and 7 have a layout; any other count hides both.
			mFiveLayoutGo.SetActive(roomCount == 5);
			mSevenLayoutGo.SetActive(roomCount == 7);
			mCardRootGo.SetActive(isPlaying);
		}

		public void SetInGame(bool isInGame)
		{
			mOutGameMaskGo.SetActive(!isInGame);
		}

		public void SetPlayerCardIdentificationState(bool isMe, int identificationState)
		{
			mIdentifyGo.SetActive(isMe && identificationState > 0);
		}

		public void ResetState()
		{
			ShowFold(false);
			StopWinCardAnim();
			mResultGo.SetActive(false);
			mAllInBtnGo.SetActive(false);
			mOutGameMaskGo.SetActive(false);
			mChipContainer.gameObject.SetActive(false);
			// ResetCards runs last and also hides the card-type text. After this the seat shows no
			// cards, chips, result or overlays, while the name, coin and chat are left as they
			// were.
			ResetCards();
		}

		/// <summary>
		/// A time above 0 hides the bubble after that many seconds; otherwise it stays.
		/// </summary>
		public void UpdateChatBubbles(string text, float time)
		{
			mChatBubbleGo.SetActive(true);
			mChatText.text = text;
			// A new message cancels the previous timer, so an earlier, shorter timer cannot hide
			// this text. With a time of 0 or less, no new timer starts and the bubble stays until
			// a later call sets one.
			if (mChatCor != null) StopCoroutine(mChatCor);
			if (time > 0) mChatCor = StartCoroutine(HideChatBubble(time));
		}

		private IEnumerator HideChatBubble(float time)
		{
			yield return new WaitForSeconds(time);
			mChatBubbleGo.SetActive(false);
		}

		public UIPointSendCardAnimation GetSendCardAnimation()
		{
			return mSendCardAnimation;
		}
	}
}
