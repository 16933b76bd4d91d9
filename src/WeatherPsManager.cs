/*
 * Builds and drives rain or snow particle effects around the player. Start loads two prefabs by
 * name and places the world effect near the camera or player, and the screen effect just in front
 * of the main camera. It also picks up an optional windshield system and turns on the camera's
 * ScreenWater for rain. LateUpdate reshapes all of these from the player's speed ratios and hides
 * them while isInInside is true. Start needs objects tagged Player and MainCamera.
 */
using UnityEngine;


public class WeatherPsManager : MonoBehaviour
{
	public enum RainType{
		RAIN,
		SNOW
	}


	private PlayerControl pControl;
	private Transform psTrans;
	private ParticleSystem ps,psScreen;
	private ParticleSystem rainyShieldPs;
	private ParticleSystemRenderer particleRenderer;
	public RainType rainType=RainType.SNOW;
	public string psName;
	public string psScreenName;
	private ParticleSystem.EmissionModule psEmission,psScreenEmission,rainyShieldEmission;
	/// <summary>
	/// MinMaxCurve is a struct copy, so edits reach the particle system only when assigned back to
	/// rate, which LateUpdate does every frame.
	/// </summary>
	private ParticleSystem.MinMaxCurve psRate,psScreenRate,rainyShieldRate;
	private ScreenWater sw;



	void Start ()
	{


		GameObject pfGo = (GameObject)Resources.Load (psName);
		GameObject pfScreenGo = (GameObject)Resources.Load (psScreenName);
		GameObject playerGO = GameObject.FindGameObjectWithTag ("Player");
		this.pControl=playerGO.GetComponent<PlayerControl>();
		GameObject camGo=GameObject.FindGameObjectWithTag("MainCamera");
		sw=camGo.GetComponent<ScreenWater>();
		if (rainType == RainType.RAIN) {
			sw.enabled=true;	
		}

		GameObject psGo = (GameObject)Instantiate (pfGo);
		ps = psGo.GetComponentInChildren<ParticleSystem> ();
		psEmission = ps.emission;
		psRate = psEmission.rate;
		particleRenderer = ps.GetComponent<ParticleSystemRenderer> ();
		psTrans = psGo.transform;
		// For the inside camera, the effect hangs off the camera's fifth ancestor, 1 up and 2
		// ahead of the player. Otherwise it is a child of the camera, 0.5 up and 2 ahead of it.
		if (GameData.currentCameraType == CameraType.INSIDE) {
			psTrans.parent = camGo.transform.parent.parent.parent.parent.parent;
			psTrans.position = playerGO.transform.position + Vector3.up*1f + playerGO.transform.forward * 2f;
		} else {
			psTrans.parent = camGo.transform;	
			psTrans.position = camGo.transform.position + Vector3.up * 0.5f + camGo.transform.forward * 2f;
		}

		GameObject backMirrorGo = GameObject.FindGameObjectWithTag ("MainCamera");
		GameObject psScreenGo = (GameObject)Instantiate (pfScreenGo);
		psScreen = psScreenGo.GetComponentInChildren<ParticleSystem> ();
		psScreenEmission = psScreen.emission;
		psScreenRate = psScreenEmission.rate;
		// It sits 0.15 units ahead of the camera, unrotated, so it stays fixed in view.
		psScreenGo.transform.parent = backMirrorGo.transform;
		psScreenGo.transform.localPosition = Vector3.forward * 0.15f;
		psScreenGo.transform.localRotation = Quaternion.Euler (Vector3.zero);


		// With no rainywindshield object, rainyShieldPs stays null and LateUpdate skips it.
		if (GameObject.FindGameObjectWithTag ("rainywindshield")) {
			rainyShieldPs = GameObject.FindGameObjectWithTag ("rainywindshield").GetComponent<ParticleSystem> ();
			rainyShieldEmission = rainyShieldPs.emission;
			rainyShieldRate = rainyShieldEmission.rate;
		}
	}
	
	void LateUpdate ()
	{
		psEmission.enabled = !pControl.isInInside;
		psScreenEmission.enabled = !pControl.isInInside;
		// Tilt grows by 1200 degrees per unit of currentSpeedRatio300 and caps at 90, which it
		// reaches at 0.075.
		psTrans.localRotation = Quaternion.Euler (Mathf.Min (90, 1200 * pControl.currentSpeedRatio300), 0, 0);


		if (rainType == RainType.SNOW) {
			// Snow example at a ratio of 0.5: size 0.075, length scale 6, screen rate 40, lifetime
			// 0.5.
			ps.startSize = 0.15f * (1 - pControl.currentSpeedRatio300);
			particleRenderer.lengthScale = 1 + (pControl.currentSpeedRatio300 * 10);
			psScreenRate.constantMax = 10 + 60 * pControl.currentSpeedRatio300;
			psScreenEmission.rate = psScreenRate;
			// Lifetime reaches its 0.1 floor at a ratio of about 0.63 and above.
			ps.startLifetime = Mathf.Max (0.1f, 2 - (3 * pControl.currentSpeedRatio300));
		} else {
			particleRenderer.lengthScale = 5+(pControl.currentSpeedRatio300*2);
			// The rain screen rate follows currentSpeedRatio, not currentSpeedRatio300.
			psScreenRate.constantMax = 1 + (10 * pControl.currentSpeedRatio);
			psScreenEmission.rate = psScreenRate;
			// Lifetime drops to the 0.1 floor once the ratio reaches about 0.067.
			ps.startLifetime = Mathf.Max (0.1f, 0.3f - (3 * pControl.currentSpeedRatio300));
			ps.startSpeed = 10 - (pControl.currentSpeedRatio300 * 10);

			// Water intensity eases toward 0 inside and toward -0.05 outside.
			if(sw.enabled){
			if(pControl.isInInside){
					sw.Intens=Mathf.Lerp(sw.Intens,0,Time.deltaTime);
				}else{
					sw.Intens=Mathf.Lerp(sw.Intens,-0.05f,Time.deltaTime);
				}
			}
		}



		// Shared by both weather types: 70 at rest, rising to 140 at a ratio of 1.
		psRate.constantMax = 70 + 70 * pControl.currentSpeedRatio300;	
		psEmission.rate = psRate;

		if (rainyShieldPs) {
			rainyShieldEmission.enabled = !pControl.isInInside;
			// The windshield rate runs from 10 to 110 over the same ratio.
			rainyShieldRate.constantMax = 10 + 100 * pControl.currentSpeedRatio300;	
			rainyShieldEmission.rate = rainyShieldRate;
		}


	}
}
