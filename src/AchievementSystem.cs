/*
 * Holds the static achievement list, built from a flat table of alternating title and description
 * strings. LoadAchievementsForFirstTime replaces the whole array on every call, with all entries
 * disabled.
 */
using UnityEngine;

public class AchievementSystem {
	public static Achievement[] achievements;
	
	private static string[] achievementStrings = {"Winner",
		"Finish any map",
		"Fighter",
		"Finish a map with 3 medals",
		"Die Hard Man",
		"Finish a map with only one life",
		"Immortal",
		"Finiah a map without loosing any life",
		"Cursed",
		"Loose a map in last wave",
		"Conservative",
		"Win a map with only machine guns",
		"Promotionist",
		"Win a map with no machine guns",
		"Rookie",
		"Kill 1000 enemies",
		"Killer",
		"Kill 10000 enemies",
		"Blood Thirsty",
		"Kill 1,00,000 enemies"};
	
	public static void Initiate(){
		
	}
	
	public static void LoadAchievementsForFirstTime(){
		// The table must have an even length; 20 strings give 10 achievements.
		int numberOfAchievements = achievementStrings.Length / 2;
		achievements = new Achievement[numberOfAchievements];
		int i = 0;
		for(int j = 0;j<achievementStrings.Length;j+=2){
			Achievement ach = new Achievement();
			achievements[i++]=ach;
			ach.achievement = achievementStrings[j];
			ach.description = achievementStrings[j+1];
			// i is already incremented here, so ids run from A1 to A10.
			ach.id = "A"+i;
			ach.enabled = false;
		}
	}
}
