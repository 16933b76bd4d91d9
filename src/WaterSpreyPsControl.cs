/*
 * Each frame, sets a child particle system's start size to six times the root PlayerControl's
 * currentSpeedRatio, when that component exists.
 */
using UnityEngine;

public class WaterSpreyPsControl : MonoBehaviour
{
	private ParticleSystem ps;
	private PlayerControl pControl;

	private void Start ()
	{
		ps = this.transform.GetComponentInChildren<ParticleSystem>();
		pControl = this.transform.root.GetComponent<PlayerControl>();
		
	}
	
	private void Update ()
	{
		if (pControl) {
			ps.startSize=6*pControl.currentSpeedRatio;
		}
	}
}
