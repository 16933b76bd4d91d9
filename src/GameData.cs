using UnityEngine;

public class GameData {

	public enum QualityType {
		LOW,
		NORMAL,
		HIGH
	}

	public static bool isCornerAssist;
	public static bool isBrakeAssist;
	public static bool isDriveAssist;
	public static int currentLapCount = 1;
	public static int currentLevel;
	public static QualityType currentQualityType;
	public static CameraType currentCameraType;

	/// <summary>
	/// Calls the named method of the Android activity.
	/// </summary>
	public static void Call(string method, string arg){
		new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").Call(method, arg);
	}
}

public enum CameraType {
	INSIDE,
	OUTSIDE
}

public class GameStates {

	public enum GameState {
		PLAYING,
		GAMEOVER
	}

	public static GameState state;
}

public class GameIstatistics {

	public static int currentLap;
}
