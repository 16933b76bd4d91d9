/*
 * Colours a gate object's material yellow for a lap or white for the finish. It picks the colour
 * at start from GameData.currentLapCount, then again one second after the player collider passes.
 */
using UnityEngine;

public class LapControl : MonoBehaviour {

	private Renderer _renderer;
	private Color lapColor = new Color (1f, 1f, 0f, 1f);
	private Color finishColor = new Color (1f, 1f, 1f, 1f);

	void Start () {
	
		_renderer = GetComponent<Renderer> ();

		if (GameData.currentLapCount <= 1) {
			// The material is shared, so every renderer using it changes colour too.
			_renderer.sharedMaterial.SetColor ("_Color", finishColor);
		} else {
			_renderer.sharedMaterial.SetColor ("_Color", lapColor);
		}
	
	}

	void OnTriggerEnter(Collider coll){

		if (coll.tag.Equals ("playerCollider")) {
			Invoke ("setFinishColor", 1f);
		}
	
	}

	public void setFinishColor(){
		
		// With 3 laps, currentLap 0 or 1 keeps yellow, and from currentLap 2 on it turns white.
		if (GameIstatistics.currentLap + 1 < GameData.currentLapCount) {
			_renderer.sharedMaterial.SetColor ("_Color", lapColor);
		} else {
			_renderer.sharedMaterial.SetColor ("_Color", finishColor);
		}
	
	}
}
