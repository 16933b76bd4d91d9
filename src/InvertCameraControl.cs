/*
 * Flips the assigned camera's image vertically by scaling the projection's Y by -1. Culling is
 * reversed while the camera renders.
 */
using UnityEngine;

public class InvertCameraControl : MonoBehaviour {
	public Camera camera;

	void OnPreCull () {
		// Resetting first keeps the flip from compounding, which would cancel it out on every
		// other frame.
		camera.ResetWorldToCameraMatrix ();
		camera.ResetProjectionMatrix ();
		camera.projectionMatrix = camera.projectionMatrix * Matrix4x4.Scale (new Vector3 (1, -1, 1));
	}


	void OnPreRender () {
		GL.SetRevertBackfacing (true);
	}
	void OnPostRender () {
		GL.SetRevertBackfacing (false);
	}
}
