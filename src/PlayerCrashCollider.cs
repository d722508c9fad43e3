/*
 * Counts the player's crashes into objects tagged Enviornment. Start sets the allowance from
 * Game_Manager.mode and shows it. Each new contact flashes the Damage image and lowers the count,
 * and GameController.OnFail is called once the count drops below zero. Kids mode (1) only flashes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerCrashCollider : MonoBehaviour
{

	bool gameOver;
	public Text CrashCountText;
	bool entered;
	Image Damage;
	int numberOfCrashes = 3;

	// Use this for initialization
	void Start ()
	{
		// Modes 1 and 2 allow 3 crashes. Mode 3 allows 0, so its first crash fails.
		numberOfCrashes = 3;
		if (Game_Manager.Instance.mode == 2) {
			numberOfCrashes = 3;
		}else if (Game_Manager.Instance.mode == 3) {
			numberOfCrashes = 0;
		}
		CrashCountText = GameObject.Find ("CrashCount").transform.FindChild ("Text").GetComponent<Text> ();
		CrashCountText.text = numberOfCrashes.ToString ();
		if (Game_Manager.Instance.mode == 1) {
			GameObject.Find ("CrashCount").SetActive(false);
		}
		Damage = GameObject.Find ("Damage").GetComponent<Image>();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Enviornment" && !gameOver && !entered) {
			// entered stays set until an Enviornment exit, so one continuous contact counts once.
			entered = true;
			if (Game_Manager.Instance.mode != 1) {
				numberOfCrashes--;
			}
			StartCoroutine (ShowDemageSign());
			if (numberOfCrashes >= 0 && Game_Manager.Instance.mode != 1) {
				CrashCountText.text = numberOfCrashes.ToString ();
			}
			// With 3 allowed, the fourth crash gives -1 and fails; gameOver then ignores later
			// hits.
			if (numberOfCrashes < 0 && Game_Manager.Instance.mode != 1) {
				gameOver = true;
				FindObjectOfType<GameController> ().OnFail ();
			}
		}
	}
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Enviornment") {
			entered = false;
		}	
	}

	IEnumerator ShowDemageSign ()
	{
		Damage.enabled = true;
		yield return new WaitForSeconds (0.5f);
		Damage.enabled = false;
	}

	public int GetCrashes ()
	{
		return numberOfCrashes;
	}
}
