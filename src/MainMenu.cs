/*
 * Runs the main menu scene. At start it copies the saved volume flag into Game_Manager, and each
 * frame it keeps AudioListener.pause in step with that flag. Its public handlers are meant for UI
 * buttons: they open and close dialogs, and they set a game mode before loading scene 2. They also
 * toggle and save the volume and control type, and open store, rating and feedback links. Most
 * handlers play the shared click sound first.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	public GameObject settingDialouge;
	public GameObject RateUsDialouge;
	public GameObject ExitDialouge;
	public GameObject HelpScreen;

	bool isMainMenuEnable = false;
	public GameObject LockImg;
	public Image tick;

	public Color trasparentBtn;
	public Color normalColor = Color.white;
	public Color selectionColor = Color.white;

	/// <summary>
	/// BUTTON starts at 1, so TILT is 2 and STEER is 3; BtnSettings compares these names as
	/// strings.
	/// </summary>
	public enum ControlType{
		BUTTON=1,
		TILT,
		STEER
	}
	// Use this for initialization
	void Start () {
		AudioListener.pause = false;
		Time.timeScale = 1f;
		Game_Manager.Instance.volume = PlayerPrefsX.GetBool ("GAME_VOLUME");	
		ConsoliAds.Instance.ShowAd (0);
		ConsoliAds.Instance.ShowBanner ();		
	}

	public void btnPurchase(){
		// Buys the item at index 1 of Soomla.SoomlaTest.goods through the Soomla store.
		StoreInventory.BuyItem (Soomla.SoomlaTest.goods [1].ItemId);
	}
	// Update is called once per frame
	void Update () {
		// Hides the hard-mode lock image once the LEVEL_HARD_LOCKED flag reads false; the flag is
		// read again on every frame.
		if (!PlayerPrefsX.GetBool ("LEVEL_HARD_LOCKED") && null != LockImg) {
			if (LockImg.activeSelf) {
				LockImg.SetActive (false);
			}
		}
		if (Game_Manager.Instance.volume == false) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}
		// GetKey is true on every frame the key is held, so the exit dialog is reopened each frame
		// while Escape is down.
		if ((Input.GetKey(KeyCode.Escape))){
			ExitDialouge.SetActive (true);
			isMainMenuEnable = false;
		}
	}


	public void BtnVolume(){
		Click();
		// Flips the stored GAME_VOLUME flag and shows the tick only when sound is on. It then
		// copies the flag into Game_Manager, and Update applies it to AudioListener.pause on the
		// next frame.
		if (PlayerPrefsX.GetBool ("GAME_VOLUME")) {
			PlayerPrefsX.SetBool ("GAME_VOLUME",false);			
			tick.color = trasparentBtn;
		} else {
			PlayerPrefsX.SetBool ("GAME_VOLUME",true);
			tick.color = Color.white;						
		}
		Game_Manager.Instance.volume = PlayerPrefsX.GetBool ("GAME_VOLUME");	

	}


	public void MainMenu1(){
		Click();
		StartCoroutine (Main1());
	}

	IEnumerator Main1() {
		yield return new WaitForSeconds(0.15f);
		Application.LoadLevel (1) ;
	}

	public void Kids_Mode ()
	{
		// Kids mode is 1. PlayerCrashCollider skips crash counting in this mode, mode 2 allows
		// three crashes, and mode 3 fails on the first.
		Game_Manager.Instance.mode = 1;
		StartCoroutine (GoToLevelSelection());
	}

	public void Normal_Mode() {
		Game_Manager.Instance.mode = 2;
		StartCoroutine (GoToLevelSelection());
	}

	public void Hard_Mode() {
		Game_Manager.Instance.mode = 3;			
		StartCoroutine (GoToLevelSelection());
	}

	IEnumerator GoToLevelSelection() {
		// The click is played before the 0.2 s wait, which gives the sound time to start before
		// scene 2 replaces this one.
		Click();
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel (2);
	}

	public void BtnSettings(){
		Click();
		if (PlayerPrefsX.GetBool ("GAME_VOLUME")) {
			tick.color = Color.white;			
		} else {
			tick.color = trasparentBtn;					
		}
		settingDialouge.SetActive (true);
		// GetControlType's result is compared with an enum name such as "TILT", and the button
		// with that name is highlighted. Any value other than BUTTON or TILT highlights STEER.
		if (Game_Manager.Instance.GetControlType ().Equals (ControlType.BUTTON.ToString ())) {
			if (GameObject.Find ("BUTTON")) {
				GameObject.Find ("BUTTON").GetComponent<Image>().color = selectionColor;
			}
		} else if (Game_Manager.Instance.GetControlType ().Equals (ControlType.TILT.ToString ())) {
			if (GameObject.Find ("TILT")) {
				GameObject.Find ("TILT").GetComponent<Image>().color = selectionColor;
			}
		} else {
			if (GameObject.Find ("STEER")) {
				GameObject.Find ("STEER").GetComponent<Image>().color = selectionColor;
			}
		}
	}

	public void CrossSetting(){
		Click();
		settingDialouge.SetActive (false);
	}

	/// <summary>
	/// Saves the choice through Game_Manager, then highlights TILT and resets the other two
	/// buttons. GameObject.Find only sees active objects, so the colors change only while the
	/// settings dialog is shown.
	/// </summary>
	public void Enable_Tilt_Control() {
		Click ();
		Game_Manager.Instance.SetControlType (ControlType.TILT);
		if (GameObject.Find ("STEER")) {
			GameObject.Find ("STEER").GetComponent<Image>().color = normalColor;
		}
		if (GameObject.Find ("TILT")) {
			GameObject.Find ("TILT").GetComponent<Image>().color = selectionColor;
		}
		if (GameObject.Find ("BUTTON")) {
			GameObject.Find ("BUTTON").GetComponent<Image>().color = normalColor;
		}
	}
	public void Enable_Steer_Control() {
		Click ();
		Game_Manager.Instance.SetControlType (ControlType.STEER);

		if (GameObject.Find ("STEER")) {
			GameObject.Find ("STEER").GetComponent<Image>().color = selectionColor;
		}
		if (GameObject.Find ("TILT")) {
			GameObject.Find ("TILT").GetComponent<Image>().color = normalColor;
		}
		if (GameObject.Find ("BUTTON")) {
			GameObject.Find ("BUTTON").GetComponent<Image>().color = normalColor;
		}
	}

	public void Enable_Button_Control() {
		Click ();
		Game_Manager.Instance.SetControlType (ControlType.BUTTON);

		if (GameObject.Find ("STEER")) {
			GameObject.Find ("STEER").GetComponent<Image>().color = normalColor;
		}
		if (GameObject.Find ("TILT")) {
			GameObject.Find ("TILT").GetComponent<Image>().color = normalColor;
		}
		if (GameObject.Find ("BUTTON")) {		
			GameObject.Find ("BUTTON").GetComponent<Image>().color = selectionColor;
		}
	}
	/// <summary>
	/// Looks up ClickSfx by name on every call, so each scene using this menu needs an active
	/// object of that name with an AudioSource.
	/// </summary>
	void Click() {
		GameObject.Find("ClickSfx").GetComponent<AudioSource> (). Play();
	}

	public void SavePrefs() {
		PlayerPrefs.Save ();
	}
	public void RateUsYes() {
		Click ();
		RateUsDialouge.SetActive (false);
		// Stores the current local time as text under RatingDate before opening the store page.
		PlayerPrefs.SetString ("RatingDate", System.DateTime.Now.ToString ());
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.belmelix.monster.desert.parking");
	}
	public void RateUs() {
		Click ();
		RateUsDialouge.SetActive (true);
	}
	public void RateUsNo() {
		Click ();
		RateUsDialouge.SetActive (false);
		// Builds a mailto link to the support address held by ConsoliAds, with an escaped subject
		// and an empty body.
		var email = ConsoliAds.Instance.supportEmail;
		var subject = MyEscapeURL ("Feedback: Monster Desert Parking | V1 | Google Play");
		var body = MyEscapeURL (string.Empty);
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void RateUsLater() {
		Click ();
		RateUsDialouge.SetActive (false);
	}

	public void ExitYes() {
		Click ();
		Application.Quit ();
	}

	public void ExitNo() {
		Click ();
		ExitDialouge.SetActive (false);
		isMainMenuEnable = true;
	}


	/// <summary>
	/// Has the same effect as Normal_Mode.
	/// </summary>
	public void testingFunction () {
		Game_Manager.Instance.mode = 2;
		StartCoroutine (GoToLevelSelection());
	}

	public void BtnRestore ()
	{
		// Asks the Soomla store to restore earlier purchases.
		SoomlaStore.RestoreTransactions ();
	}

	public void backBtn_Method ()
	{
		Click ();
		// Loads the scene whose build index is one below the current scene.
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void Help ()
	{
		Click ();
		HelpScreen.SetActive (true);
	}
	public void CloseHelp (){
		Click ();
		HelpScreen.SetActive (false);
		isMainMenuEnable = true;
	}

	public void MoreFun() {
		Click ();
		Application.OpenURL(ConsoliAds.Instance.MoreFunURL ());
	}

	public void Exit() {
		Click ();
		ExitDialouge.SetActive (true);
	}

}
