/*
 * Drives the login from start to end without a player. It builds the scene, loads the config,
 * initialises the game manager, waits for the socket, and fills in and clicks the login form. It
 * then prints the resulting page, message, name and coins. The exit code is 0 only when account
 * info arrived.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The host's part: loads the login scene, starts the client against the server stand-in, types the login and prints what the page shows.
public static class Program
{
	public static int Main(string[] args)
	{
		LoginScene scene = LoginScene.Build();
		GameManager.GetInstance().GetJsonConfigData();
		GameManager.GetInstance().Init();
		// At most 250 passes of one frame plus a 20 ms sleep, about five seconds; if the socket is
		// still not connected, the login is attempted anyway.
		for (int i = 0; i < 250 && ClientTcpSocket.GetConnectStatus() != enConnectStatus.enConnectStatus_Connected; i++)
		{
			Host.RunFrame();
			System.Threading.Thread.Sleep(20);
		}
		Console.WriteLine("connection: " + ClientTcpSocket.GetConnectStatus());
		scene.LoginPage.transform.Find("UserName").GetComponent<InputField>().text = args.Length > 0 ? args[0] : string.Empty;
		scene.LoginPage.transform.Find("Password").GetComponent<InputField>().text = args.Length > 1 ? args[1] : string.Empty;
		scene.LoginPage.transform.Find("Login").GetComponent<Button>().onClick.Invoke();
		// Stops as soon as account info arrives or any page becomes current, such as the message
		// box.
		for (int i = 0; i < 250 && LoginManager.GetInstance().GetAccountBaseInfo() == null && UIManager.GetCurrentUI() == string.Empty; i++)
		{
			Host.RunFrame();
			System.Threading.Thread.Sleep(20);
		}
		UIPlayerInfo playerInfo = LoginScene.PlayerInfo(scene.Root);
		Host.RunFrame();
		Console.WriteLine("current page: " + UIManager.GetCurrentUI());
		if (UIManager.GetCurrentUI() == UIManager.GetMessageBoxFormName())
		{
			Console.WriteLine("message: " + scene.Root.transform.Find(UIManager.GetMessageBoxFormName() + "/Content").GetComponent<Text>().text);
		}
		Console.WriteLine("name: " + playerInfo.transform.Find("Name").GetComponent<Text>().text);
		Console.WriteLine("coins: " + playerInfo.transform.Find("Chips").GetComponent<Text>().text);
		return LoginManager.GetInstance().GetAccountBaseInfo() == null ? 1 : 0;
	}
}
