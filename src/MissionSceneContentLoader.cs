using UnityEngine;

/// <summary>
/// loads Mission objectives on the mission text label when 
/// Mission screen is shown.
/// </summary>
public class MissionSceneContentLoader : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Needs a GameObject named "Game" that carries a Game component.
		Game game = GameObject.Find("Game").GetComponent<Game>();
		this.LoadScreen(this.GetMission(game.selectedLevel), this.GetObjective(game.selectedLevel));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LoadScreen(string mission, string objective){
		TextMesh missionContent = GameObject.Find("Text_MissionTitle").GetComponent<TextMesh>();
		missionContent.text = mission;	
		
		TextMesh objectiveContent = GameObject.Find("Text_MissionObjective").GetComponent<TextMesh>();
		objectiveContent.text = objective;
		
	}
	
	string GetMission(int level){
		// Levels are numbered from 1, so level N reads row N-1. Column 1 holds the title and
		// column 2 the objective.
		return LevelDesigner.levelObjective[level - 1, 1];
	}
	
	string GetObjective(int level){
		string objective = LevelDesigner.levelObjective[level - 1, 2];
		return StringUtil.SplitSentence(objective, 50);
	}
}
