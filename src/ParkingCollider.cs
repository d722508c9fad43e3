using UnityEngine;

public class ParkingCollider : MonoBehaviour {

	/// <summary>
	/// A collider tagged "Car" entering completes the level; the spot then hides, so one parking
	/// counts once.
	/// </summary>
	public void OnTriggerEnter(Collider other){
		if(other.tag=="Car"){
			FindObjectOfType<GameController>().OnComplete();
			this.gameObject.SetActive(false);
		}
	}
}
