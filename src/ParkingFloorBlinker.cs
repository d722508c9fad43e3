/*
 * Flashes a floor marker on certain levels. Start picks the marker by name from
 * Game_Manager.currentLevel (5, 7, 8 or 10), and Blink toggles its Image. Other levels start no
 * blinking.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ParkingFloorBlinker : MonoBehaviour
{
	public GameObject BasementFloorDia;
	public GameObject SecFloorDia;
	public GameObject thirdFloorDia;
	public GameObject forthFloorDia;

	public GameObject objToBlink;


	// Use this for initialization
	void Start () {
		if (Game_Manager.Instance.currentLevel == 5) {
			objToBlink = GameObject.Find ("Basement");
			StartCoroutine (Blink ());
		}else if (Game_Manager.Instance.currentLevel == 7) {
			objToBlink = GameObject.Find ("3rdFloor");
			StartCoroutine (Blink ());
		}else if (Game_Manager.Instance.currentLevel == 8) {
			objToBlink = GameObject.Find ("2ndFloor");
			StartCoroutine (Blink ());
		}else if (Game_Manager.Instance.currentLevel == 10) {
			objToBlink = GameObject.Find ("4thFloor");
			StartCoroutine (Blink ());
		}
	}

	IEnumerator Blink ()
	{
		// After a 1 s wait, ten toggles 0.75 s apart leave the Image as it started, because the
		// count is even.
		yield return new WaitForSeconds (1f);
		for(int i=0;i<10;i++) {
			if (objToBlink.GetComponent<Image> ().enabled == true) {
				objToBlink.GetComponent<Image> ().enabled = false;
			}else {
				objToBlink.GetComponent<Image> ().enabled = true;
			}			
			yield return new WaitForSeconds (0.75f);
		}
	}
}
