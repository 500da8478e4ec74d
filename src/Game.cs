using UnityEngine;
using System;


/****
 * Game script has different call backs for Awake and Start functions.
 */ 

public class Game : MonoBehaviour {

	public string playerName;
	
	//Used for just Level Selection Scene to determine number unlocked and total implemented levels present
	public string selectedLevelName ="Nothing";
	public int totalNumberOfLevels = 1;  
	
	//Used during game play scene for
	///1) Reading the level information from Leveldesign array
	///2) Updation from Gamedepot
	public int selectedLevel = 1;
	public int unlockedLevel = 1;
	public string levelStatus = "Start";
	
	//Used in game play for
	///1) Reading instances of EnemyDepotDetails attibutes to initialize the Spawn configuration for the particular level
	///2) Instances of EnemyDepot to initialize spawn locator for the level
	public int difficultyLevel = Common.DIFFICULTY_EASY;
	
	public int mapNo = 1;
	
	public BestScoreHolder bestScoreHolder = new BestScoreHolder(); 
	public MedalsHolder medalsHolder = new MedalsHolder();
	private EventNotifier gameNotifier = new EventNotifier();
	
	/// <summary>
	/// Static, so it survives scene reloads. The first Game is kept across scenes and any later
	/// copy destroys itself.
	/// </summary>
	static bool isFirst = false;
	
	void Awake() { 
		if(!isFirst) {
			isFirst = true;
			DontDestroyOnLoad(gameObject);
			// Clearing must come before RestoreState so that the restore reads the cleared data.
			if (EVRAREXVariables.resetDatabase) 
			{
				GameState.GetInstance().ClearGameStates();
			}
			
			GameState.GetInstance().RestoreState();		
			// Both calls read GameState, so they must run after RestoreState.
			SetUnlockedLevels();
			LoadPoints();
			
		} else {
			Destroy(gameObject);
		}
	}
	
	
	// Use this for initialization
	void Start () {
		Music.Play();
	}
	
	
	public void SetUnlockedLevels() 
	{
		if (!EVRAREXVariables.isTesting) 
		{
			unlockedLevel = GameState.GetInstance().unlockedLevel;	//this value is as restored by RestoreState
			// Values below 1 are raised to 1, so outside testing at least level 1 is open.
			if (unlockedLevel <1) 
			{
				unlockedLevel = 1;
			}
		} 
		else 
		{
			
			// Testing mode opens levels 1 to 9 whatever was saved.
			unlockedLevel = 9;
		}
	}
	
	void LoadPoints() 
	{
		bestScoreHolder = GameState.GetInstance().bestScoreHolder;	//Game uses restored instance
		medalsHolder = GameState.GetInstance().medalsHolder;
	}
	
	public void UnLockNextLevel() 
	{
		// Only finishing the highest unlocked level unlocks another; replaying earlier levels
		// changes nothing. There is no upper cap here.
		if(selectedLevel == unlockedLevel) 
		{	
			unlockedLevel++;
			NotifyLevelUnLockedEvent(Event_EVRAREX.LEVEL_UNLOCKED);
		}
	}
	
	public EventNotifier GetEventNotifier(){
		return gameNotifier;
	}
	
	
	private void NotifyLevelUnLockedEvent(int eventType){
		Event_EVRAREX eventObj = new Event_EVRAREX();
		eventObj.type = eventType;
		// The event carries the newly unlocked level number, already incremented.
		eventObj.level = unlockedLevel;
		GetEventNotifier().notify (eventObj );
	}
	
	public void NotifySceneControllerIsLoaded(){
		Event_EVRAREX eventObj = new Event_EVRAREX();
		eventObj.type = Event_EVRAREX.SCENE_CONTROLLER_LOADED;
		GetEventNotifier().notify (eventObj );
	}
	
	public String previousScene = "NONE";
	
	public void UpdateTotalNumberOfLevels(int levelNumber){
		
		// Keeps the largest number seen; smaller or equal values are ignored.
		if(levelNumber>totalNumberOfLevels){
			totalNumberOfLevels = levelNumber;
		}
	}
}
