using UnityEngine;

/// <summary>
/// Handles the Click on the Object that Starts The scene
/// 
/// This GameObject is the lilttle window rectangle which 
/// inits the level. 
/// Attached to the mission screen.
/// </summary>
public class SceneInitializer : MouseEnabledMonoBehaviour2
{

		#region Overrides

		public override void StartCall ()
		{	
				GameObject gameGO = GameObject.Find ("Game");
				Game game = gameGO.GetComponent<Game> ();
				// Except for a fresh start of level 1, the scene starts at once. For that case the
				// start window is shown and waits for a click.
				if (game.selectedLevel != 1 || game.levelStatus == Common.STATUS_INPROGRESS) {
						this.InitializeGameScene ();
				} else {
						this.gameObject.renderer.enabled = true;
				}
		}
	
	
		public override void UpdateCall ()
		{	
		}
	
		public override void MouseClicked (RaycastHit hit)
		{
				this.InitializeGameScene ();
		}
		#endregion // end Overrides
	
		void InitializeGameScene ()
		{	
				GameObject sceneControllerGO = GameObject.Find ("SceneController");
				Scene scene = sceneControllerGO.GetComponent<Scene> ();
				scene.Initialize ();
				// Destroying this object means Initialize runs only once from this window.
				Destroy (this.gameObject);
		}
}
