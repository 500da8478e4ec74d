/*
 * Loads the menu scene when its object is clicked; the start and update hooks do nothing.
 */
using UnityEngine;

public class CloseLeaderboards : MouseEnabledMonoBehaviour {

	public override void StartCall () {
	}
	
	public override void UpdateCall () {
	}

	public override void MouseClicked(GameObject hitGO) {
		Application.LoadLevel(Common.MENU_SCENE);
	}
}
