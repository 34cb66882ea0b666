/*
 * Toggles the assigned mesh renderer on and off every second, beginning one second after Start.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

	public MeshRenderer currentMeshRenderer;

	// Use this for initialization
	void Start () {
		InvokeRepeating("Blinking",1f,1f);
	}
	private void Blinking(){
		currentMeshRenderer.enabled = (currentMeshRenderer.enabled ? false : true);
	}

}
