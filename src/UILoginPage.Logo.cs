/*
 * Waits one frame, then shows the sprite at Resources Logo/logo if it exists, and clears
 * m_GetLogoCor to mark itself finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class UILoginPage
{
    private IEnumerator SetLogoImage()
    {
        yield return null;
        Sprite logo = Resources.Load<Sprite>("Logo/logo");
        if (logo != null)
        {
            m_URLLogo.GetComponent<Image>().sprite = logo;
            m_URLLogo.SetActive(true);
        }
        m_GetLogoCor = null;
    }
}
