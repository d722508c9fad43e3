/*
 * Halts a pedestrian on its spline and plays idle while a car or environment object stays in its
 * trigger. It resumes the walk at speed 2 once that object leaves.
 */
using UnityEngine;
using SWS;

public class MovingHumanCollider : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}

	void OnTriggerStay(Collider other) {
		if (other.tag == "Car" || other.tag == "Enviornment") {		
			GetComponent<splineMove> ().Pause (1f);
			GetComponent<splineMove> ().ChangeSpeed (0f);
			GetComponent<Animation> ().Play ("idle");		
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.tag == "Car" || other.tag == "Enviornment") {
			GetComponent<splineMove> ().Resume ();
			GetComponent<splineMove> ().ChangeSpeed (2f);
			GetComponent<Animation> ().Play ("walk");			
		}
	}
}
