using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public enum GroundType {
		asphalt,
		offroad
	}

	public GroundType currentGroundType;
	public float currentSpeedRatio;
	public float currentSpeedRatio300;
	public bool isWheeleeEnabled;
	public bool isInInside;
}
