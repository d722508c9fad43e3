/*
 * Fills a distance bar as this object nears the object named ParkingIndication. Within 10 units,
 * the bar's Image child is scaled vertically in steps of a tenth. GameCompleted fills the bar and
 * stops further updates.
 */
using UnityEngine;

public class ParkingDistanceCalculator : MonoBehaviour {

	GameObject parkingIndication; 
	bool gameCompleted;
	// Use this for initialization
	void Start () {
		// Find sees only active objects, so ParkingIndication must be active when this starts;
		// Update then uses the reference every frame.
		parkingIndication = GameObject.Find ("ParkingIndication");
	}
	
	// Update is called once per frame
	void Update () {
		// Beyond 10 units, or after GameCompleted, nothing is changed, so the bar keeps its last
		// scale.
		if (Vector3.Distance(this.gameObject.transform.position,parkingIndication.transform.position)<= 10 && !gameCompleted) {
			float dist = Vector3.Distance(this.gameObject.transform.position,parkingIndication.transform.position);		
			parkingIndication.SetActive (true);
			// Each whole unit closer adds 0.1 to the height: dist 9.5 gives 0, 4.2 gives 0.5 and
			// 0.5 gives 0.9. Full height is reached only at distance 0.
			if(dist >9){
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0, 1);
			}else if(dist > 8) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.1f, 1);
			} else if(dist > 7) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.2f, 1);
			} else if(dist > 6) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.3f, 1);
			} else if(dist > 5) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.4f, 1);
			} else if(dist > 4) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.5f, 1);
			} else if(dist > 3) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.6f, 1);
			} else if(dist > 2) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.7f, 1);
			} else if(dist > 1) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.8f, 1);
			} else if(dist > 0) {
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 0.9f, 1);
			} else if(dist <=0){
				GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 1.0f, 1);
			}
		}
		
	}

	/// <summary>
	/// Setting gameCompleted stops Update from resizing the bar, which is then shown full.
	/// </summary>
	public void GameCompleted() {
		parkingIndication.SetActive (true);
		gameCompleted = true;		
		GameObject.Find ("ParkingDistance").transform.FindChild ("Image").localScale = new Vector3 (1, 1, 1);
	}
}
