/*
 * Fades a LensFlare in each time this component is enabled. Brightness restarts at 0 and eases
 * toward 1, and the flare is switched off on disable.
 */
using UnityEngine;

public class StreetLampFlareControl : MonoBehaviour
{
	private LensFlare lf;

	void OnEnable ()
	{
		if (!lf) {
			lf=GetComponent<LensFlare>();
		}
		lf.brightness = 0;
		lf.enabled = true;
	}

	void OnDisable ()
	{
		lf.enabled = false;
	}

	void Update ()
	{
		lf.brightness=Mathf.Lerp(lf.brightness,1,1*Time.deltaTime);
	}
}
