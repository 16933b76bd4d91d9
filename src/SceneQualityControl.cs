/*
 * Applies one of three graphics presets to the scene at start, chosen by
 * GameData.currentQualityType. Each preset sets the main camera's bloom, far clip distance and
 * per-layer cull distances, the terrain detail and basemap settings, global fog, and the road
 * material's shader. The low, normal and high values come from Inspector fields, while the layer
 * cull distances are fixed in code. setQuality is public, so it can be called again later to
 * re-apply the current type.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;

public class SceneQualityControl : MonoBehaviour {

	public Terrain terrain;
	[Space(20)]
	public Material roadMaterial;
	[Space(20)]
	public bool high_isfogEnabled = true;
	public float high_DetailDensity = 0.9f;
	public float high_DetailDistance = 80f;
	public float high_BaseMapDistance = 100f;
	public float high_cameraDistance = 1000.0f;
	public bool high_isBloomEnabled = true;
	[Space(20)]
	public bool normal_isfogEnabled = true;
	public float normal_DetailDensity = 0.9f;
	public float normal_DetailDistance = 80f;
	public float normal_BaseMapDistance = 100f;
	public float normal_cameraDistance = 1000.0f;
	public bool normal_isBloomEnabled = true;
	[Space(20)]
	public bool low_isfogEnabled = true;
	public float low_DetailDensity = 0.9f;
	public float low_DetailDistance = 80f;
	public float low_BaseMapDistance = 100f;
	public float low_cameraDistance = 1000.0f;
	public bool low_isBloomEnabled = true;

	void Start () {

		// Lightmaps are switched to non-directional before the preset is applied.
		LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;

		setQuality();
	
	}

	public void setQuality(){
		
		// If no object is tagged MainCamera, nothing is changed, including the terrain, fog and
		// road shader.
		if (GameObject.FindGameObjectWithTag("MainCamera")) {
			
			Camera camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
			// Unity has 32 layers, and an entry left at 0 means that layer uses the camera's far
			// clip plane. Only layers 26, 30 and 31 get shorter limits, and these grow with
			// quality: 40/50/170 for low, 60/80/200 for normal and 80/100/250 for high.
			float[] layerCullDistances = new float[32];

			// A type matching no case leaves every setting untouched, but still assigns an array
			// with no per-layer limits.
			switch (GameData.currentQualityType) {

			case GameData.QualityType.LOW:
				layerCullDistances [26] = 40f;
				layerCullDistances [30] = 50f;
				layerCullDistances [31] = 170f;

				// The camera must carry a BloomOptimized component, or GetComponent returns null
				// and this line throws.
				camera.GetComponent<BloomOptimized>().enabled = low_isBloomEnabled;
				camera.farClipPlane = low_cameraDistance;
				terrain.detailObjectDensity = low_DetailDensity;
				terrain.detailObjectDistance = low_DetailDistance;
				terrain.basemapDistance = low_BaseMapDistance;
				RenderSettings.fog = low_isfogEnabled;

				// The low preset swaps the road to a plain diffuse shader. Because the material
				// asset itself is changed, every object using it is affected.
				if (roadMaterial) {
					roadMaterial.shader = Shader.Find("Legacy Shaders/Diffuse");
				}

				break;
			case GameData.QualityType.NORMAL:
				layerCullDistances [26] = 60f;
				layerCullDistances [30] = 80f;
				layerCullDistances [31] = 200f;

				camera.GetComponent<BloomOptimized>().enabled = normal_isBloomEnabled;
				camera.farClipPlane = normal_cameraDistance;
				terrain.detailObjectDensity = normal_DetailDensity;
				terrain.detailObjectDistance = normal_DetailDistance;
				terrain.basemapDistance = normal_BaseMapDistance;
				RenderSettings.fog = normal_isfogEnabled;

				if (roadMaterial) {
					roadMaterial.shader = Shader.Find("Custom/Foggy-BumpMappedSpecReflect");
				}
				
				break;
			case GameData.QualityType.HIGH:
				layerCullDistances [26] = 80f;
				layerCullDistances [30] = 100f;
				layerCullDistances [31] = 250f;

				camera.GetComponent<BloomOptimized>().enabled = high_isBloomEnabled;
				camera.farClipPlane = high_cameraDistance;
				terrain.detailObjectDensity = high_DetailDensity;
				terrain.detailObjectDistance = high_DetailDistance;
				terrain.basemapDistance = high_BaseMapDistance;
				RenderSettings.fog = high_isfogEnabled;

				if (roadMaterial) {
					roadMaterial.shader = Shader.Find("Custom/Foggy-BumpMappedSpecReflect");
				}

				break;
			}
			
			camera.layerCullDistances = layerCullDistances;

		}

	}
}
