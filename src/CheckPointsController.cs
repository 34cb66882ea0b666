/*
 * Advances a chain of checkpoints: reaching index i hides checkpoint i and shows i+1, and reaching
 * the last one ends the test drive.
 */
using UnityEngine;

public class CheckPointsController : MonoBehaviour {

	public GameObject[] listOfActiveCheckPoints;

	// Use this for initialization
	void Start () {
	
	}
	public void UpdateCheckPoint(int index){
		Debug.Log ("Checkpoint");
		// Example: with 3 checkpoints, index 1 swaps to 2, index 2 ends the drive, and larger
		// indices only log.
		if (index +1 < listOfActiveCheckPoints.Length) {
			listOfActiveCheckPoints [index].SetActive (false);
			listOfActiveCheckPoints [index + 1].SetActive (true);
		} else if (index + 1 == listOfActiveCheckPoints.Length) {
			GameController gameController = (GameController)FindObjectOfType (typeof(GameController));
			gameController.EndTestDrive();
			Debug.Log ("End test drive");
				}
		Debug.Log ("Checkpoint: "+index);
	}
}
