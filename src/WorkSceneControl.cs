/*
 * Keeps the screen awake and, when asked to load a scene, first copies the two assist toggles into
 * GameData, then loads a scene picked by an integer index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WorkSceneControl : MonoBehaviour {

	public Toggle brakeAssist;
	public Toggle steerAssist;

	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}

	public void loadScene(int type){

		GameData.isBrakeAssist = brakeAssist.isOn;
		// The steer toggle is stored in GameData.isDriveAssist.
		GameData.isDriveAssist = steerAssist.isOn;

		// The index does not follow the scene numbers. 0 loads GameScene2, 1 loads GameScene1, and
		// 2 to 5 load GameScene3 to GameScene6. 6 and 7 load the fast and slow test scenes, and
		// any other value loads nothing, though the toggles are still stored.
		switch(type){
		case 0:
			SceneManager.LoadScene ("GameScene2", LoadSceneMode.Single);
			break;
		case 1: 
			SceneManager.LoadScene ("GameScene1", LoadSceneMode.Single);
			break;
		case 2:
			SceneManager.LoadScene ("GameScene3", LoadSceneMode.Single);
			break;
		case 3:
			SceneManager.LoadScene ("GameScene4", LoadSceneMode.Single);
			break;
		case 4:
			SceneManager.LoadScene ("GameScene5", LoadSceneMode.Single);
			break;
		case 5: 
			SceneManager.LoadScene ("GameScene6", LoadSceneMode.Single);
			break;
		case 6: 
			SceneManager.LoadScene ("testSceneFAST", LoadSceneMode.Single);
			break;
		case 7: 
			SceneManager.LoadScene ("testSceneSLOW", LoadSceneMode.Single);
			break;
		}
	}
}
