/*
 * Activates the objects in objs one at a time, a tenth of a second apart, and loads workScene when
 * Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TempScript : MonoBehaviour {

	public GameObject[] objs;
	private int inx;

	void Start () {
	
		enableObj ();

	}

	void Update () {
	
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene ("workScene");
		}

	}

	public void enableObj(){

		// Rescheduling stops once inx passes the last index, and an empty array activates nothing.
		if (inx <= objs.Length - 1) {
			objs [inx].SetActive (true);
			inx++;
			Invoke ("enableObj", 0.1f);
		}
	
	}

}
