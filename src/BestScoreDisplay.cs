/*
 * On start, shows the saved best score and medal count of the Game object's selected level in two
 * TextMesh labels.
 */
using UnityEngine;

public class BestScoreDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject gameGO = GameObject.Find("Game");
		GameObject bestScoreLabel = GameObject.Find("Text_BestScore");
		GameObject totalMedalsLabel = GameObject.Find("Text_TotalMedals");
		Game game = gameGO.GetComponent<Game>();
		
		int bestScore = game.bestScoreHolder.GetBestScore(game.selectedLevel);
		int medals = game.medalsHolder.GetMedalRating(game.selectedLevel);
		// A negative stored value is shown as 0.
		if(bestScore < 0){bestScore = 0;}
		if(medals < 0){medals = 0;}
		((TextMesh)bestScoreLabel.GetComponent(typeof(TextMesh))).text = bestScore.ToString();
		((TextMesh)totalMedalsLabel.GetComponent(typeof(TextMesh))).text = medals.ToString();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
