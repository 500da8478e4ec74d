using UnityEngine;

/// <summary>
/// handles the click on the new game button
/// sets up the current level etc info
/// </summary>
public class NewGame : MouseEnabledMonoBehaviour
{
		public int difficultyLevel = -1;//-1 if not set, else specific (clicks on mission is -1)

		#region Overrides
		public override void StartCall(){
		
		}
		
		public override void UpdateCall(){
		
		}
		
		public override void MouseClicked(GameObject hitGO){
			this.StartGame();
		}
		#endregion

		void StartGame ()
		{
		// Closes any open options screen and clears the static so it can be reopened later.
		if(OptionsOpener.optionsScreenInstance != null){
			Destroy (OptionsOpener.optionsScreenInstance);
			OptionsOpener.optionsScreenInstance = null;
		}
		
				Game game = GameObject.Find ("Game").GetComponent<Game> ();

				// With -1, the difficulty already stored on the Game is kept.
				if (difficultyLevel != -1) {
						game.difficultyLevel = difficultyLevel;
				}
				game.levelStatus = Common.STATUS_NEWGAME;
				game.previousScene = Common.LEVEL_MISSION_NAME;
				Application.LoadLevel (Common.LEVEL_LOADING);
				Music.Stop ();
		}
}
