/*
 * Fills the detail panel for one winning-number entry on two mirrored sets of controls. SetData
 * writes the title, fills slot 1 according to two special flags, and switches slots 2 to 12 on or
 * off from the per-type flags. It then passes the number and the slot index to each NumberDataItem
 * from index 2 onward. Both close buttons play the click sound and close the form. Their listeners
 * are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIGame40LotteryNumberData : MonoBehaviour
{

    /// <summary>
    /// Slot 0 is never touched. Slot 1 holds the special layout. Slots 2 to 12 each match one flag,
    /// so obj and objS need at least 13 elements.
    /// </summary>
    [SerializeField] private GameObject[] obj;

    [SerializeField]
    private Text txtTital;

    [SerializeField]
    private Button close;

    [SerializeField] private GameObject[] objS;
    [SerializeField]
    private Text txtTitalS;

    [SerializeField]
    private Button closeS;


    // Use this for initialization
    void Start()
    {

    }

    private void btnCallback()
    {
        LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().GetAudioClip(LotterySoundType.Lottery_CLICK));
        UIManager.CloseUI(LotteryFormNames.LotteryNumberDataFormName);
    }

    // Update is called once per frame
    void Update()
    {
    }


    private void OnEnable()
    {
        close.onClick.AddListener(btnCallback);
        closeS.onClick.AddListener(btnCallback);

    }

    private void OnDisable()
    {
        close.onClick.RemoveListener(btnCallback);
        closeS.onClick.RemoveListener(btnCallback);
    }


    public void SetData(ClientProto.winNumber_Lottery numberLotteryData)
    {
        txtTital.text = "Number:" + numberLotteryData.number1st;
        txtTitalS.text = "Number:" + numberLotteryData.number1st;
        // If both flags are set, d3d3d2Specail wins. It passes all three numbers with type 1 and
        // extends the title to "Number:a/b/c". d4d3d2 passes only the first number with type 0. If
        // neither flag is set, slot 1 is hidden.
        if (numberLotteryData.d3d3d2Specail)
        {
            obj[1].SetActive(true);
            obj[1].GetComponent<NumberDataItem>().SetData(numberLotteryData.number1st, 1, numberLotteryData.number2st, numberLotteryData.number3st);
            objS[1].SetActive(true);
            objS[1].GetComponent<NumberDataItem>().SetData(numberLotteryData.number1st, 1, numberLotteryData.number2st, numberLotteryData.number3st);
            txtTital.text = "Number:" + numberLotteryData.number1st + "/" + numberLotteryData.number2st + "/" + numberLotteryData.number3st;
            txtTitalS.text = "Number:" + numberLotteryData.number1st + "/" + numberLotteryData.number2st + "/" + numberLotteryData.number3st;

        }
        else if (numberLotteryData.d4d3d2)
        {
            obj[1].SetActive(true);
            obj[1].GetComponent<NumberDataItem>().SetData(numberLotteryData.number1st, 0, string.Empty, string.Empty);
            objS[1].SetActive(true);
            objS[1].GetComponent<NumberDataItem>().SetData(numberLotteryData.number1st, 0, string.Empty, string.Empty);
        }
        else
        {
            obj[1].SetActive(false);
            objS[1].SetActive(false);
        }


        obj[2].SetActive(numberLotteryData.jitu);
        obj[3].SetActive(numberLotteryData.bebas);
        obj[4].SetActive(numberLotteryData.bebas2d);
        obj[5].SetActive(numberLotteryData.naga);
        obj[6].SetActive(numberLotteryData.shio);
        obj[7].SetActive(numberLotteryData.tepi);
        obj[8].SetActive(numberLotteryData.dasar);
        obj[9].SetActive(numberLotteryData.s5050);
        obj[10].SetActive(numberLotteryData.silangHomo);
        obj[11].SetActive(numberLotteryData.kembangKempis);
        obj[12].SetActive(numberLotteryData.kombinasi);

        objS[2].SetActive(numberLotteryData.jitu);
        objS[3].SetActive(numberLotteryData.bebas);
        objS[4].SetActive(numberLotteryData.bebas2d);
        objS[5].SetActive(numberLotteryData.naga);
        objS[6].SetActive(numberLotteryData.shio);
        objS[7].SetActive(numberLotteryData.tepi);
        objS[8].SetActive(numberLotteryData.dasar);
        objS[9].SetActive(numberLotteryData.s5050);
        objS[10].SetActive(numberLotteryData.silangHomo);
        objS[11].SetActive(numberLotteryData.kembangKempis);
        objS[12].SetActive(numberLotteryData.kombinasi);
        // The slot index i is passed as the item type, so the order of the array matters. Hidden
        // items are filled as well, and shioWinBetType goes to every item.
        for (int i = 2; i < obj.Length; i++)
        {
            obj[i].GetComponent<NumberDataItem>().SetData(numberLotteryData.number1st, i, string.Empty, string.Empty, numberLotteryData.shioWinBetType);
            objS[i].GetComponent<NumberDataItem>().SetData(numberLotteryData.number1st, i, string.Empty, string.Empty, numberLotteryData.shioWinBetType);
        }
    }
}
