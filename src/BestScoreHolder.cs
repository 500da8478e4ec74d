/*
 * Reads per-level best scores from the GameState singleton; the total sums levels 1 to
 * totalNumberOfLevels into a long.
 */
using UnityEngine;

public class BestScoreHolder {
	
	public int GetBestScore(int level){
		return GameState.GetInstance().LoadBestScoreEarnedOfLevel(level);
	}
	
	public void UpdateBestScore(int bestScore, int level){
	}
	
	public long GetTotalBestScore(){
		Game game = GameObject.Find("Game").GetComponent<Game>();
		long totalBestScore = 0;
		for(int level = 1;level<=game.totalNumberOfLevels;level++){
			totalBestScore = totalBestScore + GetBestScore(level);
		}
		return totalBestScore;
	}
	
}
