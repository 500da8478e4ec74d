using UnityEngine;

public class TwitterOpener : MouseEnabledMonoBehaviour {
	
	private string twitterApp = "twitter:///user?screen_name=examplestudio";
	private string twitterAddress = "http://www.twitter.com/examplestudio";
	
	
	public override void StartCall() {
		
	}
	
	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO) {
		OpenTwitterPage();
	}
	
	private void OpenTwitterPage() {
		float start = Time.realtimeSinceStartup;
		Application.OpenURL(twitterApp);
		// Opens the web page when under one second of real time passes across the app-link call;
		// level time stands still within a frame.
		if(Time.realtimeSinceStartup - start <= 1.0f) {
			Application.OpenURL(twitterAddress);	
		}
		
	}
}
