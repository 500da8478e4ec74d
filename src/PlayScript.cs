/*
 * Routes a mouse click to the next scene: web builds always open level selection, while other
 * builds open it only when LoadUserName returns a non-blank name, and otherwise go to the
 * user-details scene.
 */
using System;
using UnityEngine;


public class PlayScript : MouseEnabledMonoBehaviour
{

		#region implemented abstract members of MouseEnabledMonoBehaviour
		public override void StartCall ()
		{
		}
		#endregion

		#region implemented abstract members of MouseEnabledMonoBehaviour
		public override void UpdateCall ()
		{
		}
		#endregion

		#region implemented abstract members of MouseEnabledMonoBehaviour
		public override void MouseClicked (GameObject hitGO)
		{

		// for web player, no username popup to show.
		if (EVRAREXVariables.isWeb) {
			Application.LoadLevel(Common.LEVEL_SELECTION_SCREEN);
		} else {
		// Trim makes a whitespace-only name count as missing.
		if (GameState.GetInstance().LoadUserName().Trim().Length> 0) {
			Application.LoadLevel(Common.LEVEL_SELECTION_SCREEN);
		} else {
			Resources.UnloadUnusedAssets();
			Application.LoadLevel(Common.USER_DETAILS_SCENE);
		}
		}

		}
		#endregion
}
