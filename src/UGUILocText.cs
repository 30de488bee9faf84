/*
 * Shows localized text from LocManager in the Text component on the same object, refetching on
 * Start, OnEnable and the OnLanguage and OnActivate messages; each setter stores an id in locID
 * and refreshes at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUILocText : MonoBehaviour {
	public int locID;
	public TEXT locType;
	
	public void SetText() {
		string text = string.Empty;
		// A positive locID wins over locType, so once any setter stores a positive id, locType is
		// ignored.
		if(locID > 0) {
			text = LocManager.GetInstance().GetText((TEXT)locID);
		} else {
			text = LocManager.GetInstance().GetText(locType);
		}
		// A null or empty lookup clears the label.
		if (text != null && text.Length > 0) {
			GetComponent<Text>().text = text.Replace ("<br>", "\n");
		}else {
			GetComponent<Text>().text = string.Empty;
		}
	}
	
	public void RefreshText() {
		SetText ();
	}
	
	public void SetText(int id) {
		locID = id;
		
		SetText ();
	}
	
	public void SetText(TEXT type) {
		locID = (int)type;
		
		SetText ();
	}

	// Use this for initialization
	void Start () {
		SetText();
	}

	public void SetTextID( int id){
		locID = id;
		
		SetText ();
	}
	
	void OnLanguage(){
		SetText ();
	}

	void OnActivate(){
		SetText ();
	}
	
	void OnEnable(){
		SetText();
	}

    public void SetTextType(TEXT instype)
    {
        locID = (int)instype;

        SetText();
    }
}
