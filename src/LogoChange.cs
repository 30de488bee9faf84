/*
 * On Awake shows mLanvedorLogo and hides mOldLogo; both must be assigned beforehand.
 */
using UnityEngine;

public class LogoChange : MonoBehaviour
{
	public GameObject mLanvedorLogo ;
	public GameObject mOldLogo ;
	void Awake () {
		show_new_logo ();
	}

	void show_new_logo () {
		mLanvedorLogo.SetActive (true);
		mOldLogo.SetActive (false);
	}

}
