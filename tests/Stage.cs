using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What each test stands on: a fresh scene and frames of the engine stand-in.</summary>
static class Stage {
	public static GameObject fresh(string scene = "Test"){
		// One frame first runs a scene switch that the last test left pending.
		Engine.Frame(0);
		SceneManager.LoadScene(scene);
		return new GameObject("Stage");
	}

	public static void frames(int count, float seconds = 0.1f){
		for (int i = 0; i < count; i++) Engine.Frame(seconds);
	}
}
