using UnityEngine;


public class GameDepot_Variables : MonoBehaviour {

	public static GameDepot_Variables instance;
	
	
	/**
	 * Life  and  Balance variables are initialized in GameDepot.cs
	 * based on the difficulty level of the level
	 * The starting count of wave for each level is also to be set based on difficulty**/ 
	public int easy_WaveCount = 30;
	public int easy_BankBalance = 1600;
	public int easy_Life = 10;
	
	public int medium_WaveCount = 50;
	public int medium_BankBalance = 1200;
	public int medium_Life = 15;
	
	public int hard_WaveCount = 80;
	public int hard_BankBalance = 800;
	public int hard_Life = 20;
	
	public int initialWaitTime = 15; //in seconds
	


	void Awake()
	{
		// Runs before the instance check, so a duplicate is kept across loads and then destroyed.
		// The first instance wins.
		DontDestroyOnLoad(gameObject);
		if(instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
}
