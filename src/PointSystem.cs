/*
 * Static end-of-level scoring formulas. Cash and life bonuses are zero unless the status is
 * success, which also adds a flat 10000 to them and to victory points; victory points are paid on
 * failure too. GetTotalPoints also writes its total to ScoreBoard.
 */
using UnityEngine;

public class PointSystem {
	
	// Static private variable Intitialization
	static int CASH_BONUS_FACTOR = 3;
	
	public PointSystem(){
	}
	
	/// <summary>
	/// Unrecognised difficulty values get factor 0, as easy does.
	/// </summary>
	static float GetDifficultyFactor(int difficulty){
		float difficultyFactor = 0.0f;
		if(difficulty == Common.DIFFICULTY_EASY){
			difficultyFactor = 0.0f;
		}else if(difficulty == Common.DIFFICULTY_MEDIUM){
			difficultyFactor = 0.5f;
		}else if(difficulty == Common.DIFFICULTY_HARD){
			difficultyFactor = 1.0f;
		}
		return difficultyFactor;
	}
	
	/// <summary>
	/// Integer division by 20: a non-redeemable balance of 5000 gives 250, plus 10000 on success;
	/// any other status gives 0.
	/// </summary>
	public static int GetVictoryPoints(int level, int difficulty, string levelStatus){
		int victoryPoints = 0;
		if(levelStatus == Common.STATUS_SUCCESS){
			int nonRedeemableBalance = ScoreBoard.GetBankBalanceNonRedeemable();
			victoryPoints = nonRedeemableBalance/20;
			victoryPoints = victoryPoints + 10000;
		}else if(levelStatus == Common.STATUS_FAILURE){
			int nonRedeemableBalance = ScoreBoard.GetBankBalanceNonRedeemable();
			victoryPoints = nonRedeemableBalance/20;
		}
		return victoryPoints;
	}

	/// <summary>
	/// E.g. cash 200 on medium: 600, plus half of that for difficulty, is 900, plus 10000 gives
	/// 10900.
	/// </summary>
	public static int GetCashBonus(int cash, int difficulty, string levelStatus){
		int cashBonus = 0;
		if(levelStatus == Common.STATUS_SUCCESS){
			cashBonus = cash * CASH_BONUS_FACTOR;
			float difficultyBonus = cashBonus * GetDifficultyFactor(difficulty); 
			cashBonus = (int)(cashBonus + difficultyBonus);
			cashBonus = cashBonus + 10000;
		}
		return cashBonus;
	}
	
	public static int GetLifeBonus(int life, int difficulty, string levelStatus, int winPoints){
		int lifeBonus = 0;
		// lifeFactor is a truncated tenth of winPoints: 10250 win points and 4 lives give 1025 × 4
		// + 10000 = 14100 on success.
		int lifeFactor = (int) (winPoints * 0.1f);
		if(levelStatus == Common.STATUS_SUCCESS){
			lifeBonus =  lifeFactor * life ;
			lifeBonus = lifeBonus + 10000;
		}
		return lifeBonus;
	}
	
	public static int GetTotalPoints(int winPoints, int cashBonus, int lifeBonus, string levelStatus){
		int totPoints = 0;
		// Statuses other than success and failure return 0 without touching ScoreBoard.
		if(levelStatus == Common.STATUS_SUCCESS){
			totPoints = winPoints + cashBonus + lifeBonus;
			ScoreBoard.SetTotalPoints (totPoints);
		}else if(levelStatus == Common.STATUS_FAILURE){
			totPoints = winPoints;
			ScoreBoard.SetTotalPoints (totPoints);
		}
		return totPoints;
	}
	
	public static int GetStarRating(int remainingLives, int totalLives, string levelStatus){
		int rating = 0;
		// Some star rating criteria is defined here.
		if(levelStatus == Common.STATUS_SUCCESS){
			// With 10 total lives: 8 or more left gives 3, 5 to 7 gives 2, 1 to 4 gives 1, none
			// gives 0.
			if(remainingLives >= 0.8f * totalLives){
				rating = 3;
			}else if(remainingLives >= 0.5f*totalLives){
				rating = 2;
			}else if(remainingLives >= 1){
				rating = 1;
			}else{
				rating = 0;
			}
		}
		return rating;
	}
}
