/*
 * While in record_and_play_forward, each FixedUpdate saves the recorded transform's position and
 * sets the ghost to the stored run's entry for the same step. Starting that action clears the
 * recording and loads the run kept under the ghost name; leaving it saves the new run there as "x
 * y z" entries, replacing the old.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReplayManager : MonoBehaviour {

	public enum Action { stop, record_and_play_forward }

	public Transform recordedTransform;
	public Transform ghostTransform;
	private string ghostName;
	private Action action;
	private List<string> recorded = new List<string> ();
	private string[] ghostRun;

	public void SetGhostname (string name) {
		ghostName = name;
	}

	public void SetAction (Action newAction) {
		if (newAction == Action.record_and_play_forward) {
			recorded.Clear ();
			ghostRun = PlayerPrefs.GetString (ghostName).Split (';');
		} else if (action == Action.record_and_play_forward) {
			PlayerPrefs.SetString (ghostName, string.Join (";", recorded));
		}
		action = newAction;
	}

	void FixedUpdate () {
		if (action == Action.record_and_play_forward) {
			// A missing key gives one empty entry, so the ghost stays put.
			if (recorded.Count < ghostRun.Length && ghostRun [recorded.Count] != "") {
				string[] xyz = ghostRun [recorded.Count].Split (' ');
				ghostTransform.position = new Vector3 (float.Parse (xyz [0]), float.Parse (xyz [1]), float.Parse (xyz [2]));
			}
			Vector3 p = recordedTransform.position;
			recorded.Add (p.x + " " + p.y + " " + p.z);
		}
	}
}
