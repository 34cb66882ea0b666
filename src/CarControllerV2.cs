/*
 * Each frame, moves its object along z at ten units per second times the Vertical input.
 */
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {

	public float motorInput;
	private float speed = 10f;

	void Update () {
		motorInput = Input.GetAxis ("Vertical");
		transform.Translate (0, 0, speed * motorInput * Time.deltaTime);
	}
}
