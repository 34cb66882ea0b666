using UnityEngine;

public class GameController : MonoBehaviour {

	public void EndTestDrive () {
		// Stops FixedUpdate, so the clock keeps the drive's time.
		Time.timeScale = 0;
		ReplayManager replayManager = (ReplayManager)FindObjectOfType (typeof(ReplayManager));
		replayManager.SetAction (ReplayManager.Action.stop);
	}
}
