/*
 * Checks a seat view (UIGame14Player) against its table root: placement on seat anchors, member
 * display, buy-in, turn timer, dealing, played cards, chair status, hand results and seat
 * rotation. The constructor builds the whole seat inactive, records every made object by name in
 * part, assigns the private fields through Host.SetField and activates the seat last, so it starts
 * fully wired. Anchors sit 100 units apart on x, and the M set is also raised 50 on y except for
 * seat 0, so a position tells which anchor was used. On, Img and Txt read state back by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Big2Proto;
using ClientProto;
using Game14;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game14Tests
{
	readonly UIGame14Root root;
	readonly UIGame14Player seat;
	/// <summary>
	/// Make stores every object here by name, so a later object with the same name replaces the
	/// entry; keys are case-sensitive, so arrow and Arrow stay separate.
	/// </summary>
	readonly Dictionary<string, GameObject> part = new Dictionary<string, GameObject>();
	/// <summary>
	/// Eleven number sprites, n0 to n10, for the asserts on count images.
	/// </summary>
	readonly Sprite[] nums = Sprites("n", 11);
	readonly Transform[] anchors = new Transform[4];
	readonly Transform[] anchorsM = new Transform[4];

	public Game14Tests()
	{
		Host.Reset();
		root = new GameObject("Root").AddComponent<UIGame14Root>();
		root.SitNum = Sprites("sit", 5);
		root.Arrows = Sprites("arrow", 2);
		for (int i = 0; i < 4; i++)
		{
			anchors[i] = Make("A" + i).transform;
			anchors[i].position = new Vector3(i * 100, 0, 0);
			anchorsM[i] = Make("M" + i).transform;
			anchorsM[i].position = new Vector3(i * 100, i == 0 ? 0 : 50, 0);
		}
		Host.SetField(root, "mSitPos", anchors);
		Host.SetField(root, "mSitPosM", anchorsM);

		GameObject s = new GameObject("Seat");
		s.SetActive(false);
		seat = s.AddComponent<UIGame14Player>();
		Field<Image>("head");
		Make("ImgMask", part["head"].transform);
		Field<Button>("sit");
		Field<Image>("time");
		Field<Text>("coin");
		Field<Text>("playerName");
		Field<Text>("myBet");
		Field<Image>("Arrow");
		Field<Button>("mHeadButton");
		Field<Image>("sitTableNum", Make("plate").transform);
		Field<Image>("sitNameNum");
		foreach (string n in new[] { "pass", "seatParent", "waitImg", "CardNum", "ImgCoin", "winEffect", "myDataOBj", "arrow", "singleCard", "doubleCard", "fiveCard" })
		{
			Host.SetField(seat, n, Make(n));
		}
		part["singleCard"].AddComponent<Image>();
		part["doubleCard"].AddComponent<Image>();
		Make("Card", part["doubleCard"].transform).AddComponent<Image>();
		Make("Image", part["ImgCoin"].transform);
		Make("ImgArrow", part["ImgCoin"].transform);
		for (int i = 0; i < 5; i++)
		{
			// Five played-card slots, hidden until cards are put in them.
			Make("slot" + i, part["fiveCard"].transform).AddComponent<Image>().gameObject.SetActive(false);
		}
		Transform cards = Make("cardNormal").transform;
		// Thirteen card backs under cardNormal, one per dealt card.
		for (int i = 0; i < 13; i++)
		{
			Make("back" + i, cards);
		}
		Host.SetField(seat, "cardNormal", cards);
		Host.SetField(seat, "numImg", nums);
		Host.SetField(seat, "Endpoint", new Vector3(10, 20, 0));
		Host.SetField(seat, "EndpointS", new Vector3(-10, 20, 0));
		Host.SetField(seat, "mPlayerPosition", anchors[0]);
		UIGame14Talk talk = Field<UIGame14Talk>("mTalk");
		Host.SetField(talk, "mTalkText", Make("talkText", talk.transform).AddComponent<Text>());
		GameObject face = Make("face", talk.transform);
		face.AddComponent<Image>();
		Host.SetField(talk, "mExpression", face.AddComponent<UISpriteAnimation>());
		talk.gameObject.SetActive(false);
		s.SetActive(true);
	}

	static Sprite[] Sprites(string prefix, int n)
	{
		return Enumerable.Range(0, n).Select(i => new Sprite { name = prefix + i }).ToArray();
	}

	GameObject Make(string name, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent;
		}
		part[name] = g;
		return g;
	}

	T Field<T>(string name, Transform parent = null) where T : Component
	{
		T c = Make(name, parent).AddComponent<T>();
		Host.SetField(seat, name, c);
		return c;
	}

	bool On(string name) { return part[name].activeSelf; }
	Image Img(string name) { return part[name].GetComponent<Image>(); }
	string Txt(string name) { return part[name].GetComponent<Text>().text; }

	static void Near(Vector3 a, Vector3 b)
	{
		Assert.True(Math.Abs(a.x - b.x) < 0.01f && Math.Abs(a.y - b.y) < 0.01f && Math.Abs(a.z - b.z) < 0.01f, a + " != " + b);
	}

	void SeatMember(long jetton = 1234567)
	{
		seat.mOnInitPlayer(new RoomMember { id = "u1", name = "Ann", icon = "1", jetton = jetton }, false);
	}

	GameObject Page(string name)
	{
		GameObject ui = GameObject.Find("UIRoot") ?? new GameObject("UIRoot");
		GameObject page = Make(name, ui.transform);
		page.SetActive(false);
		return page;
	}

	[Fact]
	public void PlacingASeatMovesItToTheOffsetAnchorAndShowsTheSeatNumber()
	{
		// Seat 2 placed with offset 1 lands on anchor 1 and shows SitNum[3]; SetPlayer(-1, -1)
		// then returns it to anchor 0 with SitNum[0].
		seat.OnInitPlayer(2, 1);
		Near(anchors[1].position, seat.transform.position);
		Assert.Same(root.SitNum[3], Img("sitTableNum").sprite);
		Assert.Same(root.SitNum[3], Img("sitNameNum").sprite);
		seat.transform.position = new Vector3(7, 7, 7);
		seat.SetPlayer(-1, -1);
		Near(anchors[0].position, seat.transform.position);
		Assert.Same(root.SitNum[0], Img("sitTableNum").sprite);

		// After SetMyState(3), SetPlayer(3, 0) still uses anchor 0, and SetPlayerSit moves the
		// seat to anchor 3 and records 3 as selfSit.
		seat.SetMyState(3);
		seat.SetPlayer(3, 0);
		Near(anchors[0].position, seat.transform.position);
		seat.SetPlayerSit();
		Near(anchors[3].position, seat.transform.position);
		Assert.Equal(3, seat.selfSit);
	}

	[Fact]
	public void SeatingAMemberShowsItAndClearingEmptiesTheSeat()
	{
		SeatMember();
		Assert.Equal("Ann", Txt("playerName"));
		Assert.Equal("1", Img("head").sprite.name);
		// The seat shows the coin in full with thousands separators, not divided as on the lobby
		// panel.
		Assert.Equal("1,234,567", Txt("coin"));
		Assert.True(On("seatParent") && On("myDataOBj") && On("head"));
		Assert.False(On("sit") || On("plate"));
		Assert.Equal("u1", seat.GetID());
		seat.OnSetPlayer(enPlayerMode.enPlayerMode_Watch);
		Assert.False(On("sit"));

		seat.myCardNum = 4;
		// Clear resets the card count to the full 13 and the id to empty.
		seat.Clear();
		Assert.False(On("head") || On("myDataOBj") || On("CardNum") || On("winEffect"));
		Assert.Equal(13, seat.myCardNum);
		Assert.Equal(string.Empty, seat.GetID());
		// An empty seat offers the sit button only in watch mode.
		seat.SetPlayerMode(enPlayerMode.enPlayerMode_Game);
		Assert.False(On("sit"));
		seat.SetPlayerMode(enPlayerMode.enPlayerMode_Watch);
		Assert.True(On("sit"));
	}

	[Fact]
	public void SitButtonOpensTheBuyInPageAndSendsCmd87()
	{
		LobbyManager.GetInstance().mRoomEnterInfo = new SC_CMD_ROOM_ENTER_body { roomInfo = new FixRoomInfo { fixRoomPrivate = "{\"smallStake\":250}" } };
		LoginManager.GetInstance().mAccountBaseInfo = new AccountBaseInfo { coin = 5000 };
		int sent = ClientTcpSocket.SentMessages.Count;
		seat.SetPlayer(2, 2);
		part["sit"].GetComponent<Button>().onClick.Invoke();
		// Without a buy-in page under UIRoot the click sends nothing.
		Assert.Equal(sent, ClientTcpSocket.SentMessages.Count);

		GameObject page = Page(PrefabPath.Game14Panel);
		UIGame14BuyIn buyIn = page.AddComponent<UIGame14BuyIn>();
		Host.SetField(buyIn, "mMoney", Make("money", page.transform).AddComponent<Text>());
		Host.SetField(buyIn, "mSmallStake", Make("stake", page.transform).AddComponent<Text>());
		part["sit"].GetComponent<Button>().onClick.Invoke();
		Assert.True(page.activeSelf);
		// The money comes from the account coin and the stake from smallStake in the room's
		// fixRoomPrivate JSON.
		Assert.Equal("5,000", Txt("money"));
		Assert.Equal("250", Txt("stake"));
		Assert.Equal(2, buyIn.mPosition);
		string msg = ClientTcpSocket.SentMessages.Last();
		// The sent message is JSON with cmd 87, the game id as the string 14 and seat number 2.
		Assert.Contains("\"cmd\":87", msg);
		Assert.Contains("\"gameid\":\"14\"", msg);
		Assert.Contains("\"sitNum\":2", msg);
	}

	[Fact]
	public void HeadButtonOpensTheProfilePageWithTheMember()
	{
		SeatMember(4200);
		GameObject buyIn = Page(PrefabPath.Game14Panel);
		buyIn.AddComponent<UIGame14BuyIn>();
		GameObject page = Page(PrefabPath.Game14ProfilePanel);
		Game14ProfilePage profile = page.AddComponent<Game14ProfilePage>();
		Host.SetField(profile, "mName", Make("pName", page.transform).AddComponent<Text>());
		Host.SetField(profile, "mCoin", Make("pCoin", page.transform).AddComponent<Text>());
		Host.SetField(profile, "mHead", Make("pHead", page.transform).AddComponent<Image>());
		part["mHeadButton"].GetComponent<Button>().onClick.Invoke();
		Assert.True(page.activeSelf && !buyIn.activeSelf);
		Assert.Equal("Ann", Txt("pName"));
		Assert.Equal("4,200", Txt("pCoin"));
		Assert.Equal("1", Img("pHead").sprite.name);
		Assert.Contains("click", Host.PlayedSounds);
	}

	[Fact]
	public void TurnTimerDrainsTheFillToZero()
	{
		part["pass"].SetActive(true);
		seat.OnSetTimeBg(true, 2000, 2000);
		Assert.True(On("arrow") && On("time"));
		Assert.False(On("pass"));
		Host.Run(1f);
		// With 2000 and 2000 passed, the fill is about half after one second and zero by 2.5 s;
		// the stub's Image clamps anything below zero.
		Assert.InRange(Img("time").fillAmount, 0.45f, 0.55f);
		Host.Run(1.5f);
		Assert.Equal(0f, Img("time").fillAmount);
	}

	[Fact]
	public void DealingMovesEachCardToTheEndPointAndShowsTheCountAtThe13th()
	{
		Transform cards = part["cardNormal"].transform;
		part["CardNum"].SetActive(false);
		for (int i = 0; i < 12; i++)
		{
			// Even calls deal toward Endpoint (10, 20) and odd calls toward EndpointS (-10, 20);
			// 0.55 s lets each card finish its move.
			seat.DealPus(i % 2 == 0);
			Host.Run(0.55f);
			Assert.True(cards.GetChild(i).gameObject.activeSelf);
			Near(i % 2 == 0 ? new Vector3(10, 20, 0) : new Vector3(-10, 20, 0), cards.GetChild(i).localPosition);
		}
		Assert.False(On("CardNum"));
		// The 13th card shows the count as two digits: tens on Card (nums[1]) and units on
		// doubleCard (nums[3]).
		seat.DealPus(true);
		Assert.True(On("CardNum") && On("doubleCard"));
		Assert.Same(nums[3], Img("doubleCard").sprite);
		Assert.Same(nums[1], part["Card"].GetComponent<Image>().sprite);
	}

	[Fact]
	public void PlayedCardsShowAndThenTheRootResets()
	{
		root.PlayerDataRecive(new AccountBaseInfo(), new SC_SUBS_GAME_STATUS());
		seat.SetPlayer(0, 0);
		seat.PlayerPutCardList(new[] { 5, 9 }, 1);
		// Card values become sprite names in order from slot0, and unused slots stay hidden.
		Assert.Equal("5", Img("slot0").sprite.name);
		Assert.Equal("9", Img("slot1").sprite.name);
		Assert.False(On("slot2"));
		Assert.Same(nums[10], Img("singleCard").sprite);
		Assert.NotNull(root.mGameStatus);
		Host.Run(0.2f);
		// The root clears mGameStatus within 0.2 s of the play.
		Assert.Null(root.mGameStatus);

		seat.ResetPlayer();
		seat.SetPlayer(1, 1);
		// For seat 1 the three cards fill from slot4 downward, so 7 lands in slot4, 9 in slot2,
		// and slot1 stays empty.
		seat.PlayerPutCardList(new[] { 7, 8, 9 }, 6);
		Assert.False(On("slot1"));
		Assert.Equal("7", Img("slot4").sprite.name);
		Assert.Equal("9", Img("slot2").sprite.name);
	}

	[Fact]
	public void ChairStatusRestoresPassCardsAndPlaying()
	{
		seat.SetMyState(1);
		// playerAction 1 restores pass, and a count of 7 uses the single-digit image nums[7].
		seat.SetPlayerState(new ChairStatus { isPlaying = true, playerAction = 1, playCardList = new int[0], cardCount = 7 });
		Assert.True(On("pass"));
		Assert.Same(nums[7], Img("singleCard").sprite);

		seat.ResetPlayer();
		seat.SetPlayerState(new ChairStatus { isPlaying = true, playerAction = 0, playCardList = new[] { 3 }, cardCount = 12 });
		// A count of 12 shows its units digit, nums[2], on doubleCard, and with action 0 neither
		// pass nor slot0 is shown.
		Assert.False(On("pass") || On("slot0"));
		Assert.Same(nums[2], Img("doubleCard").sprite);
		seat.SetPlayerState(new ChairStatus { isPlaying = true, playerAction = 2, playCardList = new[] { 3 }, cardCount = 11 });
		Assert.True(On("slot0"));
		seat.SetPlayerSit();
		Assert.True(On("seatParent"));

		// A chair that is not playing hides seatParent when the seat is placed again.
		seat.SetPlayerState(new ChairStatus { isPlaying = false, playCardList = new int[0], cardCount = 5 });
		seat.SetPlayerSit();
		Assert.False(On("seatParent"));
	}

	[Fact]
	public void HandResultShowsTheAmountRaisesTheCoinAndHandsTheChipsToTheRoot()
	{
		SeatMember(5000);
		// A win of 1300 with new total 6300 shows the amount, the up arrow Arrows[0] and the win
		// effect.
		seat.CurBetMiss(1300, 6300);
		Host.Run(0.2f);
		Assert.True(On("ImgCoin") && On("winEffect"));
		Assert.Equal("1,300", Txt("myBet"));
		Assert.Same(root.Arrows[0], Img("Arrow").sprite);
		Host.Run(1.6f);
		// By 1.8 s the coin image has risen to y 40 and the coin text shows the new total.
		Assert.Equal(40f, part["ImgCoin"].transform.localPosition.y, 2);
		Assert.Equal("6,300", Txt("coin"));

		seat.ResetPlayer();
		// A negative amount uses Arrows[1] and shows no win effect.
		seat.CurBetMiss(-200, 6100);
		Assert.Same(root.Arrows[1], Img("Arrow").sprite);
		Assert.False(On("winEffect"));
	}

	[Fact]
	public void SeatRotationWalksTheOffsetsToTheOwnSpot()
	{
		SeatMember();
		seat.SetMyState(0);
		seat.SetPlayer(0, 2);
		Near(anchors[2].position, seat.transform.position);
		seat.SetPlayerSitS();
		Host.Run(0.2f);
		// Going from anchor 2 (x 200) to anchor 0 (x 0), an x between 201 and 299 at 0.2 s shows
		// the seat walking forward through anchor 3 at x 300 rather than straight back.
		Assert.InRange(seat.transform.position.x, 201f, 299f);
		Host.Run(0.6f);
		Near(anchors[0].position, seat.transform.position);
		Assert.Equal(0, seat.selfSit);
		Assert.True(On("seatParent"));

		seat.SetPlayerM(0, 3);
		Near(anchorsM[3].position, seat.transform.position);
		// MovePlayerSit brings the M-set seat from anchor 3 to anchor 0 within one second.
		seat.MovePlayerSit();
		Host.Run(1f);
		Near(anchorsM[0].position, seat.transform.position);

		part["pass"].SetActive(true);
		seat.ResetPlayer();
		Assert.False(On("pass") || On("ImgCoin") || On("CardNum"));
		seat.SetBeginGame(true);
		Assert.True(On("plate"));
		seat.SetTalkVisible(true, "hello", null);
		Assert.True(On("mTalk"));
		Assert.Equal("hello", Txt("talkText"));
		seat.SetTalkVisible(false, "", null);
		Assert.False(On("mTalk"));
	}
}
