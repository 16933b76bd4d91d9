/*
 * Drives the start, work and utility scenes and the static place tables through their public entry
 * points. Start-scene tests seed preferences, clear the recorded Android calls, build the scene
 * and run four frames before checking panels, quality tier and the permission flow. Quality tests
 * give a SceneQualityControl hand-set presets and check what one frame applies to a tagged main
 * camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class StartSceneTests {
	/// <summary>
	/// Makes the next launch take the first-launch path: a "0" play-time stamp, both first-start
	/// flags at 0 and no saved tier (-1).
	/// </summary>
	static void firstLaunch(){
		PlayerPrefs.SetString("Game_InGameTime", "0");
		PlayerPrefs.SetInt("isFirstStartGame", 0);
		PlayerPrefs.SetInt("isFirstStartupOptions", 0);
		PlayerPrefs.SetInt("currentQualityType", -1);
	}

	static StartSceneControl launch(){
		Stage.fresh("StartScene");
		// Clearing the log first means the assertions see only this launch's Android calls.
		AndroidJavaObject.calls.Clear();
		var control = Program.buildStartScene();
		Stage.frames(4);
		return control;
	}

	[Fact]
	public void firstLaunchShowsOptionsOnceAndLaterLaunchesLoadHome(){
		firstLaunch();
		Screen.width = 1920;
		var first = launch();
		// The first launch replaces the "0" stamp; a later launch must leave it unchanged.
		string stamp = PlayerPrefs.GetString("Game_InGameTime", "0");
		Assert.NotEqual("0", stamp);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True(first.startupOptionsPanel.activeSelf);
		Assert.Empty(AndroidJavaObject.calls);

		var later = launch();
		Assert.Equal(stamp, PlayerPrefs.GetString("Game_InGameTime", "0"));
		Assert.False(later.startupOptionsPanel.activeSelf);
		// Only a later launch asks Android for permission; the first shows the options panel
		// instead.
		Assert.Equal(new[] { "checkForPermission()" }, AndroidJavaObject.calls);
		Engine.Frame(0.1f);
		Assert.Equal(0.9f, later.progressSlider.value);
		Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// HIGH needs width 1500 and 4 cores; 1499 pixels or 3 cores drop to NORMAL, as does width 1000
	/// with 2 cores; width 999 gives LOW even with 8 cores.
	/// </summary>
	[Theory]
	[InlineData(1500, 4, GameData.QualityType.HIGH)]
	[InlineData(1499, 8, GameData.QualityType.NORMAL)]
	[InlineData(1500, 3, GameData.QualityType.NORMAL)]
	[InlineData(1000, 2, GameData.QualityType.NORMAL)]
	[InlineData(999, 8, GameData.QualityType.LOW)]
	public void firstLaunchPicksTheQualityTier(int width, int cores, GameData.QualityType tier){
		firstLaunch();
		Screen.width = width;
		SystemInfo.processorCount = cores;
		launch();
		Assert.Equal(tier, GameData.currentQualityType);
		// The tier's enum value serves as both the Unity quality level and the saved preference.
		Assert.Equal((int)tier, QualitySettings.GetQualityLevel());
		Assert.Equal((int)tier, PlayerPrefs.GetInt("currentQualityType", -1));
	}

	[Fact]
	public void permissionPanelOffersRetryFromTheSecondShowing(){
		var control = launch();
		// The first showing hides the close button; closing asks Android for permission again, and
		// the second showing shows it labelled RETRY.
		control.showPermissionPanel("storage is needed");
		Assert.Equal("storage is needed", control.permissionText.text);
		Assert.True(control.permissionPanel.activeSelf);
		Assert.False(control.closeAppButton.activeSelf);

		control.closePermissionPanel();
		Assert.False(control.permissionPanel.activeSelf);
		Assert.Equal("requestForPermission()", AndroidJavaObject.calls[^1]);

		control.showPermissionPanel("storage is needed");
		Assert.True(control.closeAppButton.activeSelf);
		Assert.Equal("RETRY", control.closeButtonText.text);
	}
}

public class WorkSceneTests {
	[Theory]
	[InlineData(1, "GameScene1")]
	[InlineData(8, "WorkScene")]
	public void loadSceneStoresAssistsAndLoadsTheChosenScene(int index, string scene){
		var stage = Stage.fresh("WorkScene");
		var control = stage.AddComponent<WorkSceneControl>();
		control.brakeAssist = stage.AddComponent<Toggle>();
		control.steerAssist = Program.child(stage, "Steer").AddComponent<Toggle>();
		control.brakeAssist.isOn = false;
		control.loadScene(index);
		Assert.False(GameData.isBrakeAssist);
		Assert.True(GameData.isDriveAssist);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
	}
}

public class TempScriptTests {
	[Fact]
	public void activatesObjectsInTurnAndEscapeLoadsWorkScene(){
		var temp = Stage.fresh().AddComponent<TempScript>();
		temp.objs = new[] { new GameObject("a"), new GameObject("b") };
		foreach (var o in temp.objs) o.SetActive(false);
		Engine.Frame(0.1f);
		// The first frame activates only the first object; two more frames activate the second.
		Assert.Equal(new[] { true, false }, System.Array.ConvertAll(temp.objs, o => o.activeSelf));
		Stage.frames(2);
		Assert.True(temp.objs[1].activeSelf);

		Input.Press(KeyCode.Escape);
		Engine.Frame(0.1f);
		Assert.Equal("workScene", SceneManager.GetActiveScene().name);
	}
}

public class SceneQualityTests {
	/// <summary>
	/// Each tier gets a distinct camera distance and detail density, and fog starts on so switching
	/// it off is visible.
	/// </summary>
	static (SceneQualityControl, Camera) build(string cameraTag){
		var stage = Stage.fresh();
		var camera = Program.child(stage, "Camera");
		camera.tag = cameraTag;
		camera.AddComponent<BloomOptimized>();
		var quality = stage.AddComponent<SceneQualityControl>();
		quality.terrain = stage.AddComponent<Terrain>();
		quality.roadMaterial = new Material(Shader.Find("Standard"));
		quality.low_cameraDistance = 100;
		quality.normal_cameraDistance = 200;
		quality.high_cameraDistance = 300;
		quality.low_DetailDensity = 0.1f;
		quality.normal_DetailDensity = 0.2f;
		quality.high_DetailDensity = 0.3f;
		quality.low_isBloomEnabled = quality.low_isfogEnabled = false;
		RenderSettings.fog = true;
		return (quality, camera.AddComponent<Camera>());
	}

	[Theory]
	[InlineData(GameData.QualityType.LOW, 40, 50, 170, "Legacy Shaders/Diffuse")]
	[InlineData(GameData.QualityType.NORMAL, 60, 80, 200, "Custom/Foggy-BumpMappedSpecReflect")]
	[InlineData(GameData.QualityType.HIGH, 80, 100, 250, "Custom/Foggy-BumpMappedSpecReflect")]
	public void appliesThePresetOfTheTier(GameData.QualityType tier, float cull26, float cull30, float cull31, string shader){
		GameData.currentQualityType = tier;
		var (quality, camera) = build("MainCamera");
		Engine.Frame(0.1f);
		// With LOW 0, NORMAL 1 and HIGH 2, the far clip plane is 100, 200 or 300 and the density
		// 0.1, 0.2 or 0.3.
		int i = (int)tier;
		Assert.Equal(100 * (i + 1), camera.farClipPlane);
		Assert.Equal(0.1f * (i + 1), quality.terrain.detailObjectDensity, 5);
		Assert.Equal(tier != GameData.QualityType.LOW, camera.GetComponent<BloomOptimized>().enabled);
		Assert.Equal(tier != GameData.QualityType.LOW, RenderSettings.fog);
		// Layer 0 stays 0, which in Unity means it culls at the far clip plane.
		Assert.Equal(new[] { cull26, cull30, cull31, 0 }, new[] { camera.layerCullDistances[26], camera.layerCullDistances[30], camera.layerCullDistances[31], camera.layerCullDistances[0] });
		Assert.Equal(shader, quality.roadMaterial.shader.name);
		Assert.Equal(LightmapsMode.NonDirectional, LightmapSettings.lightmapsMode);
	}

	[Fact]
	public void changesNothingWithoutAMainCamera(){
		GameData.currentQualityType = GameData.QualityType.LOW;
		var (quality, camera) = build("Untagged");
		Engine.Frame(0.1f);
		// 1000 is the default far clip plane, so these values show nothing was applied.
		Assert.Equal(1000, camera.farClipPlane);
		Assert.Equal("Standard", quality.roadMaterial.shader.name);
		Assert.True(RenderSettings.fog);
	}
}

public class PlaceTests {
	[Fact]
	public void placesOutliveSceneLoadsAndGiveTimeTrialTargets(){
		var holder = Stage.fresh();
		holder.AddComponent<PlaceEntity>();
		holder.AddComponent<TrackPlaceEntity>();
		SceneManager.LoadScene("Other");
		Assert.True(holder);
		Assert.Equal(13, PlaceEntity.placeList.Count);
		Assert.Equal("CITY NIGHT-1", PlaceEntity.getPlaceName(4));
		Assert.Equal("TRACK-2", TrackPlaceEntity.getPlaceTable(1).placeName);

		GameData.currentLapCount = 3;
		GameData.currentLevel = 20;
		// With three laps, place 0 gives 231 at level 20 and at -1; level 0 gives 87·3 + 3 + 10 =
		// 274 and level 3 gives 85.425·3 + 2.775 + 2 = 261.05.
		Assert.Equal(231, PlaceEntity.getPlaceTimeTrailVal(0, 20), 3);
		Assert.Equal(231, PlaceEntity.getPlaceTimeTrailVal(0, -1), 3);
		Assert.Equal(87 * 3 + 3 + 10, PlaceEntity.getPlaceTimeTrailVal(0, 0), 3);
		Assert.Equal(85.425f * 3 + 2.775f + 2, PlaceEntity.getPlaceTimeTrailVal(0, 3), 3);
		Assert.Equal(65 * 3, TrackPlaceEntity.getPlaceTimeTrailVal(1, 60), 3);
		// The lap count is static and shared with later tests, so it goes back to one.
		GameData.currentLapCount = 1;
	}
}
