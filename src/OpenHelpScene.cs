/*
 * A click records the menu as Game.previousScene, then loads the help scene, so an active object
 * named Game must exist.
 */
using UnityEngine;

public class OpenHelpScene : MouseEnabledMonoBehaviour {
	
	public override void StartCall() {
		
	}

	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO){
		Game game = GameObject.Find ("Game").GetComponent<Game>();
		game.previousScene = Common.MENU_SCENE;
		Application.LoadLevel(Common.HELP_SCENE);
    }
}
