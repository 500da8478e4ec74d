/*
 * Button that moves on to the next level. At start it fades itself and disables its collider if
 * the next level is still locked. A click increments selectedLevel and opens that level, or goes
 * back to level selection after level 9.
 */
using UnityEngine;

public class NextLevel : MouseEnabledMonoBehaviour
{
	Game game;

	public override void StartCall ()
	{
		game = GameObject.Find ("Game").GetComponent < Game> ();
	
		Debug.Log ("Next Level No:" + game.selectedLevel);
		Debug.Log ("Unlocked Level No:" + game.unlockedLevel);
	
		// Example: selected 3 and unlocked 3 gives 4 > 3, so the button is drawn at alpha 0.25 and
		// its collider is turned off, which stops raycasts from reaching it.
		if (game.selectedLevel + 1 > game.unlockedLevel) {
			Debug.Log ("Next Level is locked");
			Color color = renderer.material.GetColor ("_TintColor");
			color.a = 0.25f;
			renderer.material.SetColor ("_TintColor", color);
			collider.enabled = false;
		} else {
			Color color = renderer.material.GetColor ("_TintColor");
			color.a = 0.5f;
			renderer.material.SetColor ("_TintColor", color);
		}
	
	}
	
	public override void UpdateCall ()
	{
	
	}
	

	
	public override void MouseClicked (GameObject hitGO)
	{
		Debug.Log ("About to open 'next level'");

		// Example: at level 9 the test fails, so the level selection screen loads instead.
		if (game.selectedLevel < 9) {
			game.selectedLevel++;
			MissionSceneLoader.OpenLevel(game.selectedLevel);
		} else {
			Application.LoadLevel (Common.LEVEL_SELECTION_SCREEN);
		}
	}
	
}
