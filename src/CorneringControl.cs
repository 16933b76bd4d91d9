/*
 * Exposes three Inspector fields (cornerExitTrans, maxSpeed and isKneeDown) and contains no logic
 * of its own.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class CorneringControl : MonoBehaviour {

	public Transform cornerExitTrans;
	public float maxSpeed = 70f;
	public bool isKneeDown = true;

}
