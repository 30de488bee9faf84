using UnityEngine;

/// <summary>
/// Finds the page objects under the scene's "UIRoot".
/// </summary>
public class UGUIHelper : MonoBehaviour
{
	public GameObject GetCurrentUI()
	{
		return GameObject.Find("UIRoot").transform.Find(UIManager.GetCurrentUI()).gameObject;
	}

	public static GameObject GetUIObject(GameObject currentUI)
	{
		return currentUI.transform.root.gameObject;
	}
}
