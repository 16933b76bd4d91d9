/*
 * Keeps a mesh on the ground in front of the object tagged Player, 7 units along its forward and
 * 0.2 up, with the player's rotation. The mesh is hidden while isWheeleeEnabled is true.
 */
using UnityEngine;

public class FakeSpotLightControl : MonoBehaviour
{
	private Transform trans;
	private Transform playerTrans;
	private Renderer renderer;
	private PlayerControl pControl;

	void Start ()
	{
		trans = this.transform;
		renderer=trans.GetComponentInChildren<MeshRenderer>();
		playerTrans=GameObject.FindGameObjectWithTag("Player").transform;
		pControl = playerTrans.GetComponent<PlayerControl> ();

	}
	
	void Update ()
	{
		renderer.enabled = !pControl.isWheeleeEnabled;
		trans.position = playerTrans.position + playerTrans.forward * 7 + Vector3.up * 0.2f;
		trans.rotation=playerTrans.rotation;
	}
}
