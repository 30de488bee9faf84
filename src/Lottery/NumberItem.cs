/*
 * Shows a lottery result row by writing its number1st into a label.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberItem : MonoBehaviour
{
    [SerializeField]
    private Text txtNumber;

    public void SetData(ClientProto.winNumber_Lottery data)
    {
        txtNumber.text = data.number1st;
    }
}
