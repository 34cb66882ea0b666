/*
 * Plays the built scene through the engine stub under xUnit and checks the ads, the sign, the
 * checkpoints, the clock and the ghost by their effects. The constructor deletes the PlayerPrefs
 * file and captures console output, so prefs start empty and the plugin stub's printed calls can
 * be read back. Launch resets the object list, time scale and input, builds the scene, and runs
 * one frame, which starts every active script.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	StringWriter output = new StringWriter ();

	public GameTests () {
		File.Delete (PlayerPrefs.file);
		Console.SetOut (output);
	}

	static T Find<T> (string name) where T : Component {
		return GameObject.all.First (g => g.name == name).GetComponent<T> ();
	}

	static void Launch () {
		GameObject.all.Clear ();
		Time.timeScale = 1;
		Input.axes.Clear ();
		Scene.Build ();
		GameObject.Run (0.02f);
	}

	string AdCalls () {
		// Keeps the AdMob stub's lines and cuts the 13-character "AdMobAndroid." prefix, so
		// "AdMobAndroid.init app-id" becomes "init app-id"; the entries are joined with |.
		return string.Join ("|", output.ToString ().Split ('\n').Where (l => l.StartsWith ("AdMobAndroid.")).Select (l => l.Substring (13)));
	}

	[Theory]
	[InlineData ("app-id", "phone320x50")]
	[InlineData ("other-id", "smartBanner")]
	public void BannerFollowsTheStoredAppId (string id, string format) {
		PlayerPrefs.SetString ("ADMOB_ID", id);
		Launch ();
		Find<AdMobUIManager> ("AdMob").moveBannerTo (AdMobAdPlacement.BottomCenter);
		// The expected tail begins at the id, so the call that printed the id is not checked.
		Assert.EndsWith ($"{id}|setTestDevices device|createBanner {format} TopCenter|hideBanner False|createBanner {format} BottomCenter|hideBanner False|hideBanner False", AdCalls ());
	}

	[Fact]
	public void BlankAppIdIsPickedAndStored () {
		PlayerPrefs.SetString ("ADMOB_ID", " ");
		Launch ();
		Assert.Contains (PlayerPrefs.GetString ("ADMOB_ID"), new[] { "app-id", "smart-app-id" });
	}

	[Fact]
	public void InterstitialIsShownOnce () {
		Launch ();
		Find<AdMobUIManager> ("AdMob").showInterstital ();
		Find<AdMobUIManager> ("AdMob").showInterstital ();
		GameObject.Run (2);
		// Two show requests are expected to end in one readiness check and one display.
		Assert.EndsWith ("id|isInterstitalReady True|displayInterstital", AdCalls ());
	}

	[Fact]
	public void NoAdsAfterBuyingNoAds () {
		Launch ();
		AdMobUIManager ads = Find<AdMobUIManager> ("AdMob");
		ads.OnBuyNoAds ();
		ads.showInterstital ();
		ads.moveBannerTo (AdMobAdPlacement.BottomCenter);
		new GameObject ("Next launch").AddComponent<AdMobUIManager> ();
		GameObject.Run (1);
		Assert.EndsWith ("hideBanner False|destroyBanner", AdCalls ());
	}

	[Fact]
	public void SignBlinksEverySecond () {
		Launch ();
		// 1.1 s is 55 frames; the sign is expected to be off then and back on one second later.
		GameObject.Run (1.1f);
		Assert.False (Find<Renderer> ("Sign").enabled);
		GameObject.Run (1);
		Assert.True (Find<Renderer> ("Sign").enabled);
	}

	[Fact]
	public void TruckMovesTheCheckPointsOnToTheEnd () {
		Launch ();
		CheckPointsController controller = Find<CheckPointsController> ("CheckPoints");
		GameObject[] points = controller.listOfActiveCheckPoints;
		Assert.False (points [0].GetComponent<Renderer> ().enabled);
		Collider collider = new GameObject ("Other").AddComponent<Collider> ();
		// A collider on the default layer 0 and an out-of-range index are expected to leave only
		// CheckPoint0 active.
		points [0].SendMessage ("OnTriggerEnter", collider);
		controller.UpdateCheckPoint (5);
		Assert.Equal (new[] { true, false, false }, points.Select (p => p.active));
		collider.gameObject.layer = LayerMask.NameToLayer ("Truck");
		points [0].SendMessage ("OnTriggerEnter", collider);
		points [1].SendMessage ("OnTriggerEnter", collider);
		Assert.Equal (1, Time.timeScale);
		points [2].SendMessage ("OnTriggerEnter", collider);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void ClockCountsRealSecondsOnceThrottled () {
		Launch ();
		GameObject.Run (1);
		Assert.Equal ("", Find<TextMesh> ("Clock").text);
		Input.axes ["Vertical"] = 1;
		GameObject.Run (1.5f);
		// 1.5 s is 75 frames, while the expected 1460 ms is 73 frames of 20 ms.
		Assert.Equal ("00:01:460", Find<TextMesh> ("Clock").text);
		Assert.Equal (1460, ClockController.intTotalTime);
	}

	static float GhostAfterDrive (string track) {
		PlayerPrefs.SetString (MenuController.CURRENT_TRACK, track);
		Launch ();
		Input.axes ["Vertical"] = 1;
		GameObject.Run (1);
		Find<GameController> ("Game").EndTestDrive ();
		return Find<Transform> ("Ghost").position.z;
	}

	[Fact]
	public void GhostReplaysTheLastDriveOnTheSameTrack () {
		// A first drive on a track leaves the ghost at 0, a repeat drive replays it, and a new
		// track starts without a ghost.
		Assert.Equal (0, GhostAfterDrive ("hills"));
		Assert.True (GhostAfterDrive ("hills") > 10);
		Assert.Equal (0, GhostAfterDrive ("dunes"));
	}
}
