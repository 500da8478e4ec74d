using UnityEngine;

/// <summary>
/// Handles a click on a button by loading the scene named in loadLevelNamed.
/// </summary>
public class SceneOpener : MouseEnabledMonoBehaviour
{
		/// <summary>
		/// The name of the scene to Open in a prefab - associated to this script.
		/// </summary>
		public string loadLevelNamed;
	
		#region Overrides
		public override void StartCall(){
		
		}
		
		public override void UpdateCall(){
		
		}
		
		public override void MouseClicked (GameObject hitGO)
		{	
				// An empty name makes the click do nothing. The name must be a scene added to the
				// build.
				if (loadLevelNamed.Length > 0)
						Application.LoadLevel (loadLevelNamed);
		}
		#endregion
}
