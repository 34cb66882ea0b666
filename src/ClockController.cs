/*
 * Starts a clock the first time the car's motor input is positive, also starting replay recording
 * for the current track and doubling the time scale. Each physics step then updates a
 * minutes:seconds:milliseconds string and a millisecond total, both published through static
 * fields.
 */
using UnityEngine;

public class ClockController : MonoBehaviour {
	public TextMesh textMesh;
	public static string strClock;
	private bool clockStarted = false;
	private int clockCount;
	private float startTime;
	private float minutes;
	private float seconds;
	private ReplayManager replayManager;
	public static int intTotalTime;

	void StartClock(){
		replayManager = (ReplayManager) FindObjectOfType(typeof(ReplayManager));
		replayManager.SetGhostname (PlayerPrefs.GetString (MenuController.CURRENT_TRACK));
		replayManager.SetAction (ReplayManager.Action.record_and_play_forward);
		Time.timeScale = 2;
		if (!clockStarted) {
			startTime = Time.time;
			clockStarted = true;
				}
		}
	void FixedUpdate(){
		if (clockStarted) {
						// Dividing by 2 offsets the doubled time scale, so t counts real seconds
						// since the last whole-second tick.
						float t = (Time.time - startTime)/2;
			if(t>1){
				seconds ++ ;
				startTime = Time.time;
					}
			if(seconds>59){
				seconds = 0;
				minutes++;
					}
			float fraction = t-Mathf.Floor(t);
			strClock = string.Format("{0:00}:{1:00}:{2:000}",minutes,seconds,fraction*1000);
				textMesh.text = strClock;
			// Example: 1 min, 5 s, fraction 0.3 gives 60000 + 5000 + 300 = 65300.
			intTotalTime =(int) (fraction *1000) + (int)(seconds*1000) +(int) (minutes * 60 * 1000);
				} 
	}


	// Update is called once per frame
	void Update () {

		if (!clockStarted) {

						CarControllerV2 carController = (CarControllerV2)FindObjectOfType (typeof(CarControllerV2));

						if (carController && carController.motorInput > 0)
								StartClock ();
				}
	}
}
