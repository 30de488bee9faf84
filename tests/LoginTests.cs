/*
 * Starts GameServer.Main once per test class on a background thread and waits until its configured
 * port accepts TCP connections. Each test then resets Host and builds a fresh LoginScene through
 * the statically imported Build. Tests fill input fields, click buttons and press keys, then check
 * UI text, PlayerPrefs, the current UI name and ClientTcpSocket.SentMessages. Tests that need
 * server replies call Connect first and poll with WaitFor, which pumps frames so replies get
 * handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LoginScene;

public class LoginTests
{
	private readonly LoginScene mScene;

	/// <summary>
	/// Console output goes to a synchronized throwaway writer so the server thread can write from
	/// its own thread. The server address is the first ip_data entry of the built JSON config.
	/// Connects are tried up to 100 times, 50 ms apart. The loop stops at the first success and, if
	/// none succeeds, falls through without throwing.
	/// </summary>
	static LoginTests()
	{
		Console.SetOut(TextWriter.Synchronized(new StringWriter()));
		new Thread(() => GameServer.Main()) { IsBackground = true }.Start();
		IPData server = JsonUtility.FromJson<JsonConfigData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Config/JsonConfigData.json"))).ip_data[0];
		for (int i = 0; i < 100; i++)
		{
			try
			{
				new System.Net.Sockets.TcpClient(server.ip, server.port).Dispose();
				return;
			}
			catch (System.Net.Sockets.SocketException)
			{
				Thread.Sleep(50);
			}
		}
	}

	public LoginTests()
	{
		Host.Reset();
		mScene = Build();
	}

	/// <summary>
	/// Runs a frame and sleeps 20 ms up to 200 times, stopping early once done() holds. The final
	/// assert fails the test on timeout.
	/// </summary>
	private static void WaitFor(Func<bool> done)
	{
		for (int i = 0; i < 200 && !done(); i++)
		{
			Host.RunFrame();
			Thread.Sleep(20);
		}
		Assert.True(done());
	}

	/// <summary>
	/// GameManager.Init starts the connection, and the test only proceeds once the socket reports
	/// Connected.
	/// </summary>
	private void Connect()
	{
		GameManager.GetInstance().Init();
		WaitFor(() => ClientTcpSocket.GetConnectStatus() == enConnectStatus.enConnectStatus_Connected);
	}

	private T Find<T>(string path) where T : Component
	{
		return mScene.Root.transform.Find(path).GetComponent<T>();
	}

	private void Type(string name, string password)
	{
		Find<InputField>("UILoginPage/UserName").text = name;
		Find<InputField>("UILoginPage/Password").text = password;
	}

	[Fact]
	public void StartLogsInAgainstTheServerStandIn()
	{
		Host.Reset();
		// A fresh writer replaces the console, so the checks see only this run's output: the sent
		// login, the cmd 1 reply and the account name and coins with thousands separators.
		StringWriter output = new StringWriter();
		Console.SetOut(TextWriter.Synchronized(output));
		Assert.Equal(0, Program.Main(new[] { "alice", "secret" }));
		Assert.Contains("\"userName\":\"alice\"", output.ToString());
		Assert.Contains("received: {\"cmd\":1", output.ToString());
		Assert.Contains("name: alice", output.ToString());
		Assert.Contains("coins: 1,234,500", output.ToString());
	}

	[Fact]
	public void VersionRegisterButtonAndLogosFollowTheApp()
	{
		Host.RunFrame();
		Assert.Equal("1.0.1", Find<Text>("UILoginPage/Version").text);
		Assert.True(Find<Button>("UILoginPage/Register").gameObject.activeSelf);
		Assert.True(mScene.Root.transform.Find("UILoginPage/NewLogo").gameObject.activeSelf);

		// The live identifier on iPhone with the website-download flag set adds a "p" to the
		// version, hides Register and shows OldLogo. The flag is cleared right after Build so
		// later tests see the default.
		Host.Reset();
		Application.identifier = LoginManager.NORMAL_APP_LIVE_ID;
		Application.platform = RuntimePlatform.IPhonePlayer;
		LoginManager.isDownLoadFromWebSite = true;
		LoginScene scene = Build();
		LoginManager.isDownLoadFromWebSite = false;
		Assert.Equal("1.0.1p", scene.Root.transform.Find("UILoginPage/Version").GetComponent<Text>().text);
		Assert.False(scene.Root.transform.Find("UILoginPage/Register").gameObject.activeSelf);
		Assert.True(scene.Root.transform.Find("UILoginPage/OldLogo").gameObject.activeSelf);
	}

	[Fact]
	public void EmptyPasswordShowsNoticeAndSendsNothing()
	{
		Connect();
		// The name is lowercased on click, the empty password raises the notice and nothing is
		// sent. OK hides the message box.
		Type("Alice", string.Empty);
		Host.RunFrame();
		Find<Button>("UILoginPage/Login").onClick.Invoke();
		Assert.Equal("alice", Find<InputField>("UILoginPage/UserName").text);
		Assert.Equal("Please enter your user name and password.", Find<Text>("UIMessageBoxPage/Content").text);
		Assert.Empty(ClientTcpSocket.SentMessages);
		Find<Button>("UIMessageBoxPage/OK").onClick.Invoke();
		Assert.False(mScene.Root.transform.Find("UIMessageBoxPage").gameObject.activeSelf);
	}

	[Fact]
	public void NotConnectedOpensPageAndStartsConnecting()
	{
		Host.RunFrame();
		// Without a connection, the click opens the not-connected page and starts connecting
		// instead of sending.
		Find<Button>("UILoginPage/Login").onClick.Invoke();
		Assert.Equal(UIManager.ServerNotConnectFormName, UIManager.GetCurrentUI());
		Assert.NotEqual(enConnectStatus.enConnectStatus_NotConnected, ClientTcpSocket.GetConnectStatus());
		Assert.Empty(ClientTcpSocket.SentMessages);
	}

	[Fact]
	public void RememberedLoginIsSavedAndRefilled()
	{
		Connect();
		Host.RunFrame();
		// With Remember on, the password is stored in PlayerPrefs. Logging in again with it off
		// stores an empty string.
		Find<Toggle>("UILoginPage/Remember").isOn = true;
		Type("bob", "pw");
		Find<Button>("UILoginPage/Login").onClick.Invoke();
		Assert.Contains("\"userName\":\"bob\"", ClientTcpSocket.SentMessages[0]);
		WaitFor(() => LoginManager.GetInstance().GetAccountBaseInfo() != null);
		Assert.Equal(1234500, LoginManager.GetInstance().GetAccountBaseInfo().coin);
		Assert.Equal("pw", PlayerPrefs.GetString(BaseUIForm.prefsKey_loginPassword));
		Find<Toggle>("UILoginPage/Remember").isOn = false;
		Find<Button>("UILoginPage/Login").onClick.Invoke();
		Assert.Equal(string.Empty, PlayerPrefs.GetString(BaseUIForm.prefsKey_loginPassword));

		Find<Button>("UILoginPage/Register").onClick.Invoke();
		Assert.Equal(UIManager.RegisterFormName, UIManager.GetCurrentUI());

		// With the name and password saved and Remember on, one frame refills both fields.
		Host.Reset();
		PlayerPrefs.SetString(BaseUIForm.prefsKey_loginUserName, "bob");
		PlayerPrefs.SetString(BaseUIForm.prefsKey_loginPassword, "pw");
		LoginScene scene = Build();
		scene.Root.transform.Find("UILoginPage/Remember").GetComponent<Toggle>().isOn = true;
		Host.RunFrame();
		Assert.Equal("bob", scene.Root.transform.Find("UILoginPage/UserName").GetComponent<InputField>().text);
		Assert.Equal("pw", scene.Root.transform.Find("UILoginPage/Password").GetComponent<InputField>().text);
	}

	[Fact]
	public void LanguagePickSavesRefreshesAndLogsInAgain()
	{
		// Widget and Node come from LoginScene. The label is bound to KEY_LOGIN so the language
		// switch can relocalize it, and event 5 is counted through a once-only listener.
		UGUILocText label = Widget<Text>("Label", mScene.Root).gameObject.AddComponent<UGUILocText>();
		label.locType = TEXT.KEY_LOGIN;
		int fired = 0;
		GlobalEventNotify.GetInstance().addOnceEventListener(5, delegate { fired++; });
		Host.RunFrame();
		// The first login sends one message, and picking language 1 saves "TH", fires event 5
		// once, relocalizes the label and sends a second login.
		LoginManager.GetInstance().OnLoginClick("carol", "pw", false);
		Find<Button>("UILoginPage/LanguageDropDown/DropDownBtn").onClick.Invoke();
		Transform list = mScene.Root.transform.Find("UILoginPage/LanguageDropDown/ListView");
		Assert.Equal(3, list.childCount);
		Assert.Equal("English", list.Find("0/Item_Text").GetComponent<Text>().text);
		list.Find("1").GetComponent<Button>().onClick.Invoke();
		Assert.Equal("TH", PlayerPrefs.GetString(BaseUIForm.prefsKey_Language, string.Empty));
		Assert.Equal(1, fired);
		Assert.Equal("เข้าสู่ระบบ", Find<Text>("Label").text);
		Assert.Equal(2, ClientTcpSocket.SentMessages.Count);
	}

	[Fact]
	public void EscapeAsksToQuit()
	{
		Host.RunFrame();
		// The first Escape asks and Cancel closes the box without quitting. The second Escape
		// followed by OK quits.
		Host.PressKey(KeyCode.Escape);
		Host.RunFrame();
		Assert.Equal("Do you want to quit the game?", Find<Text>("UIMessageBoxPage/Content").text);
		Find<Button>("UIMessageBoxPage/Cancel").onClick.Invoke();
		Assert.False(mScene.Root.transform.Find("UIMessageBoxPage").gameObject.activeSelf);
		Assert.False(Host.QuitCalled);
		Host.PressKey(KeyCode.Escape);
		Host.RunFrame();
		Find<Button>("UIMessageBoxPage/OK").onClick.Invoke();
		Assert.True(Host.QuitCalled);
	}

	[Fact]
	public void KickedOutReasonShowsOnceAtStart()
	{
		Host.Reset();
		// The reason shows on the first frame and is then cleared, so a later scene does not show
		// it again.
		LoginManager.GetInstance().mBackLoginReason = "Logged in elsewhere";
		LoginScene scene = Build();
		Host.RunFrame();
		Assert.Equal("Logged in elsewhere", scene.Root.transform.Find("UIMessageBoxPage/Content").GetComponent<Text>().text);
		Assert.Equal(string.Empty, LoginManager.GetInstance().mBackLoginReason);
	}

	[Fact]
	public void DirectLoginWaitsThenSends()
	{
		Host.RunFrame();
		// The wait form is current right after the call. One frame later it is gone and the login
		// has been sent with direct set to true.
		mScene.LoginPage.OpenDirectLogin("dave", "pw");
		Assert.Equal(UIManager.LoginWaitFormName, UIManager.GetCurrentUI());
		Host.RunFrame();
		Assert.NotEqual(UIManager.LoginWaitFormName, UIManager.GetCurrentUI());
		Assert.Contains("\"direct\":true", ClientTcpSocket.SentMessages[0]);
	}

	[Fact]
	public void RoomPageShowsRowsAndEachClickJoinsOnce()
	{
		Connect();
		GameObject page = Node("Rooms", mScene.Root);
		UIRoom25PageItem[] items = new UIRoom25PageItem[3];
		for (int i = 0; i < items.Length; i++)
		{
			GameObject row = Node("Room" + i, page);
			GameObject join = Widget<Button>("Join", row).gameObject;
			Node("Image", join, false);
			// Script adds the component and sets the named private fields from the pairs that
			// follow.
			items[i] = Script<UIRoom25PageItem>(row, "mNoText", Widget<Text>("No", row), "mNameText", Widget<Text>("Name", row),
				"mJoinButton", join.GetComponent<Button>(), "mViewButton", Widget<Button>("View", row));
		}
		UIRoom25Page rooms = Script<UIRoom25Page>(page, "mItems", items);
		// The second SetRoomList replaces the first. The empty room 11 shows no name, an enabled
		// Join and a hidden View. Room 12 gets a disabled Join with its Image shown, and the third
		// row is hidden.
		rooms.SetRoomList(4, new List<UIRoom25Page.SLobbyRoomInfo> { new UIRoom25Page.SLobbyRoomInfo { RoomId = 11, isEmpty = true } });
		rooms.SetRoomList(4, new List<UIRoom25Page.SLobbyRoomInfo> { new UIRoom25Page.SLobbyRoomInfo { RoomId = 11, isEmpty = true },
			new UIRoom25Page.SLobbyRoomInfo { RoomId = 12, isEmpty = false, RoomName = "High" } });
		Assert.Equal(new[] { "11", "", "12", "High" }, new[] { Find<Text>("Rooms/Room0/No").text, Find<Text>("Rooms/Room0/Name").text, Find<Text>("Rooms/Room1/No").text, Find<Text>("Rooms/Room1/Name").text });
		Assert.True(Find<Button>("Rooms/Room0/Join").enabled && !Find<Button>("Rooms/Room0/View").gameObject.activeSelf);
		Assert.True(!Find<Button>("Rooms/Room1/Join").enabled && mScene.Root.transform.Find("Rooms/Room1/Join/Image").gameObject.activeSelf);
		Assert.False(mScene.Root.transform.Find("Rooms/Room2").gameObject.activeSelf);

		// Join on an empty room and View on an occupied one each send one join, with gameid and
		// roomId as strings. The server's reply carries fixRoomPrivate JSON whose minGold is 1000.
		Find<Button>("Rooms/Room0/Join").onClick.Invoke();
		Find<Button>("Rooms/Room1/View").onClick.Invoke();
		Assert.Equal(2, ClientTcpSocket.SentMessages.Count);
		Assert.Contains("\"gameid\":\"4\",\"roomId\":\"11\"", ClientTcpSocket.SentMessages[0]);
		Assert.Contains("\"gameid\":\"4\",\"roomId\":\"12\"", ClientTcpSocket.SentMessages[1]);
		WaitFor(() => LobbyManager.GetInstance().GetRoomEnterInfo() != null);
		Assert.Equal(1000, JsonUtility.FromJson<FixRoomTexasInfo>(LobbyManager.GetInstance().GetRoomEnterInfo().roomInfo.fixRoomPrivate).minGold);
	}
}
