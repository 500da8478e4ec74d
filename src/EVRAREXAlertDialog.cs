/*
 * Counts menu-scene launches in PlayerPrefs and loads the alert scene on every alertCount-th one
 * until the player opts out. The first instance persists across scenes. NoThanks and RateMe opt
 * out through SetLaunchAgain(false), while RemindMe does not.
 */
using UnityEngine;

public class EVRAREXAlertDialog : MonoBehaviour {

	public static EVRAREXAlertDialog instance;
	public int alertCount = 15;
	
	public const string MENU_SCENE_LAUNCH_COUNTER = "MenuSceneLaunchCounter";
	public const string IS_LAUNCH_AGAIN = "IS_LAUNCH_AGAIN";
	

	void Awake(){
		DontDestroyOnLoad(gameObject);
		// Later copies destroy themselves, which leaves the first one as instance.
		if(instance == null) {
			instance = this;
		} else {
			// destroy all others
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		if(!EVRAREXVariables.isWeb) {
			CheckAlertProcess();
		}
	}
	
	private void CheckAlertProcess() {
		if(IsLaunchAgain()) {
			int counter = PlayerPrefs.GetInt(MENU_SCENE_LAUNCH_COUNTER);
			counter ++;
			Debug.Log("Rate me local counter :" + counter + ", alertCount :" + alertCount);
			PlayerPrefs.SetInt(MENU_SCENE_LAUNCH_COUNTER, counter);
			// With alertCount 15, the dialog opens when the counter reaches 15, 30, 45 and so on,
			// so alertCount must be non-zero.
			if(counter % alertCount == 0) {
				LaunchDialog();
			}
		}
	}
	
	private void LaunchDialog() {
		Application.LoadLevel(Common.ALERT_SCENE);
	}
	
	public void SetLaunchAgain(bool isLaunchAgain) {
		if(isLaunchAgain) {
			PlayerPrefs.SetInt (IS_LAUNCH_AGAIN, 0);
		} else {
			PlayerPrefs.SetInt (IS_LAUNCH_AGAIN, 1);
		}
	}
	
	public bool IsLaunchAgain() {
		// A missing key reads as 0, so counting stays on until SetLaunchAgain(false) stores 1.
		int checkValue = PlayerPrefs.GetInt(IS_LAUNCH_AGAIN); 
		if(checkValue == 0) {
			return true;
		} else {
			return false;
		}		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
	}
}
