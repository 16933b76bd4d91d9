/*
 * Runs the startup screen. Awake closes a banner and stores the first-ever launch time. Start
 * keeps the screen awake, clears the asset cache and calls startGame after a quarter second. On
 * the very first run, startGame picks a graphics level from the screen width and core count and
 * shows an options panel once. On later runs it asks the platform side for permission through
 * GameData.Call and begins loading HomeScene asynchronously, while Update mirrors the load
 * progress on a slider. The permission panel methods are public entry points that show a message
 * or re-request permission.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class StartSceneControl : MonoBehaviour {

	public GameObject startupOptionsPanel;
	public GameObject permissionPanel;
	public GameObject closeAppButton;
	public Text permissionText;
	public Text closeButtonText;
	public Slider progressSlider;
	private AsyncOperation aOp;
	private int permissionRequestCount;

	void Awake(){
		Adunion4Unity.Instance.CloseBanner();

		// The ticks are saved as a string because PlayerPrefs stores only int, float and string,
		// and a tick count exceeds int. The value is written only while the key is still missing.
		if (PlayerPrefs.GetString("Game_InGameTime", "0").Equals("0")) {
			PlayerPrefs.SetString("Game_InGameTime", DateTime.Now.Ticks.ToString());
		}

	}

	void OnInitComplete(){
	}

	void OnHideUnity(bool isGameShown){
	}

	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Caching.CleanCache();

		Invoke("startGame", 0.25f);
	
	}

	public void startGame(){

		if (PlayerPrefs.GetInt ("isFirstStartGame", 0) == 0) {
			PlayerPrefs.SetInt ("isFirstStartGame", 1);
			setGraphicQuality ();
		}

		// Saved before the panel shows, so the panel appears at most once, even if the app is
		// closed while it is open.
		if (PlayerPrefs.GetInt ("isFirstStartupOptions", 0) == 0) {
			PlayerPrefs.SetInt ("isFirstStartupOptions", 1);
			PlayerPrefs.Save ();
			startupOptionsPanel.SetActive (true);
		} else {
			loadScene();
		}

	}

	public void loadScene(){

        GameData.Call("checkForPermission", string.Empty);
		// Loading starts right after the permission check is requested, without waiting for its
		// outcome.
		continueToLoadScene ();
	
	}

	public void continueToLoadScene(){
		aOp = SceneManager.LoadSceneAsync("HomeScene", LoadSceneMode.Single);
	}

	public void showPermissionPanel(string pStr){

		permissionText.text = pStr;
		permissionPanel.SetActive (true);

		// The first call shows only the message. From the second call on, the close button is
		// shown with the label RETRY.
		if (permissionRequestCount > 0) {
			closeButtonText.text = "RETRY";
			closeAppButton.SetActive (true);
		}

		permissionRequestCount++;
	
	}

	public void closePermissionPanel(){

		permissionPanel.SetActive (false);
        GameData.Call("requestForPermission", string.Empty);

		
	}

	public void terminateApplication(){
		Application.Quit ();
	}

	void setGraphicQuality(){

		GameData.currentQualityType = GameData.QualityType.HIGH;

		// 1920 wide with 4 cores gives HIGH, 1280 wide with 8 cores gives NORMAL, and 900 wide
		// gives LOW whatever the core count.
		if (Screen.width < 1500 || SystemInfo.processorCount < 4) {
			GameData.currentQualityType = GameData.QualityType.NORMAL;
		}
		if(Screen.width < 1000){
			GameData.currentQualityType = GameData.QualityType.LOW;
		}

		switch (GameData.currentQualityType) {
		case GameData.QualityType.NORMAL:
			QualitySettings.SetQualityLevel (1);
			break;
        case GameData.QualityType.HIGH:
            QualitySettings.SetQualityLevel(2);
            break;
        case GameData.QualityType.LOW:
            QualitySettings.SetQualityLevel(0);
            break;
		}

		// The chosen enum value is saved as an int so later sessions can restore it.
		PlayerPrefs.SetInt ("currentQualityType", (int)GameData.currentQualityType);
		PlayerPrefs.Save ();

	}

	void Update () {

		// Before loading starts, aOp is null and the slider stays at 0.
		if (aOp != null) {
			progressSlider.value = aOp.progress;
		} else {
			progressSlider.value = 0f;
		}
	
	}
}
