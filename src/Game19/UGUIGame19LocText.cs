/*
 * Fills the UGUI Text component on the same object with a localized string from the LocManager
 * singleton, refreshing each time the object is enabled or its key is set. A positive locID takes
 * priority over locType, "<br>" becomes a newline and "{CM}" a comma, and a null or empty result
 * clears the text.
 */
namespace Game19
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;

	public class UGUIGame19LocText: MonoBehaviour
	{
		public int locID;
		public Game19LocKey locType;
		private void Start ()
		{
		}

		public void UpdateText ()
		{
			string loc = string.Empty;

			// Zero or negative locID falls back to locType; locID 7 is cast to key 7.
			if (this.locID > 0) {
				loc = LMMonoSingleton<LocManager>.GetInstance ().GetText ((Game19LocKey)this.locID);
			} else {
				loc = LMMonoSingleton<LocManager>.GetInstance ().GetText (this.locType);
			}
			if (loc != null && loc.Length > 0) {
				loc = loc.Replace ("<br>", "\n");
				loc = loc.Replace ("{CM}", ",");
				if (GetComponent<Text>() != null) {
					GetComponent<Text>().text = loc;
				} else {
					// Only a non-empty string with no Text is logged; an empty result without Text
					// does nothing.
					UnityEngine.Debug.Log ("-------------loc error---------" + gameObject.name);
				}
			} else if (GetComponent<Text>() != null) {
				GetComponent<Text>().text = string.Empty;
			}
		}
		void OnEnable()
		{
			UpdateText ();
		}

		public void ApplyText ()
		{
			string loc = string.Empty;

			if (this.locID > 0) {
				loc = LMMonoSingleton<LocManager>.GetInstance ().GetText ((Game19LocKey)this.locID);
			} else {
				loc = LMMonoSingleton<LocManager>.GetInstance ().GetText (this.locType);
			}
			if (loc != null && loc.Length > 0) {
				loc = loc.Replace ("<br>", "\n");
				loc = loc.Replace ("{CM}", ",");
				if (GetComponent<Text>() != null) {
					GetComponent<Text>().text = loc;
				} else {
					UnityEngine.Debug.Log ("-------------loc error---------" + gameObject.name);
				}
			} else if (GetComponent<Text>() != null) {
				GetComponent<Text>().text = string.Empty;
			}
		}
		/// <summary>
		/// The key goes into locID, so a type whose value is zero or below makes UpdateText use the
		/// locType field instead.
		/// </summary>
		public void SetLocType(Game19LocKey type)
		{
			this.locID = (int)type;
			UpdateText ();
		}

		public void ApplyLocId(int id)
		{
			this.locID = id;
			UpdateText ();
		}
		public void SetLocId(int id)
		{
			this.locID = id;
			UpdateText ();
		}

		public void ApplyLocType(Game19LocKey type)
		{
			this.locID = (int)type;
			UpdateText ();
		}
	}
}
