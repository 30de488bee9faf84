/*
 * Shows one seat at a card table and keeps that seat's state: chair, player ID and name, room,
 * running bet total, bet state and a playing flag. SitDown, StandUp and SetMemberInfo choose which
 * roots are visible: the card root, the invite root or the sit-down root. Most display calls go to
 * one of two UIGame4PlayerPoker views, picked by mMode: Game mode uses mUIGame4PlayerPokerGame and
 * Watch mode uses mUIGame4PlayerPokerWatch. SetMode resets the player info and must run before
 * SitDown, because SitDown branches on the mode. The two view fields may reference the same
 * component, and HasWatchPoker tells the cases apart.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both poker fields are assigned in the Inspector and may point at one shared component. Several
/// methods compare the two references to avoid acting twice on the same view or to decide whether a
/// hand view exists.
/// </summary>
public class UIGame4Player : MonoBehaviour
{
	//大小手牌
	[SerializeField] private UIGame4PlayerPoker mUIGame4PlayerPokerGame;
	//仅观战用大小手牌
	[SerializeField] private UIGame4PlayerPoker mUIGame4PlayerPokerWatch;
	//牌的根节点
	[SerializeField] private GameObject mPokerRootObj;
	//邀请按钮根节点
	[SerializeField] private GameObject mInviteRootObj;
	//坐下按钮根节点
	[SerializeField] private GameObject mSitdownRootObj;
	//邀请好友按钮
	[SerializeField] private Button mInviteButton;
	//坐下按钮
	[SerializeField] private Button mSitdownButton;
	//聊天
	[SerializeField] private UIGame4Talk mTalk;
	//第一次从下发的chip
	[SerializeField] private UIGame4PlayerChip mPlayerStartUpChip;

	/// <summary>
	/// Stays -1 until SitDown assigns a chair. OnSitdownClick passes it to the take-coin page, and
	/// several error logs include it.
	/// </summary>
	int mChairID = -1; //坐位ID     
	//玩家Mode们
	private enPlayerMode mMode;
	//玩家ID
	private string mID = string.Empty;
	//玩家名字
	private string mName = string.Empty;
	//roomID
	private string mRoomID;
	//当前执注数量 
	private long mTurnAllChip = 0;
	//当前下注状态
	private int mBetState = 0;
	//标记是否正在游戏
	private bool mIsPlaying = false;


	//Init
	void Start()
	{
	}

	/// <summary>
	/// Listeners are added here and removed in OnDisable, so each enable adds exactly one listener.
	/// Without the removal, every re-enable would add another, and one click would run the handler
	/// several times.
	/// </summary>
	void OnEnable()
	{
		if (mInviteButton != null)
			mInviteButton.onClick.AddListener(OnInviteClick);
		if (mSitdownButton != null)
			mSitdownButton.onClick.AddListener(OnSitdownClick);
	}

	void OnDisable()
	{
		if (mInviteButton != null)
			mInviteButton.onClick.RemoveListener(OnInviteClick);
		if (mSitdownButton != null)
			mSitdownButton.onClick.RemoveListener(OnSitdownClick);
	}

	/// <summary>
	/// Drops the scene references. mTalk and mPlayerStartUpChip are not cleared here.
	/// </summary>
	void OnDestroy()
	{
		mUIGame4PlayerPokerGame = null;
		mUIGame4PlayerPokerWatch = null;
		mPokerRootObj = null;
		mInviteRootObj = null;
		mSitdownRootObj = null;
		mInviteButton = null;
		mSitdownButton = null;
	}

	//邀请好友
	void OnInviteClick()
	{
		// Plays the click sound and logs. No invite request is sent from here.
		LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundCommonType.SoundButtonClick));
		Debug.Log("邀请好友");
	}

	//坐下
	void OnSitdownClick()
	{
		// Room limits come from the fixRoomPrivate JSON string of the current room-enter info,
		// parsed into FixRoomTexasInfo on each click.
		ClientProto.SC_CMD_ROOM_ENTER_body roomEnter = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterInfo();
		ClientProto.FixRoomTexasInfo roomInfo = JsonUtility.FromJson<ClientProto.FixRoomTexasInfo>(roomEnter.roomInfo.fixRoomPrivate);
		// A balance below minGold shows a toast and returns before the click sound plays. For
		// example, 900 coins against a minGold of 1000 stops here, while exactly 1000 goes on.
		if (LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < roomInfo.minGold)
		{
			UIGame4Root.GetInstance().ShowToast(LMMonoSingleton<LocManager>.GetInstance().GetText(Localization.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
			return;
		}
		Debug.Log("坐下:" + mChairID);
		LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundCommonType.SoundButtonClick));
		long coin = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
		// Opens the take-coin form and hands it the balance, the room's min and max gold, the game
		// and room IDs and this seat's chair. If the form or its UITakeCoinPage component is
		// missing, nothing more happens.
		GameObject takeCoinObj = UIManager.OpenUI(UIManager.TakeCoinFormName, false);
		if (takeCoinObj != null)
		{
			UITakeCoinPage takeCoinPage = takeCoinObj.GetComponent<UITakeCoinPage>();
			if (takeCoinPage != null)
			{
				takeCoinPage.OnEnterGameTakeCoinPage(coin, roomInfo.minGold, roomInfo.maxGold, roomEnter.gameid, mRoomID, 1, mChairID, true, 0);
			}
		}
	}

	/// <summary>
	/// Returns true only when this GameObject's own activeSelf flag and mIsPlaying are both true.
	/// An inactive parent is not checked, because activeSelf ignores the hierarchy.
	/// </summary>
	public bool IsInGame()
	{
		bool isinroom = false;
		if (this.gameObject.activeSelf && this.mIsPlaying)
		{
			isinroom = true;
		}
		return isinroom;
	}

	/// <summary>
	/// Resets the chip display that InitPlayerShow, StandUp and AddTurnChip use for chips shown
	/// outside a hand view.
	/// </summary>
	public void InitStartUpChip()
	{
		mPlayerStartUpChip.Init();
	}

	//设置执注
	public void SetBetState(int state)
	{
		mBetState = state;
	}

	public void ClearBetState()
	{
		mBetState = 0;
	}

	//获取执注
	public int GetBetState()
	{
		return mBetState;
	}

	public string GetName()
	{
		return mName;
	}

	//获取玩家ID
	public string GetID()
	{
		return mID;
	}

	public int GetChairID()
	{
		return mChairID;
	}

	//设置执注数量
	public void SetTurnChip(long chip)
	{
		UnityEngine.Debug.LogError("SetTurnChip：" + chip);
		mTurnAllChip = chip;
	}

	public void ClearTurnChip()
	{
		UnityEngine.Debug.LogError("clearTurnChip");
		mTurnAllChip = 0;
	}

	//获取执注数量
	public long GetTurnChip()
	{
		return mTurnAllChip;
	}

	/// <summary>
	/// Always returns false.
	/// </summary>
	public bool IsSpecial()
	{
		return false;
	}

	public void SetPlaying(bool playing)
	{
		mIsPlaying = playing;
	}

	public bool IsPlaying()
	{
		return mIsPlaying;
	}

	//设置玩家站起来之后的状态
	private void ResetPlayerInfo()
	{
		mID = string.Empty;
		mName = string.Empty;
		mTurnAllChip = 0;
		mIsPlaying = false;
	}

	/// <summary>
	/// The reset runs before the mode changes and before SetActive, so a seat that is reactivated
	/// never shows the previous player's ID or total.
	/// </summary>
	public void SetMode(enPlayerMode mode, bool active)
	{
		ResetPlayerInfo();
		mMode = mode;
		base.gameObject.SetActive(active);
	}

	/// <summary>
	/// Compares the two view references. Because the fields are UnityEngine.Object types, a
	/// destroyed component compares as null. When both fields are null, or both point to one
	/// component, the result is false.
	/// </summary>
	public bool HasWatchPoker()
	{
		if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
			return true;
		return false;
	}

	//气泡
	public void ShowTalk(bool show, string text, Sprite[] sprites)
	{
		mTalk.ShowTalk(show, text, sprites);
	}

	/// <summary>
	/// Resets in this order: the start-up chip, the zhuangjia images on each distinct view, then
	/// ResetPoker. SitDown calls this before it fills in a new occupant.
	/// </summary>
	public void InitPlayerShow()
	{
		InitStartUpChip();
		if (mUIGame4PlayerPokerGame != null)
			mUIGame4PlayerPokerGame.HideZhuangJiaImage();
		// This skips the second call when both references are the same component, so
		// HideZhuangJiaImage runs once per distinct view.
		if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.HideZhuangJiaImage();
		ResetPoker();
	}

	/// <summary>
	/// Calls ResetPlayer on both fields without comparing them, so a view shared by both fields is
	/// reset twice.
	/// </summary>
	public void ResetPoker()
	{
		if (mUIGame4PlayerPokerGame != null)
			mUIGame4PlayerPokerGame.ResetPlayer();
		if (mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.ResetPlayer();
	}

	public void ShowSitdown()
	{
		if (mSitdownRootObj != null)
		{
			mSitdownRootObj.gameObject.SetActive(true);
			// The sit-down button stays enabled in both branches. Only the "jiantou" child
			// changes: it shows when coins are at least twice the value from GetMinGold. With GetMinGold 50, 99
			// coins hide it and 100 coins show it. Transform.Find returns null when no child of
			// that name exists, and the next call would then throw.
			if (LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < UIGame4Root.GetInstance().GetMinGold() * 2)
			{
				mSitdownButton.enabled = true;
				mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
			}
			else
			{
				mSitdownButton.enabled = true;
				mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Switches only from the root that is currently visible. If showSitdown is true but the invite
	/// root is already hidden, nothing changes. The false branch works the same way with the
	/// sit-down root.
	/// </summary>
	public void SwitchSitdown(bool showSitdown)
	{
		if (showSitdown)
		{
			if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
			{
				mInviteRootObj.gameObject.SetActive(false);
				if (mSitdownRootObj != null)
					ShowSitdown();
			}
		}
		else if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
		{
			mSitdownRootObj.gameObject.SetActive(false);
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(true);
		}
	}

	//玩家坐下
	public void SitDown(ClientProto.RoomMember member, int chairID, string roomID)
	{
		mChairID = chairID;
		mRoomID = roomID;
		InitPlayerShow();
		if (member != null)
		{
			//有人在座位上面，展示页面
			mID = member.id;
			mName = member.name;
			if (mPokerRootObj != null)
				mPokerRootObj.gameObject.SetActive(true);
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(false);
			if (mSitdownRootObj != null)
				mSitdownRootObj.gameObject.SetActive(false);
			// Only the view for the current mode is activated and given the member data. The other
			// view is deactivated first.
			if (mMode == enPlayerMode.enPlayerMode_Game)
			{
				if (mUIGame4PlayerPokerWatch != null)
					mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
				if (mUIGame4PlayerPokerGame != null)
				{
					mUIGame4PlayerPokerGame.gameObject.SetActive(true);
					mUIGame4PlayerPokerGame.SetPlayerInfo(member);
				}
			}
			else if (mMode == enPlayerMode.enPlayerMode_Watch)
			{
				if (mUIGame4PlayerPokerGame != null)
					mUIGame4PlayerPokerGame.gameObject.SetActive(false);
				if (mUIGame4PlayerPokerWatch != null)
				{
					mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
					mUIGame4PlayerPokerWatch.SetPlayerInfo(member);
				}
			}
		}
		else
		{
			//没人，展示邀请页面
			if (mPokerRootObj != null)
				mPokerRootObj.gameObject.SetActive(false);
			// The Game view is activated and then the Watch view is deactivated. When both fields
			// hold the same component, the later SetActive(false) wins and the shared view ends up
			// inactive.
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.gameObject.SetActive(true);
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
			// On an empty seat, Game mode shows the invite root, while Watch mode shows the
			// sit-down root through ShowSitdown, which also sets the "jiantou" child by balance.
			if (mMode == enPlayerMode.enPlayerMode_Game)
			{
				if (mInviteRootObj != null)
					mInviteRootObj.gameObject.SetActive(true);
				if (mSitdownRootObj != null)
					mSitdownRootObj.gameObject.SetActive(false);
			}
			else if (mMode == enPlayerMode.enPlayerMode_Watch)
			{
				if (mInviteRootObj != null)
					mInviteRootObj.gameObject.SetActive(false);
				if (mSitdownRootObj != null)
					ShowSitdown();
			}
		}
	}

	//玩家离开座位
	public void StandUp(long turnChip)
	{
		// Clearing the flag first makes IsInGame return false for the rest of this call.
		mIsPlaying = false;
		if (mPokerRootObj != null)
			mPokerRootObj.gameObject.SetActive(false);
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(true);
			if (mSitdownRootObj != null)
				mSitdownRootObj.gameObject.SetActive(false);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(false);
			if (mSitdownRootObj != null)
				ShowSitdown();
		}

		ResetPoker();
		//清空玩家信息
		ResetPlayerInfo();
		Debug.LogError("iTurnJetton:" + turnChip);

		// Only a positive amount shows the FOLD chip display. For example, 0 skips the animation
		// and 300 shows 300 chips.
		if (turnChip > 0)
			mPlayerStartUpChip.ShowChips(UIGame4PlayerChip.ChipsType.FOLD, turnChip, true);

		// Hides the zhuangjia image on the Watch view if one is assigned, and on the Game view
		// when it is a different component, so a shared view is hidden once.
		if (mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.HideZhuangJiaImage();
		if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
			mUIGame4PlayerPokerGame.HideZhuangJiaImage();

		// Only the Watch view is deactivated at the end. The Game view keeps its active state.
		if (mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
	}

	//服务器告诉玩家信息
	public void SetMemberInfo(TexaspokerProto.hisMemberInfo info, bool isBanker)
	{
		if (mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
		if (mUIGame4PlayerPokerGame != null)
			mUIGame4PlayerPokerGame.gameObject.SetActive(true);
		if (info.bIsSet)
		{
			if (mPokerRootObj != null)
				mPokerRootObj.gameObject.SetActive(true);
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(false);
			if (mSitdownRootObj != null)
				mSitdownRootObj.gameObject.SetActive(false);
			// Calls mUIGame4PlayerPokerGame directly, without the null checks used above.
			mUIGame4PlayerPokerGame.ShowGetChips(info, isBanker);
		}
		else
		{
			if (mPokerRootObj != null)
				mPokerRootObj.gameObject.SetActive(false);
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(true);
			if (mSitdownRootObj != null)
				mSitdownRootObj.gameObject.SetActive(false);
			mUIGame4PlayerPokerGame.SetPlayerResult();
		}
	}

	/// <summary>
	/// Adds a bet to the running total, stores the bet state and shows the new total on the view
	/// for the mode.
	/// </summary>
	public void AddTurnChip(TexaspokerProto.enTPBetState state, long chip)
	{
		// When neither hand view is active, there is nothing to draw the bet on, so a positive
		// chip amount is shown through the start-up chip display instead.
		bool noHandViewActive = true;
		if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
		{
			noHandViewActive = false;
		}
		if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
		{
			noHandViewActive = false;
		}
		if (noHandViewActive && chip > 0)
		{
			mPlayerStartUpChip.ShowChips(UIGame4PlayerChip.ChipsType.FOLD, chip, false);
		}
		UnityEngine.Debug.LogError("AddTurnChip：" + chip);
		//当前执注数量
		mTurnAllChip += chip;
		//当前下注状态
		mBetState = (int)state;
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.ShowBetChips(state, mTurnAllChip);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.ShowBetChips(state, mTurnAllChip);
		}
	}

	/// <summary>
	/// Sets the chip text on the mode's view. UpdateChips instead calls UpdatePlayerJetton and also
	/// passes mIsPlaying.
	/// </summary>
	public void SetChips(long chips)
	{
		UnityEngine.Debug.LogError("SetChips:" + GetChairID() + ":" + chips);
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.SetChipsText(chips);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.SetChipsText(chips);
		}
	}

	public void UpdateChips(long chips)
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.UpdatePlayerJetton(chips, mIsPlaying);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.UpdatePlayerJetton(chips, mIsPlaying);
		}
	}

	/// <summary>
	/// With show true, returns the tween from the mode's view so the caller can chain or await it.
	/// With show false, hides the image on both views and returns null. It also returns null when
	/// the mode's view is missing, so callers must handle a null tween.
	/// </summary>
	public Tween PlayChipTween(bool show, Transform target, bool fastMove = false)
	{
		if (show)
		{
			if (mMode == enPlayerMode.enPlayerMode_Game)
			{
				if (mUIGame4PlayerPokerGame != null)
				{
					return mUIGame4PlayerPokerGame.ShowZhuangJiaImage(true, target, fastMove);
				}
			}
			else if (mMode == enPlayerMode.enPlayerMode_Watch)
			{
				if (mUIGame4PlayerPokerWatch != null)
				{
					return mUIGame4PlayerPokerWatch.ShowZhuangJiaImage(true, target, fastMove);
				}
			}
		}
		else
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowZhuangJiaImage(false, null, false);
			}
			if (mUIGame4PlayerPokerWatch != null)
			{
				mUIGame4PlayerPokerWatch.ShowZhuangJiaImage(false, null, false);
			}
		}

		return null;
	}

	/// <summary>
	/// Calls the mode's view without a null check, unlike most routing methods here.
	/// </summary>
	public void RefreshPoker(float delay = 0)
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
			mUIGame4PlayerPokerGame.ShowHandCard(delay);
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
			mUIGame4PlayerPokerWatch.ShowHandCard(delay);
	}

	public void CollectTurnChips()
	{
		// Collects only when the start-up chip's local y scale is exactly 1. Any other value, such
		// as 0 or 0.5, skips collection, while the hand view's chips are still hidden.
		if (mPlayerStartUpChip.transform.localScale.y == 1)
			mPlayerStartUpChip.CollectChips();

		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.HideChips();
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.HideChips();
		}
	}

	public void ShowCompare(TexaspokerProto.CmpPlayer player, int[] cards)
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.ShowBestPokeCards(player, cards);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.ShowBestPokeCards(player, cards);
		}
	}

	public void SetPokerState(bool state)
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.SetPlayerHeadGray(state);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.SetPlayerHeadGray(state);
		}
	}

	public void ShowPokerState()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.ShowWaittingThisPlayerOpearate(true);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.ShowWaittingThisPlayerOpearate(true);
		}
	}

	public void Fold()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.SetDiscardGray();
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.SetDiscardGray();
		}
	}

	/// <summary>
	/// Returns GetLastChips from the mode's view, or 0 when that view is missing or the mode is
	/// neither Game nor Watch.
	/// </summary>
	public long GetPokerChips()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetLastChips();
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				return mUIGame4PlayerPokerWatch.GetLastChips();
			}
		}
		return 0;
	}

	//获取玩家的手牌位置
	public Transform GetHandTransform()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetZhuangJiaTransform();
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				return mUIGame4PlayerPokerWatch.GetZhuangJiaTransform();
			}
		}
		return null;
	}

	public void RefreshPokerInfo()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.StartFanPai();
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.StartFanPai();
		}
	}

	public void Check()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.StopTimeCutdown();
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.StopTimeCutdown();
		}
	}

	//播放流光动画
	public void PlaySendCardLight()
	{
		// Does nothing when GetSendCardAnimation returns null.
		UIGame4SendCardAnimation sendCardAnimation = GetSendCardAnimation();
		if (sendCardAnimation != null)
		{
			sendCardAnimation.PlayLight();
		}
	}

	//小手流光
	public UIGame4SendCardAnimation GetSendCardAnimation()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetSendCardAnimation();
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
			}
		}
		return null;
	}

	/// <summary>
	/// Starts the mode view's countdown with the remaining and total time. Check stops it through
	/// StopTimeCutdown.
	/// </summary>
	public void SetCardState(int leftTime, int totalTime)
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.StartTimeCutdown(leftTime, totalTime);
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				mUIGame4PlayerPokerWatch.StartTimeCutdown(leftTime, totalTime);
			}
		}
	}

	public void ShowHandCards(int[] cards, bool select = false, float delay = 0)
	{
		// Logs an error with the chair and ID when the two view fields are the same component, but
		// still shows the cards on the mode's view.
		if (!HasWatchPoker())
		{
			UnityEngine.Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
		}
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			mUIGame4PlayerPokerGame.ShowHandCard(cards, select, delay);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			mUIGame4PlayerPokerWatch.ShowHandCard(cards, select, delay);
		}
	}

	public void SetHandCards(int[] cards, bool flag)
	{
		// The check is the reverse of ShowHandCards: it logs when the two views are distinct, then
		// shows the end-of-hand cards on the mode's view anyway.
		if (HasWatchPoker())
		{
			UnityEngine.Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
		}
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.ShowEndHandCards(cards, flag);
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				mUIGame4PlayerPokerWatch.ShowEndHandCards(cards, flag);
			}
		}
	}

	public void ShowWinner(string userID, float delayTime)
	{
		// Shows the card-type text only in Game mode and only when the Game and Watch fields are
		// different components. In every other case it does nothing.
		if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game)
		{
			mUIGame4PlayerPokerGame.ShowCardTypeText(userID, delayTime);
		}
	}

	public void ShowPotResult(TexaspokerProto.PotCmpRes result)
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.GetPotChips(result);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.GetPotChips(result);
		}
	}

	//清除自己手牌的牌桌
	public void ClearHandCards()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.SetPlayerEndHand();
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.SetPlayerEndHand();
		}
	}

	/// <summary>
	/// Passes the three amounts unchanged to PlayGetChipsMove on the mode's view.
	/// </summary>
	public void ShowSettlement(long jettonPlayer, long chipNum, long fee)
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				mUIGame4PlayerPokerGame.PlayGetChipsMove(jettonPlayer, chipNum, fee);
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				mUIGame4PlayerPokerWatch.PlayGetChipsMove(jettonPlayer, chipNum, fee);
			}
		}
	}

	/// <summary>
	/// Same test as IsInGame: the object's own active flag and mIsPlaying must both be true.
	/// </summary>
	public bool IsInGameAlt()
	{
		bool isinroom = false;
		if (this.gameObject.activeSelf && this.mIsPlaying)
		{
			isinroom = true;
		}
		return isinroom;
	}

	public void InitStartUpChipAlt() { mPlayerStartUpChip.Init(); }
	public void SetBetStateAlt(int state) { mBetState = state; }
	public void ClearBetStateAlt() { mBetState = 0; }
	public int GetBetStateAlt() { return mBetState; }
	public string GetNameAlt() { return this.mName; }
	public string GetIDAlt() { return mID; }
	public int GetChairIDAlt() { return mChairID; }
	/// <summary>
	/// Overwrites the total and logs the new value at error level, like SetTurnChip.
	/// </summary>
	public void SetTurnChipAlt(long chip) { UnityEngine.Debug.LogError("SetTurnChip：" + chip); mTurnAllChip = chip; }
	public void ClearTurnChipAlt() { UnityEngine.Debug.LogError("clearTurnChip"); mTurnAllChip = 0; }
	public long GetTurnChipAlt() { return mTurnAllChip; }
	public bool IsSpecialAlt() { return false; }
	public void SetPlayingAlt(bool playing) { mIsPlaying = playing; }
	public bool IsPlayingAlt() { return mIsPlaying; }
	/// <summary>
	/// Resets the player info before switching mode and activation, in the same order as SetMode.
	/// </summary>
	public void SetModeAlt(enPlayerMode mode, bool active) { ResetPlayerInfo(); mMode = mode; base.gameObject.SetActive(active); }
	/// <summary>
	/// Returns true only when the two view fields reference different components.
	/// </summary>
	public bool HasWatchPokerAlt() { if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame) return true; return false; }
	public void ShowTalkAlt(bool show, string text, Sprite[] sprites) { mTalk.ShowTalk(show, text, sprites); }

	/// <summary>
	/// Calls the non-Alt InitStartUpChip and ResetPoker, so changes to those methods also change
	/// this one.
	/// </summary>
	public void InitPlayerShowAlt()
	{
		InitStartUpChip();
		if (mUIGame4PlayerPokerGame != null)
			mUIGame4PlayerPokerGame.HideZhuangJiaImage();
		if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.HideZhuangJiaImage();
		ResetPoker();
	}

	public void ResetPokerAlt()
	{
		if (mUIGame4PlayerPokerGame != null)
			mUIGame4PlayerPokerGame.ResetPlayer();
		if (mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.ResetPlayer();
	}

	/// <summary>
	/// Sets the "jiantou" child from the same rule as ShowSitdown: visible when coins are at least
	/// twice GetMinGold.
	/// </summary>
	public void ShowSitdownAlt()
	{
		if (mSitdownRootObj != null)
		{
			mSitdownRootObj.gameObject.SetActive(true);
			if (LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < UIGame4Root.GetInstance().GetMinGold() * 2)
			{
				mSitdownButton.enabled = true;
				mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
			}
			else
			{
				mSitdownButton.enabled = true;
				mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Delegates to the non-Alt ShowSitdown when it reveals the sit-down root.
	/// </summary>
	public void SwitchSitdownAlt(bool showSitdown)
	{
		if (showSitdown)
		{
			if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
			{
				mInviteRootObj.gameObject.SetActive(false);
				if (mSitdownRootObj != null)
					ShowSitdown();
			}
		}
		else if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
		{
			mSitdownRootObj.gameObject.SetActive(false);
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Same flow as SitDown, calling the non-Alt InitPlayerShow and ShowSitdown. A null member
	/// produces the empty-seat layout for the current mode.
	/// </summary>
	public void SitDownAlt(ClientProto.RoomMember member, int chairID, string roomID)
	{
		mChairID = chairID;
		mRoomID = roomID;
		InitPlayerShow();
		if (member != null)
		{
			mID = member.id;
			mName = member.name;
			if (mPokerRootObj != null)
				mPokerRootObj.gameObject.SetActive(true);
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(false);
			if (mSitdownRootObj != null)
				mSitdownRootObj.gameObject.SetActive(false);
			if (mMode == enPlayerMode.enPlayerMode_Game)
			{
				if (mUIGame4PlayerPokerWatch != null)
					mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
				if (mUIGame4PlayerPokerGame != null)
				{
					mUIGame4PlayerPokerGame.gameObject.SetActive(true);
					mUIGame4PlayerPokerGame.SetPlayerInfo(member);
				}
			}
			else if (mMode == enPlayerMode.enPlayerMode_Watch)
			{
				if (mUIGame4PlayerPokerGame != null)
					mUIGame4PlayerPokerGame.gameObject.SetActive(false);
				if (mUIGame4PlayerPokerWatch != null)
				{
					mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
					mUIGame4PlayerPokerWatch.SetPlayerInfo(member);
				}
			}
		}
		else
		{
			if (mPokerRootObj != null)
				mPokerRootObj.gameObject.SetActive(false);
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.gameObject.SetActive(true);
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
			if (mMode == enPlayerMode.enPlayerMode_Game)
			{
				if (mInviteRootObj != null)
					mInviteRootObj.gameObject.SetActive(true);
				if (mSitdownRootObj != null)
					mSitdownRootObj.gameObject.SetActive(false);
			}
			else if (mMode == enPlayerMode.enPlayerMode_Watch)
			{
				if (mInviteRootObj != null)
					mInviteRootObj.gameObject.SetActive(false);
				if (mSitdownRootObj != null)
					ShowSitdown();
			}
		}
	}

	/// <summary>
	/// Same order as StandUp: the flag is cleared, the roots are chosen by mode, the views and
	/// player info are reset, and then the leftover turnChip is shown when positive.
	/// </summary>
	public void StandUpAlt(long turnChip)
	{
		mIsPlaying = false;
		if (mPokerRootObj != null)
			mPokerRootObj.gameObject.SetActive(false);
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(true);
			if (mSitdownRootObj != null)
				mSitdownRootObj.gameObject.SetActive(false);
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(false);
			if (mSitdownRootObj != null)
				ShowSitdown();
		}
		ResetPoker();
		ResetPlayerInfo();
		UnityEngine.Debug.LogError("iTurnJetton:" + turnChip);
		if (turnChip > 0)
			mPlayerStartUpChip.ShowChips(UIGame4PlayerChip.ChipsType.FOLD, turnChip, true);
		if (mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.HideZhuangJiaImage();
		if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
			mUIGame4PlayerPokerGame.HideZhuangJiaImage();
		if (mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
	}

	/// <summary>
	/// Like SetMemberInfo, it forces the Game view active whatever the mode, and bIsSet chooses
	/// between ShowGetChips and SetPlayerResult.
	/// </summary>
	public void SetMemberInfoAlt(TexaspokerProto.hisMemberInfo info, bool isBanker)
	{
		if (mUIGame4PlayerPokerWatch != null)
			mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
		if (mUIGame4PlayerPokerGame != null)
			mUIGame4PlayerPokerGame.gameObject.SetActive(true);
		if (info.bIsSet)
		{
			if (mPokerRootObj != null)
				mPokerRootObj.gameObject.SetActive(true);
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(false);
			if (mSitdownRootObj != null)
				mSitdownRootObj.gameObject.SetActive(false);
			mUIGame4PlayerPokerGame.ShowGetChips(info, isBanker);
		}
		else
		{
			if (mPokerRootObj != null)
				mPokerRootObj.gameObject.SetActive(false);
			if (mInviteRootObj != null)
				mInviteRootObj.gameObject.SetActive(true);
			if (mSitdownRootObj != null)
				mSitdownRootObj.gameObject.SetActive(false);
			mUIGame4PlayerPokerGame.SetPlayerResult();
		}
	}

	/// <summary>
	/// Adds chip to the total and stores the state. For example, 120 plus 30 makes ShowBetChips
	/// receive 150. When no hand view is active, a positive chip is drawn through the start-up chip
	/// display.
	/// </summary>
	public void AddTurnChipAlt(TexaspokerProto.enTPBetState state, long chip)
	{
		bool noHandViewActive = true;
		if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf) { noHandViewActive = false; }
		if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf) { noHandViewActive = false; }
		if (noHandViewActive && chip > 0) { mPlayerStartUpChip.ShowChips(UIGame4PlayerChip.ChipsType.FOLD, chip, false); }
		UnityEngine.Debug.LogError("AddTurnChip：" + chip);
		mTurnAllChip += chip;
		mBetState = (int)state;
		if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) mUIGame4PlayerPokerGame.ShowBetChips(state, mTurnAllChip); }
		else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) mUIGame4PlayerPokerWatch.ShowBetChips(state, mTurnAllChip); }
	}

	/// <summary>
	/// Logs the chair through the non-Alt GetChairID before setting the chip text on the mode's
	/// view.
	/// </summary>
	public void SetChipsAlt(long chips)
	{
		UnityEngine.Debug.LogError("SetChips:" + GetChairID() + ":" + chips);
		if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.SetChipsText(chips); } }
		else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.SetChipsText(chips); } }
	}

	/// <summary>
	/// Passes mIsPlaying along with the chips, so the view can treat a seated, non-playing player
	/// differently.
	/// </summary>
	public void UpdateChipsAlt(long chips) { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.UpdatePlayerJetton(chips, mIsPlaying); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.UpdatePlayerJetton(chips, mIsPlaying); } } }

	/// <summary>
	/// Returns the mode view's tween only when show is true. Hiding affects both views and returns
	/// null.
	/// </summary>
	public Tween PlayChipTweenAlt(bool show, Transform target, bool fastMove = false)
	{
		if (show)
		{
			if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { return mUIGame4PlayerPokerGame.ShowZhuangJiaImage(true, target, fastMove); } }
			else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { return mUIGame4PlayerPokerWatch.ShowZhuangJiaImage(true, target, fastMove); } }
		}
		else
		{
			if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.ShowZhuangJiaImage(false, null, false); }
			if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.ShowZhuangJiaImage(false, null, false); }
		}
		return null;
	}

	public void RefreshPokerAlt(float delay = 0) { if (mMode == enPlayerMode.enPlayerMode_Game) { mUIGame4PlayerPokerGame.ShowHandCard(delay); } else if (mMode == enPlayerMode.enPlayerMode_Watch) { mUIGame4PlayerPokerWatch.ShowHandCard(delay); } }

	/// <summary>
	/// Collects the start-up chips only at a local y scale of exactly 1, then hides the mode view's
	/// chips either way.
	/// </summary>
	public void CollectTurnChipsAlt()
	{
		if (mPlayerStartUpChip.transform.localScale.y == 1)
			mPlayerStartUpChip.CollectChips();

		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
				mUIGame4PlayerPokerGame.HideChips();
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
				mUIGame4PlayerPokerWatch.HideChips();
		}
	}

	public void ShowCompareAlt(TexaspokerProto.CmpPlayer player, int[] cards) { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.ShowBestPokeCards(player, cards); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.ShowBestPokeCards(player, cards); } } }
	public void SetPokerStateAlt(bool state) { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.SetPlayerHeadGray(state); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.SetPlayerHeadGray(state); } } }
	public void ShowPokerStateAlt() { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.ShowWaittingThisPlayerOpearate(true); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.ShowWaittingThisPlayerOpearate(true); } } }
	public void FoldAlt() { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.SetDiscardGray(); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.SetDiscardGray(); } } }

	/// <summary>
	/// Returns 0 when the mode's view is unassigned.
	/// </summary>
	public long GetPokerChipsAlt()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetLastChips();
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				return mUIGame4PlayerPokerWatch.GetLastChips();
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns null when the mode's view is unassigned, so callers placing effects on the hand must
	/// check for null.
	/// </summary>
	public Transform GetHandTransformAlt()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetZhuangJiaTransform();
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				return mUIGame4PlayerPokerWatch.GetZhuangJiaTransform();
			}
		}
		return null;
	}

	public void RefreshPokerInfoAlt() { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.StartFanPai(); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.StartFanPai(); } } }
	public void CheckAlt() { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.StopTimeCutdown(); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.StopTimeCutdown(); } } }

	/// <summary>
	/// Gets the animation through the non-Alt GetSendCardAnimation, and does nothing if that
	/// returns null.
	/// </summary>
	public void PlaySendCardLightAlt()
	{
		UIGame4SendCardAnimation sendCardAnimation = GetSendCardAnimation();
		if (sendCardAnimation != null)
		{
			sendCardAnimation.PlayLight();
		}
	}

	/// <summary>
	/// Picks the send-card animation of the mode's view, or null when there is none.
	/// </summary>
	public UIGame4SendCardAnimation GetSendCardAnimationAlt()
	{
		if (mMode == enPlayerMode.enPlayerMode_Game)
		{
			if (mUIGame4PlayerPokerGame != null)
			{
				return mUIGame4PlayerPokerGame.GetSendCardAnimation();
			}
		}
		else if (mMode == enPlayerMode.enPlayerMode_Watch)
		{
			if (mUIGame4PlayerPokerWatch != null)
			{
				return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
			}
		}
		return null;
	}

	public void SetCardStateAlt(int leftTime, int totalTime) { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.StartTimeCutdown(leftTime, totalTime); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.StartTimeCutdown(leftTime, totalTime); } } }
	/// <summary>
	/// Logs when the two view fields are the same component but still shows the cards, calling the
	/// view without a null check.
	/// </summary>
	public void ShowHandCardsAlt(int[] cards, bool select = false, float delay = 0) { if (!HasWatchPoker()) { UnityEngine.Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":"); } if (mMode == enPlayerMode.enPlayerMode_Game) { mUIGame4PlayerPokerGame.ShowHandCard(cards, select, delay); } else if (mMode == enPlayerMode.enPlayerMode_Watch) { mUIGame4PlayerPokerWatch.ShowHandCard(cards, select, delay); } }
	/// <summary>
	/// Logs when the two views are distinct, then shows the end-of-hand cards on the mode's view.
	/// </summary>
	public void SetHandCardsAlt(int[] cards, bool flag) { if (HasWatchPoker()) { UnityEngine.Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":"); } if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.ShowEndHandCards(cards, flag); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.ShowEndHandCards(cards, flag); } } }
	/// <summary>
	/// Acts only in Game mode with two distinct view components.
	/// </summary>
	public void ShowWinnerAlt(string userID, float delayTime) { if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game) { mUIGame4PlayerPokerGame.ShowCardTypeText(userID, delayTime); } }
	public void ShowPotResultAlt(TexaspokerProto.PotCmpRes result) { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.GetPotChips(result); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.GetPotChips(result); } } }
	public void ClearHandCardsAlt() { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.SetPlayerEndHand(); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.SetPlayerEndHand(); } } }
	/// <summary>
	/// Passes the player's chips, the amount won and the fee to PlayGetChipsMove on the mode's
	/// view.
	/// </summary>
	public void ShowSettlementAlt(long jettonPlayer, long chipNum, long fee) { if (mMode == enPlayerMode.enPlayerMode_Game) { if (mUIGame4PlayerPokerGame != null) { mUIGame4PlayerPokerGame.PlayGetChipsMove(jettonPlayer, chipNum, fee); } } else if (mMode == enPlayerMode.enPlayerMode_Watch) { if (mUIGame4PlayerPokerWatch != null) { mUIGame4PlayerPokerWatch.PlayGetChipsMove(jettonPlayer, chipNum, fee); } } }
}
