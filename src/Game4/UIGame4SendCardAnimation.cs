using UnityEngine;

/// <summary>
/// The light that runs over a seat's small hand when its cards are dealt.
/// </summary>
public class UIGame4SendCardAnimation : MonoBehaviour
{
	[SerializeField] private GameObject mLight;

	public void Reset()
	{
		mLight.SetActive(false);
	}

	public void PlayLight()
	{
		mLight.SetActive(true);
	}
}
