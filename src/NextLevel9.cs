/*
 * A click on this object loads the level-end scene; the start and update hooks do nothing.
 */
using UnityEngine;

public class NextLevel9 : MouseEnabledMonoBehaviour {
	
	public override void StartCall() {
	
	}

	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO){
		StartGame();
    }

	private void StartGame() {
		Application.LoadLevel(Common.LEVEL_END_SCENE);
	}
}
