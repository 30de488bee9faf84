using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UINetPing : MonoBehaviour {

    [SerializeField] private Sprite[] mSpriteArray;

    [SerializeField] private Image mNetImage;

    private bool mIsPing = true;

    private int mCurFlashingRate = 1;

    public string mCurIp = string.Empty;

    private Ping mPing;

    public int mCurPing = 0;

    private int mLevel1 = 110;
    private int mLevel2 = 220;
    private int mLevel3 = 330;
    private int mLevel4 = 460;

    public UINetPing()
    {
    }

    /// <summary>
    /// Polls every mCurFlashingRate seconds while mIsPing is true; once a ping is done its time is
    /// applied and a new ping is sent.
    /// </summary>
    IEnumerator _PingCoroutine()
    {
        while (mIsPing)
        {
            yield return new WaitForSeconds(mCurFlashingRate);

            if (mPing.isDone)
            {
                mCurPing = mPing.time;
                DoWithNetInfo(mPing.time);
                mPing = new Ping(mCurIp);
            }
        }
    }


    void OnDestroy()
    {
        mSpriteArray = null;
        mNetImage = null;
    }

    /// <param name="pingTime">Round-trip time in ms.</param>
    public void DoWithNetInfo(int pingTime)
    {
        // Part One
        int mCurLevel = GetCurLevel(pingTime);

        // Part Two
        mNetImage.sprite = mSpriteArray[mCurLevel];
    }

    /// <summary>
    /// level To Sprite Index
    /// </summary>
    int GetCurLevel(int pingTime)
    {
        // Maps round-trip milliseconds to a sprite index: 110 or less gives 4, 111 to 220 gives 3,
        // 221 to 330 gives 2, anything higher gives 1. mLevel4 is not read here, and index 0 is
        // never chosen.
        if (pingTime <= mLevel1)
        {
            return 4;
        }
        else if (pingTime <= mLevel2 && pingTime > mLevel1)
        {
            return 3;
        }
        else if (pingTime <= mLevel3 && pingTime > mLevel2)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Starts pinging only when the config has at least one IP entry; only the first entry is used.
    /// Each enable starts the coroutine that OnDisable stopped.
    /// </summary>
    void OnEnable()
    {
        JsonConfigData jcd = LMMonoSingleton<GameManager>.GetInstance().GetJsonConfigData();
        if (jcd != null)
        {
            List<IPData> mIpList = jcd.ip_data;
            if (mIpList != null && mIpList.Count > 0)
            {
                IPData DataIp = mIpList[0];
                mCurIp = DataIp.ip;
                mPing = new Ping(DataIp.ip);
                StartCoroutine(_PingCoroutine());
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
    }
}
