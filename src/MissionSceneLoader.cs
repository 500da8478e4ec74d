using UnityEngine;

/// <summary>
/// Handles a level click on Level selection screen / Mission Screen
/// Loads the mission / Objectives screen.
/// 
/// Also loads the Next, Replay & Menu scenes for various actions.
/// </summary>
public class MissionSceneLoader : MouseEnabledMonoBehaviour
{
	public override void StartCall(){
	
	}
	
	public override void UpdateCall(){
	
	}
	
	public override void MouseClicked (GameObject hitGO)
	{
		Debug.Log("About to open mission scene");
		this.OpenLevel();	
	}
	
	void OpenLevel(){
		LevelDisplay levelDisplay = this.gameObject.GetComponent<LevelDisplay>();
		if(levelDisplay.isThisLevelUnlocked)
			OpenLevel(levelDisplay.thisLevel);
	}
	
	/// <summary>
	/// Does nothing when level is above game.unlockedLevel, so no caller can open a locked level.
	/// </summary>
	public static void OpenLevel(int level){
		Game game = GameObject.Find ("Game").GetComponent<Game> ();
		if (level <= game.unlockedLevel) {
			game.selectedLevel = level;
			// mapNo always matches the level number, and the status marks a fresh start rather
			// than a resume.
			game.levelStatus = Common.STATUS_NEWGAME;
			game.mapNo = level;
			Debug.Log("Opening Level :" + game.selectedLevel + ", Status:" +  game.levelStatus + ", Map No: " +  game.mapNo);
			Application.LoadLevel (Common.LEVEL_MISSION_NAME);
		}
	}
	
	Camera FindCamera()
    {
        if (this.camera != null)
            return this.camera;
        else
            return Camera.main;
    }
}
