/*
 * Builds small GameObject hierarchies by hand, wires them into the private fields of the Game7
 * data-page and table components with Host.SetField, then drives those components and reads the
 * results back out of the hierarchy. DataPages places Payout, Statistic, History and Limit pages
 * under one UIGame7DataBase. Table places three chip layouts plus frame, shadow, mask and
 * highlight objects under a UIGame7TableChips. Each test builds its own objects on a fresh root
 * created after Host.Reset, and checks the network side through ClientTcpSocket.SentMessages.
 */
using System.Collections.Generic;
using System.Linq;
using Game7;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Page = Game7.UIGame7DataBase.enDataPageType;

public class Game7Tests
{
	UIGame7Root mRoot;
	UIGame7DataBase db;

	/// <summary>
	/// The EN language tag is set after Host.Reset, and the expected labels such as "Straight",
	/// "Even/Odd" and "Small Even/Odd" assume English text.
	/// </summary>
	public Game7Tests()
	{
		Host.Reset();
		PlayerPrefs.SetString(LanguageConfig.LanguageTag, "EN");
		mRoot = new GameObject("Game7").AddComponent<UIGame7Root>();
	}

	/// <summary>
	/// Pass active=false to keep a page or prefab hidden while the caller finishes wiring it.
	/// </summary>
	static GameObject Go(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		go.transform.parent = parent;
		return go;
	}

	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Go(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// The page stays inactive until both layouts are wired, so whatever runs on activation already
	/// sees mContentH/V and mItemPrefabH/V filled. Each item prefab holds a Button and five Texts
	/// in a fixed order, and Rows indexes them by position: 0 is text_game and 1 is text_periode.
	/// </summary>
	static T DataPage<T>(string name, Transform parent) where T : UIGame7DataBase
	{
		GameObject go = Go(name, parent, false);
		T page = go.AddComponent<T>();
		foreach (string side in new[] { "H", "V" })
		{
			Transform scroll = Add<ScrollRect>("Scroll" + side, go.transform).transform;
			// The nested Go calls build the ScrollH/Viewport/ContentH path, and Rows looks rows up
			// under that path.
			Host.SetField(page, "mContent" + side, Go("Content" + side, Go("Viewport", scroll).transform));
			GameObject item = Go("Item" + side, go.transform, false);
			item.AddComponent<Button>();
			foreach (string text in new[] { "text_game", "text_periode", "text_type", "text_amount", "text_balance" })
				Add<Text>(text, item.transform);
			Host.SetField(page, "mItemPrefab" + side, item);
		}
		go.SetActive(true);
		return page;
	}

	/// <summary>
	/// Limit is a second UIGame7DataPayout that differs only in its CurType. Statistic gets no
	/// scroll or prefab wiring. The frame run at the end lets the pages finish their setup, and the
	/// first test shows that all of them are hidden afterwards.
	/// </summary>
	void DataPages()
	{
		GameObject go = Go("Data", mRoot.transform);
		db = go.AddComponent<UIGame7DataBase>();
		DataPage<UIGame7DataPayout>("Payout", go.transform);
		Add<UIGame7DataStatistic>("Statistic", go.transform);
		DataPage<UIGame7DataHistory>("History", go.transform);
		DataPage<UIGame7DataPayout>("Limit", go.transform).CurType = UIGame7DataPayout.PayoutOrLimit.Limit;
		Host.SetField(mRoot, "mDataBase", db);
		Host.RunFrame();
	}

	/// <summary>
	/// Joins the names of the active pages in a fixed order, so "" means none is shown and
	/// "History" means only History is shown.
	/// </summary>
	string Shown()
	{
		string shown = "";
		foreach (string name in new[] { "Payout", "Statistic", "History", "Limit" })
			if (db.transform.Find(name).gameObject.activeSelf)
				shown += name;
		return shown;
	}

	/// <summary>
	/// Returns one string per row under the page's content for the given layout side, taken from
	/// the text-th Text of that row.
	/// </summary>
	List<string> Rows(string page, string side, int text)
	{
		List<string> rows = new List<string>();
		Transform content = db.transform.Find(page + "/Scroll" + side + "/Viewport/Content" + side);
		for (int i = 0; i < content.childCount; i++)
			rows.Add(content.GetChild(i).GetComponentsInChildren<Text>()[text].text);
		return rows;
	}

	[Fact]
	public void DataBaseFindsPagesShowsOneAtATimeAndRoutesData()
	{
		DataPages();
		Assert.Equal("", Shown());

		// Showing Limit and then History leaves only History visible. Showing the already shown
		// page again returns false and hides it.
		Assert.True(db.ShowDataPage(Page.Limit, true));
		Assert.True(db.ShowDataPage(Page.History, true));
		Assert.Equal("History", Shown());
		Assert.False(db.ShowDataPage(Page.History, true));
		Assert.Equal("", Shown());

		// While Statistic is open, SpecialOpen for Payout returns false and Statistic stays the
		// only visible page.
		Assert.True(db.SpecialOpen(Page.Statistic));
		Assert.False(db.SpecialOpen(Page.Payout));
		Assert.Equal("Statistic", Shown());
		db.CloseAllPage();
		Assert.Equal("", Shown());

		db.OpenDefaultPage();
		Assert.Equal("Payout", Shown());
		db.CloseAllPage();
		// With the root's scene status set to Bet, OpenDefaultPage no longer shows Payout.
		Host.SetField(mRoot, "mCurScenceStatus", enLogicScenceStatus.Bet);
		db.OpenDefaultPage();
		Assert.Equal("", Shown());

		// The same pair is written as "35 : 1" on the Payout page and as "35 - 1" on the Limit
		// page.
		PayoutData data = new PayoutData { straight = new float[] { 35, 1 } };
		db.SetData(Page.Payout, data);
		db.SetData(Page.Limit, data);
		Assert.Equal(new[] { "35 : 1" }, Rows("Payout", "H", 1));
		Assert.Equal(new[] { "35 - 1" }, Rows("Limit", "V", 1));
	}

	[Fact]
	public void PayoutListsFullPairsInBothLayoutsAndSecondSetDataReplaces()
	{
		DataPages();
		// Only straight and head produce rows, labelled Straight and Column. The redblack pair
		// whose second value is 0 and the three-value smallbig produce none.
		db.SetData(Page.Payout, new PayoutData
		{
			straight = new float[] { 35, 1 },
			redblack = new float[] { 1, 0 },
			smallbig = new float[] { 1, 1, 1 },
			head = new float[] { 2, 1 },
		});
		// Limit lists evenodd before dozen whatever order the fields are set in. 10.7 is shown as
		// 10, 1000 as 1K and 2500000 as 2.5M.
		db.SetData(Page.Limit, new PayoutData { dozen = new float[] { 10.7f, 500 }, evenodd = new float[] { 1000, 2500000 } });
		foreach (string side in new[] { "H", "V" })
		{
			Assert.Equal(new[] { "Straight", "Column" }, Rows("Payout", side, 0));
			Assert.Equal(new[] { "35 : 1", "2 : 1" }, Rows("Payout", side, 1));
			Assert.Equal(new[] { "Even/Odd", "Dozen" }, Rows("Limit", side, 0));
			Assert.Equal(new[] { "1K - 2.5M", "10 - 500" }, Rows("Limit", side, 1));
		}

		// A second SetData replaces the list rather than adding to it. The frame runs before
		// counting, so the rows it removed are gone and each layout holds exactly one row.
		db.SetData(Page.Payout, new PayoutData { evenoddsmall = new float[] { 8, 1 } });
		Host.RunFrame();
		Assert.Equal(new[] { "Small Even/Odd", "Small Even/Odd" }, Rows("Payout", "H", 0).Concat(Rows("Payout", "V", 0)));
	}

	[Fact]
	public void HistoryWritesRowsAppendsRebuildsAndClickSendsDetail()
	{
		DataPages();
		// The first entry, which has no isAdd, starts the list. The isAdd entries append to it,
		// but the one with an empty periode adds no row, which leaves two rows. Each row is named
		// by its roomId.
		db.SetData(Page.History, new HistoryData { game = "Roulette", periode = "1203", type = "Win", amount = 1234567, balance = 20000, roomId = 15 });
		db.SetData(Page.History, new HistoryData { periode = "1204", type = "Lose", roomId = 16, isAdd = true });
		db.SetData(Page.History, new HistoryData { periode = "", roomId = 17, isAdd = true });
		Transform row = db.transform.Find("History/ScrollV/Viewport/ContentV/15");
		// The row's Texts hold a "___" between type and amount. Amount and balance get thousands
		// separators.
		Assert.Equal(new[] { "Roulette", "1203", "Win", "___", "1,234,567", "20,000" }, row.GetComponentsInChildren<Text>().Select(t => t.text));
		Assert.Equal(new[] { "1203", "1204" }, Rows("History", "H", 1));

		row.GetComponent<Button>().onClick.Invoke();
		// Clicking a row sends cmd 703 with periode as a number, type as historyType and roomId as
		// historyId.
		Assert.Equal("{\"cmd\":703,\"periodId\":1203,\"historyType\":\"Win\",\"historyId\":15}", ClientTcpSocket.SentMessages[^1]);

		// Without isAdd the list is rebuilt. The periode "x9" is not numeric, and clicking its row
		// sends nothing.
		db.SetData(Page.History, new HistoryData { periode = "x9", type = "Win", roomId = 18 });
		Host.RunFrame();
		Assert.Equal(new[] { "x9" }, Rows("History", "H", 1));
		int sent = ClientTcpSocket.SentMessages.Count;
		db.transform.Find("History/ScrollH/Viewport/ContentH/18").GetComponent<Button>().onClick.Invoke();
		Assert.Equal(sent, ClientTcpSocket.SentMessages.Count);
	}

	UIGame7TableChips mTable;
	/// <summary>
	/// Four chip sprites, one per stake level that GetChipsImg can pick, plus the sprite it returns
	/// for an error bet.
	/// </summary>
	Sprite[] mChips = { new Sprite { name = "c0" }, new Sprite { name = "c1" }, new Sprite { name = "c2" }, new Sprite { name = "c3" } };
	Sprite mError = new Sprite { name = "error" };

	/// <summary>
	/// Each layout gets a Horizontal and a Vertical rect with six Number areas and three Extern
	/// areas. Every area has a Button, a Count Text, and Chip and Blue Images. name.Substring(1)
	/// turns "T36" into the field mTableChipsItem36.
	/// </summary>
	void Layout(string name)
	{
		GameObject go = Go(name, mTable.transform, false);
		UIGame7TableChipsItem item = go.AddComponent<UIGame7TableChipsItem>();
		foreach (string side in new[] { "Horizontal", "Vertical" })
		{
			GameObject rect = Go(side, go.transform);
			foreach (string group in new[] { "Number", "Extern" })
			{
				Transform areas = Go(group, rect.transform).transform;
				for (int i = 0; i < (group == "Number" ? 6 : 3); i++)
				{
					GameObject area = Go(i.ToString(), areas);
					area.AddComponent<Button>();
					Add<Text>("Count", area.transform);
					Add<Image>("Chip", area.transform);
					Add<Image>("Blue", area.transform);
				}
			}
			Host.SetField(item, "m" + side + "Rect", (RectTransform)rect.transform);
		}
		Host.SetField(mTable, "mTableChipsItem" + name.Substring(1), item);
	}

	/// <summary>
	/// Each of these objects gets an Image so that SpriteOf and the enabled checks can read it.
	/// </summary>
	void TableObject(string field, bool active)
	{
		GameObject go = Go(field, mTable.transform, active);
		go.AddComponent<Image>();
		Host.SetField(mTable, field, go);
	}

	void Table()
	{
		mTable = Add<UIGame7TableChips>("Table", mRoot.transform);
		foreach (string name in new[] { "T24", "T36", "T50" })
			Layout(name);
		foreach (string name in new[] { "mTableFrameGoH", "mTableFrameGoV", "mTableShaodwGo" })
			TableObject(name, false);
		// The mask starts active and the frames, shadow and highlight start hidden. mHighLightGo
		// acts as a template that SetHighLight clones as "mHighLightGo(Clone)".
		TableObject("mTableMaskGo", true);
		TableObject("mHighLightGo", false);
		Host.SetField(mTable, "mTableImgH", (RectTransform)Go("ImgH", mTable.transform).transform);
		Host.SetField(mTable, "mTableImgV", (RectTransform)Go("ImgV", mTable.transform).transform);
		Host.SetField(mTable, "mChipsSprite", mChips);
		Host.SetField(mTable, "mErrorBetSprite", mError);
		foreach (string name in new[] { "mBorderFullSprite", "mBorderTornHSprite", "mBorderTornVSprite" })
			Host.SetField(mTable, name, new Sprite { name = name });
	}

	Transform Obj(string path)
	{
		return mTable.transform.Find(path);
	}

	string SpriteOf(string path)
	{
		return Obj(path).GetComponent<Image>().sprite.name;
	}

	bool Active(string path)
	{
		return Obj(path).gameObject.activeSelf;
	}

	/// <summary>
	/// Paths are relative to the T36 layout. Area("") returns that layout's root, which carries the
	/// UIGame7TableChipsItem.
	/// </summary>
	Transform Area(string path)
	{
		return Obj("T36/" + path);
	}

	[Fact]
	public void TableInitShowsOneLayoutAndClicksSendBets()
	{
		Table();
		// CurOneChips is the stake that each click sends as chips.
		mRoot.CurOneChips = 50;
		// For T36, only that layout is shown, both frames use the torn border sprites and the
		// shadow Image is disabled.
		mTable.Init(enTableType.T36);
		Assert.False(Active("T24") || Active("T50"));
		Assert.Equal("mBorderTornHSprite", SpriteOf("mTableFrameGoH"));
		Assert.Equal("mBorderTornVSprite", SpriteOf("mTableFrameGoV"));
		Assert.False(Obj("mTableShaodwGo").GetComponent<Image>().enabled);

		// After StartBet, a Number click sends cmd 701 and an Extern click sends cmd 702, each
		// with the area's index.
		mTable.StartBet();
		Area("Horizontal/Number/2").GetComponent<Button>().onClick.Invoke();
		Area("Vertical/Extern/1").GetComponent<Button>().onClick.Invoke();
		Assert.Equal(new[] { "{\"cmd\":701,\"index\":2,\"chips\":50}", "{\"cmd\":702,\"index\":1,\"chips\":50}" }, ClientTcpSocket.SentMessages);

		// Negative indices fed straight to the click events send nothing, and after StopBet
		// ordinary clicks send nothing either, so the count stays at 2.
		Area("").GetComponent<UIGame7TableChipsItem>().onNumberClickEvent(-1);
		Area("").GetComponent<UIGame7TableChipsItem>().onExternClickEvent(-3);
		mTable.StopBet();
		Area("Horizontal/Number/4").GetComponent<Button>().onClick.Invoke();
		Assert.Equal(2, ClientTcpSocket.SentMessages.Count);

		mTable.Init(enTableType.T50);
		Assert.False(Active("T36"));
		Assert.True(Active("T50"));
		Assert.Equal("mBorderFullSprite", SpriteOf("mTableFrameGoV"));
	}

	/// <summary>
	/// Compares all nine transform components to 3 decimals. The expected y and z rotations are
	/// always 0. Unity reports Euler angles in the range 0 to 360, so rotX has to be given in that
	/// range.
	/// </summary>
	static void AssertAt(Transform t, Vector3 pos, float rotX, Vector3 scale)
	{
		Vector3 p = t.localPosition, r = t.localRotation.eulerAngles, s = t.localScale;
		float[] expected = { pos.x, pos.y, pos.z, rotX, 0, 0, scale.x, scale.y, scale.z };
		float[] actual = { p.x, p.y, p.z, r.x, r.y, r.z, s.x, s.y, s.z };
		for (int i = 0; i < 9; i++)
			Assert.Equal(expected[i], actual[i], 3);
	}

	[Fact]
	public void TableTo3DTweensSwitchesFramesAtTheEndAndBack()
	{
		Table();
		mTable.Init(enTableType.T36);
		mTable.TableTo3D(true, true);
		// At 0.2 s the tween is still running and the mask stays up. By 0.7 s it has finished: the
		// images and layout rects sit at the 3D config values, the V frame and shadow are shown
		// and the mask is hidden.
		Host.Run(0.2f);
		Assert.True(Active("mTableMaskGo"));
		Host.Run(0.5f);
		foreach (Transform t in new[] { Obj("ImgH"), Area("Horizontal") })
			AssertAt(t, UIGame7Config.Table3DPositionH, UIGame7Config.Table3DRotationH.x, UIGame7Config.Table3DScaleH);
		foreach (Transform t in new[] { Obj("ImgV"), Area("Vertical") })
			AssertAt(t, UIGame7Config.Table3DPositionV, 0, UIGame7Config.Table3DScaleV);
		Assert.True(Active("mTableFrameGoV"));
		Assert.True(Active("mTableShaodwGo"));
		Assert.False(Active("mTableMaskGo"));

		// Switching back with no time run moves everything to identity at once, hides the H frame
		// and restores the mask.
		mTable.TableTo3D(false, false);
		foreach (Transform t in new[] { Obj("ImgH"), Area("Vertical") })
			AssertAt(t, Vector3.zero, 0, Vector3.one);
		Assert.False(Active("mTableFrameGoH"));
		Assert.True(Active("mTableMaskGo"));

		// a switch back mid-tween kills it and its frame switch
		mTable.TableTo3D(true, true);
		Host.Run(0.2f);
		mTable.TableTo3D(false, false);
		Host.Run(1f);
		AssertAt(Obj("ImgH"), Vector3.zero, 0, Vector3.one);
		Assert.False(Active("mTableFrameGoH"));
		Assert.True(Active("mTableMaskGo"));
	}

	[Fact]
	public void GetChipsImgPicksSpriteByStakeLevels()
	{
		// Before CurAllBlind is set, any stake yields mChips[0].
		Table();
		Image img = Add<Image>("img", mTable.transform);
		Assert.Same(mChips[0], mTable.GetChipsImg(10, 20, img));
		mRoot.CurAllBlind = new long[] { 10, 50, 100, 500 };
		mRoot.CurOneChips = 50;
		// With blinds {10, 50, 100, 500} and a one-chip stake of 50, the pairs (-1,-1), (5,-1),
		// (10,50) and (200,500) give c0, c3, c1 and c2, and the error flag overrides the choice
		// with mError. At a one-chip stake of 500, the pair (10,50) gives c3 instead.
		Assert.Same(mChips[0], mTable.GetChipsImg(-1, -1, img));
		Assert.Same(mChips[3], mTable.GetChipsImg(5, -1, img));
		Assert.Same(mChips[1], mTable.GetChipsImg(10, 50, img));
		Assert.Same(mChips[2], mTable.GetChipsImg(200, 500, img));
		Assert.Same(mError, mTable.GetChipsImg(200, 500, img, true));
		mRoot.CurOneChips = 500;
		Assert.Same(mChips[3], mTable.GetChipsImg(10, 50, img));
	}

	[Fact]
	public void TableBetCountsHighlightAndMaskReachTheLayout()
	{
		Table();
		mRoot.CurAllBlind = new long[] { 10, 50, 100, 500 };
		mRoot.CurOneChips = 10;
		mTable.Init(enTableType.T36);
		// Bet index 7 lands on Extern/1 in both layouts. There the count reads "1,500", the stakes
		// 100 and 200 pick c2 and the Blue marker is enabled.
		mTable.SetOneBetCount(7, 1500, 100, 200);
		foreach (string side in new[] { "Horizontal", "Vertical" })
		{
			Transform area = Area(side + "/Extern/1");
			Assert.Equal("1,500", area.Find("Count").GetComponent<Text>().text);
			Assert.Same(mChips[2], area.Find("Chip").GetComponent<Image>().sprite);
			Assert.True(area.Find("Blue").GetComponent<Image>().enabled);
		}
		mTable.RemoveAllBlueImg();
		Assert.False(Area("Vertical/Extern/1/Blue").GetComponent<Image>().enabled);
		// ClearAllChips empties the count and puts the chip back to c0.
		mTable.ClearAllChips();
		Assert.Equal("", Area("Horizontal/Extern/1/Count").GetComponent<Text>().text);
		Assert.Same(mChips[0], Area("Horizontal/Extern/1/Chip").GetComponent<Image>().sprite);

		// The highlight clone appears under Number/5 of the layout. It is only gone after a frame,
		// because the test runs one before checking.
		mTable.SetHighLight(5);
		Assert.True(Active("T36/Vertical/Number/5/mHighLightGo(Clone)"));
		mTable.RemoveHighLight();
		Host.RunFrame();
		Assert.Null(Area("Horizontal/Number/5/mHighLightGo(Clone)"));

		mTable.HideMask();
		Assert.False(Active("mTableMaskGo"));
		mTable.ShowTableMask();
		Assert.True(Active("mTableMaskGo"));
	}
}
