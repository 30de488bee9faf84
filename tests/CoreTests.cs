/*
 * Checks the core lobby flow: message and tip boxes, ban lists, localized texts, the language
 * drop-down and the player info panel. Each test resets Host and builds a fresh UIRoot. The
 * tree-building helpers Node, Widget, Script, MessageBox, DropDown and PlayerInfo come in through
 * the static import of LoginScene, and Shown reads the Text under a path below UIRoot.
 */
using System.Collections.Generic;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LoginScene;

public class CoreTests
{
	private readonly GameObject mUIRoot;

	public CoreTests()
	{
		Host.Reset();
		mUIRoot = Node("UIRoot", null);
	}

	private string Shown(string path)
	{
		return mUIRoot.transform.Find(path).GetComponent<Text>().text;
	}

	[Fact]
	public void OpenBoxPageShowsKeyTextOrTipAndOkCloses()
	{
		MessageBox(mUIRoot);
		GameObject tips = Node(UIManager.TipsUI(), mUIRoot, false);
		Script<UITipsPage>(tips, "mContentText", Widget<Text>("Content", tips));

		// A numeric key passed as a string is looked up as localized text, giving the Notice title
		// and the chips message; the OK button then hides the box.
		GameManager.OpenBoxPage(((int)LocKey.KEY_GAME6_INFO_NOCHIPS).ToString(), GameManager.BtnType.enType_Box);
		Assert.Equal("Notice", Shown("UIMessageBoxPage/Title"));
		Assert.Equal("Not enough chips.", Shown("UIMessageBoxPage/Content"));
		Assert.Equal(UIManager.GetMessageBoxFormName(), UIManager.GetCurrentUI());
		mUIRoot.transform.Find("UIMessageBoxPage/OK").GetComponent<Button>().onClick.Invoke();
		Assert.False(mUIRoot.transform.Find("UIMessageBoxPage").gameObject.activeSelf);

		// A key of 0 shows the tip argument instead.
		GameManager.OpenBoxPage("0", GameManager.BtnType.enType_Box, "Only the tip");
		Assert.Equal("Only the tip", Shown("UIMessageBoxPage/Content"));

		GameManager.OpenBoxPage("Plain text", GameManager.BtnType.enType_Tip);
		Assert.Equal("Plain text", Shown("UITipsPage/Content"));
		// Tip boxes close by themselves: still shown at 0.9 s, hidden by 1.1 s.
		Host.Run(0.9f);
		Assert.True(tips.activeSelf);
		Host.Run(0.2f);
		Assert.False(tips.activeSelf);
	}

	[Fact]
	public void GetIsAvailabilityResolvesLikeTheBox()
	{
		// A numeric key gives its text, other text passes through, and 0 or null give an empty
		// string.
		Assert.Equal("Notice", GameManager.GetIsAvailability("1"));
		Assert.Equal("Plain text", GameManager.GetIsAvailability("Plain text"));
		Assert.Equal(string.Empty, GameManager.GetIsAvailability("0"));
		Assert.Equal(string.Empty, GameManager.GetIsAvailability(null));
	}

	[Theory]
	[InlineData("com.example.poker.th", "7", true)]
	[InlineData("com.example.default.ios2", "14", true)]
	[InlineData("com.example.default.ios2", "19", false)]
	[InlineData("unknown.app", "19", true)]
	public void BanRowIsChosenByApplicationIdentifier(string identifier, string gameId, bool banned)
	{
		// Init picks the ban row from Application.identifier; an unknown identifier still bans
		// game 19, while the ios2 row bans 14 but not 19.
		Application.identifier = identifier;
		GameManager.GetInstance().Init();
		Assert.Equal(banned, GameManager.GetInstance().isHaveGameId(gameId));
	}

	[Fact]
	public void BanPlayersMatchesNamesExactly()
	{
		Assert.True(GameManager.GetInstance().BanPlayers("cheater01"));
		// Matching is case-sensitive, so a name with a changed capital letter is not banned.
		Assert.False(GameManager.GetInstance().BanPlayers("Cheater01"));
	}

	[Fact]
	public void LocTextsFollowIdKeyAndLanguage()
	{
		UGUILocText text = Widget<Text>("Label", mUIRoot).gameObject.AddComponent<UGUILocText>();
		text.SetText(TEXT.KEY_REGISTER);
		Assert.Equal("Register", Shown("Label"));
		text.SetText(99);
		// An id with no text gives an empty string.
		Assert.Equal(string.Empty, Shown("Label"));
		// With locID cleared, locType chooses the text, and the TH language saved in PlayerPrefs
		// turns it into Thai on refresh.
		text.locID = 0;
		text.locType = TEXT.KEY_LOGIN;
		PlayerPrefs.SetString(LanguageConfig.LanguageTag, "TH");
		text.RefreshText();
		Assert.Equal("เข้าสู่ระบบ", Shown("Label"));

		UGUIGame10LocText text10 = Widget<Text>("Label10", mUIRoot).gameObject.AddComponent<UGUIGame10LocText>();
		text10.SetLocKey(LocKey.KEY_GAME6_BUTTON_SAVE);
		Assert.Equal("เก็บ", Shown("Label10"));

		PlayerPrefs.SetString(LanguageConfig.LanguageTag, "EN");
		Game19.UGUIGame19LocText text19 = Widget<Text>("Label19", mUIRoot).gameObject.AddComponent<Game19.UGUIGame19LocText>();
		text19.SetLocType(Game19.Game19LocKey.KEY_GAME19_TITLE);
		// Switching back to EN gives the Game19 title, including its newline.
		Assert.Equal("Lottery\nResults, today", Shown("Label19"));
	}

	[Fact]
	public void DropDownOpensListAndPicksAValue()
	{
		UIDropDown dropDown = DropDown(mUIRoot);
		List<string> events = new List<string>();
		dropDown.onValueChange = delegate(string value) { events.Add("value " + value); };
		dropDown.onItemEvent = delegate(int index) { events.Add("item " + index); };
		dropDown.AddValue("English");
		dropDown.AddValue("ภาษาไทย");
		// The first added value becomes the current text at once.
		Assert.Equal("English", dropDown.mCurText.text);

		dropDown.transform.Find("DropDownBtn").GetComponent<Button>().onClick.Invoke();
		Transform list = dropDown.transform.Find("ListView");
		Assert.True(list.gameObject.activeSelf);
		Assert.Equal(2, list.childCount);
		// The list gets one child per value, and only the current value's checkmark is enabled.
		Assert.True(list.Find("0/Item_Checkmark").GetComponent<Image>().enabled);
		Assert.False(list.Find("1/Item_Checkmark").GetComponent<Image>().enabled);

		list.Find("1").GetComponent<Button>().onClick.Invoke();
		// A frame must run before the result shows; the value event fires before the item event,
		// and the list closes with its item children removed.
		Host.RunFrame();
		Assert.Equal("ภาษาไทย", dropDown.mCurText.text);
		Assert.Equal(new[] { "value ภาษาไทย", "item 1" }, events);
		Assert.False(list.gameObject.activeSelf);
		Assert.Equal(0, list.childCount);
	}

	[Fact]
	public void LanguageCodeComesFromPrefsThenDevice()
	{
		// Without a saved language the device language decides: Thai maps to TH, and German,
		// having no mapping, falls back to English.
		Application.systemLanguage = SystemLanguage.Thai;
		Assert.Equal("TH", UIDropDown.GetNow());
		Application.systemLanguage = SystemLanguage.German;
		Assert.Equal(LanguageDefine.enLanguage_EN, UIDropDown.GetLanguageDefine());
		// A saved code, even the unknown XX, overrides the device language and gives
		// enLanguage_IN.
		PlayerPrefs.SetString(LanguageConfig.LanguageTag, "XX");
		Assert.Equal(LanguageDefine.enLanguage_IN, UIDropDown.GetLanguageDefine());
	}

	[Fact]
	public void PlayerInfoShowsAccountAndFollowsEvents()
	{
		GameObject profile = Node(GameUtility.ProfilePageAssetPath, mUIRoot, false);
		Script<UIProfilePage>(profile, "mNameText", Widget<Text>("Name", profile), "mCoinText", Widget<Text>("Coin", profile), "mHeadImage", Widget<Image>("Head", profile));
		UIPlayerInfo info = PlayerInfo(mUIRoot);
		Host.SetField(info, "CurId", 6);
		Host.RunFrame();
		LoginManager.GetInstance().OnLoginResponse(new SC_LOGIN { cmd = 1 });
		// A login with no account info still shows head sprite 0.
		Assert.Equal("0", mUIRoot.transform.Find("UIPlayerInfo/HeadImage").GetComponent<Image>().sprite.name);
		LoginManager.GetInstance().OnLoginResponse(new SC_LOGIN { cmd = 1, accountInfo = new AccountBaseInfo { name = "alice", coin = 1234567, icon = "2" } });
		Assert.Equal("alice", Shown("UIPlayerInfo/Name"));
		// Chips show the coin divided by 100 with the remainder dropped: 1234567 gives 12,345, and
		// 500 later gives 5.
		Assert.Equal("12,345", Shown("UIPlayerInfo/Chips"));
		Assert.Equal("2", mUIRoot.transform.Find("UIPlayerInfo/HeadImage").GetComponent<Image>().sprite.name);

		LoginManager.GetInstance().OnLoginResponse(new SC_LOGIN { cmd = 1, accountInfo = new AccountBaseInfo { name = "bob", coin = 500, icon = "" } });
		Assert.Equal("bob", Shown("UIPlayerInfo/Name"));
		Assert.Equal("5", Shown("UIPlayerInfo/Chips"));

		mUIRoot.transform.Find("UIPlayerInfo/Head").GetComponent<Button>().onClick.Invoke();
		Assert.True(profile.activeSelf);
		Assert.Equal("bob", Shown(GameUtility.ProfilePageAssetPath + "/Name"));
		// The profile page opened from the head button shows the full coin, 500, not the divided
		// one.
		Assert.Equal("500", Shown(GameUtility.ProfilePageAssetPath + "/Coin"));
		Assert.Contains("click", Host.PlayedSounds);
	}
}
