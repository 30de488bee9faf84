using UnityEngine;
using UnityEngine.UI;

public class UINetworkPage : MonoBehaviour
{
    private float mLastTime;

    // Use this for initialization
    void Start()
    {
        mLastTime = Time.time;
    }

    void OnDisable()
    {
    }
    void OnEnable()
    {
        mLastTime = Time.time;
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Once more than three seconds have passed since the page was last shown, it is hidden through
    /// GameUtility on every frame in which this component still runs.
    /// </summary>
    void Update()
    {
        if (Time.time - mLastTime > 3)
        {
            Debug.LogError("abc");
            UIManager.CloseUI(GameUtility.NetworkPageAssetPath);
        }
    }

    public void Close()
    {
    }

    public UINetworkPage()
    {
    }

}
