/*
 * Hides this waypoint marker the first time an object tagged Car enters its trigger.
 */
using UnityEngine;

public class IndicatorCollider : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other){
		if(other.tag=="Car"){
			Debug.Log("Enter In waypoint");
			this.gameObject.SetActive(false);
		}
	}
}
