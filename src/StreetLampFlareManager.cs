/*
 * Follows the object tagged Player, searching for it each frame until it is found. Through its
 * trigger, it enables StreetLampFlareControl on colliders that enter and disables it on those that
 * leave.
 */
using UnityEngine;

public class StreetLampFlareManager : MonoBehaviour
{
	private Transform trans;
	private Transform pTrans;

	void Start ()
	{
		trans=this.transform;
	}

	void Update ()
	{
		if (!pTrans) {
			GameObject playerGo=GameObject.FindGameObjectWithTag("Player");
			if (playerGo) {
				pTrans=playerGo.transform;
			}
		}else{
			trans.position=pTrans.position;
		}

	}

	void OnTriggerEnter (Collider coll)
	{
		// Each collider reaching this trigger must carry a StreetLampFlareControl, or the
		// assignment throws.
		coll.GetComponent<StreetLampFlareControl>().enabled=true;
	}
	
	void OnTriggerExit (Collider coll)
	{
		coll.GetComponent<StreetLampFlareControl>().enabled=false;
	}
}
