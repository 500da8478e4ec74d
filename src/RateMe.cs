/*
 * A click opens the paid or free URL from EVRAREXVariables to match the build. It then stops
 * further rating prompts and returns to the menu.
 */
using UnityEngine;

public class RateMe : MouseEnabledMonoBehaviour {
	
	public override void StartCall() {
		
	}

	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO){
	    if(EVRAREXVariables.isPaidVersion) {
			Application.OpenURL(EVRAREXVariables.evrarexPaid_url);
		} else {
			Application.OpenURL(EVRAREXVariables.evrarexFree_url);
		}
        EVRAREXAlertDialog.instance.SetLaunchAgain(false);
		Application.LoadLevel(Common.MENU_SCENE);
    }
}
