/*
 * Draws a full-screen white texture whose alpha fades from 1 toward 0, then destroys its own
 * object.
 */
using UnityEngine;

public class FlashScreenControl : MonoBehaviour
{
	public Texture whiteTexture;
	private float alphaColor=1;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		// Unscaled time keeps the fade running even when timeScale is 0. At 0.75 per second, the
		// fade from 1 takes about 1.3 seconds.
		alphaColor = Mathf.MoveTowards (alphaColor, 0, 0.75f*Time.unscaledDeltaTime);
		if (alphaColor < 0.01f)
						DestroyObject (this.gameObject);
	}

	void OnGUI ()
	{
		GUI.color = new Color (1, 1, 1, alphaColor);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), whiteTexture);
	}

}
