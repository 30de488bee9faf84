/*
 * Unit tests drive the PointGame seat, countdown ring, card-click and take-coin scripts against a
 * scene-like hierarchy built by reflection under a shared UIRoot node. The constructor resets Host
 * and seeds the login and lobby singletons, so every test starts with a 1000-coin account in a
 * room whose private settings allow 1000 to 5000 gold. Wired, Wire and Part give each serialized
 * Unity-object field a named child before the script is enabled. Get, Txt and On then read private
 * fields back so each assertion can check what a scene would show. Host.Run advances time and
 * records the sounds played.
 */
using System;
using System.Reflection;
using ClientProto;
using DominoProto;
using PointGame;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static LoginScene;

public class PointGameTests
{
	private readonly GameObject mUIRoot;

	public PointGameTests()
	{
		Host.Reset();
		mUIRoot = Node("UIRoot", null);
		// 1000 coins is exactly the room's minGold, so the sit-down test can fail at 999 and pass
		// again by restoring this value.
		LoginManager.GetInstance().mAccountBaseInfo = new AccountBaseInfo { name = "me", coin = 1000, icon = "0" };
		// gameid "5" and the minGold/maxGold JSON come back as the take-coin page's mGameId,
		// mMinGold and mMaxGold.
		LobbyManager.GetInstance().mRoomEnterInfo = new SC_CMD_ROOM_ENTER_body { gameid = "5",
			roomInfo = new FixRoomInfo { fixRoomPrivate = "{\"minGold\":1000,\"maxGold\":5000}" } };
	}

	// The script as the scene holds it: every serialized widget is a child, wired before OnEnable.
	private static T Wired<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = Node(name, parent, false);
		T script = (T)Wire(go, typeof(T));
		go.SetActive(true);
		return script;
	}

	private static Component Wire(GameObject go, Type type)
	{
		Component script = go.AddComponent(type);
		// Only non-public instance fields with [SerializeField] and a UnityEngine.Object type (or
		// element type) are filled; strings, numbers and public fields keep their defaults.
		foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (f.GetCustomAttribute<SerializeField>() == null || !typeof(UnityEngine.Object).IsAssignableFrom(t)) continue;
			if (!f.FieldType.IsArray)
			{
				Host.SetField(script, f.Name, Part(t, f.Name, go));
				continue;
			}
			// Arrays always get four elements named after the field plus an index, e.g.
			// mCardImages0 to mCardImages3, which is enough for tests that inspect the third card
			// slot.
			Array parts = Array.CreateInstance(t, 4);
			for (int i = 0; i < parts.Length; i++) parts.SetValue(Part(t, f.Name + i, go), i);
			Host.SetField(script, f.Name, parts);
		}
		return script;
	}

	private static object Part(Type t, string name, GameObject parent)
	{
		// Materials are not components, so they get no child node.
		if (t == typeof(Material)) return new Material();
		GameObject child = Node(name, parent);
		if (t == typeof(GameObject)) return child;
		if (t == typeof(Transform)) return child.transform;
		// Scripts from the PointGame namespace are wired recursively, so a nested view such as
		// UIPointPlayerPoker gets its own widgets; other types such as Text, Image or Button are
		// simply added.
		return t.Namespace == "PointGame" ? Wire(child, t) : child.AddComponent(t);
	}

	private static T Get<T>(object script, string field)
	{
		// A field that is not a non-public instance field makes GetField return null, so the call
		// throws rather than returning a default.
		return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
	}

	private static string Txt(object script, string field)
	{
		// Seat widgets may be 3D TextMesh or UI Text; the as-cast yields null for Text, which then
		// falls through to the UI read.
		TextMesh mesh = Get<object>(script, field) as TextMesh;
		return mesh != null ? mesh.text : Get<Text>(script, field).text;
	}

	private static bool On(object script, string field)
	{
		// activeSelf reads the object's own flag, so it stays true even when a parent is inactive.
		return Get<GameObject>(script, field).activeSelf;
	}

	private UITakeCoinPage TakeCoinPage()
	{
		// The page is created inactive so that tests can see it being opened.
		GameObject page = Node(UIManager.TakeCoinFormName, mUIRoot, false);
		return Script<UITakeCoinPage>(page, "mCoinText", Widget<Text>("Coin", page), "mMinText", Widget<Text>("Min", page), "mMaxText", Widget<Text>("Max", page));
	}

	private Text TipsText()
	{
		GameObject tips = Node(UIManager.TipsUI(), mUIRoot, false);
		Text text = Widget<Text>("Content", tips);
		Script<UITipsPage>(tips, "mContentText", text);
		return text;
	}

	[Fact]
	public void PointPlayerSeatsAMemberAndItsPlayReachesTheView()
	{
		UIPointPlayer player = Wired<UIPointPlayer>("PlayerInfo_0 (0)", mUIRoot);
		UIPointPlayerPoker view = Get<UIPointPlayerPoker>(player, "mUIGame4PlayerPokerGame");
		player.EnterRoom(new RoomMember { id = "7", name = "Ann", icon = "1", jetton = 1500 }, 2, "R1");
		// Seating on chair 2 with an IsMe of true shows that in game mode a seated member on a
		// non-zero chair counts as me.
		Assert.Equal(new object[] { "7", "Ann", 2, true }, new object[] { player.GetID(), player.GetName(), player.ChairID, player.IsMe });
		Assert.True(view.gameObject.activeSelf && On(player, "mPokerRootObj"));
		Assert.False(Get<UIPointPlayerPoker>(player, "mUIGame4PlayerPokerWatch").gameObject.activeSelf);
		Assert.Equal("1,500", Txt(view, "mCoinText"));

		// Two stakes of 100 and 1900 add up to a turn chip of 2000, displayed as "2,000".
		player.UpdatePlayerStakeAndStatue((enPlayerBetState)2, 100);
		player.UpdatePlayerStakeAndStatue((enPlayerBetState)2, 1900);
		Assert.Equal(2000, player.GetTurnChip());
		Assert.Equal("2,000", Txt(view, "mChipText"));

		// After dealing, card 63 shows the back sprite until ShowMyHandCard reveals the faces,
		// whose sprite names are the card numbers; the unused third slot stays hidden.
		player.PlayerSendCardRes(new CmpPlayer(), new[] { 63, 21 });
		Image[] cards = Get<Image[]>(view, "mCardImages");
		Assert.Equal("back", cards[0].sprite.name);
		player.ShowMyHandCard();
		Assert.Equal("21", cards[1].sprite.name);
		Assert.False(cards[2].gameObject.activeSelf);
		player.SetCardType(1, 9);
		Assert.Equal("9", Txt(view, "mCardTypeText"));
		player.ShowFold();
		player.PlayWinCardAnim();
		Assert.True(player.IsPlayerFold && On(view, "mFoldGo") && On(view, "mWinGo"));

		player.SendChat("hi", 1f);
		Assert.Equal("hi", Txt(view, "mChatText"));
		// Running 1.1 seconds outlasts the 1-second chat duration, so the bubble is hidden.
		Host.Run(1.1f);
		Assert.False(On(view, "mChatBubbleGo"));
		player.SetChatBubbleText(false, "yo", null);
		Assert.Equal("yo", Txt(Get<UIPointTalk>(player, "mTalk"), "mOtherText"));

		Get<Transform>(player, "playerFivePosition").position = new Vector3(1, 2, 0);
		// With five players the -1 index places the seat at playerFivePosition and switches on the
		// five-seat layout.
		player.SetPlayerPos(-1, 5);
		Assert.Equal(new Vector3(1, 2, 0), player.transform.position);
		Assert.True(On(view, "mFiveLayoutGo"));
		GameObject seven = Node("Seven1", null);
		seven.transform.position = new Vector3(5, 0, 0);
		// The seven-seat layout reads positions from RootForPointGame, so seat index 1 moves to
		// Seven1 at (5, 0, 0).
		Script<RootForPointGame>(Node("Root", null), "mSevenPlayerPos", new[] { Node("Seven0", null), seven });
		player.SetPlayerPos(1, 7);
		Assert.Equal(new Vector3(5, 0, 0), player.transform.position);

		player.SetHistoryInfo(new hisMemberInfo { bIsSet = true, name = "Bob", icon = "2", winJetton = 300, betState = 1, handCards = new[] { 44, 50 } }, false);
		Assert.Equal(new[] { "Bob", "300", "44" }, new[] { Txt(view, "mNameText"), Txt(view, "mCoinText"), cards[0].sprite.name });

		player.LeaveRoom(0);
		Assert.Equal(string.Empty, player.GetID());
		Assert.True(On(player, "mInviteRootObj") && !On(player, "mPokerRootObj"));
	}

	[Fact]
	public void EmptySeatInvitesInGameAndOffersSitDownInWatch_OnlySeatZeroInGameIsMe()
	{
		UIPointPlayer game = Wired<UIPointPlayer>("PlayerInfo_1 (1)", mUIRoot);
		game.EnterRoom(null, 1, "R1");
		// An empty seat in game mode offers an invite, never a sit-down.
		Assert.True(On(game, "mInviteRootObj") && !On(game, "mSitdownRootObj") && !game.IsMe);

		UIPointPlayer watch = Wired<UIPointPlayer>("PlayerInfo_0 (0)", mUIRoot);
		watch.SetMode(enPlayerMode.enPlayerMode_Watch, true);
		watch.EnterRoom(null, 0, "R1");
		Assert.True(!On(watch, "mInviteRootObj") && On(watch, "mSitdownRootObj") && !watch.IsMe);
		Assert.True(Get<Button>(watch, "mSitdownButton").enabled);
	}

	[Fact]
	public void SitDownClickNeedsMinGoldThenOpensTakeCoinAndRecordsTheSeat()
	{
		Text tips = TipsText();
		UITakeCoinPage page = TakeCoinPage();
		UIPointPlayer seat = Wired<UIPointPlayer>("PlayerInfo_3 (3)", mUIRoot);
		seat.SetMode(enPlayerMode.enPlayerMode_Watch, true);
		seat.EnterRoom(null, 3, "R9");
		LoginManager.GetInstance().mAccountBaseInfo.coin = 999;
		Get<Button>(seat, "mSitdownButton").onClick.Invoke();
		// 999 coins is below minGold 1000, so only the tip appears and the take-coin page stays
		// closed.
		Assert.Equal("Not enough coins to sit down.", tips.text);
		Assert.False(page.gameObject.activeSelf);

		LoginManager.GetInstance().mAccountBaseInfo.coin = 1000;
		Get<Button>(seat, "mSitdownButton").onClick.Invoke();
		Assert.True(page.gameObject.activeSelf);
		// mChairId is the raw seat index 3, which is also recorded as the root's mCurSitNum.
		Assert.Equal(new object[] { 1000L, 1000L, 5000L, "5", "R9", 3 }, new object[] { page.mCoin, page.mMinGold, page.mMaxGold, page.mGameId, page.mRoomId, page.mChairId });
		Assert.Equal(3, RootForPointGame.GetInstance().mCurSitNum);
	}

	[Fact]
	public void Seat3DShowsChairMemberCountdownSettlementHistoryAndHandlesClicks()
	{
		Point3DPlayerInfo seat = Wired<Point3DPlayerInfo>("2", mUIRoot);
		seat.Init(2);
		// Init(2) shows the chair as "3", so the displayed chair number is the index plus one; an
		// empty seat shows "-" for name and chips.
		Assert.Equal(new[] { "3", "-", "-" }, new[] { Txt(seat, "m_ChairText"), Txt(seat, "m_NameText"), Txt(seat, "m_ChipText") });
		Assert.True(On(seat, "m_InviteGo") && !On(seat, "m_SitdownGo"));

		RoomMember ann = new RoomMember { id = "7", name = "Ann", icon = "1", jetton = 12345, chair = 2, bReady = false };
		seat.SetPlayerMsg(ann);
		Assert.Equal(new[] { "Ann", "12,345", "1" }, new[] { Txt(seat, "m_NameText"), Txt(seat, "m_ChipText"), Get<Material>(seat, "m_HeadMaterial").mainTexture.name });
		Assert.True(On(seat, "m_HeadBlackMaskGo"));

		GameObject ring = Get<Point3DPlayerHeadMask>(seat, "m_HeadMaskScp").gameObject;
		// 12000 of 15000 milliseconds remaining switches the ring on until StopTimeCircle.
		seat.StartCountDown(12000, 15000);
		Assert.True(ring.activeSelf);
		seat.StopTimeCircle();
		Assert.False(ring.activeSelf);

		seat.UpdateChipFormBet(1000, 2500, 30);
		Assert.Equal("1,000\n+2,500\nFee: 30", Txt(seat, "m_ChipText"));

		seat.SetHistoryInfo(new hisMemberInfo { iChairId = 4, betState = 1, bIsSet = true, name = "Bob", icon = "2" });
		// iChairId 4 displays as "5", and betState 1 shows FOLD with the grey head mask.
		Assert.Equal(new[] { "5", "FOLD" }, new[] { Txt(seat, "m_ChairText"), Txt(seat, "m_SpecialForHistoryText") });
		Assert.True(On(seat, "m_HeadBlackMaskGo"));
		seat.SetHistoryInfo(new hisMemberInfo { iChairId = 4, bIsSet = true, name = "Bob", icon = "2", winJetton = 300, handCards = new[] { 63, 21, 44, 50 } });
		UIPointPlayerResult badge = Get<UIPointPlayerResult>(seat, "m_SpecialForHisResult");
		Assert.True(!On(seat, "m_HeadBlackMaskGo") && badge.gameObject.activeSelf);
		Assert.Equal("2:3", Txt(badge, "mTypeText"));

		GameObject gamePage = Node("UIPointGame", mUIRoot, false);
		InfoDetailForPointGame detail = Wired<InfoDetailForPointGame>("Detail", gamePage);
		// The detail panel lives under the UIPointGame page, so that page is opened before the
		// seat is clicked.
		UIManager.OpenUI("UIPointGame", false);
		seat.SetPlayerMsg(ann);
		seat.OnClickHandler();
		Assert.Equal(new[] { "Ann", "7", "12,345" }, new[] { Txt(detail, "mNameText"), Txt(detail, "mIdText"), Txt(detail, "mCoinText") });

		UITakeCoinPage page = TakeCoinPage();
		seat.SetPlayerMode(enPlayerMode.enPlayerMode_Watch);
		seat.ResetPlayerMsg();
		Assert.True(On(seat, "m_SitdownGo"));
		// A watching seat with no member opens the take-coin page for its own index 2 rather than
		// showing player details.
		seat.OnClickHandler();
		Assert.True(page.gameObject.activeSelf);
		Assert.Equal(2, page.mChairId);
		Assert.Equal(2, RootForPointGame.GetInstance().mCurSitNum);
	}

	[Fact]
	public void HistoryTwinGreysAFoldAndInvitesOnAnEmptySeat()
	{
		Point3DPlayerInfo seat = Wired<Point3DPlayerInfo>("0", mUIRoot);
		seat.SetPlayerInfo(new hisMemberInfo { iChairId = 0, betState = 1, bIsSet = true, name = "Bob", icon = "2" });
		Assert.True(On(seat, "m_HeadBlackMaskGo"));
		// A record with bIsSet left false clears the seat back to the invite state with "-" as the
		// name.
		seat.SetPlayerInfo(new hisMemberInfo { iChairId = 0 });
		Assert.True(!On(seat, "m_HeadBlackMaskGo") && On(seat, "m_InviteGo"));
		Assert.Equal("-", Txt(seat, "m_NameText"));
	}

	private static void AssertColor(float r, float g, float b, Color c)
	{
		// Expected colours are given as 0 to 255 bytes; the summed channel error must stay below
		// 0.01.
		Assert.True(Math.Abs(c.r - r / 255f) + Math.Abs(c.g - g / 255f) + Math.Abs(c.b - b / 255f) < 0.01f);
	}

	[Fact]
	public void CountdownRingFillsColoursWarnsOnceAndHides()
	{
		Point3DPlayerHeadMask mask = Wired<Point3DPlayerHeadMask>("Ring", mUIRoot);
		Material material = Get<Material>(mask, "m_HeadMaskMaterial");
		// 12000 left of 15000 means 3000 elapsed, 0.2 of the turn, so the angle is 0.2 × 360 = 72
		// and the ring is green.
		mask.InitBySelfTime(12000, 15000);
		Assert.Equal(72f, material.GetFloat("_Angle"), 1);
		AssertColor(97, 236, 110, material.color);

		Host.Run(5f);
		// After 5 more seconds, 8000 of 15000 has elapsed, about 0.533 × 360 = 192 degrees, and
		// the ring turns yellow.
		Assert.Equal(192f, material.GetFloat("_Angle"), 0);
		AssertColor(234, 222, 62, material.color);
		Host.Run(3.9f);
		Assert.Empty(Host.PlayedSounds);
		// The warning sound first plays between 3.1 and 2.9 seconds remaining, and the ring turns
		// red.
		Host.Run(0.2f);
		Assert.Equal(new[] { "time_out" }, Host.PlayedSounds);
		AssertColor(229, 77, 77, material.color);
		Host.Run(2.8f);
		Assert.True(mask.gameObject.activeSelf);
		Assert.Single(Host.PlayedSounds);
		// The ring hides only once the 12 seconds have fully run out, and the warning never
		// repeats in between.
		Host.Run(0.2f);
		Assert.False(mask.gameObject.activeSelf);

		mask.InitBySelfTime(15000, 15000);
		Assert.True(mask.gameObject.activeSelf);
		mask.StopFillAmount();
		Assert.False(mask.gameObject.activeSelf);
	}

	[Fact]
	public void ShortCountdownWarnsOnItsFirstFrameAndEachNewCountdownWarnsAgain()
	{
		Point3DPlayerHeadMask mask = Wired<Point3DPlayerHeadMask>("Ring", mUIRoot);
		// 2000 milliseconds is already inside the warning window, so the first frame plays the
		// sound, and a fresh countdown re-arms it.
		mask.InitBySelfTime(2000, 15000);
		Host.RunFrame();
		Assert.Single(Host.PlayedSounds);
		mask.InitBySelfTime(2000, 15000);
		Host.RunFrame();
		Assert.Equal(2, Host.PlayedSounds.Count);
	}

	[Fact]
	public void CardDoubleClickFiresOncePerQuickPair()
	{
		Point3DCardClick card = Node("Card", mUIRoot).AddComponent<Point3DCardClick>();
		int fired = 0;
		card.OnDoubleClick = () => fired++;
		PointerEventData click = new PointerEventData(null);
		// Clicks before EnableClick are ignored.
		card.OnPointerClick(click);
		card.OnPointerClick(click);
		Assert.Equal(0, fired);

		card.EnableClick();
		card.OnPointerClick(click);
		Host.Run(0.1f);
		// Two clicks 0.1 seconds apart count as one double-click.
		card.OnPointerClick(click);
		Assert.Equal(1, fired);
		// This click starts a new pair, but the 0.3-second gap is too long, so the next click
		// starts another pair instead of firing.
		card.OnPointerClick(click);
		Host.Run(0.3f);
		card.OnPointerClick(click);
		Assert.Equal(1, fired);
		Host.Run(0.1f);
		// Clicked 0.1 seconds after the previous click, which completes the pair.
		card.OnPointerClick(click);
		Assert.Equal(2, fired);

		card.DisableClick();
		card.OnPointerClick(click);
		card.OnPointerClick(click);
		Assert.Equal(2, fired);
	}
}
