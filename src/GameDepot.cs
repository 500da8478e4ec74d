/*
 * Holds life and bank balance as static values and hands level setup to the enemy and tower
 * depots. Set_Life_WaveCount_BankBalance copies the wave count, balance and life for the chosen
 * difficulty from GameDepot_Variables.instance, so that instance must already exist.
 */
using UnityEngine;


public class GameDepot : MonoBehaviour {
	public static int LIFE = 1;
	public static int BANK_BALANCE = 600;

	private static int difficulty =  -1;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		}
	
	/// <summary>
	/// Stores the difficulty before the depots are initialized with it.
	/// </summary>
	internal static void InitializeLevel(int level,int difficulty)
	{		
		GameDepot.difficulty = difficulty;
		
		
		EnemyDepot.Initialize(level,GameDepot.difficulty);
		TowerDepot.Initialize(level);
		
	}
	
	
	public static void Set_Life_WaveCount_BankBalance(int difficultyLevel)
	{
		//Assuming only Easy Medium or Hard Levels
		if(difficultyLevel == Common.DIFFICULTY_EASY)
		{
			WaveDesigner.MAX_WAVE_COUNT = GameDepot_Variables.instance.easy_WaveCount;
			BANK_BALANCE = GameDepot_Variables.instance.easy_BankBalance;
			LIFE = GameDepot_Variables.instance.easy_Life;
		}
		else if(difficultyLevel == Common.DIFFICULTY_MEDIUM)
		{
			WaveDesigner.MAX_WAVE_COUNT = GameDepot_Variables.instance.medium_WaveCount;
			BANK_BALANCE = GameDepot_Variables.instance.medium_BankBalance;
			LIFE = GameDepot_Variables.instance.medium_Life;
		}
		else if(difficultyLevel == Common.DIFFICULTY_HARD)
		{
			WaveDesigner.MAX_WAVE_COUNT = GameDepot_Variables.instance.hard_WaveCount;
			BANK_BALANCE = GameDepot_Variables.instance.hard_BankBalance;
			LIFE = GameDepot_Variables.instance.hard_Life;
		}
		
		
		// This runs after the difficulty branch, so in testing mode it overrides whatever balance
		// was just set. A difficulty that matches none of the three leaves all previous values in
		// place.
		if (EVRAREXVariables.isTesting) 
		{
			BANK_BALANCE = 999999999;
		}
	}

	
	public static int GetLife()
	{
		return LIFE;
	}
}
