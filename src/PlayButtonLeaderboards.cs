/*
 * Clicking this object loads the menu scene named by Common.MENU_SCENE; the start and update hooks
 * do nothing.
 */
using UnityEngine;

public class PlayButtonLeaderboards : MouseEnabledMonoBehaviour {

    public override void StartCall()
    {
        
    }

    public override void UpdateCall()
    {
        
    }

    public override void MouseClicked(GameObject hitGO)
    {
		Application.LoadLevel (Common.MENU_SCENE);
     }
}
