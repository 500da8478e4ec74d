/*
 * Keeps one shared game state component whose fields mirror player progress and the positions of
 * placed towers, and writes them to and reads them from PlayerPrefs. Events from the game's
 * notifier drive it: tower events go into per-type pending addition and removal lists, other
 * events set fields directly, and every event ends by staging all fields in PlayerPrefs without
 * flushing them to storage. Pending tower changes reach the fixed 230-slot location arrays and
 * their counters only when SaveTowerLocationsPermanent commits them, and only the first counter
 * entries of each array are live. RestoreState reads the counters first and then that many
 * positions per type, so each counter must be saved together with its array. Per-level medals and
 * best scores use keys made of a prefix plus the level number and are flushed at once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Implements EventListener so that notifiers can deliver events to EventOccurred; GetInstance
/// hands out whichever instance ran Awake first.
/// </summary>
public class GameState : MonoBehaviour, EventListener
{
	/// <summary>
	/// Set only by the first instance to run Awake and returned by GetInstance; instances created
	/// later leave it unchanged.
	/// </summary>
	private static GameState instance;

		/// <summary>
		/// Prefix for per-level medal keys; level 4 is stored under this prefix followed by 4, and
		/// LoadMedalsEarnedOfLevel returns -1 when no key exists for a level.
		/// </summary>
		private const string MEDALS_EARNED_OF_LEVEL = "MedalsEarnedOfLevel_";
		
		/// <summary>
		/// Prefix for per-level best score keys, built the same way as the medal keys, so level 4
		/// uses this prefix followed by 4.
		/// </summary>
		private const string SCORE_EARNED_OF_LEVEL = "ScoreEarnedOfLevel_";
		
		/// <summary>
		/// SaveUserName writes the same literal text as this key, so LoadUserName reads back what
		/// it stored.
		/// </summary>
		private const string USER_NAME = "UserName";

		/// <summary>
		/// SaveObjectID writes the same literal text as this key, which keeps LoadObjectID and the
		/// save in step.
		/// </summary>
		private const string OBJECT_ID = "ObjectId";
		
		//Act as a DAO
		
		//Current unlocked level
		public int unlockedLevel = 1;
		
		//Current selected level
		public int currentLevel = 0;

		//Current selected map
		public int currentMapNumber = 0;
		
		//User selected difficulty
		public int difficulty = 0;

		//Current wave
		public int waveCount = 0;

		//Remaining Life
		public int life = 0;

		//Current cash level
		public int cash = 0;

		//Current cash level non-redeemable into cash/energy
		public int cashNonRedeemable = 0;

		//data1, data 2 , data3 and data4 are general purpose values stored by the save game engine
		public int data1 = 0;
		public int data2 = 0;
		public int data3 = 0;
		public string data4 = "";

		//- Data for level resume --- Start -----------
		public Vector3[] gunBasicLocationArray = new  Vector3[230];

		/// <summary>
		/// Every location array has 230 fixed slots; only the first N entries, N being the matching
		/// counter, are live, and AddLocation writes into slot N, so each tower type must stay
		/// under 230 positions.
		/// </summary>
		public Vector3[] gunMediumLocationArray = new Vector3[230];
		
		public Vector3[] gunHeavyLocationArray = new  Vector3[230];
		
		public Vector3[] flameThrowerMediumLocationArray =  new Vector3[230];

		public Vector3[] flameThrowerHeavyLocationArray = new Vector3[230];

		public Vector3[] canonBasicLocationArray = new Vector3[230];
		
		public Vector3[] canonMediumLocationArray =  new Vector3[230];
		
		public Vector3[] canonHeavyLocationArray = new  Vector3[230];
		
		public Vector3[] bomberMediumLocationArray = new  Vector3[230];
		
		public Vector3[] bomberHeavyLocationArray = new  Vector3[230];
		
		public Vector3[] mlBasicLocationArray = new  Vector3[230];
		
		public Vector3[] mlMediumLocationArray = new  Vector3[230];
		
		public Vector3[] mlHeavyLocationArray = new  Vector3[230];
		
		public Vector3[] s2aMediumLocationArray = new  Vector3[230];
		
		public Vector3[] s2aHeavyLocationArray = new  Vector3[230];
		
		public Vector3[] empBasicLocationArray = new  Vector3[230];
		
		public Vector3[] empMediumLocationArray = new  Vector3[230];
		
		public Vector3[] empHeavyLocationArray = new  Vector3[230];

		// Counter --

		public int gunBasicCounter = 0;
		/// <summary>
		/// Each counter holds the number of live entries in its location array; SaveStateLocal
		/// writes it beside the array and RestoreState reads it first, because restoring reads
		/// exactly that many vectors.
		/// </summary>
		public int gunMediumCounter = 0;
		public int gunHeavyCounter = 0;
		public int flameThrowerMediumCounter = 0;
		public int flameThrowerHeavyCounter = 0;
		public int canonBasicCounter = 0;
		public int canonMediumCounter = 0;
		public int canonHeavyCounter = 0;
		public int bomberMediumCounter = 0;
		public int bomberHeavyCounter = 0;
		public int mlBasicCounter = 0;
		public int mlMediumCounter = 0;
		public int mlHeavyCounter = 0;
		public int s2aMediumCounter = 0;
		public int s2aHeavyCounter = 0;
		public int empBasicCounter = 0;
		public int empMediumCounter = 0;
		public int empHeavyCounter = 0;

		// Key to store states --

		private static string UNLOCKED_LEVEL = "UNLOCKED_LEVEL";

		/// <summary>
		/// Keys for the scalar fields written by SaveStateLocal and read by RestoreState; changing
		/// any of these texts leaves values saved under the old text unread.
		/// </summary>
		private static string CURRENT_LEVEL = "CURRENT_LEVEL";

		private static string CURRENT_MAP_NUMBER = "CURRENT_MAP_NUMBER";
		
		private static string WAVE_COUNT = "WAVE_COUNT";
		
		private static string LIFE = "LIFE";

		private static string CASH = "CASH";

		private static string CASH_NONREDEEMABLE = "CASH_NONREDEEMABLE";

		/// <summary>
		/// Stored as 1 or 0, and RestoreState treats only 1 as true.
		/// </summary>
		private static string HASDATATORESUME = "HASDATATORESUME";

		private static string DIFFICULTY = "DIFFICULTY";
		
		private static string DATA1 = "DATA1";
		
		private static string DATA2 = "DATA2";
		
		private static string DATA3 = "DATA3";

		private static string DATA4 = "DATA4";
		
		/// <summary>
		/// Counter keys are separate from the location keys, which are the weapon names from Common
		/// passed to SaveVector3ArrayLocal and RestoreVector3Array.
		/// </summary>
		private static string COUNTER_GUN_BASIC = "COUNTER_GUN_BASIC";
		
		private static string COUNTER_GUN_MEDIUM = "COUNTER_GUN_MEDIUM";

		private static string COUNTER_GUN_HEAVY = "COUNTER_GUN_HEAVY";
		
		private static string COUNTER_FLAMETHROWER_MEDIUM = "COUNTER_FLAMETHROWER_MEDIUM";
		
		private static string COUNTER_FLAMETHROWER_HEAVY = "COUNTER_FLAMETHROWER_HEAVY";
		
		private static string COUNTER_CANON_BASIC = "COUNTER_CANON_BASIC";
		
		private static string COUNTER_CANON_MEDIUM = "COUNTER_CANON_MEDIUM";
		
		private static string COUNTER_CANON_HEAVY = "COUNTER_CANON_HEAVY";
		
		private static string COUNTER_BOMBER_MEDIUM = "COUNTER_BOMBER_MEDIUM";
		
		private static string COUNTER_BOMBER_HEAVY = "COUNTER_BOMBER_HEAVY";
		
		private static string COUNTER_ML_BASIC = "COUNTER_ML_BASIC";
		
		private static string COUNTER_ML_MEDIUM = "COUNTER_ML_MEDIUM";

		private static string COUNTER_ML_HEAVY = "COUNTER_ML_HEAVY";
		
		private static string COUNTER_S2A_MEDIUM = "COUNTER_S2A_MEDIUM";
		
		private static string COUNTER_S2A_HEAVY = "COUNTER_S2A_HEAVY";
		
		private static string COUNTER_EMP_BASIC = "COUNTER_EMP_BASIC";
		
		private static string COUNTER_EMP_MEDIUM = "COUNTER_EMP_MEDIUM";
		
		private static string COUNTER_EMP_HEAVY = "COUNTER_EMP_HEAVY";

		// ---

	// To ensure once invoked
	private static bool isInvoked = false;

	/// <summary>
	/// Set true by tower, wave, life and cash events, and forced back to false at the end of
	/// EventOccurred whenever the game's level status is success or failure.
	/// </summary>
	public bool hasDataToResume = false;

	public BestScoreHolder bestScoreHolder = new BestScoreHolder();

	public MedalsHolder medalsHolder = new MedalsHolder();

	/// <summary>
	/// Resolved from the object named Game in RegisterGameNotifier and again in Start;
	/// EventOccurred reads its levelStatus after every event.
	/// </summary>
	private Game game;

	//Temporary variable to hold the changes once changes are done, it will permanently be updated into locationList
	public ArrayList gunBasicLocationTemporaryList_ForAdditions = new ArrayList();
	
	/// <summary>
	/// Each tower type has an additions list and a removals list of boxed Vector3 positions; adding
	/// cancels a pending removal of the same position and removing cancels a pending addition, so a
	/// position never sits in both lists and together they hold the net change since the last
	/// commit or ResetTemporaryLists.
	/// </summary>
	public ArrayList gunBasicLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList gunMediumLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList gunMediumLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList gunHeavyLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList gunHeavyLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList ftMediumLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList ftMediumLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList ftHeavyLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList ftHeavyLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList canonBasicLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList canonBasicLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList canonMediumLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList canonMediumLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList canonHeavyLocationTemporaryList_ForAdditions = new ArrayList();

	public ArrayList canonHeavyLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList bomberMediumLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList bomberMediumLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList bomberHeavyLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList bomberHeavyLocationTemporaryList_ForRemovals = new ArrayList();

	public ArrayList mlBasicLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList mlBasicLocationTemporaryList_ForRemovals = new ArrayList();

	public ArrayList mlMediumLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList mlMediumLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList mlHeavyLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList mlHeavyLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList s2aMediumLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList s2aMediumLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList s2aHeavyLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList s2aHeavyLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList empBasicLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList empBasicLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList empMediumLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList empMediumLocationTemporaryList_ForRemovals = new ArrayList();
	
	public ArrayList empHeavyLocationTemporaryList_ForAdditions = new ArrayList();
	
	public ArrayList empHeavyLocationTemporaryList_ForRemovals = new ArrayList();
	//- Data for level resume --- End --------------------
	
	public static GameState GetInstance ()
	{
		// Returns the singleton object
		return instance;
	}
	
	// Makes sure there is only one instance of the object
	void Awake ()
	{
		// isInvoked is static, so only the first Awake across all instances registers for events
		// and claims the singleton slot; any later instance stays unregistered and does not
		// replace instance.
		if(!isInvoked){
			RegisterGameNotifier();
			isInvoked = true;
			instance = this;
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Also resolves game for instances whose Awake skipped registration, which would otherwise
		// leave the field unset.
		game = GameObject.Find ("Game").GetComponent<Game> ();
	}

	/// <summary>
	/// Runs once, from the first Awake, and needs an object named Game with a Game component
	/// already present in the scene at that time.
	/// </summary>
	void RegisterGameNotifier(){
		game = GameObject.Find ("Game").GetComponent<Game> ();
		EventNotifier notifier = game.GetEventNotifier();
		// Unregistering before registering keeps this object from being added twice to the
		// notifier if it was already listed, as far as UnRegisterListener drops an existing entry.
		notifier.UnRegisterListener(this);
		notifier.RegisterListener(this);
	}

	void RegisterSceneControllerNotifier(){
		// Runs when the SCENE_CONTROLLER_LOADED event arrives; the object must be named
		// SceneController and carry a Scene component, after which that scene's events also reach
		// EventOccurred.
		GameObject sceneController = GameObject.Find("SceneController");
		EventNotifier notifier = sceneController.GetComponent<Scene>().GetEventNotifier();
		notifier.RegisterListener(this);
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void SaveUserName(string name){
		Debug.Log("Saving User Name :" + name);
		// Uses the same text as USER_NAME; PersistGameState then flushes every pending PlayerPrefs
		// write, including fields staged earlier by SaveStateLocal, not only the name.
		PlayerPrefs.SetString("UserName", name);
		PersistGameState ();
	}

	public void SaveObjectID(string object_ID){
		Debug.Log("Saving object Id :" + object_ID);
		// Same key text as OBJECT_ID; the flush that follows commits all pending PlayerPrefs
		// values.
		PlayerPrefs.SetString("ObjectId", object_ID);
		PersistGameState ();
		Debug.Log("Saved");
	}

	private void SaveMedalsEarnedOfLevel(int level, int bestStarsEarned) {
		// Writes without flushing; UpdateMedalsEarned calls PersistGameState right after. The
		// value overwrites whatever was stored for that level.
		PlayerPrefs.SetInt(MEDALS_EARNED_OF_LEVEL + level, bestStarsEarned);
	}

	private void SaveBestScoreEarnedOfLevel(int level, int bestScoreEarned) {
		// Stages the score under the prefix plus the level number; UpdateBestScore flushes it
		// right after.
		PlayerPrefs.SetInt(SCORE_EARNED_OF_LEVEL + level, bestScoreEarned);
	}

	private void ResetStarRatingOfLevel(int levelNumber){
		// Setting 0 instead of deleting the key means LoadMedalsEarnedOfLevel afterwards returns
		// 0, not the -1 used for a level with no record.
		PlayerPrefs.SetInt(MEDALS_EARNED_OF_LEVEL + levelNumber, 0);
	}

	private int LoadUnlockedLevelCount(){
		// -1 marks an absent key, so a caller can tell a missing value from a saved 0.
		int unlockedLevel = -1;
		if(PlayerPrefs.HasKey(UNLOCKED_LEVEL)){
			unlockedLevel = PlayerPrefs.GetInt(UNLOCKED_LEVEL);
		}
		return unlockedLevel;
	}

	public string LoadUserName(){
		// Returns an empty string when no name has been saved.
		string user_name = string.Empty;
		if(PlayerPrefs.HasKey(USER_NAME)){
			user_name = PlayerPrefs.GetString(USER_NAME);
		}
		return user_name;
	}

	public string LoadObjectID(){
		// Returns an empty string when no object id has been saved.
		string object_ID = string.Empty;
		if(PlayerPrefs.HasKey(OBJECT_ID)){
			object_ID = PlayerPrefs.GetString(OBJECT_ID);
		}
		return object_ID;
	}

	public int LoadMedalsEarnedOfLevel(int level){
		// -1 when the level has no medal record; for example level 7 checks the key built from the
		// prefix and 7 and reads it only if present.
		int medals = -1;
		string key = MEDALS_EARNED_OF_LEVEL + level;
		if(PlayerPrefs.HasKey(key)){
			medals = PlayerPrefs.GetInt(MEDALS_EARNED_OF_LEVEL + level);
		}

		Debug.Log (MEDALS_EARNED_OF_LEVEL + level + ", Medals :" + medals);
		return medals;
	}

	public int LoadBestScoreEarnedOfLevel(int level){
		// -1 when the level has no stored score, which keeps a never-played level apart from one
		// saved with a score of 0.
		int bestScore = -1;
		string key = SCORE_EARNED_OF_LEVEL + level;
		if(PlayerPrefs.HasKey(key)){
			bestScore = PlayerPrefs.GetInt(SCORE_EARNED_OF_LEVEL + level);
		}
		
		Debug.Log (SCORE_EARNED_OF_LEVEL + level + ", Points :" + bestScore);
		return bestScore;
	}

	private void PersistGameState(){
		// Flushes every pending PlayerPrefs write to storage, so staged fields, medals and scores
		// are committed together.
		PlayerPrefs.Save ();
	}

	//Only use this for testing purpose
	public void ClearGameStates(){
		Debug.Log ("Cleared All Game States!!!");
		// DeleteAll removes every PlayerPrefs key, including user name, object id and all
		// per-level medals and scores, not only the keys of this class's fields.
		PlayerPrefs.DeleteAll ();
	}

	private void SaveBestScoreOfAllLevels(){
		for (int level = 1; level <= 45; level++) {
		}
	}

	/*
	 * Save current game state
	 */
	public void SaveState ()
	{		
		// SaveStateLocal only stages the values; the following Save commits them to storage.
		SaveStateLocal ();
		
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Writes every field to PlayerPrefs without calling Save, which is why EventOccurred can run
	/// it after each event; the values reach storage on the next PlayerPrefs.Save from SaveState,
	/// PersistGameState or any other caller.
	/// </summary>
	public void SaveStateLocal ()
	{
		
		PlayerPrefs.SetInt (UNLOCKED_LEVEL, unlockedLevel);
		
		PlayerPrefs.SetInt (CURRENT_LEVEL, currentLevel);

		PlayerPrefs.SetInt (CURRENT_MAP_NUMBER, currentMapNumber);
		
		PlayerPrefs.SetInt (DIFFICULTY, difficulty);
		
		PlayerPrefs.SetInt (WAVE_COUNT, waveCount);
		
		PlayerPrefs.SetInt (LIFE, life);
		
		PlayerPrefs.SetInt (CASH, cash);
		
		PlayerPrefs.SetInt (CASH_NONREDEEMABLE, cashNonRedeemable);

		PlayerPrefs.SetInt (DATA1, data1);

		PlayerPrefs.SetInt (DATA2, data2);

		PlayerPrefs.SetInt (DATA3, data3);

		PlayerPrefs.SetString (DATA4, data4);

		// The bool is stored as an int because PlayerPrefs has no bool type.
		PlayerPrefs.SetInt (HASDATATORESUME, hasDataToResume?1:0);

		// Save towers location --

		PlayerPrefs.SetInt (COUNTER_GUN_BASIC, gunBasicCounter);
		
		PlayerPrefs.SetInt (COUNTER_GUN_MEDIUM, gunMediumCounter);
		
		PlayerPrefs.SetInt (COUNTER_GUN_HEAVY, gunHeavyCounter);
		
		PlayerPrefs.SetInt (COUNTER_FLAMETHROWER_MEDIUM, flameThrowerMediumCounter);
		
		PlayerPrefs.SetInt(COUNTER_FLAMETHROWER_HEAVY, flameThrowerHeavyCounter);
		
		PlayerPrefs.SetInt(COUNTER_CANON_BASIC, canonBasicCounter);
		
		PlayerPrefs.SetInt(COUNTER_CANON_MEDIUM, canonMediumCounter);
		
		PlayerPrefs.SetInt(COUNTER_CANON_HEAVY, canonHeavyCounter);
		
		PlayerPrefs.SetInt(COUNTER_BOMBER_MEDIUM, bomberMediumCounter);
		
		PlayerPrefs.SetInt(COUNTER_BOMBER_HEAVY, bomberHeavyCounter);
		
		PlayerPrefs.SetInt(COUNTER_ML_BASIC, mlBasicCounter);
		
		PlayerPrefs.SetInt(COUNTER_ML_MEDIUM, mlMediumCounter);
		
		PlayerPrefs.SetInt(COUNTER_ML_HEAVY, mlHeavyCounter);
		
		PlayerPrefs.SetInt(COUNTER_S2A_MEDIUM, s2aMediumCounter);
		
		PlayerPrefs.SetInt(COUNTER_S2A_HEAVY, s2aHeavyCounter);
		
		PlayerPrefs.SetInt(COUNTER_EMP_BASIC, empBasicCounter);
		
		PlayerPrefs.SetInt(COUNTER_EMP_MEDIUM, empMediumCounter);
		
		PlayerPrefs.SetInt(COUNTER_EMP_HEAVY, empHeavyCounter);
		
		// Only the committed arrays are saved; positions still in the temporary lists are left out
		// until SaveTowerLocationsPermanent moves them in. A type whose counter is 0 writes
		// nothing, leaving any older float array under its key, which RestoreVector3Array then
		// ignores because its counter is 0.
		SaveVector3ArrayLocal (Common.GUN_BASIC, gunBasicLocationArray, gunBasicCounter);
		
		SaveVector3ArrayLocal (Common.GUN_MEDIUM, gunMediumLocationArray, gunMediumCounter);
		
		SaveVector3ArrayLocal (Common.GUN_HEAVY, gunHeavyLocationArray, gunHeavyCounter);
		
		SaveVector3ArrayLocal (Common.FLAME_THROWER_MEDIUM, flameThrowerMediumLocationArray, flameThrowerMediumCounter);
		
		SaveVector3ArrayLocal (Common.FLAME_THROWER_HEAVY, flameThrowerHeavyLocationArray, flameThrowerHeavyCounter);
		
		SaveVector3ArrayLocal (Common.CANON_BASIC, canonBasicLocationArray, canonBasicCounter);
		
		SaveVector3ArrayLocal (Common.CANON_MEDIUM, canonMediumLocationArray, canonMediumCounter);
		
		SaveVector3ArrayLocal (Common.CANON_HEAVY, canonHeavyLocationArray, canonHeavyCounter);
		
		SaveVector3ArrayLocal (Common.BOMBER_MEDIUM, bomberMediumLocationArray, bomberMediumCounter);
		
		SaveVector3ArrayLocal (Common.BOMBER_HEAVY, bomberHeavyLocationArray, bomberHeavyCounter);
		
		SaveVector3ArrayLocal (Common.ML_BASIC, mlBasicLocationArray, mlBasicCounter);
		
		SaveVector3ArrayLocal (Common.ML_MEDIUM, mlMediumLocationArray, mlMediumCounter);
		
		SaveVector3ArrayLocal (Common.ML_HEAVY, mlHeavyLocationArray, mlHeavyCounter);
		
		SaveVector3ArrayLocal (Common.S2A_MEDIUM, s2aMediumLocationArray, s2aMediumCounter);
		
		SaveVector3ArrayLocal (Common.S2A_HEAVY, s2aHeavyLocationArray, s2aHeavyCounter);
		
		SaveVector3ArrayLocal (Common.EMP_BASIC, empBasicLocationArray, empBasicCounter);
		
		SaveVector3ArrayLocal (Common.EMP_MEDIUM, empMediumLocationArray, empMediumCounter);
		
		SaveVector3ArrayLocal (Common.EMP_HEAVY, empHeavyLocationArray, empHeavyCounter);
	}

	/// <summary>
	/// Stores the live part of one location array as a flat float array under the weapon name key.
	/// </summary>
	private void SaveVector3ArrayLocal(string key, Vector3[] vector3Array, int arraySize){
		float[] floatArray = ConvertToFloatArray(vector3Array, arraySize);
		// A null result means arraySize was 0 or less, and the key is then left untouched.
		if(floatArray != null){
			PlayerPrefsX.SetFloatArray (key, floatArray);
		}
	}

	/// <summary>
	/// Packs the first arraySize vectors as x, y, z triplets. For example, a counter of 2 yields 6
	/// floats taken from slots 0 and 1.
	/// </summary>
	private float[] ConvertToFloatArray(Vector3[] vector3Array, int arraySize){
		float[] floatArray = null;
		if(arraySize > 0){
			// arraySize must not exceed vector3Array.Length, which is 230 for every location array
			// here.
			floatArray = new float[arraySize*3];
			int index = 0;
			for (int i = 0; i < arraySize;i++){
				floatArray[index] = vector3Array[i].x;
				index++;
				floatArray[index] = vector3Array[i].y;
				index++;
				floatArray[index] = vector3Array[i].z;
				index++;
			}
		}
		return floatArray;
	}

	/*
	 * Restore game state from the last saved
	 */
	
	public void RestoreState ()
	{	
		// GetInt and GetString return 0 and an empty string for absent keys, so with no prior save
		// unlockedLevel becomes 0 instead of its initial 1 and every counter becomes 0.
		unlockedLevel = PlayerPrefs.GetInt (UNLOCKED_LEVEL);
		
		currentLevel = PlayerPrefs.GetInt (CURRENT_LEVEL);

		currentMapNumber = PlayerPrefs.GetInt(CURRENT_MAP_NUMBER);
		
		difficulty = PlayerPrefs.GetInt (DIFFICULTY);
		
		waveCount = PlayerPrefs.GetInt(WAVE_COUNT);
		
		life = PlayerPrefs.GetInt(LIFE);
		
		cash = PlayerPrefs.GetInt(CASH);
		
		cashNonRedeemable = PlayerPrefs.GetInt(CASH_NONREDEEMABLE);
		
		// Any stored value other than 1, including an absent key, restores as false.
		hasDataToResume = PlayerPrefs.GetInt (HASDATATORESUME) == 1 ? true : false;

		data1 = PlayerPrefs.GetInt (DATA1);
		
		data2 = PlayerPrefs.GetInt (DATA2);
		
		data3 = PlayerPrefs.GetInt (DATA3);

		data4 = PlayerPrefs.GetString (DATA4);

		Debug.Log ("Can resume?" + hasDataToResume + ", " + "unlockedLevel:" + unlockedLevel + ", " + "currentLevel:" +
		           currentLevel + ", " + "waveCount:" + waveCount + ", " + "life:" + life + ", " + "cash:" + cash);

		//- Towers location

		gunBasicCounter = PlayerPrefs.GetInt(COUNTER_GUN_BASIC);
		
		gunMediumCounter = PlayerPrefs.GetInt(COUNTER_GUN_MEDIUM);
		
		gunHeavyCounter = PlayerPrefs.GetInt(COUNTER_GUN_HEAVY);
		
		flameThrowerMediumCounter = PlayerPrefs.GetInt(COUNTER_FLAMETHROWER_MEDIUM);
		
		flameThrowerHeavyCounter = PlayerPrefs.GetInt(COUNTER_FLAMETHROWER_HEAVY);
		
		canonBasicCounter = PlayerPrefs.GetInt(COUNTER_CANON_BASIC);
		
		canonMediumCounter = PlayerPrefs.GetInt(COUNTER_CANON_MEDIUM);
		
		canonHeavyCounter = PlayerPrefs.GetInt(COUNTER_CANON_HEAVY);
		
		bomberMediumCounter = PlayerPrefs.GetInt(COUNTER_BOMBER_MEDIUM);
		
		bomberHeavyCounter = PlayerPrefs.GetInt(COUNTER_BOMBER_HEAVY);
		
		mlBasicCounter = PlayerPrefs.GetInt(COUNTER_ML_BASIC);
		
		mlMediumCounter = PlayerPrefs.GetInt(COUNTER_ML_MEDIUM);
		
		mlHeavyCounter = PlayerPrefs.GetInt(COUNTER_ML_HEAVY);
		
		s2aMediumCounter = PlayerPrefs.GetInt(COUNTER_S2A_MEDIUM);
		
		s2aHeavyCounter = PlayerPrefs.GetInt(COUNTER_S2A_HEAVY);
		
		empBasicCounter = PlayerPrefs.GetInt(COUNTER_EMP_BASIC);
		
		empMediumCounter = PlayerPrefs.GetInt(COUNTER_EMP_MEDIUM);
		
		empHeavyCounter = PlayerPrefs.GetInt(COUNTER_EMP_HEAVY);
		
		// Counters must already be restored here, because each call reads exactly counter vectors
		// from the float array saved under the same weapon name key.
		RestoreVector3Array (Common.GUN_BASIC, ref gunBasicLocationArray, gunBasicCounter);
		
		RestoreVector3Array (Common.GUN_MEDIUM, ref gunMediumLocationArray, gunMediumCounter);
		
		RestoreVector3Array (Common.GUN_HEAVY, ref gunHeavyLocationArray, gunHeavyCounter);
		
		RestoreVector3Array (Common.FLAME_THROWER_MEDIUM, ref flameThrowerMediumLocationArray, flameThrowerMediumCounter);
		
		RestoreVector3Array (Common.FLAME_THROWER_HEAVY, ref flameThrowerHeavyLocationArray, flameThrowerHeavyCounter);
		
		RestoreVector3Array (Common.CANON_BASIC, ref canonBasicLocationArray, canonBasicCounter);
		
		RestoreVector3Array (Common.CANON_MEDIUM, ref canonMediumLocationArray, canonMediumCounter);
		
		RestoreVector3Array (Common.CANON_HEAVY, ref canonHeavyLocationArray, canonHeavyCounter);
		
		RestoreVector3Array (Common.BOMBER_MEDIUM, ref bomberMediumLocationArray, bomberMediumCounter);
		
		RestoreVector3Array (Common.BOMBER_HEAVY, ref bomberHeavyLocationArray, bomberHeavyCounter);
		
		RestoreVector3Array (Common.ML_BASIC, ref mlBasicLocationArray, mlBasicCounter);
		
		RestoreVector3Array (Common.ML_MEDIUM, ref mlMediumLocationArray, mlMediumCounter);
		
		RestoreVector3Array (Common.ML_HEAVY, ref mlHeavyLocationArray, mlHeavyCounter);
		
		RestoreVector3Array (Common.S2A_MEDIUM, ref s2aMediumLocationArray, s2aMediumCounter);
		
		RestoreVector3Array (Common.S2A_HEAVY, ref s2aHeavyLocationArray, s2aHeavyCounter);
		
		RestoreVector3Array (Common.EMP_BASIC, ref empBasicLocationArray, empBasicCounter);
		
		RestoreVector3Array (Common.EMP_MEDIUM, ref empMediumLocationArray, empMediumCounter);
		
		RestoreVector3Array (Common.EMP_HEAVY, ref empHeavyLocationArray, empHeavyCounter);
	}

	/// <summary>
	/// Overwrites the front of an existing location array with saved positions instead of replacing
	/// the array object.
	/// </summary>
	private void RestoreVector3Array(string key, ref Vector3[] arrayToRestore, int vectorCount) {
		// With a count of 0 the stored data is not read and the array keeps its contents; either
		// way only slots below the count are live afterwards.
		if(vectorCount > 0){
			CopyArray(GetVector3Array(key, vectorCount), ref arrayToRestore);
		}
	}

	/// <summary>
	/// Reads vectorCount triplets from the stored float array. Element i is taken from floats
	/// 3i, 3i+1 and 3i+2, so the stored array must hold at least 3 × vectorCount floats.
	/// </summary>
	private Vector3[] GetVector3Array(string key, int vectorCount){
		// The key is the weapon name used when saving, so this reads the float array
		// SaveVector3ArrayLocal wrote for the same type.
		float[] floatArray = PlayerPrefsX.GetFloatArray (key);
		Vector3[] vector3Array = new Vector3[vectorCount];
		int index = 0;
		for (int i = 0; i < vectorCount;i++){
			Vector3 v = new Vector3 (floatArray [index], floatArray [index+1], floatArray [index+2]);
			index += 3;
			vector3Array[i] = v;
		}
		return vector3Array;
	}

	private void CopyArray(Vector3[] fromArray, ref Vector3[] toArray){
		// Copies fromArray.Length elements into the front of toArray, which must be at least that
		// long; later slots keep their earlier values and the array keeps its identity.
		for (int j = 0; j < fromArray.Length; j++) {
			toArray [j] = fromArray [j];		
		}
	}

	/// <summary>
	/// Offers the change to each of the 18 per-type overloads; only a call whose weaponType equals
	/// weapon touches its lists, so a name that matches no Common constant is ignored.
	/// </summary>
	private void AddLocationTemporary(string weapon, Vector3 location){
		AddLocationTemporary(weapon, Common.GUN_BASIC,location,
		                    ref gunBasicLocationTemporaryList_ForAdditions,ref gunBasicLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.GUN_MEDIUM, location,
		                    ref gunMediumLocationTemporaryList_ForAdditions, ref gunMediumLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.GUN_HEAVY,location,
		                    ref gunHeavyLocationTemporaryList_ForAdditions, ref gunHeavyLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.FLAME_THROWER_MEDIUM, location,
		                    ref ftMediumLocationTemporaryList_ForAdditions, ref ftMediumLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.FLAME_THROWER_HEAVY, location, 
		                     ref ftHeavyLocationTemporaryList_ForAdditions, ref ftHeavyLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.CANON_BASIC,location,
		                     ref canonBasicLocationTemporaryList_ForAdditions, ref canonBasicLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.CANON_MEDIUM, location,
		                     ref canonMediumLocationTemporaryList_ForAdditions,ref canonMediumLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.CANON_HEAVY, location,
		                     ref canonHeavyLocationTemporaryList_ForAdditions, ref canonHeavyLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.BOMBER_MEDIUM, location,
		                     ref bomberMediumLocationTemporaryList_ForAdditions, ref bomberMediumLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.BOMBER_HEAVY, location,
		                     ref bomberHeavyLocationTemporaryList_ForAdditions, ref bomberHeavyLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.ML_BASIC, location,
		                    ref mlBasicLocationTemporaryList_ForAdditions, ref mlBasicLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.ML_MEDIUM,location,
		                    ref mlMediumLocationTemporaryList_ForAdditions, ref mlMediumLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.ML_HEAVY,location,
		                    ref mlHeavyLocationTemporaryList_ForAdditions,ref mlHeavyLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.S2A_MEDIUM, location,
		                    ref s2aMediumLocationTemporaryList_ForAdditions, ref s2aMediumLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.S2A_HEAVY, location,
		                    ref s2aHeavyLocationTemporaryList_ForAdditions, ref s2aHeavyLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.EMP_BASIC, location,
		                    ref empBasicLocationTemporaryList_ForAdditions, ref empBasicLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.EMP_MEDIUM, location,
		                    ref empMediumLocationTemporaryList_ForAdditions, ref empMediumLocationTemporaryList_ForRemovals);
		AddLocationTemporary(weapon, Common.EMP_HEAVY, location,
		                    ref empHeavyLocationTemporaryList_ForAdditions, ref empHeavyLocationTemporaryList_ForRemovals);
	}
	
	/// <summary>
	/// Same fan-out as the add case, routing the removal to the list pair whose type name equals
	/// weapon.
	/// </summary>
	private void RemoveLocationTemporary(string weapon, Vector3 location){
		RemoveLocationTemporary(weapon, Common.GUN_BASIC,location,
		                    ref gunBasicLocationTemporaryList_ForAdditions,ref gunBasicLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.GUN_MEDIUM, location,
		                    ref gunMediumLocationTemporaryList_ForAdditions, ref gunMediumLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.GUN_HEAVY,location,
		                    ref gunHeavyLocationTemporaryList_ForAdditions, ref gunHeavyLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.FLAME_THROWER_MEDIUM, location,
		                    ref ftMediumLocationTemporaryList_ForAdditions, ref ftMediumLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.FLAME_THROWER_HEAVY, location, 
		                     ref ftHeavyLocationTemporaryList_ForAdditions, ref ftHeavyLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.CANON_BASIC,location,
		                     ref canonBasicLocationTemporaryList_ForAdditions, ref canonBasicLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.CANON_MEDIUM, location,
		                     ref canonMediumLocationTemporaryList_ForAdditions,ref canonMediumLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.CANON_HEAVY, location,
		                     ref canonHeavyLocationTemporaryList_ForAdditions, ref canonHeavyLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.BOMBER_MEDIUM, location,
		                     ref bomberMediumLocationTemporaryList_ForAdditions, ref bomberMediumLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.BOMBER_HEAVY, location,
		                     ref bomberHeavyLocationTemporaryList_ForAdditions, ref bomberHeavyLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.ML_BASIC, location,
		                    ref mlBasicLocationTemporaryList_ForAdditions, ref mlBasicLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.ML_MEDIUM,location,
		                    ref mlMediumLocationTemporaryList_ForAdditions, ref mlMediumLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.ML_HEAVY,location,
		                    ref mlHeavyLocationTemporaryList_ForAdditions,ref mlHeavyLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.S2A_MEDIUM, location,
		                    ref s2aMediumLocationTemporaryList_ForAdditions, ref s2aMediumLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.S2A_HEAVY, location,
		                    ref s2aHeavyLocationTemporaryList_ForAdditions, ref s2aHeavyLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.EMP_BASIC, location,
		                    ref empBasicLocationTemporaryList_ForAdditions, ref empBasicLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.EMP_MEDIUM, location,
		                    ref empMediumLocationTemporaryList_ForAdditions, ref empMediumLocationTemporaryList_ForRemovals);
		RemoveLocationTemporary(weapon, Common.EMP_HEAVY, location,
		                    ref empHeavyLocationTemporaryList_ForAdditions, ref empHeavyLocationTemporaryList_ForRemovals);
	}

	/// <summary>
	/// Records an addition for one tower type, or cancels a pending removal of the same position
	/// instead.
	/// </summary>
	private void AddLocationTemporary(string runtimeWeapon, string weaponType, Vector3 location, ref ArrayList temporaryList_ForAdditions, ref ArrayList temporaryList_ForRemovals){
		if(runtimeWeapon == weaponType){
			// Example: removing and then re-adding a tower at the same position before a commit
			// leaves both lists as they were. ArrayList Contains and Remove compare boxed Vector3
			// values with Equals, and Remove drops only the first match.
			if(temporaryList_ForRemovals.Contains(location)){
				temporaryList_ForRemovals.Remove(location);
			}else{
				temporaryList_ForAdditions.Add (location);
			}
		}
	}

	private void RemoveLocationTemporary(string runtimeWeapon, string weaponType, Vector3 location, ref ArrayList temporaryList_ForAdditions, ref ArrayList temporaryList_ForRemovals){
		if(runtimeWeapon == weaponType){
			// Removing a tower added since the last commit just drops the pending addition, so the
			// permanent array never sees it; otherwise the removal is queued for a position
			// expected in the permanent array.
			if(temporaryList_ForAdditions.Contains(location)){
				temporaryList_ForAdditions.Remove(location);			
			}else{
				temporaryList_ForRemovals.Add (location);
			}
		}
	}

	/// <summary>
	/// Commits all 18 types' pending changes into the location arrays and counters and empties the
	/// lists. Tower events alone change only the temporary lists; the arrays that SaveStateLocal
	/// writes change only through this method or direct AddLocation and RemoveLocation calls.
	/// </summary>
	public void SaveTowerLocationsPermanent(){
		SaveTowerLocationsPermanent(Common.GUN_BASIC, ref gunBasicLocationTemporaryList_ForAdditions, ref gunBasicLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.GUN_MEDIUM,ref gunMediumLocationTemporaryList_ForAdditions, ref gunMediumLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.GUN_HEAVY, ref gunHeavyLocationTemporaryList_ForAdditions, ref gunHeavyLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.FLAME_THROWER_MEDIUM, ref ftMediumLocationTemporaryList_ForAdditions, ref ftMediumLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.FLAME_THROWER_HEAVY, ref ftHeavyLocationTemporaryList_ForAdditions, ref ftHeavyLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.CANON_BASIC, ref canonBasicLocationTemporaryList_ForAdditions, ref canonBasicLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.CANON_MEDIUM, ref canonMediumLocationTemporaryList_ForAdditions, ref canonMediumLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.CANON_HEAVY, ref canonHeavyLocationTemporaryList_ForAdditions, ref canonHeavyLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.BOMBER_MEDIUM, ref bomberMediumLocationTemporaryList_ForAdditions, ref bomberMediumLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.BOMBER_HEAVY, ref bomberHeavyLocationTemporaryList_ForAdditions, ref bomberHeavyLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.ML_BASIC, ref mlBasicLocationTemporaryList_ForAdditions, ref mlBasicLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.ML_MEDIUM, ref mlMediumLocationTemporaryList_ForAdditions, ref mlMediumLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.ML_HEAVY, ref mlHeavyLocationTemporaryList_ForAdditions, ref mlHeavyLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.S2A_MEDIUM, ref s2aMediumLocationTemporaryList_ForAdditions, ref s2aMediumLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.S2A_HEAVY, ref s2aHeavyLocationTemporaryList_ForAdditions, ref s2aHeavyLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.EMP_BASIC, ref empBasicLocationTemporaryList_ForAdditions, ref empBasicLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.EMP_MEDIUM, ref empMediumLocationTemporaryList_ForAdditions, ref empMediumLocationTemporaryList_ForRemovals);
		SaveTowerLocationsPermanent(Common.EMP_HEAVY, ref empHeavyLocationTemporaryList_ForAdditions, ref empHeavyLocationTemporaryList_ForRemovals);

	}
	
	/// <summary>
	/// Applies the type's additions before its removals; since a position is never in both lists,
	/// the order does not cancel a queued change.
	/// </summary>
	private void SaveTowerLocationsPermanent(string weaponType, ref ArrayList temporaryList_ForAdditions, ref ArrayList temporaryList_ForRemovals){
		SaveLocationPermanent_Addition(weaponType, ref temporaryList_ForAdditions);
		SaveLocationPermanent_Removal(weaponType, ref temporaryList_ForRemovals);
	}

	private void SaveLocationPermanent_Addition(string weapon, ref ArrayList temporaryList){
		if(temporaryList.Count > 0){
			// foreach unboxes each entry as a Vector3; the list is cleared only after the loop,
			// because changing an ArrayList while enumerating it throws.
			foreach (Vector3 location in temporaryList) {
				AddLocation(weapon, location);
			}
			temporaryList.Clear();
		}
	}

	private void SaveLocationPermanent_Removal(string weapon, ref ArrayList temporaryList){
		if(temporaryList.Count > 0){
			// Each queued position is taken out of this type's permanent array by RemoveLocation,
			// which shifts the later entries down.
			foreach (Vector3 location in temporaryList) {
				RemoveLocation(weapon, location);
			}
			temporaryList.Clear();
		}
	}

	/// <summary>
	/// Appends one position to the array of the named type; a name that matches no branch changes
	/// nothing.
	/// </summary>
	public void AddLocation(string weapon, Vector3 location){
		
		if (weapon == Common.GUN_BASIC) {
			
			// The counter is both the next free slot and the live count; e.g. with gunBasicCounter
			// at 3 the position goes to slot 3 and the counter becomes 4.
			gunBasicLocationArray [gunBasicCounter] = location;
			
			gunBasicCounter++;
			
		} else if (weapon == Common.GUN_MEDIUM) {
			
			gunMediumLocationArray [gunMediumCounter] = location;
			
			gunMediumCounter++;
			
		} else if (weapon == Common.GUN_HEAVY) {
			
			gunHeavyLocationArray [gunHeavyCounter] = location;
			
			gunHeavyCounter++;
			
		} else if (weapon == Common.FLAME_THROWER_MEDIUM) {
			
			flameThrowerMediumLocationArray [flameThrowerMediumCounter] = location;
			
			flameThrowerMediumCounter++;
			
		} else if (weapon == Common.FLAME_THROWER_HEAVY) {
			
			flameThrowerHeavyLocationArray [flameThrowerHeavyCounter] = location;
			
			flameThrowerHeavyCounter++;
			
		} else if (weapon == Common.CANON_BASIC) {
			
			canonBasicLocationArray [canonBasicCounter] = location;
			
			canonBasicCounter++;
			
		} else if (weapon == Common.CANON_MEDIUM) {
			
			canonMediumLocationArray [canonMediumCounter] = location;
			
			canonMediumCounter++;
			
		} else if (weapon == Common.CANON_HEAVY) {
			
			canonHeavyLocationArray [canonHeavyCounter] = location;
			
			canonHeavyCounter++;
			
		} else if (weapon == Common.BOMBER_MEDIUM) {
			
			bomberMediumLocationArray [bomberMediumCounter] = location;
			
			bomberMediumCounter++;
			
		} else if (weapon == Common.BOMBER_HEAVY) {
			
			bomberHeavyLocationArray [bomberHeavyCounter] = location;
			
			bomberHeavyCounter++;
			
		} else if (weapon == Common.ML_BASIC) {
			
			mlBasicLocationArray [mlBasicCounter] = location;
			
			mlBasicCounter++;
			
		} else if (weapon == Common.ML_MEDIUM) {
			
			mlMediumLocationArray [mlMediumCounter] = location;
			
			mlMediumCounter++;
			
		} else if (weapon == Common.ML_HEAVY) {
			
			mlHeavyLocationArray [mlHeavyCounter] = location;
			
			mlHeavyCounter++;
			
		} else if (weapon == Common.S2A_MEDIUM) {
			
			s2aMediumLocationArray [s2aMediumCounter] = location;
			
			s2aMediumCounter++;
			
		} else if (weapon == Common.S2A_HEAVY) {
			
			s2aHeavyLocationArray [s2aHeavyCounter] = location;
			
			s2aHeavyCounter++;
			
		} else if (weapon == Common.EMP_BASIC) {
			
			empBasicLocationArray [empBasicCounter] = location;
			
			empBasicCounter++;
			
		} else if (weapon == Common.EMP_MEDIUM) {
			
			empMediumLocationArray [empMediumCounter] = location;
			
			empMediumCounter++;
		} else if (weapon == Common.EMP_HEAVY) {
			empHeavyLocationArray [empHeavyCounter] = location;			
			empHeavyCounter++;
		}
	}

	/// <summary>
	/// Deletes one position from a location array by shifting; counter is passed by ref so the
	/// caller's field is decremented.
	/// </summary>
	private void RemoveLocation(Vector3 location, ref Vector3[] locationArray, ref int counter){
		// IndexOf scans all 230 slots and returns the first match, which lies in the live range
		// whenever the position is live, since live entries come first.
		int locationIndex = System.Array.IndexOf(locationArray, location);
		int tmpCounter = counter-1;
		// Moves each later live entry one slot down. Example: counter 3 holding A, B, C and
		// removing A gives index 0, copies B to slot 0 and C to slot 1, and counter becomes 2;
		// slot 2 still holds C but is no longer live.
		for (int i = locationIndex; i < tmpCounter; i++) {
			locationArray[i] = locationArray[i+1];
		}
		counter = counter - 1;
	}

	public void RemoveLocation(string weapon, Vector3 location){
		// Routes to the array and counter for this weapon name; a name that matches no branch
		// changes nothing.
		if (weapon == Common.GUN_BASIC) {
			RemoveLocation(location, ref gunBasicLocationArray, ref gunBasicCounter);
		} else if (weapon == Common.GUN_MEDIUM) {
			RemoveLocation(location, ref gunMediumLocationArray, ref gunMediumCounter);
		} else if (weapon == Common.GUN_HEAVY) {
			RemoveLocation(location, ref gunHeavyLocationArray, ref gunHeavyCounter);
		} else if (weapon == Common.FLAME_THROWER_MEDIUM) {
			RemoveLocation(location, ref flameThrowerMediumLocationArray,ref flameThrowerMediumCounter);
		} else if (weapon == Common.FLAME_THROWER_HEAVY) {
			RemoveLocation(location, ref flameThrowerHeavyLocationArray,ref flameThrowerHeavyCounter);
		} else if (weapon == Common.CANON_BASIC) {
			RemoveLocation(location, ref canonBasicLocationArray, ref canonBasicCounter);
		} else if (weapon == Common.CANON_MEDIUM) {
			RemoveLocation(location, ref canonMediumLocationArray, ref canonMediumCounter);
		} else if (weapon == Common.CANON_HEAVY) {
			RemoveLocation(location, ref canonHeavyLocationArray,ref canonHeavyCounter);
		} else if (weapon == Common.BOMBER_MEDIUM) {
			RemoveLocation(location, ref bomberMediumLocationArray,ref bomberMediumCounter);
		} else if (weapon == Common.BOMBER_HEAVY) {
			RemoveLocation(location, ref bomberHeavyLocationArray, ref bomberHeavyCounter);
		} else if (weapon == Common.ML_BASIC) {
			RemoveLocation(location, ref mlBasicLocationArray, ref mlBasicCounter);
		} else if (weapon == Common.ML_MEDIUM) {
			RemoveLocation(location, ref mlMediumLocationArray, ref mlMediumCounter);
		} else if (weapon == Common.ML_HEAVY) {
			RemoveLocation(location, ref mlHeavyLocationArray, ref mlHeavyCounter);
		} else if (weapon == Common.S2A_MEDIUM) {
			RemoveLocation(location, ref s2aMediumLocationArray, ref s2aMediumCounter);
		} else if (weapon == Common.S2A_HEAVY) {
			RemoveLocation(location, ref s2aHeavyLocationArray, ref s2aHeavyCounter);
		} else if (weapon == Common.EMP_BASIC) {
			RemoveLocation(location, ref empBasicLocationArray, ref empBasicCounter);
		} else if (weapon == Common.EMP_MEDIUM) {
			RemoveLocation(location, ref empMediumLocationArray, ref empMediumCounter);
		} else if (weapon == Common.EMP_HEAVY) {
			RemoveLocation(location, ref empHeavyLocationArray,  ref empHeavyCounter);
		}
	}

	private void UpdateBestScore(int bestScore, int level){
		// Stores the score for the level and flushes at once, unlike the SaveStateLocal writes
		// that wait for a later Save. The value is written as given, without comparing it to the
		// stored score.
		SaveBestScoreEarnedOfLevel (level, bestScore);
		PersistGameState ();
	}

	private void UpdateMedalsEarned(int medals, int level){
		// Stores the medal count for the level as given and flushes at once, which also commits
		// any fields staged earlier.
		Debug.Log ("***********Medals :" + medals);
		SaveMedalsEarnedOfLevel (level, medals);
		PersistGameState ();
	}

	/// <summary>
	/// Zeroes the counters, which marks every location array empty without clearing its slots, and
	/// drops pending tower changes; nothing is written to PlayerPrefs here.
	/// </summary>
	public void Reset ()
	{
		ResetCounters ();
		
		ScoreBoard.Reset ();

		ResetTemporaryLists ();
	}

	public void ResetTemporaryLists(){

		// Discards every uncommitted addition and removal for all types; the permanent arrays and
		// counters are left as they are.
		gunBasicLocationTemporaryList_ForAdditions.Clear();
		
		gunBasicLocationTemporaryList_ForRemovals.Clear();
		
		gunMediumLocationTemporaryList_ForAdditions.Clear();
		
		gunMediumLocationTemporaryList_ForRemovals.Clear();
		
		gunHeavyLocationTemporaryList_ForAdditions.Clear();
		
		gunHeavyLocationTemporaryList_ForRemovals.Clear();
		
		ftMediumLocationTemporaryList_ForAdditions.Clear();
		
		ftMediumLocationTemporaryList_ForRemovals.Clear();
		
		ftHeavyLocationTemporaryList_ForAdditions.Clear();
		
		ftHeavyLocationTemporaryList_ForRemovals.Clear();
		
		canonBasicLocationTemporaryList_ForAdditions.Clear();
		
		canonBasicLocationTemporaryList_ForRemovals.Clear();
		
		canonMediumLocationTemporaryList_ForAdditions.Clear();
		
		canonMediumLocationTemporaryList_ForRemovals.Clear();
		
		canonHeavyLocationTemporaryList_ForAdditions.Clear();
		
		canonHeavyLocationTemporaryList_ForRemovals.Clear();
		
		bomberMediumLocationTemporaryList_ForAdditions.Clear();
		
		bomberMediumLocationTemporaryList_ForRemovals.Clear();
		
		bomberHeavyLocationTemporaryList_ForAdditions.Clear();
		
		bomberHeavyLocationTemporaryList_ForRemovals.Clear();
		
		mlBasicLocationTemporaryList_ForAdditions.Clear();
		
		mlBasicLocationTemporaryList_ForRemovals.Clear();
		
		mlMediumLocationTemporaryList_ForAdditions.Clear();
		
		mlMediumLocationTemporaryList_ForRemovals.Clear();
		
		mlHeavyLocationTemporaryList_ForAdditions.Clear();
		
		mlHeavyLocationTemporaryList_ForRemovals.Clear();
		
		s2aMediumLocationTemporaryList_ForAdditions.Clear();
		
		s2aMediumLocationTemporaryList_ForRemovals.Clear();
		
		s2aHeavyLocationTemporaryList_ForAdditions.Clear();
		
		s2aHeavyLocationTemporaryList_ForRemovals.Clear();
		
		empBasicLocationTemporaryList_ForAdditions.Clear();
		
		empBasicLocationTemporaryList_ForRemovals.Clear();
		
		empMediumLocationTemporaryList_ForAdditions.Clear();
		
		empMediumLocationTemporaryList_ForRemovals.Clear();
		
		empHeavyLocationTemporaryList_ForAdditions.Clear();
		
		empHeavyLocationTemporaryList_ForRemovals.Clear();
	}
	
	private void ResetCounters ()
	{
		// Old positions stay in the arrays but fall outside the live range, and the next
		// AddLocation for a type writes from slot 0 again.
		gunBasicCounter = 0;
		
		gunMediumCounter = 0;
		
		gunHeavyCounter = 0;
		
		flameThrowerMediumCounter = 0;
		
		flameThrowerHeavyCounter = 0;
		
		canonBasicCounter = 0;
		
		canonMediumCounter = 0;
		
		canonHeavyCounter = 0;
		
		bomberMediumCounter = 0;
		
		bomberHeavyCounter = 0;
		
		mlBasicCounter = 0;
		
		mlMediumCounter = 0;
		
		mlHeavyCounter = 0;
		
		s2aMediumCounter = 0;
		
		s2aHeavyCounter = 0;
		
		empBasicCounter = 0;
		
		empMediumCounter = 0;
		
		empHeavyCounter = 0;
	}
	
	/// <summary>
	/// Entry point for events from every notifier this object is registered with; at most one
	/// branch runs per event, and unmatched types only reach the status check and the staging step.
	/// </summary>
	public void EventOccurred (Event_EVRAREX eventOccurred)
	{

		// Tower events change only the pending lists, keyed by the name Tower.GetName returns for
		// the event's tower type.
		if (Event_EVRAREX.TOWER_ADDED == eventOccurred.type) {
			AddLocationTemporary(Tower.GetName(eventOccurred.towerType), eventOccurred.position);
			
			hasDataToResume = true;
		} else if (Event_EVRAREX.TOWER_UPGRADED == eventOccurred.type) {

			// An upgrade is a removal for the old type and an addition for the upgraded type at
			// the same position, so the tower moves between per-type lists.
			RemoveLocationTemporary(Tower.GetName(eventOccurred.towerType), eventOccurred.position);
			AddLocationTemporary(Tower.GetName(eventOccurred.towerUpgradeType), eventOccurred.position);
			
			hasDataToResume = true;
		} else if (Event_EVRAREX.TOWER_REMOVED == eventOccurred.type) {
			RemoveLocationTemporary(Tower.GetName(eventOccurred.towerType), eventOccurred.position);

			hasDataToResume = true;
		}  else if (Event_EVRAREX.LEVEL_CHANGED == eventOccurred.type) {
			// Level, map and difficulty changes do not mark the game as resumable.
			currentLevel = eventOccurred.level;

			currentMapNumber = eventOccurred.mapNumber;

		} else if (Event_EVRAREX.DIFFICULTY == eventOccurred.type) {
			difficulty = eventOccurred.difficulty;

		} else if (Event_EVRAREX.LEVEL_UNLOCKED == eventOccurred.type) {
			// Overwrites unlockedLevel with the event's level as given.
			unlockedLevel = eventOccurred.level;
		} else if (Event_EVRAREX.WAVE_CHANGED == eventOccurred.type) {
			waveCount = eventOccurred.wave;
			hasDataToResume = true;
		}  else if (Event_EVRAREX.LIFE_LOST == eventOccurred.type) {
			life = eventOccurred.life;
			hasDataToResume = true;
		} else if (Event_EVRAREX.CASH_RECEIVED == eventOccurred.type) {
			cash = eventOccurred.cash;
			hasDataToResume = true;
		}  else if (Event_EVRAREX.CASH_NONREDEEMABLE_RECEIVED == eventOccurred.type) {
			// Non-redeemable cash does not mark the game as resumable, unlike cash received.
			cashNonRedeemable = eventOccurred.cash;
		}   else if (Event_EVRAREX.BEST_SCORE_UPDATED == eventOccurred.type) {
			// data carries the score here and the medal count in the next branch; both are flushed
			// to storage at once.
			UpdateBestScore(eventOccurred.data, eventOccurred.level);
		} else if (Event_EVRAREX.MEDALS_EARNED == eventOccurred.type) {
			Debug.Log ("**********Medals Earned from Event :" + eventOccurred.data);
			UpdateMedalsEarned(eventOccurred.data, eventOccurred.level);
		} else if (Event_EVRAREX.SCENE_CONTROLLER_LOADED == eventOccurred.type) {
			// Adds this object as a listener on the scene controller's notifier as well.
			RegisterSceneControllerNotifier();
		}
		
		// Runs after every event, whatever branch matched, so a finished level, success or
		// failure, clears the flag even when the same event just set it.
		if (Common.STATUS_SUCCESS == game.levelStatus 
		    || Common.STATUS_FAILURE == game.levelStatus) {
			hasDataToResume = false;
		}

		// Stages all fields in PlayerPrefs after each event without flushing; pending tower
		// changes still in the temporary lists are not part of what is staged.
		SaveStateLocal ();
	}
}
