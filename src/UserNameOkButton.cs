using UnityEngine;

/// <summary>
/// Handles the click on the OK button of the user details screen.
/// Saves the typed name and opens the level selection screen.
/// </summary>
public class UserNameOkButton : MouseEnabledMonoBehaviour
{
	public override void StartCall ()
	{
	}

	public override void UpdateCall ()
	{
	}

	public override void MouseClicked (GameObject hitGO)
	{
		// A name made only of whitespace is not saved and the user stays on this scene.
		string userName = Add_Name.instance.nameString.Trim ();
		if (userName.Length > 0) {
			GameState.GetInstance ().SaveUserName (userName);
			Application.LoadLevel (Common.LEVEL_SELECTION_SCREEN);
		}
	}
}
