/*
 * Freezes this object's Animator when enabled and restarts it at normal speed after delay seconds.
 */
using UnityEngine;

public class ButtonAnimDelayControl : MonoBehaviour
{
	public float delay=0;

	void OnEnable(){
		 GetComponent<Animator>().speed=0;
		Invoke("play",delay);
	}

	void OnDisable(){
		// Cancelling here means a quick disable and re-enable starts a fresh delay and leaves no
		// stale play call.
		this.CancelInvoke("play");
	}

	public void play(){
		GetComponent<Animator>().speed=1;
	}

}
