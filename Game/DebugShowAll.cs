/*
 * Turns off the shared building-debug flag on Awake and keeps the device screen from sleeping.
 */
using UnityEngine;

public class DebugShowAll : MonoBehaviour {
	public bool isShow;
	public static bool isShowAllBuildingDebug;
	// Use this for initialization
	void Awake () {
		isShow = false;
		isShowAllBuildingDebug = isShow;
	}
	void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
