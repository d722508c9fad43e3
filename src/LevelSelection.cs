/*
 * Runs the level-select screen. It reads the saved unlock count, hides the lock overlay of each
 * reachable level, and on a permitted pick stores the level in Game_Manager. It then loads scene 3
 * after a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour {
	public List<GameObject> Locks;
	int currLvl;
	int unlocks;
	bool playPressed;
	public GameObject loading;

	public void Home() {
		Application.LoadLevel(1) ;
	}

	public void Start () {
		AudioListener.pause = false;
		Time.timeScale = 1f;
		unlocks = PlayerPrefs.GetInt ("Unlocks",1);
		Debug.Log ("level unlock"+unlocks);
		// Level 1 has no lock, so level i maps to Locks[i-2]; with unlocks 3, Locks[0] and
		// Locks[1] are hidden.
		for (int i= 2; i<= unlocks; i++) {
			Locks [i-2].SetActive (false);		
		}
		ConsoliAds.Instance.ShowBanner ();		
		ConsoliAds.Instance.ShowAd (1);
	}
	// Update is called once per frame
	void Update () {
		if (Game_Manager.Instance.volume == false)
			AudioListener.pause = true;
	}

	public void Level(int lvl) {
		Debug.Log ("Level: "+lvl+" Unlocks"+unlocks);
		// playPressed is never reset in this scene, so repeated taps during the 2.4 s delay start
		// only one load.
		if (lvl <= unlocks && playPressed == false) {
			Click ();
			playPressed = true;
			currLvl = lvl;
			loading.SetActive (true);
			Game_Manager.Instance.currentLevel = currLvl;			
			StartCoroutine (Play ());	
		}
	}

	IEnumerator Play() {
		yield return new WaitForSeconds (2.4f);
		Application.LoadLevel (3);
	}
	public void Back() {
		Click ();
		StartCoroutine (back());
	}

	IEnumerator back() {
		yield return new WaitForSeconds (0.15f);
		Application.LoadLevel (1);
	}
	void Click() {
		GameObject.Find("ClickSfx").GetComponent<AudioSource> (). Play();
	}


}
