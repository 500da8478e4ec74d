/*
 * A click returns to the menu without touching the opt-out flag, so the launch counter keeps
 * running.
 */
using UnityEngine;

public class RemindMe : MouseEnabledMonoBehaviour {
	
	public override void StartCall() {
		
	}

	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO){
	    Application.LoadLevel(Common.MENU_SCENE);		
    }
}
