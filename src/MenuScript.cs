/*
 * Sets EVRAREXVariables.isTablet once when the menu starts, and UIGoodies later reads it to pick
 * its layout.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		IdentifyIsTabletOrPhone();
	}
	
	private void IdentifyIsTabletOrPhone() {
		float sizeInInches = 5;
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor || Application.isWebPlayer) {
			EVRAREXVariables.isTablet = true;
		} else {
			if(Screen.dpi != 0) {
				// Width is measured in inches, so 1080 px at 160 dpi gives 6.75, which counts as a
				// tablet; with dpi 0 the 5-inch default makes it a phone.
				sizeInInches = Screen.width / Screen.dpi;
			}
			if(sizeInInches > 6) {
				EVRAREXVariables.isTablet = true;
			} else {  
				EVRAREXVariables.isTablet = false;
			}
		}
		
		Debug.Log ( "-----------> Is tablet? : " + EVRAREXVariables.isTablet + ", Screen Width :" + sizeInInches + " inches, Width:" + Screen.width + ", DPI:" + Screen.dpi);
	}
	
}
