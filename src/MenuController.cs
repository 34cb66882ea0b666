using UnityEngine;

public class MenuController : MonoBehaviour {

	// PlayerPrefs key under which the menu keeps the chosen track.
	public static string CURRENT_TRACK = "CURRENT_TRACK";
}
