using UnityEngine;

/// <summary>
/// Awake and show_new_logo are empty, so neither logo object is changed.
/// </summary>
public class LogoChange : MonoBehaviour
{
	public GameObject mLanvedorLogo ;
	public GameObject mOldLogo ;
	void Awake () {

	}

	void show_new_logo () {

	}

}
