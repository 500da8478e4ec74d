using UnityEngine;

public class ResumeScript : MouseEnabledMonoBehaviour
{

		public Material disabledButtonMaterial;
		public Material enabledButtonMaterial;





		#region implemented abstract members of MouseEnabledMonoBehaviour

		public override void StartCall ()
		{
		
				// Button style and clickability are fixed once at start, based on whether saved
				// data exists.
				Debug.Log ("Can Resume??" + GameState.GetInstance ().hasDataToResume);
				// If user is resume able mode, then enable the resume button.
				// chanage button-style accordingly.
				if (GameState.GetInstance ().hasDataToResume) {
						gameObject.renderer.material = enabledButtonMaterial;

						ChangeDefaultSkin (enabledButtonMaterial);
				}
				// if no game available to resume then display the button with disabled status
				// and disable the mouse events too.
				else {
						gameObject.renderer.material = disabledButtonMaterial;
						ChangeDefaultSkin (disabledButtonMaterial);
						// With the collider off, raycasts no longer hit the button, so
						// MouseClicked is never called when there is nothing to resume.
						gameObject.collider.enabled = false;
				}
		}

		public override void UpdateCall ()
		{

		}
		#endregion

		#region implemented abstract members of MouseEnabledMonoBehaviour

		public override void MouseClicked (GameObject hitGO)
		{
				// When the game is paused, game will have 3 values
				// Selected Level,
				// Map No
				// Collected Cash till that instant.
		
				// when the resume button is clicked, the loading scene will have to be loaded with 
				// the game values like difficulty level, map no and current level.

				if (GameState.GetInstance ().hasDataToResume) {
						// When this option is used, user should be resuming the game from last breakout.
						// So the resume level loading needs to be done.

						GameObject gameGO = GameObject.Find ("Game");
						Game game = gameGO.GetComponent<Game> ();
						// The Game fields must all be set before LoadLevel, because the loading
						// scene reads them to rebuild the saved level.
						game.levelStatus = Common.STATUS_INPROGRESS;
			
						game.selectedLevel = GameState.GetInstance ().currentLevel;
						game.mapNo = GameState.GetInstance ().currentMapNumber;
						game.difficultyLevel = GameState.GetInstance ().difficulty;
				
						Application.LoadLevel (Common.LEVEL_LOADING);	
				}

		}
		#endregion
}
