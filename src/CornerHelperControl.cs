/*
 * Activates or deactivates cornerHelper once, at scene start, to match GameData.isCornerAssist.
 */
using UnityEngine;

public class CornerHelperControl : MonoBehaviour {

	public GameObject cornerHelper;

	void Start () {

		if (GameData.isCornerAssist) {
			cornerHelper.SetActive (true);
		} else {
			cornerHelper.SetActive (false);
		}

	}
}
