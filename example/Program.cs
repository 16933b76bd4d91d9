// The start: does the engine's part for the first scene and no more.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static void Main(){
		var control = buildStartScene();
		while (PlayerPrefs.GetInt("isFirstStartupOptions", 0) == 0) Engine.Frame(0.1f);
		Console.WriteLine("screen " + Screen.width + "x" + Screen.height + ", " + SystemInfo.processorCount + " cores: quality " + GameData.currentQualityType + ", level " + QualitySettings.GetQualityLevel());
		Console.WriteLine("startup options panel shown: " + control.startupOptionsPanel.activeSelf + "; permission panel shown: " + control.permissionPanel.activeSelf);

		// The startup options panel's button.
		control.loadScene();
		Engine.Frame(0.1f);
		Console.WriteLine("loading: slider " + control.progressSlider.value);
		while (SceneManager.GetActiveScene().name != "HomeScene") Engine.Frame(0.1f);
		Console.WriteLine("Android calls: " + string.Join(", ", AndroidJavaObject.calls));
		Console.WriteLine("active scene: " + SceneManager.GetActiveScene().name);
	}

	/// <summary>The start scene's objects, wired as the scene holds them.</summary>
	public static StartSceneControl buildStartScene(){
		var canvas = new GameObject("Canvas");
		var control = canvas.AddComponent<StartSceneControl>();
		control.startupOptionsPanel = child(canvas, "StartupOptionsPanel");
		control.permissionPanel = child(canvas, "PermissionPanel");
		control.closeAppButton = child(control.permissionPanel, "CloseAppButton");
		control.permissionText = child(control.permissionPanel, "PermissionText").AddComponent<Text>();
		control.closeButtonText = child(control.closeAppButton, "Text").AddComponent<Text>();
		control.progressSlider = child(canvas, "ProgressSlider").AddComponent<Slider>();
		control.startupOptionsPanel.SetActive(false);
		control.permissionPanel.SetActive(false);
		control.closeAppButton.SetActive(false);
		return control;
	}

	public static GameObject child(GameObject parent, string name){
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}
}
