/*
 * Exercises the race-time components one at a time. Each test builds a fresh stage, attaches the
 * component to plain game objects, advances fixed frames and checks the visible result. Components
 * that need the bike find it by its "Player" tag, which the player helper supplies. Static game
 * settings are set before the component is added, and they keep their values into later tests.
 */
using UnityEngine;
using Xunit;

public class RaceTests {
	/// <summary>
	/// Builds a tagged bike turned by yaw degrees about the vertical axis; with yaw 90 its forward
	/// axis is +x.
	/// </summary>
	static PlayerControl player(Vector3 position, float yaw = 0){
		var bike = new GameObject("Bike") { tag = "Player" };
		bike.transform.position = position;
		bike.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return bike.AddComponent<PlayerControl>();
	}

	/// <summary>
	/// Sums the absolute per-axis differences, so the three errors together must stay under 0.001.
	/// </summary>
	static void near(Vector3 expected, Vector3 actual){
		var d = expected - actual;
		Assert.True(System.MathF.Abs(d.x) + System.MathF.Abs(d.y) + System.MathF.Abs(d.z) < 1e-3f, expected + " != " + actual);
	}

	[Fact]
	public void lapMarkerTurnsWhiteOneSecondAfterThePlayerPassesOnTheLastLap(){
		// Lap 2 of a 3-lap race counts as the last lap here, so a player pass should start the
		// colour change.
		GameData.currentLapCount = 3;
		GameIstatistics.currentLap = 2;
		var marker = Stage.fresh();
		var material = marker.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
		marker.AddComponent<LapControl>();
		Engine.Frame(0.1f);
		var yellow = new Color(1, 1, 0, 1);
		Assert.Equal(yellow, material.GetColor("_Color"));

		// An untagged collider is not a pass: 1.1 s later the marker is still yellow.
		marker.SendMessage("OnTriggerEnter", new GameObject("Traffic").AddComponent<Collider>());
		Stage.frames(11);
		Assert.Equal(yellow, material.GetColor("_Color"));
		var rider = new GameObject("Rider") { tag = "playerCollider" };
		marker.SendMessage("OnTriggerEnter", rider.AddComponent<Collider>());
		// Nine 0.1 s frames after the rider's pass make 0.9 s, under the one-second delay; two
		// more reach 1.1 s and turn it white.
		Stage.frames(9);
		Assert.Equal(yellow, material.GetColor("_Color"));
		Stage.frames(2);
		Assert.Equal(Color.white, material.GetColor("_Color"));

		GameIstatistics.currentLap = 1;
		marker.GetComponent<LapControl>().setFinishColor();
		Assert.Equal(yellow, material.GetColor("_Color"));
		// In a one-lap race, a newly added LapControl paints white on its first frame with no pass
		// at all.
		GameData.currentLapCount = 1;
		marker.AddComponent<LapControl>();
		Engine.Frame(0.1f);
		Assert.Equal(Color.white, material.GetColor("_Color"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void cornerHelperShowsOnlyWithCornerAssist(bool assist){
		GameData.isCornerAssist = assist;
		var control = Stage.fresh().AddComponent<CornerHelperControl>();
		control.cornerHelper = new GameObject("Helper");
		control.cornerHelper.SetActive(!assist);
		Engine.Frame(0.1f);
		Assert.Equal(assist, control.cornerHelper.activeSelf);
	}

	[Fact]
	public void buttonAnimatorIsReleasedAfterDelayUnlessDisabledFirst(){
		var button = Stage.fresh();
		var animator = button.AddComponent<Animator>();
		button.SetActive(false);
		button.AddComponent<ButtonAnimDelayControl>().delay = 0.5f;
		button.SetActive(true);
		// 0.4 s is short of the 0.5 s delay, so the animator is still held at speed 0; 0.6 s
		// releases it.
		Stage.frames(4);
		Assert.Equal(0, animator.speed);
		Stage.frames(2);
		Assert.Equal(1, animator.speed);

		// Reactivated and then deactivated after only 0.2 s, the animator ends at speed 0 even 0.5
		// s later.
		button.SetActive(false);
		button.SetActive(true);
		Stage.frames(2);
		button.SetActive(false);
		Stage.frames(5);
		Assert.Equal(0, animator.speed);
	}

	[Fact]
	public void flashFadesOnUnscaledTimeAndDestroysItself(){
		var flash = Stage.fresh();
		flash.AddComponent<FlashScreenControl>();
		// One 0.02 s frame leaves alpha at 0.985. The object still exists after 1.3 s in all and
		// is destroyed by 1.34 s, which the UnityEngine.Object bool check reports as false.
		Engine.Frame(0.02f);
		Assert.Equal(0.985f, GUI.color.a, 4);
		Stage.frames(64, 0.02f);
		Assert.True(flash);
		Stage.frames(2, 0.02f);
		Assert.False(flash);
	}

	/// <summary>
	/// Reads GL.invertCulling inside the render callback, where the mirror's inversion must be in
	/// effect.
	/// </summary>
	class CullingProbe : MonoBehaviour {
		public bool invertedWhileRendering;
		void OnPreRender(){ invertedWhileRendering = GL.invertCulling; }
	}

	[Fact]
	public void mirrorCameraIsFlippedOnceAFrameAndInvertsCullingOnlyWhileRendering(){
		var mirror = Stage.fresh();
		var camera = mirror.AddComponent<Camera>();
		mirror.AddComponent<InvertCameraControl>().camera = camera;
		var probe = mirror.AddComponent<CullingProbe>();
		// Element [1,1] scales the vertical axis; after two frames it must be negated exactly
		// once, not flipped back.
		float unflipped = camera.projectionMatrix[1, 1];
		Stage.frames(2);
		Assert.Equal(-unflipped, camera.projectionMatrix[1, 1]);
		Assert.True(probe.invertedWhileRendering);
		Assert.False(GL.invertCulling);
	}

	[Fact]
	public void opponentNameShowsAboveTheTargetOnlyInFrontOfTheCameraAndBeforeGameOver(){
		GameStates.state = GameStates.GameState.PLAYING;
		Screen.width = 1920;
		Screen.height = 1080;
		var stage = Stage.fresh();
		new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		var label = stage.AddComponent<OpponentNameControl>();
		label.content = new GameObject("Content");
		label.content.SetActive(false);
		label.targetTrans = new GameObject("Opponent").transform;
		label.targetTrans.position = new Vector3(0, 0, 10);
		label.heightOffSet = 1;
		Engine.Frame(0.1f);
		// The centre (960, 540) plus 540 / (10 · tan 30°) = 54√3 ≈ 93.5 pixels up is where a point
		// 1 unit above the target at depth 10 lands with the default 60° field of view.
		near(new Vector3(960, 540 + 54 * System.MathF.Sqrt(3), 10), label.transform.position);
		Assert.True(label.content.activeSelf);

		// Behind the camera the content hides; at GAMEOVER it stays hidden even with the target in
		// front.
		label.targetTrans.position = new Vector3(0, 0, -10);
		Engine.Frame(0.1f);
		Assert.False(label.content.activeSelf);
		label.targetTrans.position = new Vector3(0, 0, 10);
		GameStates.state = GameStates.GameState.GAMEOVER;
		Engine.Frame(0.1f);
		Assert.False(label.content.activeSelf);
	}

	[Fact]
	public void fakeSpotLightStaysAheadOfThePlayerAndHidesInAWheelie(){
		var light = Stage.fresh();
		var mesh = Program.child(light, "Mesh").AddComponent<MeshRenderer>();
		light.AddComponent<FakeSpotLightControl>();
		var bike = player(new Vector3(1, 0, 0), 90);
		Engine.Frame(0.1f);
		// The bike at (1,0,0) faces +x, so the light sits 7 units ahead and 0.2 up, turned like
		// the bike.
		near(new Vector3(8, 0.2f, 0), light.transform.position);
		Assert.Equal(bike.transform.rotation, light.transform.rotation);
		Assert.True(mesh.enabled);
		bike.isWheeleeEnabled = true;
		Engine.Frame(0.1f);
		Assert.False(mesh.enabled);
	}

	[Fact]
	public void lampFlaresFadeInInsideThePlayersTriggerAndGoOffOutside(){
		var manager = Stage.fresh().AddComponent<StreetLampFlareManager>();
		var bike = player(new Vector3(5, 0, 3));
		var lamp = new GameObject("Lamp");
		var flare = lamp.AddComponent<LensFlare>();
		lamp.AddComponent<StreetLampFlareControl>().enabled = false;
		var lampCollider = lamp.AddComponent<Collider>();
		Stage.frames(2);
		Assert.Equal(bike.transform.position, manager.transform.position);

		// Entering the manager's trigger turns the flare on at brightness 0; two 0.1 s frames
		// raise it to 0.19, and leaving switches it off.
		manager.gameObject.SendMessage("OnTriggerEnter", lampCollider);
		Assert.Equal(0, flare.brightness);
		Assert.True(flare.enabled);
		Stage.frames(2);
		Assert.Equal(0.19f, flare.brightness, 4);
		manager.gameObject.SendMessage("OnTriggerExit", lampCollider);
		Assert.False(flare.enabled);
	}

	[Fact]
	public void dustEmitsOnlyOffAsphaltAndParticlesGrowWithSpeed(){
		Stage.fresh();
		var bike = player(Vector3.zero);
		var dust = Program.child(Program.child(bike.gameObject, "Dust"), "Ps").AddComponent<ParticleSystem>();
		var spray = Program.child(Program.child(bike.gameObject, "Spray"), "Ps").AddComponent<ParticleSystem>();
		dust.transform.parent.gameObject.AddComponent<DustPsControl>();
		spray.transform.parent.gameObject.AddComponent<WaterSpreyPsControl>();
		// Half speed gives start size 3 for both systems; dust emits only once the ground type is
		// offroad.
		bike.currentSpeedRatio = 0.5f;
		Engine.Frame(0.1f);
		Assert.False(dust.emission.enabled);
		Assert.Equal(3, dust.startSize);
		Assert.Equal(3, spray.startSize);
		bike.currentGroundType = PlayerControl.GroundType.offroad;
		Engine.Frame(0.1f);
		Assert.True(dust.emission.enabled);
	}

	[Fact]
	public void tireParticlesArePlacedAtEveryBackWheel(){
		var prefab = new GameObject("TireSmoke");
		prefab.AddComponent<ParticleSystem>();
		Resources.Add("Particles/TireSmoke", prefab);
		var bike = Stage.fresh();
		var wheels = new[] { Program.child(bike, "Wheel"), Program.child(bike, "Wheel") };
		// Moving the second wheel makes a single shared placement fail the position check.
		wheels[1].transform.position = new Vector3(0, 0.3f, -1);
		foreach (var w in wheels) w.tag = "backWheel";
		bike.AddComponent<TireParticleControl>().psPrefabName = "Particles/TireSmoke";
		Engine.Frame(0.1f);
		foreach (var w in wheels) {
			var ps = w.GetComponentInChildren<ParticleSystem>();
			Assert.Equal(w.transform, ps.transform.parent);
			Assert.Equal(w.transform.position, ps.transform.position);
		}
	}
}
