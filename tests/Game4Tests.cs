/*
 * Builds UIGame4Player seats from bare GameObjects, filling each serialized field by name so the
 * components run without a prefab. Each test then drives a seat action and checks the result
 * through child paths, active flags, sprite names, tints and texts. The constructor resets Host
 * and seeds the singletons the seat code reads: language, the room's minGold and maxGold, and the
 * account's coins. Seat stores its game view in mGame and its startup chip in mStartChip, and Tint
 * and Fill read mGame, so Seat or Seated must run before them. Host.Run advances time so tweens
 * and timers can finish.
 */
using ClientProto;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game4Tests
{
	/// <summary>
	/// Always the game view of the seat built last, because every Seat call overwrites it.
	/// </summary>
	UIGame4PlayerPoker mGame;
	UIGame4PlayerChip mStartChip;
	/// <summary>
	/// A shared pot target that every chip and get-chips animation is pointed at.
	/// </summary>
	Transform mPot;

	public Game4Tests()
	{
		Host.Reset();
		PlayerPrefs.SetString(LanguageConfig.LanguageTag, "EN");
		// minGold 1000 and maxGold 20000 here are the limits the sit-down test checks: 999 coins
		// gets the tip, and 1000 opens the take-coin page showing 1000 and 20000.
		LobbyManager.GetInstance().mRoomEnterInfo = new SC_CMD_ROOM_ENTER_body { gameid = "4", roomInfo = new FixRoomInfo { fixRoomPrivate = "{\"minGold\":1000,\"maxGold\":20000}" } };
		LoginManager.GetInstance().mAccountBaseInfo = new AccountBaseInfo { name = "me", coin = 5000 };
		mPot = Go("Pot", null).transform;
		// The pot sits at y = 300, so a chip flying toward it from the origin shows a positive y
		// while it is in flight.
		mPot.position = new Vector3(0, 300, 0);
	}

	/// <summary>
	/// Sets the active state before parenting; children made inactive let tests prove the code
	/// switches them on.
	/// </summary>
	static GameObject Go(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		go.transform.parent = parent;
		return go;
	}

	static void Set(object target, string field, object value)
	{
		Host.SetField(target, field, value);
	}

	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Go(name, parent).AddComponent<T>();
	}

	static Image Card(string name, Transform parent)
	{
		Image card = Add<Image>(name, parent);
		// SelectPoker starts hidden, and ShowCompare must turn it on only for selected hole cards.
		Go("SelectPoker", card.transform, false);
		return card;
	}

	static Image[] Cards(string name, Transform parent)
	{
		// Names come out as name0 and name1, matching paths such as "Hole0" and "Open1" used in
		// asserts.
		return new[] { Card(name + 0, parent), Card(name + 1, parent) };
	}

	/// <summary>
	/// Creates a named child component and writes it into the owner's field, returning it for
	/// further wiring.
	/// </summary>
	T Part<T>(object owner, string field, string name, Transform parent) where T : Component
	{
		T part = Add<T>(name, parent);
		Set(owner, field, part);
		return part;
	}

	/// <summary>
	/// Wires a chip's image, Num text, sprites and pot target, and calls Init only once those
	/// fields are set.
	/// </summary>
	UIGame4PlayerChip Chip(object owner, string field, Transform parent)
	{
		UIGame4PlayerChip chip = Part<UIGame4PlayerChip>(owner, field, "Chip", parent);
		Set(chip, "mChipImage", chip.gameObject.AddComponent<Image>());
		Part<Text>(chip, "mChipsText", "Num", chip.transform);
		// One sprite per ChipsType name, so Face on a chip reports the bet state, for example FOLD
		// or RIASE.
		Set(chip, "mChipSprites", System.Array.ConvertAll(System.Enum.GetNames(typeof(UIGame4PlayerChip.ChipsType)), n => new Sprite { name = n }));
		Set(chip, "mPotTransform", mPot);
		chip.Init();
		return chip;
	}

	// one hand view as the seat prefab holds it
	UIGame4PlayerPoker View(string name, Transform parent)
	{
		// The root stays inactive while fields are wired and is activated at the end, so Unity
		// runs the component's Awake and OnEnable only after every field is filled.
		GameObject go = Go(name, parent, false);
		UIGame4PlayerPoker view = go.AddComponent<UIGame4PlayerPoker>();
		Transform t = go.transform;
		Image head = Part<Image>(view, "mHeadImage", "Head", t);
		Go("touxiang", head.transform, false);
		Set(view, "mHeadButton", head.gameObject.AddComponent<Button>());
		Part<Text>(view, "mNickName", "Name", t);
		Part<Text>(view, "mCardTypeAndFee", "Fee", t);
		Part<Image>(view, "mZhangJiaImage", "Dealer", t);
		Set(view, "mWaitText", Go("Wait", t, false));
		Part<Text>(view, "mChipsText", "Chips", t);
		UIGame4PlayerTimeCutdown timer = Part<UIGame4PlayerTimeCutdown>(view, "mTimeCutdown", "Timer", t);
		Set(timer, "mTimeImage", timer.gameObject.AddComponent<Image>());
		Set(view, "mHandCardRoot", Add<Animator>("Hand", t).gameObject);
		Set(view, "mOpenPokerArray", Cards("Open", t));
		Set(view, "mUnOpenPokerArray", Cards("Hole", t));
		Set(view, "mOpenPokerMaskArray", Cards("Mask", t));
		// The result text is a child of the Result part, which gives the path "Result/Text" read
		// in ResultsFeesAndTalk.
		Part<Text>(Part<UIGame4PlayerResult>(view, "mPlayerResult", "Result", t), "mResultText", "Text", t.Find("Result"));
		Set(view, "mAnimator", go.AddComponent<Animator>());
		Chip(view, "mPlayerChip", t);
		UIGame4GetChipsAnimation getChips = Part<UIGame4GetChipsAnimation>(view, "mGetChipsAnimation", "GetChips", t);
		Set(getChips, "mChips", Go("Chips", getChips.transform, false).transform);
		Set(getChips, "mPotTransform", mPot);
		Part<Text>(getChips, "mWinText", "Win", getChips.transform);
		Set(Part<UIGame4SendCardAnimation>(view, "mSendCardAnimation", "Send", t), "mLight", Go("Light", t.Find("Send"), false));
		go.SetActive(true);
		return view;
	}

	/// <summary>
	/// Builds a seat with game and watch views under PokerRoot plus invite, sit-down, talk and
	/// startup chip parts, then applies the mode after activation.
	/// </summary>
	UIGame4Player Seat(enPlayerMode mode = enPlayerMode.enPlayerMode_Game)
	{
		GameObject go = Go("Seat", null, false);
		UIGame4Player seat = go.AddComponent<UIGame4Player>();
		GameObject root = Go("PokerRoot", go.transform);
		// Overwriting mGame here matters in HeadClickOpensAnotherPlayersProfileAndClosesOwn: after
		// the second Seat call, mGame is the new seat's view.
		Set(seat, "mUIGame4PlayerPokerGame", mGame = View("Game", root.transform));
		Set(seat, "mUIGame4PlayerPokerWatch", View("Watch", root.transform));
		Set(seat, "mPokerRootObj", root);
		Set(seat, "mInviteRootObj", Part<Button>(seat, "mInviteButton", "Invite", go.transform).gameObject);
		GameObject sit = Part<Button>(seat, "mSitdownButton", "Sitdown", go.transform).gameObject;
		Go("jiantou", sit.transform);
		Set(seat, "mSitdownRootObj", sit);
		UIGame4Talk talk = Part<UIGame4Talk>(seat, "mTalk", "Talk", go.transform);
		Part<Text>(talk, "mTalkText", "Text", talk.transform);
		Add<Image>("Face", talk.transform);
		Set(talk, "mExpression", talk.transform.Find("Face").gameObject.AddComponent<UISpriteAnimation>());
		mStartChip = Chip(seat, "mPlayerStartUpChip", go.transform);
		go.SetActive(true);
		seat.SetMode(mode, true);
		return seat;
	}

	/// <summary>
	/// Checks activeSelf only, not the parents' state; a missing path throws because Find returns
	/// null.
	/// </summary>
	static bool On(Component c, string path)
	{
		return c.transform.Find(path).gameObject.activeSelf;
	}

	static string Txt(Component c, string path)
	{
		return c.transform.Find(path).GetComponent<Text>().text;
	}

	static string Face(Component c, string path)
	{
		return c.transform.Find(path).GetComponent<Image>().sprite.name;
	}

	Color Tint(string path)
	{
		return mGame.transform.Find(path).GetComponent<Image>().color;
	}

	float Fill()
	{
		return mGame.transform.Find("Timer").GetComponent<Image>().fillAmount;
	}

	/// <summary>
	/// Bob brings 1500 jetton to chair 3, which the view formats as "1,500".
	/// </summary>
	UIGame4Player Seated()
	{
		UIGame4Player seat = Seat();
		seat.SitDown(new RoomMember { id = "p2", name = "Bob", icon = "2", jetton = 1500, chair = 3 }, 3, "room1");
		return seat;
	}

	static void Coins(long coin)
	{
		LoginManager.GetInstance().mAccountBaseInfo.coin = coin;
	}

	/// <summary>
	/// HeadGray is the tint Fold puts on the head; CardGray marks folded open cards and hole cards
	/// left out of a compare.
	/// </summary>
	static readonly Color HeadGray = new Color(80 / 255.0f, 80 / 255.0f, 80 / 255.0f, 1.0f);
	static readonly Color CardGray = new Color(125 / 255.0f, 125 / 255.0f, 125 / 255.0f, 1.0f);

	[Fact]
	public void SitDownShowsTheMemberAndStandUpLeavesTheFoldChips()
	{
		UIGame4Player seat = Seated();
		Assert.True(On(seat, "PokerRoot") && mGame.gameObject.activeSelf);
		Assert.False(On(seat, "Invite") || On(seat, "Sitdown") || On(seat, "PokerRoot/Watch"));
		Assert.Equal(new[] { "Bob", "1,500", "2" }, new[] { Txt(mGame, "Name"), Txt(mGame, "Chips"), Face(mGame, "Head") });

		// Hole cards are shown first, so the test can see StandUp hide them.
		seat.RefreshPoker();
		seat.StandUp(200);
		// After 0.3 s the startup chip has tweened back to full scale, showing FOLD with the 200
		// left on the table.
		Host.Run(0.3f);
		Assert.Equal(string.Empty, seat.GetID());
		Assert.True(On(seat, "Invite") && !On(seat, "PokerRoot") && !On(mGame, "Hole0"));
		Assert.Equal(new[] { "FOLD", "200" }, new[] { Face(seat, "Chip"), Txt(seat, "Chip/Num") });
		Assert.Equal(Vector3.one, mStartChip.transform.localScale);

		// With no member in game mode only Invite shows; in watch mode with 1999 coins Sitdown
		// shows, but its jiantou child stays off.
		seat.SitDown(null, 3, "room1");
		Assert.True(On(seat, "Invite") && !On(seat, "Sitdown") && !On(seat, "PokerRoot"));
		seat.SetMode(enPlayerMode.enPlayerMode_Watch, true);
		Coins(1999);
		seat.SitDown(null, 4, "room1");
		Assert.True(On(seat, "Sitdown") && !On(seat, "Invite"));
		Assert.False(On(seat, "Sitdown/jiantou"));
	}

	[Fact]
	public void SitDownClickTipsWhenPoorElseOpensTheTakeCoinPage()
	{
		// Both pages hang under UIRoot and start inactive, so a click's effect shows as
		// activation.
		Transform ui = Go("UIRoot", null).transform;
		UITipsPage tips = Add<UITipsPage>("UITipsPage", ui);
		Part<Text>(tips, "mContentText", "Text", tips.transform);
		UITakeCoinPage take = Add<UITakeCoinPage>("UITakeCoinPage", ui);
		foreach (string f in new[] { "mCoinText", "mMinText", "mMaxText" })
			Set(take, f, Add<Text>(f, take.transform));
		tips.gameObject.SetActive(false);
		take.gameObject.SetActive(false);
		UIGame4Player seat = Seat(enPlayerMode.enPlayerMode_Watch);
		seat.SitDown(null, 4, "room1");
		Button sit = seat.transform.Find("Sitdown").GetComponent<Button>();

		// 999 is one below minGold 1000, so the click only shows the tip.
		Coins(999);
		sit.onClick.Invoke();
		Assert.True(tips.gameObject.activeSelf && !take.gameObject.activeSelf);
		Assert.Equal("Not enough coins to sit down.", Txt(tips, "Text"));

		Coins(1000);
		sit.onClick.Invoke();
		Assert.True(take.gameObject.activeSelf);
		// The take-coin page receives the coin count, the room's min and max gold, game id "4",
		// the room id and chair 4.
		Assert.Equal(new object[] { 1000L, 1000L, 20000L, "4", "room1", 4 }, new object[] { take.mCoin, take.mMinGold, take.mMaxGold, take.mGameId, take.mRoomId, take.mChairId });
	}

	[Fact]
	public void BetsAddUpAndChipsShowAndCollect()
	{
		UIGame4Player seat = Seated();
		seat.SetPlaying(true);
		// Blind 50 plus raise 150 gives a turn total of 200; the chip face follows the latest bet
		// state.
		seat.AddTurnChip(enTPBetState.enTPBetState_SMALLBLIND, 50);
		seat.AddTurnChip(enTPBetState.enTPBetState_RAISE, 150);
		Assert.Equal(200, seat.GetTurnChip());
		Assert.Equal(new[] { "RIASE", "200" }, new[] { Face(mGame, "Chip"), Txt(mGame, "Chip/Num") });

		seat.SetChips(1300);
		Assert.Equal("1,300", Txt(mGame, "Chips"));
		// Zero chips left turns the chip text into ALL IN and shows the touxiang marker.
		seat.UpdateChips(0);
		Assert.Equal("ALL IN", Txt(mGame, "Chips"));
		Assert.True(On(mGame, "Head/touxiang"));
		Assert.Equal(0, seat.GetPokerChips());

		// Collecting shrinks the game chip to zero scale at once.
		seat.CollectTurnChips();
		Assert.Equal(Vector3.zero, mGame.transform.Find("Chip").localScale);
		seat.StandUp(80);
		Host.Run(0.3f);
		// After StandUp(80), collecting sends the startup chip toward the pot (y above 0 after 0.1
		// s) and it ends at zero scale.
		seat.CollectTurnChips();
		Host.Run(0.1f);
		Assert.True(mStartChip.transform.position.y > 0);
		Host.Run(0.3f);
		Assert.Equal(Vector3.zero, mStartChip.transform.localScale);
	}

	[Fact]
	public void CardsStatesDealerAndTimer()
	{
		UIGame4Player seat = Seated();
		// ShowHandCards fills the face-up Open images with card_N sprites and keeps the Hole
		// images hidden.
		seat.ShowHandCards(new[] { 5, 17 });
		Assert.Equal(new[] { "card_5", "card_17" }, new[] { Face(mGame, "Open0"), Face(mGame, "Open1") });
		Assert.False(On(mGame, "Hole0"));
		seat.RefreshPoker();
		Assert.True(On(mGame, "Hole0") && !On(mGame, "Mask0"));

		seat.SetHandCards(new[] { 8, 9 }, true);
		Assert.Equal(new[] { "card_8", "card_9" }, new[] { Face(mGame, "Hole0"), Face(mGame, "Hole1") });
		Assert.False(On(mGame, "Open0"));
		// Card 8 is in the best set [8, 30], so Hole0 gets SelectPoker, and Hole1 (card 9) is
		// grayed.
		seat.ShowCompare(new CmpPlayer { holeCards = new[] { 8, 9 }, cardList = new[] { 8, 30, 31 } }, new[] { 8, 30 });
		Assert.True(On(mGame, "Hole0/SelectPoker") && !On(mGame, "Hole1/SelectPoker"));
		Assert.Equal(CardGray, Tint("Hole1"));

		seat.Fold();
		Assert.Equal(HeadGray, Tint("Head"));
		Assert.Equal(CardGray, Tint("Open0"));
		seat.ShowPokerState();
		Assert.True(On(mGame, "Wait"));

		Transform dealer = mGame.transform.Find("Dealer");
		dealer.position = new Vector3(100, 0, 0);
		// The dealer marker jumps to From at x = 0 and tweens back to x = 100 within 0.7 s.
		Assert.NotNull(seat.PlayChipTween(true, Go("From", null).transform));
		Assert.Equal(0, dealer.position.x, 1);
		Host.Run(0.7f);
		Assert.Equal(100, dealer.position.x, 1);
		Assert.Same(dealer, seat.GetHandTransform());
		// Passing false clears the hand transform, so GetHandTransform returns null.
		seat.PlayChipTween(false, null);
		Assert.Null(seat.GetHandTransform());

		// 10 of 20 left fills the timer to 0.5; after 5 s, 5 of 20 left gives 0.25.
		seat.SetCardState(10, 20);
		Assert.Equal(0.5f, Fill(), 2);
		Host.Run(5f);
		Assert.Equal(0.25f, Fill(), 1);
		seat.Check();
		Assert.False(On(mGame, "Timer"));

		// ResetPoker hides the hole cards and their selection and restores the head to white.
		seat.ResetPoker();
		Assert.False(On(mGame, "Hole0") || On(mGame, "Hole0/SelectPoker"));
		Assert.Equal(Color.white, Tint("Head"));
	}

	[Fact]
	public void ResultsFeesAndTalk()
	{
		UIGame4Player seat = Seat();
		// A history record that is set and played shows winJetton 800 as chips, "Fee: 20" and a
		// WIN result.
		seat.SetMemberInfo(new hisMemberInfo { bIsSet = true, bIsPlay = true, name = "Bob", icon = "1", winJetton = 800, feeJetton = 20, handCards = new[] { 3, 4 } }, true);
		Assert.True(On(seat, "PokerRoot") && On(mGame, "Dealer") && On(mGame, "Hole1"));
		Assert.Equal(new[] { "Bob", "800", "Fee: 20", "WIN", "card_4" }, new[] { Txt(mGame, "Name"), Txt(mGame, "Chips"), Txt(mGame, "Fee"), Txt(mGame, "Result/Text"), Face(mGame, "Hole1") });
		// winNoticeType 0 turns the result text into LOSE.
		seat.ShowPotResult(new PotCmpRes { winNoticeType = 0 });
		Assert.Equal("LOSE", Txt(mGame, "Result/Text"));
		seat.ShowWinner("Bob", 0);
		Assert.Equal("Bob", Txt(mGame, "Fee"));

		// Settlement shows +500 at once, shows 2,300 chips after 0.6 s while the winner name is
		// still up, and replaces it with "Fee: 30" one second later.
		seat.ShowSettlement(2300, 500, 30);
		Assert.Equal("+500", Txt(mGame, "GetChips/Win"));
		Host.Run(0.6f);
		Assert.Equal(new[] { "2,300", "Bob" }, new[] { Txt(mGame, "Chips"), Txt(mGame, "Fee") });
		Host.Run(1f);
		Assert.Equal("Fee: 30", Txt(mGame, "Fee"));

		// An unset record falls back to the invite view and clears the result text.
		seat.SetMemberInfo(new hisMemberInfo { bIsSet = false, name = "" }, false);
		Assert.True(On(seat, "Invite") && !On(seat, "PokerRoot"));
		Assert.Equal(string.Empty, Txt(mGame, "Result/Text"));

		Sprite smile = new Sprite { name = "smile" };
		seat.ShowTalk(true, "hi", new[] { smile });
		Assert.True(On(seat, "Talk"));
		Assert.Equal(new[] { "hi", "smile" }, new[] { Txt(seat, "Talk/Text"), Face(seat, "Talk/Face") });
	}

	/// <summary>
	/// The profile page sits under the seat, with its root starting hidden.
	/// </summary>
	UIGame4ProfilePage Profile(UIGame4Player seat)
	{
		UIGame4ProfilePage page = Add<UIGame4ProfilePage>("Profile", seat.transform);
		Set(page, "mPageRoot", Go("Root", page.transform, false));
		Part<Text>(page, "mNameText", "Name", page.transform);
		Part<Text>(page, "mChipsText", "Chips", page.transform);
		return page;
	}

	[Fact]
	public void HeadClickOpensAnotherPlayersProfileAndClosesOwn()
	{
		// Logging in as p1 makes the seat seated with p1 the player's own seat.
		LoginManager.GetInstance().OnLoginResponse(new SC_LOGIN { cmd = 1, accountInfo = new AccountBaseInfo { id = "p1", name = "me", coin = 5000 } });
		UIGame4ProfilePage other = Profile(Seated());
		Button otherHead = mGame.transform.Find("Head").GetComponent<Button>();
		UIGame4Player mine = Seat();
		mine.SitDown(new RoomMember { id = "p1", name = "me", icon = "1", jetton = 5000, chair = 1 }, 1, "room1");
		UIGame4ProfilePage own = Profile(mine);

		// Clicking Bob's head opens only his profile, filled with his name and chips, and plays
		// the click sound.
		otherHead.onClick.Invoke();
		Assert.True(On(other, "Root") && !On(own, "Root"));
		Assert.Equal(new[] { "Bob", "1,500" }, new[] { Txt(other, "Name"), Txt(other, "Chips") });
		Assert.Contains("click", Host.PlayedSounds);

		// mGame is now the own seat's view; clicking its head leaves both profile roots closed.
		mGame.transform.Find("Head").GetComponent<Button>().onClick.Invoke();
		Assert.False(On(other, "Root") || On(own, "Root"));
	}
}
