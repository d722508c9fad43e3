using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RParkingBlinker : MonoBehaviour
{
	bool blinkerStarted;
	Image blinkerImage ;
	public GameObject reverseDialogue;

	void Start ()
	{

		blinkerImage = GameObject.Find ("ReverseParkingSign").GetComponent<Image> ();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Car") {
			// blinkerStarted prevents a second coroutine while the car stays inside. Exit clears
			// it, so the loop ends; a quick re-entry stops the earlier loop before a new one starts.
			if (!blinkerStarted) {
				reverseDialogue.SetActive (true);
				blinkerStarted = true;
				StopAllCoroutines ();
				StartCoroutine (Blinker ());
			}
		}
	}
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Car") {
			reverseDialogue.SetActive (false);
			blinkerStarted = false;

		}	
	}

	IEnumerator Blinker ()
	{
		yield return new WaitForSeconds (0.1f);
		// The loop notices the exit on its next tick, within 0.5 s, then leaves the sign hidden.
		while (blinkerStarted) {
			if (blinkerImage.enabled == true) {
				blinkerImage.enabled = false;
			} else {
				blinkerImage.enabled = true;
			}
			yield return new WaitForSeconds (0.5f);
		}
		blinkerImage.enabled = false;
	}
}
