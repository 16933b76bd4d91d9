/*
 * Pins a UI label over a world target. Each LateUpdate projects the target position, raised by
 * heightOffSet, into screen coordinates and moves this transform there. Content is shown only
 * while that point is in front of the camera and the game is not over.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpponentNameControl : MonoBehaviour
{
	public GameObject content;
	public Text nameText;
	public Transform targetTrans;
	public float heightOffSet;
	private Transform trans;
	private Vector3 _targetPosition=Vector3.zero;

	void Start ()
	{
		trans=this.transform;
	}

	void LateUpdate ()
	{
		bool showIt=false;		
		_targetPosition=targetTrans.position;
		_targetPosition.y += heightOffSet;
		// With no main camera, both the position and the visibility of the label stay as they
		// were.
		if (Camera.main) {
			trans.position = Camera.main.WorldToScreenPoint(_targetPosition);
			// A negative z from WorldToScreenPoint means the point is behind the camera.
			if (trans.position.z >= 0 && GameStates.state != GameStates.GameState.GAMEOVER) {
				showIt = true;
			}
			
			if (showIt) {
				// SetActive is called only when the state actually changes.
				if (!content.activeSelf) {
					content.SetActive (true);
				}
			} else {
				if (content.activeSelf) {
					content.SetActive (false);
				}
			}		
		}
	}
}
