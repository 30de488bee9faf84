/*
 * Builds in code the login UI tree the engine would otherwise load: a UIRoot object holding hidden
 * message-box, not-connected, wait and register pages, and an active login page. Node makes named
 * children, and Widget adds one component on a new child. Script attaches a page script while its
 * object is inactive, filling its serialized fields by name before it wakes. Build wires all of
 * this and keeps the login page, while PlayerInfo is built separately once the login has been
 * tried.
 */
using UnityEngine;
using UnityEngine.UI;

// The login scene as the engine would load it: the pages under UIRoot, the login page with their serialized fields wired.
public class LoginScene
{
	public GameObject Root;
	public UILoginPage LoginPage;

	public static GameObject Node(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the scene root.
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	public static T Widget<T>(string name, GameObject parent) where T : Component
	{
		return Node(name, parent).AddComponent<T>();
	}

	public static T Script<T>(GameObject go, params object[] fields) where T : Component
	{
		bool active = go.activeSelf;
		// Deactivating first defers the new component's Awake and OnEnable until the object is
		// active again, so they see the fields set below; a page that was inactive stays asleep
		// until it is later shown.
		go.SetActive(false);
		T script = go.AddComponent<T>();
		// fields alternates name and value; an odd count makes fields[i + 1] throw
		// IndexOutOfRangeException.
		for (int i = 0; i < fields.Length; i += 2)
		{
			Host.SetField(script, (string)fields[i], fields[i + 1]);
		}
		go.SetActive(active);
		return script;
	}

	public static UIMessageBoxPage MessageBox(GameObject uiRoot)
	{
		GameObject page = Node(UIManager.GetMessageBoxFormName(), uiRoot, false);
		return Script<UIMessageBoxPage>(page, "mTitleText", Widget<Text>("Title", page), "mContentText", Widget<Text>("Content", page),
			"mOKButton", Widget<Button>("OK", page), "mCancelButton", Widget<Button>("Cancel", page));
	}

	public static UIDropDown DropDown(GameObject parent)
	{
		GameObject go = Node("LanguageDropDown", parent);
		// Item starts inactive with its own button, text and checkmark, and is passed in as
		// mItemPrefab.
		GameObject item = Node("Item", go, false);
		item.AddComponent<Button>();
		Widget<Text>("Item_Text", item);
		Widget<Image>("Item_Checkmark", item);
		return Script<UIDropDown>(go, "mDropDownBtn", Widget<Button>("DropDownBtn", go), "mDropDownImgBtn", Widget<Button>("DropDownImgBtn", go),
			"mListViewGo", Node("ListView", go, false), "mItemPrefab", item, "mCurText", Widget<Text>("CurText", go), "hideImageBtn", Widget<Button>("HideBtn", go));
	}

	public static LoginScene Build()
	{
		LoginScene scene = new LoginScene();
		scene.Root = Node("UIRoot", null);
		MessageBox(scene.Root);
		Node(UIManager.ServerNotConnectFormName, scene.Root, false);
		Node(UIManager.LoginWaitFormName, scene.Root, false);
		GameObject register = Node(UIManager.RegisterFormName, scene.Root, false);
		Script<UIRegisterPage>(register, "mBackButton", Widget<Button>("Back", register));
		GameObject login = Node("UILoginPage", scene.Root);
		scene.LoginPage = Script<UILoginPage>(login, "mUserNameInputField", Widget<InputField>("UserName", login), "mPasswordInputField", Widget<InputField>("Password", login),
			"mRemembermeToggle", Widget<Toggle>("Remember", login), "mRegisterButton", Widget<Button>("Register", login), "mLoginButton", Widget<Button>("Login", login),
			"mSettingDropdown", DropDown(login), "mVersionText", Widget<Text>("Version", login), "mLANVEDORLogoImg", Node("NewLogo", login), "mOldLogoImg", Node("OldLogo", login));
		return scene;
	}

	public static UIPlayerInfo PlayerInfo(GameObject uiRoot)
	{
		GameObject info = Node("UIPlayerInfo", uiRoot);
		return Script<UIPlayerInfo>(info, "mHeadButton", Widget<Button>("Head", info), "mHeadImage", Widget<Image>("HeadImage", info),
			"mNameText", Widget<Text>("Name", info), "mChipsText", Widget<Text>("Chips", info));
	}
}
