/*
 * Reads per-level medal counts from the GameState singleton; the total sums levels 1 to
 * totalNumberOfLevels.
 */
using UnityEngine;

public struct MedalsHolder {

	public int GetMedalRating(int level){
		return GameState.GetInstance().LoadMedalsEarnedOfLevel(level);
	}
	
	public void UpdateMedalRating(int rating, int level){
	}
	
	public int GetTotalMedalsEarned(){
		Game game = GameObject.Find("Game").GetComponent<Game>();
		int totalMedals = 0;
		for(int level = 1; level <= game.totalNumberOfLevels; level++){
			totalMedals =  totalMedals + GetMedalRating(level);
		}
		return totalMedals;
	}
}
