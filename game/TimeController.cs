using System;
using UnityEngine;

// The gameplay scene's game clock: the throw reacts only while it runs.
[Serializable]
public class TimeController : MonoBehaviour {
	[NonSerialized]
	public static bool gameRunning;

	public virtual void Start () {
		gameRunning = true;
	}
}
