/*
 * A singleton that starts the server connection and sends the login request as JSON. It keeps the
 * last request so OnReloginClick can resend it. On a login reply it stores the account info and
 * fires the user-info and money events with it.
 */
using ClientProto;
using UnityEngine;

public class LoginManager : LMMonoSingleton<LoginManager>
{
	public const string NORMAL_APP_LIVE_ID = "com.example.client";
	public static string version = "1";
	public static bool isDownLoadFromWebSite;
	public static bool IsSkin11;
	public static bool IsSkin12;
	public string mBackLoginReason;
	public AccountBaseInfo mAccountBaseInfo;
	private CS_LOGIN mLoginMsg;

	public void Init()
	{
		ClientTcpSocket.GoToConnectServer();
	}

	public bool IsNewRasskin()
	{
		return false;
	}

	public void OnLoginClick(string userName, string password, bool direct)
	{
		mLoginMsg = new CS_LOGIN { userName = userName, password = password, direct = direct };
		OnReloginClick();
	}

	public void OnReloginClick()
	{
		// Before any OnLoginClick no request is stored, so a relogin sends nothing.
		if (mLoginMsg != null)
		{
			ClientTcpSocket.SendMsgToServerRoom(JsonUtility.ToJson(mLoginMsg), false);
		}
	}

	public void OnLoginResponse(SC_LOGIN msg)
	{
		mAccountBaseInfo = msg.accountInfo;
		GlobalEventNotify.GetInstance().Fire((int)UIEventType.GetUserinfo_Success, mAccountBaseInfo);
		GlobalEventNotify.GetInstance().Fire((int)UIEventType.MONEYUPDATE, mAccountBaseInfo);
	}

	public AccountBaseInfo GetAccountBaseInfo()
	{
		return mAccountBaseInfo;
	}
}
