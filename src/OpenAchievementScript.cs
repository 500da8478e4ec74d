/*
 * A click loads the achievement scene and stops the music; the start and update hooks are empty.
 */
using UnityEngine;

public class OpenAchievementScript : MouseEnabledMonoBehaviour {
	
	public override void StartCall() {
		
	}

	public override void UpdateCall() {
		
	}
	
	public override void MouseClicked(GameObject hitGO){
		Application.LoadLevel(Common.ACHIEVEMENT_SCENE);
		Music.Stop();
    }
}
