/*
 * Handles the three rating-dialog buttons outside the main menu: open the store page, send a
 * feedback email with a %20-escaped subject, or dismiss. Each plays the ClickSfx sound and hides
 * the dialog.
 */
using UnityEngine;

public class RateUsController : MonoBehaviour {

	public GameObject RateUsDialouge;

	public void RateUsYes() {
		Click ();
		RateUsDialouge.SetActive (false);
		// Saves the current local time as text under RatingDate.
		PlayerPrefs.SetString ("RatingDate", System.DateTime.Now.ToString ());
		Application.OpenURL ("https://play.google.com/store/apps/details?id=belmelix.monster.desert.parking");
	}
	public void RateUsNo() {
		Click ();
		RateUsDialouge.SetActive (false);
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
	void Click() {
		GameObject.Find("ClickSfx").GetComponent<AudioSource> (). Play();
	}
}
