/*
 * Finds the other-info panel as a direct child of the scene object named UIRoot.
 */
using UnityEngine;

public static class LMUIFrameManager
{
	public static string GetOtherInfoUIName()
	{
		return "UIPointOtherInfo";
	}

	public static GameObject GetPlayerListObj()
	{
		return GameObject.Find("UIRoot").transform.Find(GetOtherInfoUIName()).gameObject;
	}
}
