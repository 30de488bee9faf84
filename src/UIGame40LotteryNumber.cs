/*
 * Shows a paged list of winning lottery numbers, five rows per page, on two parallel sets of
 * controls: the unsuffixed ones and the S-suffixed ones, both always updated together. GetData
 * sends a query to the server and registers a one-time listener for event 43. EventCallback stores
 * the reply, reverses it into dataReverse, computes the page count and draws page one through
 * ShowData. The previous and next buttons move curTable within 1..allTable and redraw. After
 * GetCountry fills both dropdowns and the key list, Update watches the active dropdown and sends a
 * new query when the selected country changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame40LotteryNumber : MonoBehaviour
{
    [SerializeField]
    private Button nextBtn;
    [SerializeField]
    private Button lastBtn;
    [SerializeField]
    private Button cloaseBtn;
    [SerializeField]
    private Text tableTxt;
    [SerializeField]
    private GameObject[] obj;
    [SerializeField]
    private Dropdown dropdown;
    [SerializeField]
    private Button nextBtnS;
    [SerializeField]
    private Button lastBtnS;
    [SerializeField]
    private Button cloaseBtnS;
    [SerializeField]
    private Text tableTxtS;
    [SerializeField]
    private GameObject[] objS;
    [SerializeField]
    private Dropdown dropdownS;
    /// <summary>
    /// Last nonempty server reply; ShowData uses its length for the row count but reads the entries
    /// from dataReverse.
    /// </summary>
    private ClientProto.SC_WIN_NUMBER_LOTTERY his = new ClientProto.SC_WIN_NUMBER_LOTTERY();
    /// <summary>
    /// Page numbers are 1-based; allTable is recomputed only when a nonempty reply arrives.
    /// </summary>
    private int curTable = 1;
    private int allTable = 1;
    /// <summary>
    /// Maps a dropdown index to a country key: position i holds the key of option i, because both
    /// lists are filled from the same dictionary.
    /// </summary>
    private List<int> cnType = new List<int>();

    /// <summary>
    /// Reply entries in reverse order, so the server's last entry is shown first on page one.
    /// </summary>
    private List<ClientProto.winNumber_Lottery> dataReverse = new List<ClientProto.winNumber_Lottery>();
    /// <summary>
    /// Country key used by GetData when it is called without state set to true.
    /// </summary>
    private int curCountr;
    private bool sendGameInfo;

    private void Start()
    {
        // SetData indexes objS with the indices of obj, so objS must be at least as long as obj.
        SetData(false);
    }


    private void LasterCallback()
    {
        // On page 1 the press does not change the page; it only rewrites the labels and redraws.
        if (curTable > 1)
        {
            curTable--;
        }
        tableTxt.text = curTable + "/" + allTable;
        tableTxtS.text = curTable + "/" + allTable;
        ShowData();
    }


    private void NextCallback()
    {
        if (curTable < allTable)
        {
            curTable++;
        }
        tableTxt.text = curTable + "/" + allTable;
        tableTxtS.text = curTable + "/" + allTable;
        ShowData();
    }


    private void OnDestroy()
    {
        // Removing the listener keeps a reply that is still pending from calling into a destroyed
        // object.
        LMMonoSingleton<GlobalEventNotify>.GetInstance().removeEventListener(43, EventCallback);
    }


    private void OnEnable()
    {
        // Listeners added here are removed in OnDisable, so enabling the object again does not
        // register duplicate handlers.
        cloaseBtn.onClick.AddListener(ColseBtnCallback);
        nextBtn.onClick.AddListener(NextCallback);
        lastBtn.onClick.AddListener(LasterCallback);

        cloaseBtnS.onClick.AddListener(ColseBtnCallback);
        nextBtnS.onClick.AddListener(NextCallback);
        lastBtnS.onClick.AddListener(LasterCallback);
    }


    private void SetData(bool state)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].gameObject.SetActive(state);
            objS[i].gameObject.SetActive(state);
        }
    }

    /// <summary>
    /// When state is true, the given countryType is queried and both dropdowns are hidden.
    /// Otherwise curCountr is queried. The labels and rows are reset before the reply arrives.
    /// </summary>
    public void GetData(int countryType = 0, bool state = false)
    {
        Debug.Log("查询中奖号码 信息");
        tableTxt.text = "1/1";
        tableTxtS.text = "1/1";
        SetData(false);
        UIManager.OpenUI(LotteryFormNames.LotteryNumberFormName, false);
        ClientProto.CS_WIN_NUMBER_LOTTERY request = new ClientProto.CS_WIN_NUMBER_LOTTERY();
        request.cmd = 107;
        if (state == true)
        {
            dropdown.gameObject.SetActive(false);
            dropdownS.gameObject.SetActive(false);
            request.countryType = countryType;
        }
        else
        {
            request.countryType = curCountr;
        }
        var msg = JsonUtility.ToJson(request);
        ClientTcpSocket.SendMsgToServerRoom(msg, false);
        // Removing before adding leaves a single pending listener when GetData runs again before a
        // reply arrives.
        LMMonoSingleton<GlobalEventNotify>.GetInstance().removeEventListener(43, EventCallback);
        LMMonoSingleton<GlobalEventNotify>.GetInstance().addOnceEventListener(43, EventCallback);
    }


    /// <summary>
    /// A null argument changes nothing. A nonempty dictionary is required, because this.cnType[0]
    /// is read at the end.
    /// </summary>
    public void GetCountry(Dictionary<int, string> cnType = null)
    {
        if (cnType != null)
        {
            List<string> list = new List<string>();
            foreach (string countryName in cnType.Values)
            {
                list.Add(countryName);
            }

            this.cnType.Clear();
            foreach (int i in cnType.Keys)
            {
                this.cnType.Add(i);
            }

            dropdown.ClearOptions();
            dropdown.AddOptions(list);
            dropdownS.ClearOptions();
            dropdownS.AddOptions(list);
            curCountr = this.cnType[0];
        }
    }



    private void ShowData()
    {
        int rowCount = 0;
        // With 12 entries, pages 1 and 2 have 5 rows each (5 and 10 are both at most 12). On page
        // 3, 15 exceeds 12, so 12 % 5 = 2 rows are shown.
        if (curTable * 5 <= his.lists.Length)
        {
            rowCount = 5;
        }
        else
        {
            rowCount = his.lists.Length % 5;
        }

        for (int i = 0; i < 5; i++)
        {
            if (i >= rowCount)
            {
                obj[i].SetActive(false);
                objS[i].SetActive(false);
            }
            else
            {
                obj[i].SetActive(true);
                // Entry index is (curTable-1)*5+i; for page 3, row 1 this is dataReverse[11].
                obj[i].GetComponent<NumberItem>().SetData(dataReverse[(curTable - 1) * 5 + i]);
                objS[i].SetActive(true);
                objS[i].GetComponent<NumberItem>().SetData(dataReverse[(curTable - 1) * 5 + i]);
            }
        }
    }


    private void ColseBtnCallback()
    {
        UIManager.CloseUI(LotteryFormNames.LotteryNumberFormName);
    }


    private void EventCallback(int type, object body)
    {
        // An empty reply is ignored, so the previous data and page stay on screen.
        if( ((ClientProto.SC_WIN_NUMBER_LOTTERY)body).lists.Length ==0)
        {
            return;
        }
        his = (ClientProto.SC_WIN_NUMBER_LOTTERY)body;
        dataReverse.Clear();
        for (int i = his.lists.Length - 1; i >= 0; i--)
        {
            dataReverse.Add(his.lists[i]);
        }
        // Rounds length/5 up; 12 entries give 3 pages.
        allTable = (int)Math.Ceiling((his.lists.Length / 5f));
        curTable = 1;
        tableTxt.text = "1/" + allTable;
        tableTxtS.text = "1/" + allTable;
        ShowData();
    }

    private void Update()
    {
        if (cnType.Count > 0)
        {
            // A stored value of 1 reads the first dropdown; any other value reads the S dropdown.
            // A change calls GetData with its defaults, which queries the new curCountr.
            if (PlayerPrefs.GetInt("Screen")==1)
            {
                if (curCountr != cnType[dropdown.value])
                {
                    curCountr = cnType[dropdown.value];
                    GetData();
                }
            }
            else
            {
                if (curCountr != cnType[dropdownS.value])
                {
                    curCountr = cnType[dropdownS.value];
                    GetData();
                }
            }
        
        }
    }


    private void OnDisable()
    {
        cloaseBtn.onClick.RemoveListener(ColseBtnCallback);
        nextBtn.onClick.RemoveListener(NextCallback);
        lastBtn.onClick.RemoveListener(LasterCallback);

        cloaseBtnS.onClick.RemoveListener(ColseBtnCallback);
        nextBtnS.onClick.RemoveListener(NextCallback);
        lastBtnS.onClick.RemoveListener(LasterCallback);


    }
}
