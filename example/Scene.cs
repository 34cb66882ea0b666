// Builds the scene in code, as the editor would load it.
using UnityEngine;

public static class Scene {

	public static void Build () {
		// The stub starts scripts on the first frame, so fields set here are in place before Awake
		// and Start.
		AdMobUIManager ads = new GameObject ("AdMob").AddComponent<AdMobUIManager> ();
		ads.androidAppID = "app-id";
		ads.androidSmartAppID = "smart-app-id";
		ads.androidAppInterstitialID = "interstitial-id";
		ads.listOfTestDevices = new string[] { "device" };
		CheckPointsController checkPoints = new GameObject ("CheckPoints").AddComponent<CheckPointsController> ();
		checkPoints.listOfActiveCheckPoints = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject point = new GameObject ("CheckPoint" + i);
			point.AddComponent<MeshRenderer> ();
			CheckPoint checkPoint = point.AddComponent<CheckPoint> ();
			checkPoint.index = i;
			checkPoint.checkPointsController = checkPoints;
			// Only CheckPoint0 starts active; each checkpoint holds its index and the shared
			// controller.
			point.SetActive (i == 0);
			checkPoints.listOfActiveCheckPoints [i] = point;
		}
		GameObject truck = new GameObject ("Truck");
		// NameToLayer gives the same number each time for a name, so a later Truck-layer collider
		// matches the truck.
		truck.layer = LayerMask.NameToLayer ("Truck");
		truck.AddComponent<CarControllerV2> ();
		GameObject clock = new GameObject ("Clock");
		clock.AddComponent<ClockController> ().textMesh = clock.AddComponent<TextMesh> ();
		GameObject sign = new GameObject ("Sign");
		// The clock and the sign each drive a component on their own object.
		sign.AddComponent<Blink> ().currentMeshRenderer = sign.AddComponent<MeshRenderer> ();
		ReplayManager replay = new GameObject ("Replay").AddComponent<ReplayManager> ();
		replay.recordedTransform = truck.transform;
		// The ghost is a bare object that the replay moves along the stored run.
		replay.ghostTransform = new GameObject ("Ghost").transform;
		new GameObject ("Game").AddComponent<GameController> ();
	}
}
