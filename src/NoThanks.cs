/*
 * A click stores the flag that stops EVRAREXAlertDialog counting launches, then returns to the
 * menu.
 */
using UnityEngine;

public class NoThanks : MouseEnabledMonoBehaviour {
	
	public override void StartCall() {
		
	}

	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO){
        EVRAREXAlertDialog.instance.SetLaunchAgain(false);
		Application.LoadLevel(Common.MENU_SCENE);
    }
}
