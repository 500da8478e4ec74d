using UnityEngine;

public class FacebookOpener : MouseEnabledMonoBehaviour {
	
	private string facebookApp = "fb://profile/FACEBOOK_PAGE_ID";
	private string facebookAddress = "http://www.facebook.com/examplegamepage";
	
	
	public override void StartCall() {
		
	}
	
	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO) {
		OpenFacebookPage();
	}
	
	private void OpenFacebookPage() {
		float start = Time.realtimeSinceStartup;
		Application.OpenURL(facebookApp);
		// Opens the web page when under one second of real time passes across the app-link call;
		// level time stands still within a frame.
		if(Time.realtimeSinceStartup - start <= 1.0f) {
			Application.OpenURL(facebookAddress);	
		}
		
	}
}
