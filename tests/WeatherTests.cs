/*
 * Checks how WeatherPsManager places and tunes the rain or snow systems around the bike and its
 * camera. Each test builds a tagged bike with its main camera five levels down and registers two
 * prefabs, each tagged with its own name and holding a particle system child. It then adds the
 * manager with those prefab paths, and after one frame finds the instances again by tag.
 */
using UnityEngine;
using Xunit;

public class WeatherTests {
	PlayerControl bike;
	GameObject camera;
	ScreenWater screenWater;

	/// <summary>A bike with its camera five levels down, and the weather prefabs.</summary>
	WeatherPsManager build(WeatherPsManager.RainType type, CameraType cameraType){
		GameData.currentCameraType = cameraType;
		foreach (var name in new[] { "Weather", "WeatherScreen" }) {
			var prefab = new GameObject(name) { tag = name };
			Program.child(prefab, "Ps").AddComponent<ParticleSystem>();
			Resources.Add("Weather/" + name, prefab);
		}
		var stage = Stage.fresh();
		bike = new GameObject("Bike") { tag = "Player" }.AddComponent<PlayerControl>();
		camera = bike.gameObject;
		// Every level sits at its parent's origin, so the camera ends at (10, 2, -4) in world
		// space.
		for (int i = 0; i < 5; i++) camera = Program.child(camera, "Level");
		bike.transform.position = new Vector3(10, 0, 0);
		camera.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0, 2, -4);
		camera.AddComponent<Camera>();
		screenWater = camera.AddComponent<ScreenWater>();
		screenWater.enabled = false;
		var manager = stage.AddComponent<WeatherPsManager>();
		manager.rainType = type;
		manager.psName = "Weather/Weather";
		manager.psScreenName = "Weather/WeatherScreen";
		return manager;
	}

	/// <summary>
	/// Works because each instance keeps the tag its prefab carried.
	/// </summary>
	static ParticleSystem system(string tag){
		return GameObject.FindGameObjectWithTag(tag).GetComponentInChildren<ParticleSystem>();
	}

	[Fact]
	public void rainFollowsSpeedInsideTheBikeAndWetsTheScreen(){
		build(WeatherPsManager.RainType.RAIN, CameraType.INSIDE);
		var shield = new GameObject("Shield") { tag = "rainywindshield" }.AddComponent<ParticleSystem>();
		bike.currentSpeedRatio = 0.5f;
		bike.currentSpeedRatio300 = 0.05f;
		Engine.Frame(0.1f);
		var rain = system("Weather");
		var screen = system("WeatherScreen");
		Assert.True(screenWater.enabled);
		Assert.Equal(bike.transform, rain.transform.parent.parent);
		// The rain anchor hangs under a child of the bike, 1 up and 2 ahead, tilted 60°; the
		// screen anchor sits 0.15 in front of the camera.
		Assert.Equal(new Vector3(10, 1, 2), rain.transform.parent.position);
		Assert.Equal(Quaternion.Euler(60, 0, 0), rain.transform.parent.localRotation);
		Assert.Equal(camera.transform, screen.transform.parent.parent);
		Assert.Equal(new Vector3(0, 0, 0.15f), screen.transform.parent.localPosition);
		Assert.Equal(5.1f, rain.GetComponent<ParticleSystemRenderer>().lengthScale, 4);
		Assert.Equal(6, screen.emission.rate.constantMax, 4);
		Assert.Equal(0.15f, rain.startLifetime, 4);
		Assert.Equal(9.5f, rain.startSpeed, 4);
		Assert.Equal(73.5f, rain.emission.rate.constantMax, 4);
		Assert.Equal(15, shield.emission.rate.constantMax, 4);
		Assert.Equal(-0.005f, screenWater.Intens, 4);

		// Inside, all three systems stop and the screen intensity moves from -0.005 to -0.0045.
		bike.isInInside = true;
		Engine.Frame(0.1f);
		Assert.False(rain.emission.enabled || screen.emission.enabled || shield.emission.enabled);
		Assert.Equal(-0.0045f, screenWater.Intens, 4);
	}

	[Fact]
	public void snowShrinksAndStretchesWithSpeedBeforeTheOutsideCamera(){
		build(WeatherPsManager.RainType.SNOW, CameraType.OUTSIDE);
		bike.currentSpeedRatio300 = 0.5f;
		Engine.Frame(0.1f);
		var snow = system("Weather");
		Assert.False(screenWater.enabled);
		Assert.Equal(camera.transform, snow.transform.parent.parent);
		// Relative to the outside camera at (10, 2, -4), the snow anchor is 0.5 up and 2 ahead,
		// turned 90° about x.
		Assert.Equal(new Vector3(10, 2.5f, -2), snow.transform.parent.position);
		Assert.Equal(Quaternion.Euler(90, 0, 0), snow.transform.parent.localRotation);
		Assert.Equal(0.075f, snow.startSize, 4);
		Assert.Equal(6, snow.GetComponent<ParticleSystemRenderer>().lengthScale, 4);
		Assert.Equal(40, system("WeatherScreen").emission.rate.constantMax, 4);
		Assert.Equal(0.5f, snow.startLifetime, 4);
		Assert.Equal(105, snow.emission.rate.constantMax, 4);
		Assert.True(snow.emission.enabled);
	}
}
