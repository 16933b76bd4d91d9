/*
 * Drives a child particle system from the root PlayerControl each frame. Emission is on for every
 * ground type except asphalt, and the start size scales with the speed ratio.
 */
using UnityEngine;


public class DustPsControl : MonoBehaviour
{
	private ParticleSystem ps;
	private PlayerControl pControl;
	private ParticleSystem.EmissionModule pe;

	private void Start ()
	{
		ps = this.transform.GetComponentInChildren<ParticleSystem>();
		pe=ps.emission;
		pe.enabled = false;
		pControl = this.transform.root.GetComponent<PlayerControl>();

	}
	
	private void Update ()
	{
		if (pControl) {
			pe.enabled = pControl.currentGroundType !=PlayerControl.GroundType.asphalt;	
			// For example, a currentSpeedRatio of 0.5 gives a size of 3.
			ps.startSize=6*pControl.currentSpeedRatio;
		}
	}
}
