using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bet-type row of the draw detail: type 0 is 4D/3D/2D, 1 the special variant with its
/// second and third numbers, 6 the shio row that also shows the winning shio.
/// </summary>
public class NumberDataItem : MonoBehaviour
{
    [SerializeField]
    private Text txtNumber;

    public void SetData(string number1, int type, string number2, string number3, int shioWinBetType = 0)
    {
        txtNumber.text = type == 1 ? number1 + "/" + number2 + "/" + number3 : number1;
        if (type == 6)
        {
            txtNumber.text += " " + shioWinBetType;
        }
    }
}
