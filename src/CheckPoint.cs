/*
 * Hidden at start; a collider on the Truck layer entering its trigger reports this checkpoint's
 * index to the controller.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	public int index;
	public CheckPointsController checkPointsController;

	// Use this for initialization
	void Start () {
		renderer.enabled = false;

	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer("Truck")) {
			checkPointsController.UpdateCheckPoint(index);
				}
	}
}
