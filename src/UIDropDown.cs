/*
 * Implements a dropdown menu whose options are kept as strings in valueLists, with the label text
 * mCurText serving as the current selection. Each of the three buttons toggles the list: opening
 * creates one item per value, stacked downward, and closing destroys those items and hides the
 * list. Clicking an item copies its text to the label, fires onValueChange, closes the list and
 * then reports the item's index through onItemEvent. Static helpers resolve a language code from
 * PlayerPrefs, falling back to the system language, and map it to LanguageDefine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 下拉菜单组件
/// </summary>
public class UIDropDown : MonoBehaviour
{
	// 组件项高度
	private const int mItemHeight = 32;
	// List View没有Item的时候的长度设置高度
	private const int mListViewEmptyHeight = 8;
	// 下拉按钮
	[SerializeField]
	private Button mDropDownBtn;
	[SerializeField]
	private Button mDropDownImgBtn;
	// ListView的Game Object
	[SerializeField]
	private GameObject mListViewGo;
	[SerializeField]
	private GameObject mItemPrefab;
	[SerializeField]
	// 显示Value的Text
	public Text mCurText;
	[SerializeField]
	// 用于隐藏的Button
	private Button hideImageBtn;
	[SerializeField]
	// 值列表
	private List<String> valueLists;

	// 下拉表单值修改的事件
	public delegate void OnValueChange(string value);

	/// <summary>
	/// Called from OnSelectValue with the chosen text before the list closes; with no subscriber
	/// the call is skipped.
	/// </summary>
	public OnValueChange onValueChange;

	// 下拉表单选中某一项
	public delegate void OnItemEvent(int index);

	/// <summary>
	/// Receives the index of the first entry equal to the chosen text, so with duplicate strings
	/// the earlier index is reported.
	/// </summary>
	public OnItemEvent onItemEvent;

    /// <summary>
    /// 外部增加列表项(设置)
    /// 在一开始的地方调用
    /// </summary>
    /// <param name="value"></param>
	public void AddToDropList(string value)
	{
		if (valueLists == null)
		{
			valueLists = new List<string>();
		}

		if (valueLists != null)
		{
			valueLists.Add(value);
		}
		// The first value added while the label is empty becomes the shown selection: adding "A"
		// then "B" to an empty label shows "A".
		if (mCurText.text == string.Empty)
		{
			mCurText.text = value;
		}
    }

    /// <summary>
    /// 外部增加列表项(设置)
    /// </summary>
    /// <param name="value"></param>
	public void AddValue(string value)
	{
		if (valueLists == null)
		{
			valueLists = new List<string>();
		}

		if (valueLists != null)
		{
			valueLists.Add(value);
		}
		if (mCurText.text == string.Empty)
		{
			mCurText.text = value;
		}
	}

    /// <summary>
    /// 挂载时执行(槽)
    /// </summary>
    private void OnEnable()
	{
		mDropDownBtn.onClick.AddListener(ShowBtnOnClick);
		mDropDownImgBtn.onClick.AddListener(ShowBtnOnClick);
		hideImageBtn.onClick.AddListener(ShowBtnOnClick);
		// The overlay button stays hidden until CreateListView shows it, and CloseListView hides
		// it again; clicking it closes the open list through ShowBtnOnClick.
		hideImageBtn.gameObject.SetActive(false);
	}

    /// <summary>
    /// 销毁时执行(槽)
    /// </summary>
    private void OnDestroy()
	{
		// Drops the serialized references once the component is destroyed.
		mDropDownBtn = null;
		mDropDownImgBtn = null;
		mListViewGo = null;
		mItemPrefab = null;
		mCurText = null;
		hideImageBtn = null;
	}

    /// <summary>
    /// 核心的响应按钮显示
    /// 在List View打开/关闭
    /// </summary>
    private void ShowBtnOnClick()
	{
		// Whether the list view is active is the only open/closed state, so any of the three
		// buttons flips it.
		if (mListViewGo.activeSelf)
		{
            this.CloseListView();
		}
		else
		{
            this.CreateListView();
		}
    }

    /// <summary>
    /// 清空菜单
    /// </summary>
    public void ClearValueLists()
    {
        if(valueLists == null) {
            valueLists = new List<string>();
        }
        valueLists.Clear();
        // Clearing the label as well lets the next added value become the shown selection again.
        mCurText.text = string.Empty;
    }

    private void Awake()
    {
    }

    /// <summary>
    /// 清空菜单
    /// </summary>
    public void ResetValueList()
    {
        if (valueLists == null)
        {
            valueLists = new List<string>();
        }
        valueLists.Clear();
        mCurText.text = string.Empty;
	}

	/// <summary>
	/// DropDown个体创建
	/// </summary>
	/// <param name="trans"></param>
	/// <param name="index"></param>
	private void OnCreateDropDown(Transform trans, int index)
	{
		Image childImg = trans.Find("Item_Checkmark").GetComponent<Image>();

		trans.GetComponentInChildren<Text>().text = this.valueLists[index];
		// Selection is tracked by text, so every item whose text equals the label gets a
		// checkmark.
		if (this.valueLists[index] == mCurText.text)
		{
			childImg.enabled = true;
		}
		else
		{
			childImg.enabled = false;
		}
		// The closure captures this item's transform, so a click reports the item that was
		// clicked.
		trans.GetComponent<Button>().onClick.AddListener(delegate {
			OnSelectValue(trans.gameObject);
		});
		// The item is named after its index, for example "2".
		trans.name = index + string.Empty;
		trans.gameObject.SetActive(true);
	}

	/// <summary>
	/// 获取当前语言
	/// </summary>
	public static string GetLanguageSelect()
	{
		string now = PlayerPrefs.GetString(LanguageConfig.LanguageTag, string.Empty);
		// A stored preference wins; otherwise Indonesian maps to "IN", Thai to "TH" and any other
		// system language to "EN".
		if (string.IsNullOrEmpty(now))
		{
			if (Application.systemLanguage == SystemLanguage.Indonesian)
			{
				now = "IN";
			}
			else if (Application.systemLanguage == SystemLanguage.Thai)
			{
				now = "TH";
			}
			else
			{
				now = "EN";
			}
		}
		return now;
	}

	/// <summary>
	/// 创建列表
	/// </summary>
	private void CreateListView()
	{
        hideImageBtn.gameObject.SetActive(true);
        // With no values the list view gets a small fixed height of 8 instead of collapsing to
        // zero.
        if (valueLists.Count == 0)
		{
            mListViewGo.GetComponent<RectTransform>().sizeDelta = new Vector2(mListViewGo.GetComponent<RectTransform>().sizeDelta.x, mListViewEmptyHeight);
		}
		else
		{
			// Item i is placed 32 units below the previous one, and the list height becomes 32
			// times the count; for example, item 2 sits at y = -64 and three items give a height
			// of 96.
			for (int i = 0; i < this.valueLists.Count; i++)
			{
				// 生成每个DropDown个体，并接入List View
				Transform trans = Instantiate(mItemPrefab, mListViewGo.transform).transform;
				// 生成的应有的 Local Position位置
				trans.localPosition = new Vector3(0, mItemHeight * i * -1, 0);
				// 初始化
				this.OnCreateDropDown(trans, i);
			}
			// 修改掉List View的全局长度，为了自适应
			mListViewGo.GetComponent<RectTransform>().sizeDelta = new Vector2(mListViewGo.GetComponent<RectTransform>().sizeDelta.x, mItemHeight * this.valueLists.Count);
		}
		// The list is activated only after its items are built and sized.
		mListViewGo.SetActive(true);
    }

	/// <summary>
	/// 获取当前语言
	/// </summary>
	public static string GetNow()
	{
		string now = PlayerPrefs.GetString(LanguageConfig.LanguageTag, string.Empty);
		if (string.IsNullOrEmpty(now))
		{
			if (Application.systemLanguage == SystemLanguage.Indonesian)
			{
				now = "IN";
			}
			else if (Application.systemLanguage == SystemLanguage.Thai)
			{
				now = "TH";
			}
			else
			{
				now = "EN";
			}
		}
		return now;
	}

	/// <summary>
	/// 挂载在DropDownItem上的方法
	/// 用于将信息传给下拉菜单
	/// </summary>
	/// <param name="item"></param>
	private void OnSelectValue(GameObject item)
	{
		// The label is taken from the clicked item's "Item_Text" child, which OnCreateDropDown
		// filled from valueLists.
		mCurText.text = item.transform.Find("Item_Text").GetComponent<Text>().text;
		if (this.onValueChange != null)
		{
			this.onValueChange(mCurText.text);
		}
		// The list closes before the index lookup, which reads only mCurText and valueLists, not
		// the destroyed item.
		this.CloseListView();
		if (this.onItemEvent != null)
		{
			for (int i = 0; i < valueLists.Count; i++)
			{
				if (mCurText.text == valueLists[i])
				{
					this.onItemEvent(i);
					return;
				}
			}
        }
    }

	public static LanguageDefine GetLanguageDefine()
	{
		string now = GetNow();
		// Any unrecognised stored code keeps the default enLanguage_IN; for example, a stored "FR"
		// yields IN, while an empty preference resolves to "EN" and gives EN.
		LanguageDefine defined = LanguageDefine.enLanguage_IN;
		switch (now)
		{
			case "EN":
				defined = LanguageDefine.enLanguage_EN;
				break;

			case "TH":
				defined = LanguageDefine.enLanguage_TH;
				break;

			case "IN":
				defined = LanguageDefine.enLanguage_IN;
				break;

			default:
				break;
		}
		return defined;
	}

	/// <summary>
	/// Resolves the language exactly as GetLanguageDefine does.
	/// </summary>
	public static LanguageDefine GetLanguage()
	{
		string now = GetNow();
		LanguageDefine defined = LanguageDefine.enLanguage_IN;
		switch (now)
		{
			case "EN":
				defined = LanguageDefine.enLanguage_EN;
				break;

			case "TH":
				defined = LanguageDefine.enLanguage_TH;
				break;

			case "IN":
				defined = LanguageDefine.enLanguage_IN;
				break;

			default:
				break;
		}
		return defined;
	}

	private void CloseListView()
	{
		// Hides the overlay and destroys every item under the list view, so the next open rebuilds
		// them from valueLists.
		hideImageBtn.gameObject.SetActive(false);
		// 先从头到尾删除里面有的每个项的事件和自身
		for (int i = 0; i < mListViewGo.transform.childCount; i++)
		{
			mListViewGo.transform.GetChild(i).GetComponent<Button>().onClick.RemoveListener(delegate { OnSelectValue(mListViewGo.transform.GetChild(i).gameObject); });
			Destroy(mListViewGo.transform.GetChild(i).gameObject);
		}
		mListViewGo.SetActive(false);
	}

	private void OnDisable()
	{
		// Removes the listeners added in OnEnable so that enabling the component again does not
		// register ShowBtnOnClick twice.
		mDropDownBtn.onClick.RemoveListener(ShowBtnOnClick);
		mDropDownImgBtn.onClick.RemoveListener(ShowBtnOnClick);
		hideImageBtn.onClick.RemoveListener(ShowBtnOnClick);
	}
}
