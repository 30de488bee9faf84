/*
 * Drives one row of a room list. InitData or InitItem stores the game and room ids, shows the room
 * number, and switches the row between an occupied look (name, view button, overlay on the join
 * button) and an empty look. Init or Setup then hooks both buttons to one handler, which plays a
 * button sound and asks the lobby manager to connect to the stored game and room. OnDestroy
 * unhooks the handler and clears the references. The row's own Image enabled flag is set and read
 * through paired helper methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoom25PageItem : MonoBehaviour
{
	[SerializeField]
	private Text mNoText;

	[SerializeField]
	private Text mNameText;

	[SerializeField]
	private Button mJoinButton;

	[SerializeField]
	private Button mViewButton;

	/// <summary>
	/// Set by InitData or InitItem and turned into decimal strings only on click, so a click before
	/// either call sends zeros.
	/// </summary>
	private int mGameId;

	private int mRoomId;

	private int mCurTextCount;

	private string[] cardType = new string[7] { "FUL", "FUL", "4K", "STR", "5K", "ROYAL", "HROYAL" };

	public int[] jsonArray { get; private set; }

	public UIRoom25Page.SLobbyRoomInfo sLobbyRoomInfo { get; set; }

	public bool IsAlphaZero()
	{
		return this.GetComponent<Image>().enabled;
	}

	public void InitData(int gameId, UIRoom25Page.SLobbyRoomInfo sLobbyRoomInfo)
	{
		mCurTextCount = 0;
		mGameId = gameId;
		mRoomId = sLobbyRoomInfo.RoomId;
		mNoText.text = sLobbyRoomInfo.RoomId.ToString();
		// For an occupied room only the Button component is disabled, so the join button stays
		// visible with its overlay but ignores clicks, and the view button becomes the way in.
		if (!sLobbyRoomInfo.isEmpty)
		{
			// Needs a direct child named "Image" under the join button; Transform.Find returns
			// null otherwise and this line throws.
			mJoinButton.transform.Find("Image").gameObject.SetActive(true);
			mJoinButton.GetComponent<Button>().enabled = false;
			mViewButton.gameObject.SetActive(true);
			mNameText.text = sLobbyRoomInfo.RoomName;
		}
		else
		{
			mJoinButton.transform.Find("Image").gameObject.SetActive(false);
			mJoinButton.GetComponent<Button>().enabled = true;
			mViewButton.gameObject.SetActive(false);
			mNameText.text = string.Empty;
		}
		// Only stores the struct; GetLobbyRoom25Info returns it later.
		ApplyJsonData(sLobbyRoomInfo);
	}

	/// <summary>
	/// Runs the same steps as InitData.
	/// </summary>
	public void InitItem(int gameId, UIRoom25Page.SLobbyRoomInfo sLobbyRoomInfo)
	{
		mCurTextCount = 0;
		mGameId = gameId;
		mRoomId = sLobbyRoomInfo.RoomId;
		mNoText.text = sLobbyRoomInfo.RoomId.ToString();
		if (!sLobbyRoomInfo.isEmpty)
		{
			mJoinButton.transform.Find("Image").gameObject.SetActive(true);
			mJoinButton.GetComponent<Button>().enabled = false;
			mViewButton.gameObject.SetActive(true);
			mNameText.text = sLobbyRoomInfo.RoomName;
		}
		else
		{
			mJoinButton.transform.Find("Image").gameObject.SetActive(false);
			mJoinButton.GetComponent<Button>().enabled = true;
			mViewButton.gameObject.SetActive(false);
			mNameText.text = string.Empty;
		}
		ApplyJsonData(sLobbyRoomInfo);
	}

	public void ApplyJsonData(UIRoom25Page.SLobbyRoomInfo roomInfo)
	{
		sLobbyRoomInfo = roomInfo;
	}

	private void OnJoinRoomClick()
	{
		LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(NostrumGemsSoundType.NostrumGems_GAME_BTN));
		LMMonoSingleton<LobbyManager>.GetInstance().WaitAndConnectToGameRoom(mGameId.ToString(), mRoomId.ToString(), -1L);
	}

	/// <summary>
	/// Listeners are removed before the fields are nulled, because RemoveListeners dereferences
	/// both buttons.
	/// </summary>
	private void OnDestroy()
	{
		RemoveListeners();
		mNoText = null;
		mNameText = null;
		mJoinButton = null;
		ApplyArray(null);
	}

	private void goToGame()
	{
		LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(NostrumGemsSoundType.NostrumGems_GAME_BTN));
		LMMonoSingleton<LobbyManager>.GetInstance().WaitAndConnectToGameRoom(mGameId.ToString(), mRoomId.ToString(), -1L);
	}

	public UIRoom25Page.SLobbyRoomInfo GetLobbyRoom25Info()
	{
		return sLobbyRoomInfo;
	}

	private void SetListeners()
	{
		mJoinButton.onClick.AddListener(OnJoinRoomClick);
		mViewButton.onClick.AddListener(OnJoinRoomClick);
	}

	/// <summary>
	/// Runs the same teardown as OnDestroy.
	/// </summary>
	private void Dispose()
	{
		RemoveListeners();
		mNoText = null;
		mNameText = null;
		mJoinButton = null;
		ApplyArray(null);
	}

	private void ApplyArray(int[] array)
	{
		jsonArray = array;
	}

	public bool IsAlphaShown()
	{
		return this.GetComponent<Image>().enabled;
	}

	/// <summary>
	/// Init and Setup each call AddListeners, so calling them more than once in total adds
	/// OnJoinRoomClick again and one click would then connect more than once.
	/// </summary>
	internal void Init()
	{
		AddListeners();
	}

	private void ClearListeners()
	{
		mJoinButton.onClick.RemoveListener(OnJoinRoomClick);
		mViewButton.onClick.RemoveListener(OnJoinRoomClick);
	}

	private void RemoveListeners()
	{
		mJoinButton.onClick.RemoveListener(OnJoinRoomClick);
		mViewButton.onClick.RemoveListener(OnJoinRoomClick);
	}

	public int[] GetArray()
	{
		return jsonArray;
	}

	private void SetRecent()
	{
	}

	private void AddListeners()
	{
		mJoinButton.onClick.AddListener(OnJoinRoomClick);
		mViewButton.onClick.AddListener(OnJoinRoomClick);
	}

	private void Reset()
	{
	}

	internal void Setup()
	{
		AddListeners();
	}

	/// <summary>
	/// Needs an Image on this GameObject. SetAlpha does the same, and IsAlphaShown and IsAlphaZero
	/// read the flag back.
	/// </summary>
	public void ShowAlpha(bool show)
	{
		this.GetComponent<Image>().enabled = show;
	}

	public void SetAlpha(bool show)
	{
		this.GetComponent<Image>().enabled = show;
	}
}
