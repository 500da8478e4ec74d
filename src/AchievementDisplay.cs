/*
 * Draws a full-screen scrollable column of achievement rows with Unity's immediate-mode GUI and
 * lets a single finger scroll it, with a fling that keeps gliding after release. Update and OnGUI
 * share scrollPosition: Update moves it from touch input or leftover fling speed, and OnGUI passes
 * it to BeginScrollView and stores back what the GUI returns. The rows come from the literal
 * arguments in OnGUI, while Start rebuilds AchievementSystem's array each time the component
 * starts.
 */
using UnityEngine;

public class AchievementDisplay : MonoBehaviour {
	
	public GUISkin guiSkin;
	public GUIStyle titleStyle;
	public GUIStyle descStyle;
	public GUIStyle iconStyle;
	public Texture enabledIcon;
	public GUITexture disabledIcon;
	
	//ScrollView Specific fields
	Vector2 scrollPosition = Vector2.zero;
	private int selected = -1;
	/// <summary>
	/// Fling speed in pixels per second, taken at release; zero means no glide is running.
	/// </summary>
	private float scrollVelocity = 0;
	//time when the touch ended
	private float timeTouchPhaseEnded;
	//time to reduce scroll inertia
	const float inertiaDuration = 0.5f;
	
	// Use this for initialization
	void Start () {
		AchievementSystem.LoadAchievementsForFirstTime();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount == 1){
			Touch touch = Input.touches[0];
			// A new touch halts any glide still running from the previous fling.
			if(touch.phase == TouchPhase.Began){
				scrollVelocity = 0;
				return;
			}
			if(touch.phase == TouchPhase.Canceled){
				selected = -1;
				return;
			}
			if(touch.phase == TouchPhase.Moved){
				selected = -1;
				// Touch y grows upward while GUI scroll y grows downward, so adding the raw delta
				// makes the content follow the finger.
				scrollPosition.y += touch.deltaPosition.y;
				return;
			}
			if(touch.phase == TouchPhase.Ended){
				if(selected <= -1){
					// A release counts as a fling only if its last frame moved at least 10 pixels;
					// speed is that delta over deltaTime, e.g. 30 px in 0.02 s gives 1500 px/s.
					// The release time is stored either way.
					if(Mathf.Abs(touch.deltaPosition.y)>=10)
						scrollVelocity = (int)(touch.deltaPosition.y/touch.deltaTime);
					timeTouchPhaseEnded = Time.time;
				}
				return;
			}
		}else{
			// Reached with no touch or with two or more touches; a single stationary touch matches
			// none of the phases above and changes nothing.
			selected = -1;
			if(scrollVelocity!=0){
				// Lerp clamps t to 0..1, so the speed fades linearly to zero over inertiaDuration:
				// a 1500 px/s fling is down to 750 px/s 0.25 s after release.
				float t = (Time.time - timeTouchPhaseEnded)/inertiaDuration;
				float lerpVelocity = Mathf.Lerp (scrollVelocity,0,t);
				scrollPosition.y += lerpVelocity * Time.deltaTime;
				// Velocity is cleared once t reaches 1, inertiaDuration after release, when the
				// fade has reached zero.
				if(t>=1){scrollVelocity = 0;}
			}
			return;
		}
	}
	
	void OnGUI () {
		// The content rect is four screens tall, so the view can scroll three screen heights past
		// the top.
		scrollPosition = GUI.BeginScrollView (new Rect (0,0,Screen.width,Screen.height), scrollPosition, new Rect (0, 0, Screen.width, Screen.height*4));
		Debug.Log("scrollPosition:" + scrollPosition);
		GUILayout.BeginVertical();
		DisplayAchievement("1Winner","Finish any map.","icon1");
		DisplayAchievement("2Fighter","Finish any map with 3 stars.","icon2");
		DisplayAchievement("3Die Hard","Finsh a map with only one life left.","icon3");
		DisplayAchievement("4Winner","Finish any map.","icon4");
		DisplayAchievement("5Fighter","Finish any map with 3 stars.","icon5");
		DisplayAchievement("6Die Hard","Finsh a map with only one life left.","icon6");
		DisplayAchievement("7Winner","Finish any map.","icon7");
		DisplayAchievement("8Fighter","Finish any map with 3 stars.","icon8");
		DisplayAchievement("9Die Hard","Finsh a map with only one life left.","icon9");
		DisplayAchievement("1011Winner","Finish any map.","icon10");
		DisplayAchievement("1122Fighter","Finish any map with 3 stars.","icon11");
		DisplayAchievement("12333Die Hard","Finsh a map with only one life left.","icon12");
		DisplayAchievement("13Die Hard","Finsh a map with only one life left.","icon13");
		DisplayAchievement("14Winner","Finish any map.","icon14");
		DisplayAchievement("15Fighter","Finish any map with 3 stars.","icon15");
		DisplayAchievement("16Die Hard","Finsh a map with only one life left.","icon16");
		DisplayAchievement("17Winner","Finish any map.","icon17");
		DisplayAchievement("18Fighter","Finish any map with 3 stars.","icon18");
		DisplayAchievement("19Die Hard","Finsh a map with only one life left.","icon19");
		DisplayAchievement("2011Winner","Finish any map.","icon20");
		DisplayAchievement("2122Fighter","Finish any map with 3 stars.","icon21");
		DisplayAchievement("2233Die Hard","Finsh a map with only one life left.","icon22");
		DisplayAchievement("23Die Hard","Finsh a map with only one life left.","icon3");
		DisplayAchievement("24Winner","Finish any map.","icon4");
		DisplayAchievement("25Fighter","Finish any map with 3 stars.","icon5");
		DisplayAchievement("26Die Hard","Finsh a map with only one life left.","icon6");
		DisplayAchievement("27Winner","Finish any map.","icon7");
		DisplayAchievement("28Fighter","Finish any map with 3 stars.","icon8");
		DisplayAchievement("29Die Hard","Finsh a map with only one life left.","icon9");
		DisplayAchievement("30Die Hard","Finsh a map with only one life left.","icon9");
		DisplayAchievement("31Winner","Finish any map.","icon1");
		DisplayAchievement("32Fighter","Finish any map with 3 stars.","icon2");
		DisplayAchievement("33Die Hard","Finsh a map with only one life left.","icon3");
		DisplayAchievement("34Winner","Finish any map.","icon4");
		DisplayAchievement("35Fighter","Finish any map with 3 stars.","icon5");
		DisplayAchievement("36Die Hard","Finsh a map with only one life left.","icon6");
		DisplayAchievement("37Winner","Finish any map.","icon7");
		DisplayAchievement("38Fighter","Finish any map with 3 stars.","icon8");
		DisplayAchievement("39Die Hard","Finsh a map with only one life left.","icon9");
		DisplayAchievement("4011Winner","Finish any map.","icon10");
		
		GUILayout.EndVertical();
		GUI.EndScrollView ();
	}
	
	/// <summary>
	/// One row: title above description on the left, the enabledIcon box to the right.
	/// </summary>
	void DisplayAchievement(string name, string desc, string icon){
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		GUILayout.Box(name,titleStyle);
		GUILayout.Box(desc,descStyle);
		GUILayout.EndVertical();
		GUILayout.Box(enabledIcon,iconStyle);
		GUILayout.EndHorizontal();
	}
}
