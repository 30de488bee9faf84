/*
 * Each frame sets the y scale to the x scale times screen height over width, so at 1920×1080 an x
 * of 1 gives y 0.5625.
 */
using UnityEngine;

public class UISpriteAutoLength : MonoBehaviour
{

    #region CU


    public UISpriteAutoLength()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.parent.GetComponent<Canvas>())
        {
        }
        transform.localScale = new Vector3(transform.localScale.x, (float)Screen.height / (float)Screen.width * transform.localScale.x, transform.localScale.z);
    }
    #endregion
}
