using UnityEngine;

/// <summary>
/// Handles the Resume button actions. Opens the previously paused screen. 
/// </summary>
public class ResumeGame : MouseEnabledMonoBehaviour
{

		#region Overrides
		public override void StartCall ()
		{
		}
	
		public override void UpdateCall ()
		{	
		}
	
		public override void MouseClicked (GameObject hitGO)
		{	
				ResumeScene ();
		}
		#endregion	
	
		void ResumeScene ()
		{	
				// Undoes what OptionsOpener does: unpauses, removes the screen so it can be
				// reopened, and stops the music it started.
				PauseButton.IsPaused = false;
		
				if (OptionsOpener.optionsScreenInstance != null) {
						Destroy (OptionsOpener.optionsScreenInstance);
						OptionsOpener.optionsScreenInstance = null;
				}
				Music.Stop ();
		}
}
