/*
 * Builds the Game6 user bar, root, chips panel, result control, layout switcher and history row
 * from code-made objects, filling fields through Script's name/value pairs. Tests then advance
 * Host by frames or seconds and check texts, mask alpha, positions, sent operation messages and
 * played sounds. BuildTable and BuildChips fill the shared fields (bar, root, chips, tip and the
 * buttons and texts maps), so a test must call one of them before reading those fields. Result
 * hooks every result callback into log and times, so the order and spacing of result steps can be
 * asserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClientProto;
using Game6;
using Poker7Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game6Tests
{
	UIGame6UserBar bar;
	UIGame6Root root;
	UIGame6Chips chips;
	Text tip;
	/// <summary>
	/// buttons is keyed by field name; texts is keyed by display name, with a "/v" suffix for a
	/// value child.
	/// </summary>
	Dictionary<string, Button> buttons = new Dictionary<string, Button>();
	Dictionary<string, Text> texts = new Dictionary<string, Text>();
	/// <summary>
	/// Ten jackpot row values, plus four chip counts and four chip values.
	/// </summary>
	Text[] rows = new Text[10], counts, vals;
	GameObject jp;
	/// <summary>
	/// log and times run in step: each callback adds its entry to log and the current Time.time to
	/// times.
	/// </summary>
	List<string> log = new List<string>();
	List<float> times = new List<float>();

	public Game6Tests() { Host.Reset(); }

	static GameObject Node(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static C Widget<C>(string name, GameObject parent) where C : Component { return Node(name, parent).AddComponent<C>(); }

	/// <summary>
	/// Fields come as pairs: the field name at an even index, then its value. The object is
	/// inactive while they are set, so the component's lifecycle runs only once they are in place.
	/// </summary>
	static S Script<S>(GameObject go, params object[] fields) where S : Component
	{
		go.SetActive(false);
		S s = go.AddComponent<S>();
		for (int i = 0; i < fields.Length; i += 2) Host.SetField(s, (string)fields[i], fields[i + 1]);
		go.SetActive(true);
		return s;
	}

	Text Txt(string name, GameObject p, bool withValue = false)
	{
		texts[name] = Widget<Text>(name, p);
		// A value child "v" under the text, stored as name + "/v".
		if (withValue) texts[name + "/v"] = Widget<Text>("v", texts[name].gameObject);
		return texts[name];
	}

	void BuildTable()
	{
		// tip holds the text where "Not enough chips." is checked.
		GameObject ui = Node("UIRoot"), tips = Node(UIManager.TipsUI(), ui);
		tip = Widget<Text>("Content", tips);
		Script<UITipsPage>(tips, "mContentText", tip).gameObject.SetActive(false);
		GameObject b = Node("Bar");
		// Creation order fixes the bar's child indices: CoinRoot 0, BetFold 1, FullRoot 2, Cash 3.
		// The user bar test reads indices 0, 2 and 3.
		var fields = new List<object> { "mCoinBtnRoot", Node("CoinRoot", b), "mBetFoldRoot", Node("BetFold", b), "mFullCahRoot", Node("FullRoot", b), "mCashText", Txt("Cash", b) };
		foreach (string n in new[] { "mCrditAsCoinButton", "mLogoAsBetButton", "mFullHouseBtn", "mBetButton", "mFoldButton", "mConvertButton", "mCoinInButton", "mCoinOutButton", "mCashRefreshButton", "mCardAsBetButton" })
		{
			buttons[n] = Widget<Button>(n, b);
			buttons[n].gameObject.AddComponent<Image>();
			Widget<Text>("Text", buttons[n].gameObject);
			// mCardAsBetButton takes an array, so its button is wrapped in a one-element array.
			fields.Add(n); fields.Add(n == "mCardAsBetButton" ? (object)new[] { buttons[n] } : buttons[n]);
		}
		bar = Script<UIGame6UserBar>(b, fields.ToArray());
		root = Script<UIGame6Root>(Node("Root"), "mUserBar", bar);
		LoginManager.GetInstance().mAccountBaseInfo = new AccountBaseInfo { coin = 100 };
		Host.RunFrame();
	}

	void BuildChips()
	{
		BuildTable();
		GameObject p = Node("Chips");
		jp = Node("JackPot", p);
		// Each of the ten jackpot rows gets a Value text and a Mask image; Mask(i) reads row i's
		// mask.
		for (int i = 0; i < 10; i++)
		{
			GameObject row = Widget<Text>("Row" + i, jp).gameObject;
			rows[i] = Widget<Text>("Value", row);
			Widget<Image>("Mask", row);
		}
		counts = Enumerable.Range(0, 4).Select(i => Widget<Text>("Count" + i, p)).ToArray();
		vals = Enumerable.Range(0, 4).Select(i => Widget<Text>("Val" + i, p)).ToArray();
		chips = Script<UIGame6Chips>(p, "mTFFULText", Txt("Ful", p), "mTFCrditText", Txt("Crdit", p, true),
			"mBonusShadowText", Txt("Shadow", p), "mCashText", Txt("Cash", p), "mBonusCountText", Txt("Bonus", p), "mJappyPointText", Txt("Point", p), "mChipsCountTexts", counts, "mChipsValueTexts", vals, "mJappyValueTexts", rows, "mJackPotRoot", jp);
		chips.Init();
		// Sets a waitBet_3 status with four bets, credit 12,345, cash 987,654 and a bet list of
		// 500 and 1,000.
		chips.SetChipsInfo(new SC_SUBS_GAME_STATUS { gameStatus = eSubsGameStatus.enGameState_waitBet_3, bBet = new[] { 1000, 2000, 3000, 4000 },
			nowPlayer = new SubsPlayerInfo { totalJetton = 12345, allPacketJetton = 987654, betLists = new[] { 500, 1000 } } });
	}

	Image Mask(int i) { return jp.transform.GetChild(i).Find("Mask").GetComponent<Image>(); }

	List<string> Sent()
	{
		return ClientTcpSocket.SentMessages.Select(JsonUtility.FromJson<CS_SUBS_PLAYER_OP>).Select(m => m.cmd + ":" + m.value).ToList();
	}

	[Fact]
	public void Chips_Init_and_SetChipsInfo_show_bets_prizes_credit()
	{
		BuildChips();
		Assert.Equal(new[] { "CREDIT", "12,345", "FULL A", "15000", "500,000", "2,000", "CASH: 987,654" },
			new[] { texts["Crdit"], texts["Crdit/v"], texts["Ful"], texts["Bonus"], rows[0], rows[9], texts["Cash"] }.Select(t => t.text));
		// The four bet amounts show in reverse order; unused value slots stay empty.
		Assert.Equal(new[] { "4000", "3000", "2000", "1000" }, counts.Select(t => t.text));
		Assert.Equal(new[] { "500", "1,000", "", "" }, vals.Select(t => t.text));

		Mask(4).color = new Color(1, 1, 1, 0.5f);
		texts["Point"].color = Color.white;
		// Calling Init again clears every mask and the point text to alpha 0, blanks the values
		// and the bonus, and leaves "250" in row 0.
		chips.Init();
		Assert.All(Enumerable.Range(0, 10), i => Assert.Equal(0f, Mask(i).color.a));
		Assert.Equal(0f, texts["Point"].color.a);
		Assert.Equal(new[] { "", "", "", "", "", "250" }, vals.Concat(new[] { texts["Bonus"], rows[0] }).Select(t => t.text));

		chips.SetChipsCount(Poker7Proto.eSubsGameStatus.enGameState_waitBet_3, true, new[] { 500, 1000 });
		// The tween must finish before rows 0 and 9 show 500,000 and 2,000 again.
		Host.Run(UIGame6Config.TWEEN_PLAY_TIME + 0.1f);
		Assert.Equal(new[] { "500,000", "2,000" }, new[] { rows[0].text, rows[9].text });
	}

	[Fact]
	public void Chips_jackpot_lamp_circles_rows_stops_on_winner_then_player_can_operate()
	{
		BuildChips();
		bar.ShowSaveButton();
		bool done = false;
		var lit = new List<int>();
		chips.PlayJappyBonus(UIGame6Chips.enJoppyType.Straight, UIGame6Chips.enJoppyType.FourOfKind, 77777, () => done = true);
		// Capped at 500 frames so the loop ends even if the callback never fires; lit records each
		// newly lit row once.
		for (int f = 0; f < 500 && !done; f++)
		{
			Host.RunFrame();
			// Uses -1 as the default, meaning no mask lit this frame.
			int on = Enumerable.Range(0, 10).FirstOrDefault(i => Mask(i).color.a > 0, -1);
			if (on >= 0 && (lit.Count == 0 || lit.Last() != on)) lit.Add(on);
		}
		// The lamp starts at row 6, steps downward and wraps from 0 to 9, makes two full circles,
		// then runs down to row 3.
		Assert.Equal(new[] { 6, 5, 4, 3, 2, 1, 0, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 9, 8, 7, 6, 5, 4, 3 }, lit);
		Host.Run(1.1f);
		// After stopping, only row 3 stays lit at half alpha, row 6 shows the prize 77,777, and
		// the bet button reads BET again.
		Assert.Equal(0.5f, Mask(3).color.a);
		Assert.Equal(1, Enumerable.Range(0, 10).Count(i => Mask(i).color.a > 0));
		Assert.Equal("77,777", rows[6].text);
		Assert.Subset(Host.PlayedSounds.ToHashSet(), new HashSet<string> { "jackpot_loop", "win" });
		Assert.Equal("BET", buttons["mBetButton"].GetComponentInChildren<Text>().text);
	}

	[Fact]
	public void Chips_win_displays_and_ends_move_value_into_credit()
	{
		BuildChips();
		chips.SetOnlyWin(300, 6); chips.SetFullWin(200); chips.SetShadowWin(1107);
		Assert.Equal(new[] { "300", "200", "1107" }, new[] { rows[4], texts["Bonus"], texts["Shadow"] }.Select(t => t.text));

		// Each end call returns its duration; running that long plus 0.1 s lets the tween settle.
		// Credit adds up as 12,345 + 300 = 12,645, + 200 = 12,845, + 100 = 12,945, + 1107 =
		// 14,052. A shadow win of 0 blanks the text and leaves the credit as it is.
		foreach (var e in new (Func<float> end, Text t, string v, string credit)[] { (() => chips.EndOnlyWin(300, 6), rows[4], "0", "12,645"),
			(() => chips.EndFullWIn(200), texts["Bonus"], "0", "12,845"), (() => chips.EndMurinWin(100, 9, 0), counts[1], "2,900", "12,945"),
			(() => chips.EndShadowWin(1107), texts["Shadow"], "0", "14,052"), (() => chips.EndShadowWin(0), texts["Shadow"], "", "14,052") })
		{
			Host.Run(e.end() + 0.1f);
			Assert.Equal(new[] { e.v, e.credit }, new[] { e.t.text, texts["Crdit/v"].text });
		}
		// No sound should still be playing once every win has ended.
		Assert.DoesNotContain(SoundManager.GetInstance().GetComponents<AudioSource>(), a => a.isPlaying);
	}

	[Fact]
	public void UserBar_role_clicks_no_chips_tip_save_flag_coin_slide()
	{
		BuildTable();
		// The play group is CoinRoot, FullRoot, Cash, Bet and Fold; a watcher hides all of them
		// and a player shows them.
		var play = new[] { 0, 2, 3 }.Select(i => bar.transform.GetChild(i).gameObject).Concat(new[] { buttons["mBetButton"].gameObject, buttons["mFoldButton"].gameObject });
		bar.Init(UIGame6Root.PlayerType.Watcher);
		Assert.All(play, g => Assert.False(g.activeSelf));
		bar.Init(UIGame6Root.PlayerType.Player);
		Assert.All(play, g => Assert.True(g.activeSelf));

		bar.ShowBFButton();
		bar.ShowFulButton(true);
		bar.ShowFulButton(true);
		foreach (string n in new[] { "mBetButton", "mCardAsBetButton", "mLogoAsBetButton", "mFoldButton", "mFullHouseBtn", "mConvertButton", "mCoinInButton", "mCrditAsCoinButton", "mCoinOutButton", "mCashRefreshButton" })
			buttons[n].onClick.Invoke();
		bar.ShowSaveButton();
		buttons["mBetButton"].onClick.Invoke();
		// Each of the ten clicks sends one message in click order. The bet click after
		// ShowSaveButton sends the eleventh, 606:0, and adds no sound.
		Assert.Equal(new[] { "601:5", "601:5", "601:5", "602:1", "605:0", "603:1", "603:1", "603:1", "603:2", "604:0", "606:0" }, Sent());
		Assert.Equal(new[] { "bet", "bet", "bet", "fold", "click", "chips", "chips", "chips", "click", "click" }, Host.PlayedSounds);

		// With 4 coins, betting sends nothing and shows the tip instead.
		LoginManager.GetInstance().mAccountBaseInfo.coin = 4;
		bar.ShowBFButton();
		buttons["mBetButton"].onClick.Invoke();
		Assert.Equal(11, Sent().Count);
		Assert.Equal("Not enough chips.", tip.text);
		// These flags dim the fold button to half alpha, and clicking it then sends nothing.
		bar.ShowBetFoldButton(false, false, true, false);
		Assert.Equal(0.5f, buttons["mFoldButton"].GetComponent<Image>().color.a);
		buttons["mFoldButton"].onClick.Invoke();
		Assert.Equal(11, Sent().Count);

		Transform conv = buttons["mConvertButton"].transform, cin = buttons["mCoinInButton"].transform, cout = buttons["mCoinOutButton"].transform;
		// Mode 1 slides coin-in and coin-out to -600 and leaves convert at 0; one frame in,
		// coin-in is still between the two ends.
		bar.ShowCoinButton(true, true, 1);
		Host.RunFrame();
		Assert.InRange(cin.localPosition.x, -599f, -1f);
		Host.Run(0.1f);
		Assert.Equal(new[] { 0f, -600f, -600f }, new[] { conv, cin, cout }.Select(t => t.localPosition.x));
		// Mode 3 moves convert to -600, brings coin-in to 0 and hides coin-out.
		bar.ShowCoinButton(true, true, 3);
		Host.Run(0.12f);
		Assert.Equal(new[] { -600f, 0f }, new[] { conv, cin }.Select(t => t.localPosition.x));
		Assert.False(cout.gameObject.activeSelf);
	}

	UIGame6ResultControl Result()
	{
		BuildTable();
		bar.ShowBFButton();
		var rc = Node("Result").AddComponent<UIGame6ResultControl>();
		// Every callback logs its name with the first value it receives, together with the time.
		Action<string> add = s => { log.Add(s); times.Add(Time.time); };
		rc.OnShowCard = (c, k) => add("show" + c.Length);
		rc.mJpWin = (t, j, v) => add("jp" + v);
		rc.mFullWin = v => add("full" + v);
		rc.mMurniWin = (v, t, w) => add("murni" + v);
		rc.mShadowWin = v => add("shadow" + v);
		rc.mOnlyWin = (v, t) => add("win" + v);
		return rc;
	}

	/// <summary>
	/// Seven cards and the given player win amounts.
	/// </summary>
	static SC_SUBS_COMP_CARDS_RES Res(long jp, long win, long full = 0, long murni = 0, long shadow = 0)
	{
		return new SC_SUBS_COMP_CARDS_RES { cardList = new[] { 1, 2, 3, 4, 5, 6, 7 }, cardType = 9, jPCardType = 3,
			nowPlayer = new SubsPlayerInfo { jpWin = jp, winJetton = win, fullWin = full, murniWin = murni, shadowWin = shadow } };
	}

	string BetText() { return buttons["mBetButton"].GetComponentInChildren<Text>().text; }

	[Fact]
	public void Result_steps_a_second_apart_after_card_reveal_then_pop_over()
	{
		var rc = Result();
		root.CurCard = new[] { 1, 2, 3, 4, 5 };
		// SetResultData replaces the root's five current cards with the seven in the result.
		rc.SetResultData(Res(0, 10, 20, 30, 40), root);
		Assert.Equal(7, root.CurCard.Length);
		Host.Run(8f);
		Assert.Equal(new[] { "show7", "full20", "murni30", "shadow40", "win10" }, log);
		// After the card reveal, each step comes about one second after the previous one, and the
		// bet button ends as SAVE.
		for (int i = 1; i < times.Count; i++) Assert.InRange(times[i] - times[i - 1], 0.99f, 1.1f);
		Assert.Equal("SAVE", BetText());
		Assert.DoesNotContain("lose", Host.PlayedSounds);
	}

	[Fact]
	public void Result_jackpot_round_no_pop_over_lost_round_lose_sound_nowait_steps_a_frame_apart()
	{
		var rc = Result();
		root.ShowCard(6f, new[] { 1, 2, 3, 4, 5, 6, 7 });
		// A jackpot round reports jp510 for jpWin 500 and winJetton 10, with no further steps, and
		// the bet button stays BET.
		rc.SetResultData(Res(500, 10), root);
		Host.Run(4f);
		Assert.Equal(new[] { "show7", "jp510" }, log);
		Assert.Equal("BET", BetText());
		Assert.DoesNotContain("lose", Host.PlayedSounds);
		// A round with no win plays the lose sound.
		rc.SetResultData(Res(0, 0), root);
		Host.Run(3f);
		Assert.Contains("lose", Host.PlayedSounds);

		log.Clear();
		// In no-wait mode the log holds f + 1 entries after frame f, ending with win10 after four
		// frames.
		rc.SetResultData(Res(0, 10, 20, 30, 40), root, true);
		for (int f = 1; f <= 4; f++)
		{
			Host.RunFrame();
			Assert.Equal(f + 1, log.Count);
		}
		Assert.Equal("win10", log.Last());
	}

	/// <summary>
	/// Three sections with 2, 3 and 8 targets. Target i of section s sits at (k + s, k + i), turned
	/// k degrees and sized k by k, so layouts H (10) and V (90) are easy to tell apart.
	/// </summary>
	Transform Layout(string name, float k)
	{
		GameObject l = Node(name);
		int[] n = { 2, 3, 8 };
		for (int s = 0; s < 3; s++)
		{
			GameObject sec = Node("S" + s, l);
			for (int i = 0; i < n[s]; i++)
			{
				Transform t = Node("T" + i, sec).transform;
				t.position = new Vector3(k + s, k + i, 0);
				t.rotation = Quaternion.Euler(0, 0, k);
				t.GetComponent<RectTransform>().sizeDelta = new Vector2(k, k);
			}
		}
		return l.transform;
	}

	[Fact]
	public void Position_switch_moves_named_children_to_layout_targets()
	{
		GameObject ui = Node("Game6");
		Transform top = Node("Top", ui).transform, button = Node("GameButton", Node("Down", ui)).transform;
		GameObject col = Node("JackpotText", Node("BetAndJackpotText", Node("Mid", ui)));
		for (int i = 0; i < 10; i++) Node("C" + i, col).GetComponent<RectTransform>().sizeDelta = new Vector2(100, 30);
		Button change = Widget<Button>("Change", ui);
		var pc = Script<UIGame6PositionChange>(ui, "mChangeButton", change, "mHorizontalTf", Layout("H", 10), "mVerticalTf", Layout("V", 90));
		int whirl = 0;
		pc.onWhirlEvent = () => whirl++;

		pc.UIPositionChange(UIGame6PositionChange.enPositionType.HorizontalScreen);
		pc.UIPositionChange(UIGame6PositionChange.enPositionType.VerticalScreen);
		// Only the switch to vertical fires the whirl event; the earlier horizontal request does
		// not.
		Assert.Equal(1, whirl);
		// Size is applied at once, while position tweens: halfway through after 0.25 s, at the
		// target after 0.55 s.
		Assert.Equal(new Vector2(90, 90), top.GetComponent<RectTransform>().sizeDelta);
		Host.Run(0.25f);
		Assert.InRange(top.position.x, 1f, 89f);
		Host.Run(0.3f);
		Assert.Equal(new Vector3(90, 90, 0), top.position);
		Assert.Equal(90f, top.rotation.eulerAngles.z, 2);
		// GameButton takes section 2, target 7: (90 + 2, 90 + 7) = (92, 97).
		Assert.Equal(new Vector3(92, 97, 0), button.position);
		Assert.Equal(new Vector3(-156, -55, 0), col.transform.GetChild(5).localPosition);

		// The change button switches the layout and fires whirl again; a vertical request right
		// after leaves Top at the horizontal target (10, 10).
		change.onClick.Invoke();
		Assert.Equal(2, whirl);
		Host.Run(0.1f);
		pc.UIPositionChange(UIGame6PositionChange.enPositionType.VerticalScreen);
		Assert.Equal(new Vector3(10, 10, 0), top.position);
		Assert.Equal(new Vector3(-56, 65, 0), col.transform.GetChild(6).localPosition);
	}

	[Fact]
	public void HistoryRow_shows_card_images_and_texts()
	{
		GameObject go = Node("Row");
		Sprite[] sprites = Enumerable.Range(0, 5).Select(i => new Sprite { name = "c" + i }).ToArray();
		Image[] imgs = Enumerable.Range(0, 5).Select(i => Widget<Image>("Card" + i, go)).ToArray();
		var fields = new List<object> { "mCardSprite", sprites, "mCardImage", imgs };
		foreach (string n in new[] { "Player", "Type", "Bet", "Score", "Date" }) fields.AddRange(new object[] { "m" + n + "Text", Txt(n, go) });
		// Card indices 4, 0 and 2 pick sprites by position, and the two unused card images are
		// hidden.
		Script<UIGame6HistoryPageItem>(go, fields.ToArray()).SetHistoryItem(new UIGame6HistoryPage.HistoryItem { Card = new[] { 4, 0, 2 } });
		Assert.Equal(new[] { "c4", "c0", "c2" }, imgs.Take(3).Select(i => i.sprite.name));
		Assert.Equal(new[] { true, true, true, false, false }, imgs.Select(i => i.gameObject.activeSelf));
		Assert.Equal(new[] { "TypeCards", "Bet20,181,123", "Score2,200", "Date8102/9/28" }, new[] { "Type", "Bet", "Score", "Date" }.Select(n => texts[n].text));
		// The player text is sized to its own preferred width.
		Assert.Equal(texts["Player"].preferredWidth, texts["Player"].GetComponent<RectTransform>().sizeDelta.x);
	}
}
