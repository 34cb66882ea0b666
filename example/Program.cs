// Does the engine's part: builds the scene, then plays the commands typed.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

class Program {

	static GameObject Find (string name) {
		// Throws when no object has the name.
		return GameObject.all.First (g => g.name == name);
	}

	static void Main () {
		Scene.Build ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Split (' ');
			// "throttle 1" sets the Vertical axis the truck reads each Update.
			if (w [0] == "throttle") {
				Input.axes ["Vertical"] = float.Parse (w [1]);
			} else if (w [0] == "wait") {
				GameObject.Run (float.Parse (w [1]));
				// Prints the clock text, the sign renderer's state, and the truck and ghost z
				// after the frames run.
				Console.WriteLine ("clock " + Find ("Clock").GetComponent<TextMesh> ().text + " | sign " + Find ("Sign").GetComponent<Renderer> ().enabled
					+ " | truck " + Find ("Truck").transform.position.z.ToString ("F1") + " | ghost " + Find ("Ghost").transform.position.z.ToString ("F1"));
			} else if (w [0] == "enter") {
				// "enter 2 Truck" sends a collider on the Truck layer to CheckPoint2.
				GameObject other = new GameObject (w [2]);
				other.layer = LayerMask.NameToLayer (w [2]);
				Find ("CheckPoint" + w [1]).SendMessage ("OnTriggerEnter", other.AddComponent<Collider> ());
			} else if (w [0] == "send") {
				MonoBehaviour script = Find (w [1]).GetComponent<MonoBehaviour> ();
				MethodInfo method = script.GetType ().GetMethod (w [2]);
				// Words after the method name are parsed as enums of its parameters' types, so
				// only enum parameters can be passed.
				method.Invoke (script, method.GetParameters ().Select ((p, i) => Enum.Parse (p.ParameterType, w [3 + i])).ToArray ());
			}
		}
	}
}
