/*
 * Shows one seat at the 3D table: avatar texture, name, chip text, one-based chair number, a
 * darkening head mask, and the invite or sit-down toggles for an empty seat. Live data arrives as
 * a RoomMember or a ChairStatus, and replayed rounds arrive as hisMemberInfo. The full setters
 * first reset the toggles and set the texts to "-", then fill in what the data provides. The
 * stored player and the play mode together decide the empty-seat look and what a click does: open
 * player details, log an invite, or run the coin check that opens the take-coin page. Countdowns
 * are passed to Point3DPlayerHeadMask.
 */
using DG.Tweening;
using ClientProto;
using System;
using System.Text;
using UnityEngine;

namespace PointGame
{
	internal sealed class Point3DPlayerInfo :MonoBehaviour
	{
		[SerializeField]
		private Material m_HeadMaterial;

		[SerializeField]
		private TextMesh m_NameText;

		[SerializeField]
		private TextMesh m_ChipText;

		[SerializeField]
		private TextMesh m_ChairText;

		[SerializeField]
		private TextMesh m_SpecialForHistoryText;

		[SerializeField]
		private GameObject m_SitdownGo;

		[SerializeField]
		private GameObject m_InviteGo;

		[SerializeField]
		private GameObject m_HeadGo;

		[SerializeField]
		private GameObject m_DGo;

		[SerializeField]
		private GameObject m_HeadBlackMaskGo;

		[SerializeField]
		private GameObject m_ClickInUIRootGo;

		[SerializeField]
		private Point3DPlayerHeadMask m_HeadMaskScp;

		[SerializeField]
		private UIPointPlayerResult m_SpecialForHisResult;

		/// <summary>
		/// Zero-based seat index. It stays -1 until Init, InitChair or a seated player sets it, and
		/// it is passed to the take-coin page on sit-down.
		/// </summary>
		private int _chairId = -1;

		/// <summary>
		/// Chooses the empty-seat toggle and the click action when no player is stored.
		/// </summary>
		private enPlayerMode _playerMode;
		/// <summary>
		/// Null means the seat is empty; OnClickHandler and OnInfoClick test this before anything
		/// else.
		/// </summary>
		private RoomMember _playerInfo;

		/// <summary>
		/// Empty-seat click in Game mode: plays the click sound and only logs.
		/// </summary>
		private void OnInvitedClick()
		{
			LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundRes.DOMINO_CLICK));

			Debug.Log("邀请好友");
		}

		private void OnInviteClickHandler()
		{
			LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundRes.DOMINO_CLICK));

			Debug.Log("邀请好友");
		}

		// Use this for initialization
		void Start () 
		{
			
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="socketInfo"> 收到的信息 </param>
		internal void UpdateInfo(DominoProto.ChairStatus socketInfo)
		{
			// A null status leaves the seat untouched. For an unset chair, name and chips show "-"
			// and the head mask keeps its previous state.
			if (socketInfo == null) return;

			if (this.m_NameText != null)
			{
				this.m_NameText.text = socketInfo.bIsSet ? socketInfo.playerNickName : "-";
			}

			if (this.m_ChipText != null)
			{
				this.m_ChipText.text = socketInfo.bIsSet ? StringUtil.GetThousandSeperatorString(socketInfo.totalJetton) : "-";
			} 

			// Only a set chair updates the mask, and a player who is no longer playing is
			// darkened.
			if (socketInfo.bIsSet)
			{
				// 出局
				SetStateBlackMask(!socketInfo.isPlaying);
			}
		}

		/// <summary>
		/// curCount is the remaining time and allCount the total, both in milliseconds, as
		/// InitBySelfTime reads them.
		/// </summary>
		internal void StartCountDown(int curCount, int allCount)
		{
			if (m_HeadMaskScp != null)
			{
				m_HeadMaskScp.InitBySelfTime(curCount, allCount);
			}
		}

		internal void SetPlayerMsg(RoomMember player)
		{
			_playerInfo = player;

			// Clearing first ensures that only the toggle chosen below stays visible when the seat
			// switches between occupied and empty.
			ResetPlayerClickInfoState();

			if (player != null)
			{
				this._chairId = player.chair;
				if (this.m_HeadGo != null) this.m_HeadGo.SetActive(true);
				if (this.m_HeadMaterial != null) this.m_HeadMaterial.mainTexture = LoadHeadTexture(player.icon);

				if (this.m_NameText != null) m_NameText.text = player.name;
				UpdateChip(player.jetton);
				// A member who is not yet ready is shown darkened.
				SetStateBlackMask(!player.bReady);
			}
			else
			{
				// For an empty seat, Game mode offers invite; Watch and any other mode offer
				// sit-down.
				if (_playerMode == enPlayerMode.enPlayerMode_Game)
				{
					if (this.m_InviteGo != null) m_InviteGo.SetActive(true);
				}
				else if (_playerMode == enPlayerMode.enPlayerMode_Watch)
				{
					if (this.m_SitdownGo != null) m_SitdownGo.SetActive(true);
				}
				else
				{
					if (this.m_SitdownGo != null) m_SitdownGo.SetActive(true);
				}

				SetStateBlackMask(false);
			}
		}

		private Texture LoadHeadTexture(string iconUrl)
		{
			return RootForPointGame.GetInstance().GetHeadIconByUrl(iconUrl);
		}


		internal void SetPlayerMode(enPlayerMode mode)
		{
			_playerMode = mode;

			// Re-rendering with the stored player lets an empty seat swap between invite and
			// sit-down at once.
			SetPlayerMsg(_playerInfo);
		}

		internal void ResetPlayerMsg()
		{
			// Clears the occupant and redraws the empty seat for the current mode.
			_playerInfo = null;
			SetPlayerMode(_playerMode);
		}

		void Update () 
		{
			
		}

		Texture GetHeadIconTexture(string iconIndex)
		{
			return RootForPointGame.GetInstance().GetHeadIconByUrl(iconIndex);
		}

		

		internal void UpdateChip(long chip)
		{
			if (this.m_ChipText != null)
			{
				this.m_ChipText.text = StringUtil.GetThousandSeperatorString(chip);
			}
		}

		internal void RecoverOriginOperate() 
		{
			if (m_HeadMaskScp != null)
			{
				m_HeadMaskScp.StopFillAmount();
			}
		}

		internal void JustActive()
		{
			this.gameObject.SetActive(true);

			if (this.m_ClickInUIRootGo != null) m_ClickInUIRootGo.SetActive(true);
		}

		internal void ShowSeat()
		{
			this.gameObject.SetActive(true);

			if (this.m_ClickInUIRootGo != null) m_ClickInUIRootGo.SetActive(true);
		}
			
		private void SitDownRoom()
		{
			// Room limits come from the JSON in fixRoomPrivate of the stored room-enter reply.
			ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterInfo();

			DominoProto.FixRoomTexasInfo fixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo.roomInfo.fixRoomPrivate);

			// A balance below minGold shows a toast and returns before any sound or UI.
			if (LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < fixRoomInfo.minGold)
			{
				RootForPointGame.GetInstance().ShowToast(LMMonoSingleton<LocManager>.GetInstance().GetText(LangKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
				return;
			}

			Debug.Log("坐下:" + _chairId);
			LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundRes.DOMINO_CLICK));
			long coinCount = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;

			// The take-coin page receives the balance, minGold, maxGold, game id, room level and
			// this chair; the literal 1, true and 0 are passed as they stand.
			GameObject obj = UIManager.OpenUI(UIManager.TakeCoinFormName, false);

			if (obj != null)
			{
				UITakeCoinPage takeCoinUISrc = obj.GetComponent<UITakeCoinPage>();
				if (takeCoinUISrc != null)
				{
					takeCoinUISrc.OnEnterGameTakeCoinPage(coinCount, fixRoomInfo.minGold, 
						fixRoomInfo.maxGold, roomInfo.gameid, RootForPointGame.GetInstance().GetRoomLevel(), 1,
						_chairId, true, 0);
				}
			}

			// The seat object's name must parse as an integer. TryParse writes straight into
			// RootForPointGame.mCurSitNum and leaves 0 there when the name is not numeric.
			if (Int32.TryParse(gameObject.name, out RootForPointGame.GetInstance().mCurSitNum))
			{
				print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
			}
		}

		private void SitDownRoomNew()
		{
			ClientProto.SC_CMD_ROOM_ENTER_body enterInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterInfo();
			DominoProto.FixRoomTexasInfo fixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(enterInfo.roomInfo.fixRoomPrivate);

			long myCoin = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
			if (myCoin < fixRoomInfo.minGold)
			{
				RootForPointGame.GetInstance().ShowToast(LMMonoSingleton<LocManager>.GetInstance().GetText(LangKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
				return;
			}

			Debug.Log("坐下:" + _chairId);
			LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundRes.DOMINO_CLICK));
			// The balance is read again after the check, and this second value is the one handed
			// to the take-coin page.
			myCoin = LMMonoSingleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;

			GameObject takeCoinObj = UIManager.OpenUI(UIManager.TakeCoinFormName, false);
			// A missing page object or component skips the call without throwing, and the seat
			// number is still recorded below.
			UITakeCoinPage takeCoinPage = takeCoinObj != null ? takeCoinObj.GetComponent<UITakeCoinPage>() : null;
			if (takeCoinPage != null)
			{
				takeCoinPage.OnEnterGameTakeCoinPage(myCoin, fixRoomInfo.minGold, fixRoomInfo.maxGold, enterInfo.gameid,
					RootForPointGame.GetInstance().GetRoomLevel(), 1, _chairId, true, 0);
			}

			if (Int32.TryParse(gameObject.name, out RootForPointGame.GetInstance().mCurSitNum))
			{
				print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
			}
		}

		internal void Init(int chairId)
		{
			// Resets the seat to empty for chairId: hides the toggles and head, sets the texts to
			// "-", stops any countdown and lifts the head mask.
			_chairId = chairId;
			_playerInfo = null;
			ClearPlayerClickInfoState();
			RecoverOriginOperate();

			SetStateBlackMask(false);

			// The display is one-based, so chair 0 shows "1".
			if (this.m_ChairText != null) this.m_ChairText.text = (chairId + 1).ToString();

			// Unlike SetPlayerMsg, a mode other than Game or Watch leaves both empty-seat toggles
			// hidden.
			if (_playerMode == enPlayerMode.enPlayerMode_Game)
			{
				if (this.m_InviteGo != null) m_InviteGo.SetActive(true);
			}
			else if (_playerMode == enPlayerMode.enPlayerMode_Watch)
			{
				if (this.m_SitdownGo != null) m_SitdownGo.SetActive(true);
			}
		}

		internal void InitChair(int chairId)
		{
			// Same steps as Init, but it clears through ResetPlayerClickInfoState, which hides and
			// resets the same objects.
			_chairId = chairId;
			_playerInfo = null;
			ResetPlayerClickInfoState();
			RecoverOriginOperate();
			SetStateBlackMask(false);

			if (this.m_ChairText != null) this.m_ChairText.text = (chairId + 1).ToString();

			if (_playerMode == enPlayerMode.enPlayerMode_Game)
			{
				if (this.m_InviteGo != null) m_InviteGo.SetActive(true);
			}
			else if (_playerMode == enPlayerMode.enPlayerMode_Watch)
			{
				if (this.m_SitdownGo != null) m_SitdownGo.SetActive(true);
			}
		}

		internal void SetChipText(long coin)
		{
			if (this.m_ChipText != null)
			{
				this.m_ChipText.text = StringUtil.GetThousandSeperatorString(coin);
			}
		}

		internal void StopTimeCircle()
		{
			if (m_HeadMaskScp != null)
			{
				m_HeadMaskScp.StopFillAmount();
			}
		}

		internal void ResetAllPlayer()
		{
			_playerInfo = null;
			SetPlayerMode(_playerMode);
		}

		/// <summary>
		/// Builds three lines: the formatted bet, "+" with the formatted win, and the localized fee
		/// text with {MONEY} replaced by the thousand-separated fee.
		/// </summary>
		internal void UpdateChipFormBet(long MyBet, long MyWin, long MyFee)
		{
			if (this.m_ChipText != null)
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(StringUtil.GetThousandSeperatorString(MyBet));
				sb.Append("\n");

				sb.Append("+");
				sb.Append(StringUtil.GetThousandSeperatorString(MyWin));
				sb.Append("\n");

				string str = StringUtil.GetThousandSeperatorString(MyFee);
				sb.Append(LMMonoSingleton<LocManager>.GetInstance().GetText(LangKey.KEY_GAME5_FEE).Replace("{MONEY}", str));

				this.m_ChipText.text = sb.ToString();
			}
		}

		internal void SetCountDown(int curCount, int allCount)
		{
			if (m_HeadMaskScp != null)
			{
				m_HeadMaskScp.InitBySelfTime(curCount, allCount);
			}
		}

		internal void UpdateChipFormBetNew(long MyBet, long MyWin, long MyFee)
		{
			if (this.m_ChipText != null)
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(StringUtil.GetThousandSeperatorString(MyBet));
				sb.Append("\n");

				sb.Append("+");
				sb.Append(StringUtil.GetThousandSeperatorString(MyWin));
				sb.Append("\n");

				string str = StringUtil.GetThousandSeperatorString(MyFee);
				sb.Append(LMMonoSingleton<LocManager>.GetInstance().GetText(LangKey.KEY_GAME5_FEE).Replace("{MONEY}", str));

				this.m_ChipText.text = sb.ToString();
			}
		}

		/// <summary>
		/// Toggles m_DGo, the same object SetDGoActive drives; the head darkening is
		/// m_HeadBlackMaskGo.
		/// </summary>
		internal void SetBlackMask(bool isActive)
		{
			if (m_DGo != null) m_DGo.SetActive(isActive);
		}

		internal void SetDGoActive(bool isActive)
		{
			if (m_DGo != null) m_DGo.SetActive(isActive);
		}

		internal void SetHeadBlackMask(bool isActive)
		{
			if (m_HeadBlackMaskGo != null) m_HeadBlackMaskGo.SetActive(isActive);
		}

		// 设置出局状态
		internal void SetStateBlackMask(bool setActive)
		{
			if (m_HeadBlackMaskGo != null) m_HeadBlackMaskGo.SetActive(setActive);
		}



		/// <summary>
		/// Hides the invite, sit-down and head objects and sets name and chips to "-".
		/// </summary>
		private void ClearPlayerClickInfoState()
		{
			if (this.m_InviteGo != null) m_InviteGo.SetActive(false);
			if (this.m_SitdownGo != null) m_SitdownGo.SetActive(false);
			if (this.m_HeadGo != null) m_HeadGo.SetActive(false);

			if (m_NameText != null) m_NameText.text = "-";
			if (m_ChipText != null) m_ChipText.text = "-";
		}



		private void ShowPlayerInfo()
		{
			LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundRes.DOMINO_CLICK));

			// If the other-player info panel is already the current UI, only its search popup is
			// refreshed.
			if (LMUIFrameManager.GetOtherInfoUIName().Equals(LMMonoSingleton<UGUIHelper>.GetInstance().GetCurrentUI().name))
			{
				GameObject playerInfoObj = LMUIFrameManager.GetPlayerListObj();

				if (playerInfoObj != null)
				{
					InfoDetailForPointGame sc = playerInfoObj.GetComponent<InfoDetailForPointGame>();
					if (sc != null)
					{
						sc.UpdatePlayerIdSearchPop();
					}
				}
			}
			else
			{
				GameObject objOtherPlayerInfo = UGUIHelper.GetUIObject(LMMonoSingleton<UGUIHelper>.GetInstance().GetCurrentUI());
				if (objOtherPlayerInfo != null)
				{
					// GetComponentsInChildren also checks the root object and, by default, only
					// active children; each match receives the stored player, which may be null.
					InfoDetailForPointGame[] sc = objOtherPlayerInfo.GetComponentsInChildren<InfoDetailForPointGame>();
					if (sc != null)
					{
						foreach (var scSrc in sc)
						{
							if (scSrc != null)
							{
								scSrc.UpdateInfomation(_playerInfo);
							}
						}
					}
				}

			}

		}

		public void OnClickHandler()
		{
			// An occupied seat always opens details, whatever the mode; an empty seat invites in
			// Game mode and tries to sit down in any other.
			if (_playerInfo != null)
			{
				ShowPlayerInfo();
			}
			else if (_playerMode == enPlayerMode.enPlayerMode_Game)
			{
				OnInvitedClick();
			}
			else
			{
				SitDownRoom();
			}
		}

		public void OnInfoClick()
		{
			if (_playerInfo != null)
			{
				ShowPlayerInfo();
			}
			else if (_playerMode == enPlayerMode.enPlayerMode_Game)
			{
				OnInvitedClick();
			}
			else
			{
				SitDownRoom();
			}
		}

		internal void ResetShowInfo()
		{
			if (this.m_SpecialForHisResult != null) m_SpecialForHisResult.SetActiveFalse();
		}

		/// <summary>
		/// Falls back to Vector3.zero, the world origin, when m_DGo is unassigned.
		/// </summary>
		internal Vector3 GetPlayerCardTransPos()
		{
			if (this.m_DGo != null)
			{
				return this.m_DGo.transform.position;
			}
			else
			{
				return Vector3.zero;
			}
		}

		internal Vector3 GetDGoPosition()
		{
			return this.m_DGo != null ? this.m_DGo.transform.position : Vector3.zero;
		}

		internal void SetHistoryInfo(DominoProto.hisMemberInfo info)
		{
			ResetPlayerClickInfoState();

			if (this.m_ChairText != null)
			{
				this.m_ChairText.text = (info.iChairId + 1).ToString();
			}

			// betState 1 marks a fold, shown as a darkened head and a "FOLD" caption; any other
			// value clears both.
			if (info.betState == 1)
			{
				SetStateBlackMask(true);

				if (this.m_SpecialForHistoryText != null)
				{
					this.m_SpecialForHistoryText.text = "FOLD";
				}
			}
			else
			{
				SetStateBlackMask(false);

				if (this.m_SpecialForHistoryText != null)
				{
					m_SpecialForHistoryText.text = string.Empty;
				}
			}
				
			// An unset chair in history shows the invite toggle and returns before the name,
			// chips, avatar and result badge.
			if (!info.bIsSet)
			{
				if (this.m_InviteGo != null) m_InviteGo.SetActive(true);
				return;
			}
			else
			{
				// 有头像
				if (this.m_NameText != null)
				{
					m_NameText.text = info.name;
				}
					
				if (this.m_ChipText != null)
				{
					StringBuilder sb = new StringBuilder();
					sb.Append(StringUtil.GetThousandSeperatorString(info.winJetton));

					// The fee line only appears when a fee was charged, and it is written as the
					// raw number rather than through GetThousandSeperatorString.
					if (info.feeJetton > 0)
					{
						sb.Append("\n");
						sb.Append(LMMonoSingleton<LocManager>.GetInstance().GetText(LangKey.KEY_GAME5_FEE).Replace("{MONEY}", info.feeJetton.ToString()));
					}
					m_ChipText.text = sb.ToString();
				}
					
				if (this.m_HeadMaterial != null)
				{
					this.m_HeadMaterial.mainTexture = LoadHeadTexture(info.icon);
				}

				if (this.m_HeadGo != null)
				{
					this.m_HeadGo.SetActive(true);
				}
			}

			// The hand-type badge is set only for a positive win; otherwise it keeps its state
			// until ResetShowInfo or SetResultTrans hides it.
			if (this.m_SpecialForHisResult != null && info.winJetton > 0)
			{
				string type = DominoCardUtil.GetHanCardPartStr(info.handCards);
				m_SpecialForHisResult.SetInfo(true, type);
			}
		}

		internal void SetPlayerDWorld(enPlayerMode mode)
		{
			// Same effect as SetPlayerMode: store the mode, then redraw with the stored player.
			_playerMode = mode;

			SetPlayerMsg(_playerInfo);
		}

		private void OnInfoClickClickHandler()
		{
			LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(SoundRes.DOMINO_CLICK));
			if (LMUIFrameManager.GetOtherInfoUIName().Equals(LMMonoSingleton<UGUIHelper>.GetInstance().GetCurrentUI().name))
			{
				GameObject playerInfoObj = LMUIFrameManager.GetPlayerListObj();

				if (playerInfoObj != null)
				{
					InfoDetailForPointGame sc = playerInfoObj.GetComponent<InfoDetailForPointGame>();
					if (sc != null)
					{
						sc.UpdatePlayerIdSearchPop();
					}
				}
			}
			else
			{
				GameObject objOtherPlayerInfo = UGUIHelper.GetUIObject(LMMonoSingleton<UGUIHelper>.GetInstance().GetCurrentUI());
				if (objOtherPlayerInfo != null)
				{
					InfoDetailForPointGame[] sc = objOtherPlayerInfo.GetComponentsInChildren<InfoDetailForPointGame>();
					if (sc != null)
					{
						foreach (var scSrc in sc)
						{
							if (scSrc != null)
							{
								scSrc.UpdateInfomation(_playerInfo);
							}
						}
					}
				}

			}
		}

		private void OnPlayerNameClickHandler()
		{
			
		}

		private void SetBalance()
		{
			
		}

		internal void SetResultTrans()
		{
			if (this.m_SpecialForHisResult != null) m_SpecialForHisResult.SetActiveFalse();
		}
			
		internal void SetPlayerClickHandler(ClientProto.RoomMember player)
		{
			// Same rendering as SetPlayerMsg; the stored player also decides what later clicks do.
			_playerInfo = player;

			ResetPlayerClickInfoState();

			if (player != null)
			{
				this._chairId = player.chair;
				if (this.m_HeadGo != null)this.m_HeadGo.SetActive(true);
				if (this.m_HeadMaterial != null) this.m_HeadMaterial.mainTexture = LoadHeadTexture(player.icon);
				if (this.m_NameText != null) this.m_NameText.text = player.name;
				UpdateChip(player.jetton);
				SetStateBlackMask(!player.bReady);
			}
			else
			{
				if (_playerMode == enPlayerMode.enPlayerMode_Game)
				{
					if (this.m_InviteGo != null) m_InviteGo.SetActive(true);
				}
				else if (_playerMode == enPlayerMode.enPlayerMode_Watch)
				{
					if (this.m_SitdownGo != null) m_SitdownGo.SetActive(true);
				}
				else
				{
					if (this.m_SitdownGo != null) m_SitdownGo.SetActive(true);
				}

				SetStateBlackMask(false);
			}
		}

		private void ResetPlayerClickInfoState()
		{
			if (this.m_InviteGo != null) m_InviteGo.SetActive(false);
			if (this.m_SitdownGo != null) m_SitdownGo.SetActive(false);
			if (this.m_HeadGo != null) m_HeadGo.SetActive(false);

			if (m_NameText != null) m_NameText.text = "-";
			if (m_ChipText != null) m_ChipText.text = "-";
		}

		internal void JustInactive()
		{
			// Hides the seat and its companion object under the UI root together; JustActive and
			// ShowSeat reverse this.
			this.gameObject.SetActive(false);

			if (this.m_ClickInUIRootGo != null) m_ClickInUIRootGo.SetActive(false);
		}

		internal void HideSeat()
		{
			this.gameObject.SetActive(false);

			if (this.m_ClickInUIRootGo != null) m_ClickInUIRootGo.SetActive(false);
		}

		/// <summary>
		/// Same replay rendering as SetHistoryInfo: fold state first, then, for a set chair, name,
		/// win with an optional raw fee line, avatar and, on a positive win, the hand-type badge.
		/// </summary>
		internal void SetPlayerInfo(DominoProto.hisMemberInfo hisPlayer)
		{
			ResetPlayerClickInfoState();

			if (this.m_ChairText != null)
			{
				this.m_ChairText.text = (hisPlayer.iChairId + 1).ToString();
			}

			if (hisPlayer.betState == 1)
			{
				SetStateBlackMask(true);

				if (this.m_SpecialForHistoryText != null)
				{
					this.m_SpecialForHistoryText.text = "FOLD";
				}
			}
			else
			{
				SetStateBlackMask(false);

				if (this.m_SpecialForHistoryText != null)
				{
					m_SpecialForHistoryText.text = string.Empty;
				}
			}
				
			if (!hisPlayer.bIsSet)
			{
				if (this.m_InviteGo != null) m_InviteGo.SetActive(true);
				return;
			}
			else
			{
				// 有头像
				if (this.m_NameText != null)
				{
					m_NameText.text = hisPlayer.name;
				}
					
				if (this.m_ChipText != null)
				{
					StringBuilder sb = new StringBuilder();
					sb.Append(StringUtil.GetThousandSeperatorString(hisPlayer.winJetton));

					if (hisPlayer.feeJetton > 0)
					{
						sb.Append("\n");
						sb.Append(LMMonoSingleton<LocManager>.GetInstance().GetText(LangKey.KEY_GAME5_FEE).Replace("{MONEY}", hisPlayer.feeJetton.ToString()));
					}
					m_ChipText.text = sb.ToString();
				}
					
				if (this.m_HeadMaterial != null)
				{
					this.m_HeadMaterial.mainTexture = LoadHeadTexture(hisPlayer.icon);
				}

				if (this.m_HeadGo != null)
				{
					this.m_HeadGo.SetActive(true);
				}
			}

			if (this.m_SpecialForHisResult != null && hisPlayer.winJetton > 0)
			{
				string type = DominoCardUtil.GetHanCardPartStr(hisPlayer.handCards);
				m_SpecialForHisResult.SetInfo(true, type);
			}
		}

		/// <summary>
		/// Live update matching UpdateInfo: unset chairs show "-" and leave the mask as it was.
		/// </summary>
		internal void UpdateChairStatus(DominoProto.ChairStatus player)
		{
			if (player == null) return;

			if (this.m_NameText != null)
			{
				this.m_NameText.text = player.bIsSet ? player.playerNickName : "-";
			}

			if (this.m_ChipText != null)
			{
				this.m_ChipText.text = player.bIsSet ? StringUtil.GetThousandSeperatorString(player.totalJetton) : "-";
			} 

			if (player.bIsSet)
			{
				// 出局
				SetStateBlackMask(!player.isPlaying);
			}
		}
	}
}
