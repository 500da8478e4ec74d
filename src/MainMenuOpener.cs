/*
 * On click, destroys any options screen held in OptionsOpener's static field, clears that field,
 * then loads the menu scene.
 */
using UnityEngine;

/// <summary>
/// Handles the Main Menu Screen
/// </summary>
public class MainMenuOpener : MouseEnabledMonoBehaviour {
	public override void StartCall(){
	
	}
	
	public override void UpdateCall(){
	
	}
	
	public override void MouseClicked (GameObject hitGO)
	{
		this.OpenMainMenu();
	}
	
	void OpenMainMenu(){
		if(OptionsOpener.optionsScreenInstance != null){
			Destroy (OptionsOpener.optionsScreenInstance);
			OptionsOpener.optionsScreenInstance = null;
		}
		
		Application.LoadLevel (Common.MENU_SCENE);
	}
}
