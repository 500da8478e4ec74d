/*
 * A click loads the credits scene; the other hooks do nothing.
 */
using UnityEngine;

public class OpenCredits : MouseEnabledMonoBehaviour {
	
	public override void StartCall() {
		
	}

	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO){
		Application.LoadLevel(Common.LEVEL_CREDITS);
    }
}
