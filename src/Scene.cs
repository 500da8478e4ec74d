/*
 * Runs one battle level. Initialize reads the level, difficulty and map from the "Game" object,
 * then prepares the background, blocks and path grid, and restores saved towers and scores when
 * the level is resumed. A countdown follows, after which the wave controller is asked to build the
 * waves. Each frame, Update starts the next wave when allowed, checks for a win or loss and
 * refreshes the health, wave and cash displays. When SetCurrentWaveCompleted reports a finished
 * wave, pending life and cash are committed to ScoreBoard and enemy strength is retuned. Then
 * either the end screen is scheduled or the next wave is allowed to start.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Expects an AudioSource, BulletPool, EnemyPool and ExplosionPool on the same GameObject, since it
/// reaches them through this.audio and GetComponent.
/// </summary>
public class Scene : MonoBehaviour {
	private Camera uiCamera;
	/// <summary>
	/// While true, the next ProcessWaves call starts a wave and sets this back to false.
	/// SetCurrentWaveCompleted sets it to true again when the game goes on.
	/// </summary>
	private bool isClearForNextWave = true;	
	/// <summary>
	/// Set true by ProcessWaves and false by SetCurrentWaveCompleted. It is only read here through
	/// IsCurrentWaveInProgress.
	/// </summary>
	private bool isCurrentWaveInProgress = false;	
	/// <summary>
	/// The defaults for level and difficulty are replaced by FindLevelAndDifficulty before anything
	/// uses them.
	/// </summary>
	private int level = 1;
	private int difficultyLevel = Common.DIFFICULTY_EASY;
	private BulletPool bulletPool;
	private EnemyPool enemyPool;
	/// <summary>
	/// Created with the component, so it exists before InitiateScene passes it to the block
	/// handlers and marks resumed tower cells on it.
	/// </summary>
	private Radar radar = new Radar();
	public GameObject healthDisplayGT;
	public GameObject cashGT;
	public GameObject waveCountDisplayGT;
	public GameObject cashWidget;
	public GameObject cashCounterPrefab;
	public GameObject timerGT;
	public GameObject cashBundlePrefab;
	public float cashBundleMoveSpeed = 3f;	
	public AudioClip tickSound;
	public AudioClip alarmSound;
	public bool isAlarmPlaying = false;
	
	/// <summary>
	/// Assigned in Initiate, so GetScene returns null until Initialize has been called.
	/// </summary>
	private static Scene scene;
	
	private WaveController waveController;
	
	private LevelBlockHandler levelBlockHandler;
		
	private LevelBlockHandlerCityMaps levelBlockHandlerCityMaps;
	
	private ExplosionPool explosionPool;
	
	private EventNotifier notifier = new EventNotifier();
	
	private bool isInitialized = false;
	
	/// <summary>
	/// Holds the last cash value the display was told about. UpdateGameStatistics compares it every
	/// frame with the live ScoreBoard total.
	/// </summary>
	private int prevCash = GameDepot.BANK_BALANCE;
	
	public GameObject coinFinalPosition;
	
	private TextMesh healthDisplayTextMesh;
	private TextMesh cashTextMesh;
	private TextMesh waveCountTextMesh;
	
	public Material field1;
	public Material field1_topLayer;

	public Material field2;
	public Material field2_topLayer;

	public Material field3;
	public Material field3_topLayer;

	public Material field4;
	public Material field4_topLayer;

	public Material field5;
	public Material field5_topLayer;

	public Material field6;
	public Material field6_topLayer;

	public Material field7;
	public Material field7_topLayer;

	public Material field8;
	public Material field8_topLayer;

	/// <summary>
	/// Map 9 has a base material only; InitiateSceneBackground hides the top layer for it.
	/// </summary>
	public Material field9;
	
	/// <summary>
	/// Latches after the first win or loss. Later CheckIfGameEnded calls then return true without
	/// saving state or scheduling the end screen again.
	/// </summary>
	private bool hasGameEnded = false;

	public GameObject popUp;	
	public GameObject finalWavePopUp;
	public GameObject officerPopUp;
	public GameObject missionFailedPopUp;
	
	public GameObject blackBG;

	public static Scene GetScene() {
		return scene;
	}
	
	/// <summary>
	/// Finds the camera named "Main Camera 2" and caches it. If no camera has that name,
	/// Camera.main is returned and the search runs again on the next call.
	/// </summary>
	public Camera GetUICamera() {

		if( uiCamera==null) {
			
			Camera[] cams = Camera.allCameras;
			
			foreach(Camera cam in cams) {
				if(cam.name=="Main Camera 2") {
					uiCamera = cam;
					break;
				}
			}
		}
		
		if(uiCamera==null) {
			return Camera.main;
		} else {
			return uiCamera;
		}
		
	}

	void Start() {

	}
	
	/// <summary>
	/// EnableUIText runs first so the text meshes are cached before Update can reach
	/// UpdateGameStatistics. Update does nothing until InitiateScene sets isInitialized.
	/// </summary>
	public void Initialize() {
		
		this.EnableUIText();
					
		Initiate(GameDepot_Variables.instance.initialWaitTime);
	}
	
	private void EnableUIText() {
		
		healthDisplayTextMesh = healthDisplayGT.GetComponent<TextMesh>();
		cashTextMesh = cashGT.GetComponent<TextMesh>();
		waveCountTextMesh = waveCountDisplayGT.GetComponent<TextMesh>();
		// The shown cash starts at prevCash; UpdateGameStatistics counts it to the bank balance
		// when they differ, so a replay at the same cash shows it too.
		cashTextMesh.text = "" + prevCash;
		
		healthDisplayGT.renderer.enabled = true;
		cashGT.renderer.enabled = true;
		waveCountDisplayGT.renderer.enabled = true;
		
	}
	
	/// <summary>
	/// Publishes this as the static scene before the setup coroutine starts, so GetScene already
	/// returns it while setup runs.
	/// </summary>
	private void Initiate(int initialWaitSeconds) {
		scene = this;
		StartCoroutine(InitiateScene(initialWaitSeconds));
	}

	/// <summary>
	/// Needs an active object named "Game" with a Game component. GameObject.Find returns null when
	/// no such object exists.
	/// </summary>
	private void FindLevelAndDifficulty() {
		
		GameObject gameObj = GameObject.Find("Game");
		Game game = gameObj.GetComponent<Game>();
		this.level = game.selectedLevel;
		this.difficultyLevel = game.difficultyLevel;						
	}
	
	private void InformSceneControllerHasLoaded() {
		GameObject gameObj = GameObject.Find("Game");
		Game game = gameObj.GetComponent<Game>();
		game.NotifySceneControllerIsLoaded();
	}
	
	/// <summary>
	/// The wave controller is located by object name and handed this scene before any wave is
	/// created.
	/// </summary>
	private void InitiateWaveController() {		
		GameObject gameObj = GameObject.Find("WaveController");
		this.waveController = gameObj.GetComponent<WaveController>();
		this.waveController.SetScene(this);		
	}
	
	/// <summary>
	/// The order matters here. Level and difficulty are read before the events and InitiateScene2
	/// use them. InitiateScene2 sets the default balances and the map before InitiateSceneIfResumed
	/// can overwrite ScoreBoard with saved values and mark tower cells. FindBestPath then runs on
	/// the finished grid. isInitialized turns true before the countdown, so Update already checks
	/// for game end and refreshes the displays while it runs.
	/// </summary>
	private IEnumerator InitiateScene(int initialWaitSeconds) {
		
		this.InformSceneControllerHasLoaded();
		
		this.InitiateWaveController();
		
		this.isClearForNextWave = true;
		
		this.FindLevelAndDifficulty();
				
		this.NotifyLevelAndDiffcultyChange();
	
		this.InitiateScene2();

		this.InitiateSceneIfResumed();
		
		this.InitiateMemoryPools();
				
		FindBestPath();

		this.isInitialized = true;
		
		this.timerGT.SetActive(true);
		
		// playOnAwake is saved here and restored after the countdown; the same AudioSource plays
		// each tick.
		bool playOnAwakeState = this.audio.playOnAwake;
		
		this.audio.playOnAwake = false;
		
		this.audio.clip = this.tickSound;
		
		// With initialWaitSeconds 3, the timer shows 3, 2 and 1 one second apart, with a tick for
		// each. A value of zero or less skips the countdown, and waves are created at once.
		for(int i=initialWaitSeconds;i>0;i--) {
						
			// While paused, the timer is hidden and checked every 0.1 seconds. The current number
			// is only shown after unpausing, so a pause lengthens the countdown.
			while (PauseButton.IsPaused) {
				
				yield return new WaitForSeconds(0.1f);
				
				this.timerGT.SetActive(false);
			}
			
			this.timerGT.SetActive(true);
			
			this.timerGT.GetComponent<TextMesh>().text = "" + i; 
									
			this.audio.clip = this.tickSound;
			
			this.audio.Play();
			
			yield return new WaitForSeconds(1f);			
		}
		
		this.audio.playOnAwake = playOnAwakeState;
		
		this.timerGT.SetActive(false);
		
		// Waves are only built once the countdown has finished.
		this.waveController.CreateWaves(this.level);
	}
	
	/// <summary>
	/// Temporary lists are always reset. If Game.levelStatus is STATUS_INPROGRESS, ScoreBoard cash,
	/// life and wave count are restored from GameState and each tower kind is rebuilt at its saved
	/// positions. Any other status resets GameState for a fresh start.
	/// </summary>
	private void InitiateSceneIfResumed() {
		
		GameObject gameObj = GameObject.Find("Game");
		Game game = gameObj.GetComponent<Game>();
		
		GameState.GetInstance().ResetTemporaryLists();
		
		if(game.levelStatus==Common.STATUS_INPROGRESS) {
			
			ScoreBoard.ClearTempVariables();
			
			ScoreBoard.SetBankBalance(GameState.GetInstance().cash);			
			ScoreBoard.SetBankBalanceNonRedeemable(GameState.GetInstance().cashNonRedeemable);
			
			ScoreBoard.SetLife(GameState.GetInstance().life);
			ScoreBoard.SetWaveCount(GameState.GetInstance().waveCount);
			
			// Each call restores one tower kind from its own saved counter, position array and
			// prefab.
			InstallTower(Tower.TYPE11,GameState.GetInstance().gunBasicCounter,GameState.GetInstance().gunBasicLocationArray,CommonPrefabs.GetInstance().gunBasic);
			InstallTower(Tower.TYPE12,GameState.GetInstance().gunMediumCounter,GameState.GetInstance().gunMediumLocationArray,CommonPrefabs.GetInstance().gunMedium);
			InstallTower(Tower.TYPE13,GameState.GetInstance().gunHeavyCounter,GameState.GetInstance().gunHeavyLocationArray,CommonPrefabs.GetInstance().gunHeavy);
			
			InstallTower(Tower.TYPE14,GameState.GetInstance().flameThrowerMediumCounter,GameState.GetInstance().flameThrowerMediumLocationArray,CommonPrefabs.GetInstance().flameThrowerMedium);
			InstallTower(Tower.TYPE15,GameState.GetInstance().flameThrowerHeavyCounter,GameState.GetInstance().flameThrowerHeavyLocationArray,CommonPrefabs.GetInstance().flameThrowerHeavy);
			
			InstallTower(Tower.TYPE16,GameState.GetInstance().canonBasicCounter,GameState.GetInstance().canonBasicLocationArray,CommonPrefabs.GetInstance().canonBasic);
			InstallTower(Tower.TYPE17,GameState.GetInstance().canonMediumCounter,GameState.GetInstance().canonMediumLocationArray,CommonPrefabs.GetInstance().canonMedium);
			InstallTower(Tower.TYPE18,GameState.GetInstance().canonHeavyCounter,GameState.GetInstance().canonHeavyLocationArray,CommonPrefabs.GetInstance().canonHeavy);
			
			InstallTower(Tower.TYPE19,GameState.GetInstance().bomberMediumCounter,GameState.GetInstance().bomberMediumLocationArray,CommonPrefabs.GetInstance().bomberMedium);
			InstallTower(Tower.TYPE20,GameState.GetInstance().bomberHeavyCounter,GameState.GetInstance().bomberHeavyLocationArray,CommonPrefabs.GetInstance().bomberHeavy);
			
			InstallTower(Tower.TYPE21,GameState.GetInstance().mlBasicCounter,GameState.GetInstance().mlBasicLocationArray,CommonPrefabs.GetInstance().mlBasic);
			InstallTower(Tower.TYPE22,GameState.GetInstance().mlMediumCounter,GameState.GetInstance().mlMediumLocationArray,CommonPrefabs.GetInstance().mlMedium);
			InstallTower(Tower.TYPE23,GameState.GetInstance().mlHeavyCounter,GameState.GetInstance().mlHeavyLocationArray,CommonPrefabs.GetInstance().mlHeavy);

			InstallTower(Tower.TYPE24,GameState.GetInstance().s2aMediumCounter,GameState.GetInstance().s2aMediumLocationArray,CommonPrefabs.GetInstance().s2aMedium);
			InstallTower(Tower.TYPE25,GameState.GetInstance().s2aHeavyCounter,GameState.GetInstance().s2aHeavyLocationArray,CommonPrefabs.GetInstance().s2aHeavy);

			InstallTower(Tower.TYPE26,GameState.GetInstance().empBasicCounter,GameState.GetInstance().empBasicLocationArray,CommonPrefabs.GetInstance().empBasic);
			InstallTower(Tower.TYPE27,GameState.GetInstance().empMediumCounter,GameState.GetInstance().empMediumLocationArray,CommonPrefabs.GetInstance().empMedium);
			InstallTower(Tower.TYPE28,GameState.GetInstance().empHeavyCounter,GameState.GetInstance().empHeavyLocationArray,CommonPrefabs.GetInstance().empHeavy);
			
			// A resumed level always starts unpaused.
			PauseButton.IsPaused = false;
			
		} else {
			
			GameState.GetInstance().Reset();
		}
	}
	
	/// <summary>
	/// Clones the prefab at the first counter entries of weaponPositionArray, rotated 180 degrees
	/// about z. It marks each position as placed on the field and as non-walkable on the radar, so
	/// the later path search routes around it. A counter of zero or less installs nothing.
	/// </summary>
	private void InstallTower(int towerType,int counter,Vector3[] weaponPositionArray,GameObject towerGameObject) {
		
		if(counter>0) {			
									
				for(int i=0;i<counter;i++) {

					GameObject clone = (GameObject) Instantiate(towerGameObject, weaponPositionArray[i], Quaternion.Euler(0,0,180));
					Tower tower = clone.GetComponent<Tower>();
					tower.SetType(towerType);
					tower.isInBattleField = true;					
					this.DisableRange(clone);
					
					this.GetRadar().SetAsNonWalkable(weaponPositionArray[i]);
				}
		} 
	}
	
	/// <summary>
	/// Hides the range overlay and its sell and upgrade plates on a restored tower. Range,
	/// Range/SellPlate and Range/UpgradePlate1 must exist, because their Find results are used
	/// without a null check. Range/UpgradePlate2 is optional.
	/// </summary>
	private void DisableRange(GameObject towerGameObject) {
		
		Transform rangeTransform = towerGameObject.transform.Find("Range");
		
		GameObject rangeGameObject = rangeTransform.gameObject;
		
		rangeGameObject.renderer.enabled = false;
		
		Transform sellPlateTransform = towerGameObject.transform.Find("Range/SellPlate");
		
		GameObject sellPlateGameObject = sellPlateTransform.gameObject;
		
		sellPlateGameObject.renderer.enabled = false;
		
		Transform upgradePlateTransform = towerGameObject.transform.Find("Range/UpgradePlate1");
		
		GameObject upgradePlateGameObject = upgradePlateTransform.gameObject;
		
		upgradePlateGameObject.renderer.enabled = false;
		
		upgradePlateTransform = towerGameObject.transform.Find("Range/UpgradePlate2");
		
		if(upgradePlateTransform!=null) {
		
			upgradePlateGameObject = upgradePlateTransform.gameObject;
		
			upgradePlateGameObject.renderer.enabled = false;
		}
		
	}
	
	/// <summary>
	/// Sends two events through the notifier in order: LEVEL_CHANGED with level and map number,
	/// then DIFFICULTY with the difficulty level.
	/// </summary>
	private void NotifyLevelAndDiffcultyChange() {
		
		Event_EVRAREX eventEVRAREX = new Event_EVRAREX();
		
		eventEVRAREX.type = Event_EVRAREX.LEVEL_CHANGED;
		
		eventEVRAREX.level = this.level;
		
		eventEVRAREX.mapNumber = GameObject.Find("Game").GetComponent<Game>().mapNo;
		
		GetEventNotifier().notify(eventEVRAREX);
		
		eventEVRAREX = new Event_EVRAREX();
		
		eventEVRAREX.type = Event_EVRAREX.DIFFICULTY;
		
		eventEVRAREX.difficulty = this.difficultyLevel;

		GetEventNotifier().notify(eventEVRAREX);
		
	}
	
	/// <summary>
	/// GameDepot gets its life, wave count and balance for the difficulty before the level is
	/// initialised. The radar is initialised with start and target before the block handlers
	/// receive it.
	/// </summary>
	private void InitiateScene2() {
		
		Game game = GameObject.Find("Game").GetComponent<Game>();
		
		GameDepot.Set_Life_WaveCount_BankBalance(this.difficultyLevel);
		
		this.InitiateSceneBackground(game.mapNo);
		
		GameDepot.InitializeLevel(this.level,this.difficultyLevel);
		
		this.InitiateBestPathAlgorithm(game.mapNo);
		
		this.InitiateBlocksInScene(game.mapNo);
	}
	
	/// <summary>
	/// The grid overlay is always hidden. Maps 1 to 8 set both materials and show the top layer.
	/// Map 9 sets the base material and hides the top layer. Any other number leaves the materials
	/// unchanged.
	/// </summary>
	private void InitiateSceneBackground(int mapNo) {
		
		GameObject bf = GameObject.Find("BattleField_prefab");
		
		GameObject bf_topLayer = GameObject.Find("BattleField_topLayer");
		
		GameObject bf_grid = GameObject.Find("BattleField_Grid");
		
		bf_grid.renderer.enabled = false;
		
		if(mapNo==1) {
			bf.renderer.material = this.field1;
			bf_topLayer.renderer.material = this.field1_topLayer;
			bf_topLayer.renderer.enabled = true;
		} else if(mapNo==2) {
			bf.renderer.material = this.field2;
			bf_topLayer.renderer.material = this.field2_topLayer;
			bf_topLayer.renderer.enabled = true;
		} else if(mapNo==3) {			
			bf.renderer.material = this.field3;
			bf_topLayer.renderer.material = this.field3_topLayer;
			bf_topLayer.renderer.enabled = true;
		} else if(mapNo==4) {			
			bf.renderer.material = this.field4;
			bf_topLayer.renderer.material = this.field4_topLayer;
			bf_topLayer.renderer.enabled = true;
		} else if(mapNo==5) {
			bf.renderer.material = this.field5;
			bf_topLayer.renderer.material = this.field5_topLayer;
			bf_topLayer.renderer.enabled = true;
		} else if(mapNo==6) {
			bf.renderer.material = this.field6;
			bf_topLayer.renderer.material = this.field6_topLayer;
			bf_topLayer.renderer.enabled = true;
		} else if(mapNo==7) {
			bf.renderer.material = this.field7;
			bf_topLayer.renderer.material = this.field7_topLayer;
			bf_topLayer.renderer.enabled = true;
		} else if(mapNo==8) {
			bf.renderer.material = this.field8;
			bf_topLayer.renderer.material = this.field8_topLayer;
			bf_topLayer.renderer.enabled = true;
		} else if(mapNo==9) {
			bf.renderer.material = this.field9;		
			bf_topLayer.renderer.enabled = false;
		}		
	}
	
	/// <summary>
	/// Until this runs inside InitiateScene, GetBulletPool and GetEnemyPool return null.
	/// </summary>
	private void InitiateMemoryPools() {
		
		this.bulletPool = this.gameObject.GetComponent<BulletPool>();
		
		this.enemyPool = this.gameObject.GetComponent<EnemyPool>();
	}
	
	/// <summary>
	/// Both handlers share the scene's single radar, so the blocks they place act on the same grid
	/// that the path search uses.
	/// </summary>
	private void InitiateLevelBlockHandler() {
		
		this.levelBlockHandler = new LevelBlockHandler();
		
		this.levelBlockHandler.SetRadar(this.radar);
		
		this.levelBlockHandlerCityMaps = new LevelBlockHandlerCityMaps();
		
		this.levelBlockHandlerCityMaps.SetRadar(this.radar);
	}

	/// <summary>
	/// Builds one block layout for each map number from 1 to 9. Any other number places no blocks.
	/// </summary>
	private void InitiateBlocksInScene(int mapNo) {
		
		this.InitiateLevelBlockHandler();
		
		if(mapNo==1) {			
			this.levelBlockHandler.SixHouses();
		} else if(mapNo==2) {			
			this.levelBlockHandler.FairyLand_WithPond();
		} else if(mapNo==3) {
			this.levelBlockHandler.Forest_HideAndSeek();
		} else if(mapNo==4) {
			this.levelBlockHandler.Carpark();
		} else if(mapNo==5) {
			this.levelBlockHandler.Forest_ButterFly_Field();
		} else if(mapNo==6) {
			this.levelBlockHandler.DarkHighway();
		} else if(mapNo==7) {
			this.levelBlockHandler.River();
		} else if(mapNo==8) {
			this.levelBlockHandler.Forest_S_Curve_Field();
		} else if(mapNo==9) {
			this.levelBlockHandler.OpenField_Dam();
		}
		
		
	}
	
	/// <summary>
	/// mapNo is the map number passed by InitiateScene2. The grid rows (x 0 to 19) only
	/// supply y values: start and target x are fixed at -13.2 and 12.5 in native units. A map
	/// number outside 1 to 9 leaves both positions at zero.
	/// </summary>
	private void InitiateBestPathAlgorithm(int mapNo) {
				
		// These stay at zero when mapNo matches no branch.
		Vector2 basePosition = new Vector2();
		Vector2 cityHallPosition = new Vector2();
		
		if(mapNo==1) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,6f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,8f));
		} else if(mapNo==7) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,11f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,8f));			
		} else if(mapNo==3) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,12f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,6f));
		} else if(mapNo==4) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,8f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,8f));
		} else if(mapNo==6) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,9f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,9f));
		} else if(mapNo==5) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,8f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,3f));
		} else if(mapNo==8) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,12f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,2f));
		} else if(mapNo==2) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,7f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,4f));
		} else if(mapNo==9) {
			basePosition = radar.ConvertFromGenericToNative(new Vector2(0,8f));
			cityHallPosition = radar.ConvertFromGenericToNative(new Vector2(19f,8f));
		}
		
		radar.startLoc = new Vector2(-13.2f , basePosition.y);
		radar.targetLoc = new Vector2(12.5f , cityHallPosition.y);
		
		radar.Initialize(this);
	}

	/// <summary>
	/// Runs after resumed towers have been marked non-walkable, so the first path accounts for
	/// them.
	/// </summary>
	private void FindBestPath() {
		radar.FindBestPath(false);				
	}
	
	/// <summary>
	/// Pausing stops only new waves from starting. The end check and display refresh still run
	/// every frame.
	/// </summary>
	private void Update () {	
		if(this.isInitialized) {
		
						
			if (!PauseButton.IsPaused) {		
					
				ProcessWaves();						
			}
			
			bool hasgameEnded = CheckIfGameEnded(false);
			
			if(!hasgameEnded) {
				UpdateGameStatistics();			
			}
		} 
	}
	
	/// <summary>
	/// Remaining lives are GetLife minus tempLife, which holds losses from the current wave that
	/// are not yet committed. A loss is declared as soon as remaining lives reach zero while the
	/// wave count is below MAX_WAVE_COUNT. A win needs isWaveComplete, lives above zero and a wave
	/// count of at least MAX_WAVE_COUNT-1. For example, with MAX 10, finishing the wave at count 9
	/// (shown as 10/10) wins.
	/// </summary>
	private bool CheckIfGameEnded(bool isWaveComplete) {
		
		if(!hasGameEnded) {
			
			bool gameEnded = false;
			
			if(ScoreBoard.GetLife() - ScoreBoard.tempLife <= 0 
				&& ScoreBoard.GetWaveCount()<WaveDesigner.MAX_WAVE_COUNT) {
	
				// The state is saved with hasDataToResume cleared before the end screen is
				// scheduled.
				GameState.GetInstance().hasDataToResume = false;				
				GameState.GetInstance().SaveState();
			
				LoadMissionEndScreen(Common.STATUS_FAILURE);

				gameEnded = true;
				
				this.hasGameEnded = true;
				
				Debug.Log("FAILURE: Has data to resume ??" + GameState.GetInstance().hasDataToResume);
				
			} else if(isWaveComplete 
						&& ScoreBoard.GetLife() - ScoreBoard.tempLife >0 
						&& ScoreBoard.GetWaveCount()>=WaveDesigner.MAX_WAVE_COUNT-1) {
				
				// On a win, the next level is unlocked before the state is saved.
				this.UnLockNextLevel();
				
				GameState.GetInstance().hasDataToResume = false;				
				GameState.GetInstance().SaveState();
				
				LoadMissionEndScreen(Common.STATUS_SUCCESS);

				gameEnded = true;
				
				this.hasGameEnded = true;
				
				Debug.Log("SUCCESS: Has data to resume ??" + GameState.GetInstance().hasDataToResume);
			}
			
			return gameEnded;
		} else {
			return true;
		}
	}
	
	private void UnLockNextLevel() {
		
		GameObject gameObj = GameObject.Find("Game");
		Game game = gameObj.GetComponent<Game>(); 
		game.UnLockNextLevel();
		
	}
	
	/// <summary>
	/// Stores the outcome in Game.levelStatus. Winning the level whose number equals the row count
	/// of LevelDesigner.levelDesign waits 10 seconds before loading LEVEL_END_SCENE. Every other
	/// outcome waits 5 seconds. The pop-up coroutine starts alongside and shows after 2 seconds, so
	/// it appears before the scene changes.
	/// </summary>
	private void LoadMissionEndScreen(string missionStatus) {
		
		GameObject gameObj = GameObject.Find("Game");
		Game game = gameObj.GetComponent<Game>();
		game.levelStatus = missionStatus;
		
		if(game.selectedLevel==LevelDesigner.levelDesign.GetLength(0) && missionStatus==Common.STATUS_SUCCESS) {
			
			StartCoroutine(this.LoadSceneAfterDelay(Common.LEVEL_END_SCENE,10));
			
		} else {
		
			StartCoroutine(this.LoadSceneAfterDelay(Common.LEVEL_END_SCENE,5));
		}
				
		StartCoroutine(this.ShowGameFinishedPopUp(missionStatus));		
	}
	
	/// <summary>
	/// After 2 seconds, music plays and the black backdrop is shown. STATUS_SUCCESS gets the
	/// officer pop-up, and any other status gets the failed pop-up.
	/// </summary>
	private IEnumerator ShowGameFinishedPopUp(string missionStatus) {
		
		yield return new WaitForSeconds(2f);
		
		Music.Play();
		
		this.blackBG.renderer.enabled = true;
		
		if(missionStatus.Equals(Common.STATUS_SUCCESS)) {
			
			StartCoroutine(this.ShowMissionWonPopUp());
			
		} else if(missionStatus.Equals(Common.STATUS_FAILURE)) {
			this.ShowMissionFailedPopUp();
		} else {
			this.ShowMissionFailedPopUp();
		}
	}
	
	/// <summary>
	/// true shows the pop-up and plays its animation and sound. false hides it and stops the
	/// animation.
	/// </summary>
	private void ShowFinalWavePopUpAnimation(bool state) {
		
		this.finalWavePopUp.renderer.enabled = state;
		
		if(state) {						
			
			this.finalWavePopUp.animation.Play();
															
			this.finalWavePopUp.audio.Play();
		} else {			
			this.finalWavePopUp.animation.Stop();
		}				
	}
	
	/// <summary>
	/// The speech bubble is activated only after the officer animation clip's length has passed.
	/// </summary>
	private IEnumerator ShowMissionWonPopUp() {
		
		this.officerPopUp.SetActive(true);
		
		GameObject officerGO = this.officerPopUp.transform.FindChild("Officer/BG_Officer").gameObject;
		
		GameObject messageGO = this.officerPopUp.transform.FindChild("SpeechBubble").gameObject;
		
		officerGO.animation.Play();
		
		yield return new WaitForSeconds(officerGO.animation.clip.length);
		
		messageGO.SetActive(true);
		
		messageGO.animation.Play();
		
	}
	
	private void ShowMissionFailedPopUp() {
		
		Debug.Log("ShowMissionFailedPopUp Called !!!");
		
		this.missionFailedPopUp.SetActive(true);
		
		GameObject failedGO = this.missionFailedPopUp.transform.FindChild("MissionFailed").gameObject;
		
		failedGO.animation.Play();
		
	}
	
	/// <summary>
	/// An empty message keeps the previous text. When state is false, the message is ignored.
	/// </summary>
	private void ShowPopUp(bool state,string message) {
		
		GameObject bg = this.popUp.transform.FindChild("BG").gameObject;
		bg.renderer.enabled = state;
		GameObject text = this.popUp.transform.FindChild("Text").gameObject;
		text.renderer.enabled = state;
		
		if(state && message.Length>0) {
			text.GetComponent<TextMesh>().text = message;
		}
	}
	
	private IEnumerator LoadSceneAfterDelay(string sceneName,int delayInSeconds) {
		
		yield return new WaitForSeconds(delayInSeconds);
		Application.LoadLevel(sceneName);
	}
	
	/// <summary>
	/// Health shows remaining lives, including losses not yet committed. The wave display is
	/// one-based, so a wave count of 0 with MAX 10 shows "1/10". Cash includes pending wave
	/// earnings. For example, prevCash 100 with cash 150 starts one counter from 100 to 150 and
	/// stores 150, so the next frame starts none.
	/// </summary>
	private void UpdateGameStatistics() {

		healthDisplayTextMesh.text = "" + (ScoreBoard.GetLife() - ScoreBoard.tempLife);
					
		waveCountTextMesh.text = "" + (ScoreBoard.GetWaveCount() + 1) + "/" + WaveDesigner.MAX_WAVE_COUNT;			

		int cash = ScoreBoard.GetBankBalance()+ScoreBoard.tempBankBalance;
		
		if(cash != this.prevCash) {
			this.UpdateCashCounter(this.prevCash,cash);
			this.prevCash = cash;
		}
	}
	
	/// <summary>
	/// Each change creates a new counter object that counts from the old value to the new one on
	/// the cash text.
	/// </summary>
	private void UpdateCashCounter(int prevCash,int currentCash) {
		
		GameObject go = (GameObject) Instantiate(GetScene().cashCounterPrefab);
			
		CashCounter counter = go.GetComponent<CashCounter>();
			
		counter.currentValue = prevCash;
			
		counter.targetValue = currentCash;
			
		counter.StartCounter(GetScene().cashGT);					
	}

	/// <summary>
	/// The wave index passed is ScoreBoard's zero-based wave count. Only one wave starts per
	/// opening, because isClearForNextWave is cleared right after.
	/// </summary>
	private void ProcessWaves() {			
		
		if(this.isClearForNextWave==true && waveController!=null && waveController.HasMoreWaves() ) {
			
			this.isCurrentWaveInProgress = true;
			
			waveController.StartWave(ScoreBoard.GetWaveCount());
			
			this.isClearForNextWave = false;
		}
	}
	
	private bool IsInsideBattleField() {
		
		bool isInsideBattleField = false;
		
		// Projects the mouse at depth 10 through the main camera. It counts as inside when both x
		// and y of the world point lie between -10 and 10.
		Vector3 mouseScreenLocation = new Vector3 (Input.mousePosition.x,Input.mousePosition.y , 10.0f);
				
		Vector3 mouseWorldLocation = Camera.main.ScreenToWorldPoint(mouseScreenLocation);

		if(mouseWorldLocation.x <=10 && mouseWorldLocation.x >=-10 && mouseWorldLocation.y <= 10 && mouseWorldLocation.y >= -10) {
			return true;
		}
		
		return isInsideBattleField;		
	}
		
	/// <summary>
	/// UpdateGoodies runs first so that tempLife is committed and zeroed before CheckIfGameEnded
	/// reads lives. If the game goes on, tower positions are saved, the wave count is incremented,
	/// the final-wave alert is checked, the next wave is allowed and the state is saved. For
	/// example, with MAX 10 the count moves from 8 to 9, so ShowAlertIfFinalWave receives 10 and
	/// plays.
	/// </summary>
	public void SetCurrentWaveCompleted() {
		this.isCurrentWaveInProgress = false;
		
		this.UpdateGoodies();
		
		bool hasGameEnded = this.CheckIfGameEnded(true);
		
		if(!hasGameEnded) {		
									
			GameState.GetInstance().SaveTowerLocationsPermanent();
			
			System.GC.Collect();
	
			ScoreBoard.IncrementWaveCount();
		
			StartCoroutine(this.ShowAlertIfFinalWave( ScoreBoard.GetWaveCount()+1));
		
			this.isClearForNextWave = true;
		
			GameState.GetInstance().SaveState();
		}
	}
	
	/// <summary>
	/// Acts only when the one-based waveNumber equals MAX_WAVE_COUNT. The pop-up appears after 1
	/// second and is hidden 2 seconds later.
	/// </summary>
	private IEnumerator ShowAlertIfFinalWave(int waveNumber) {
				
		if(waveNumber==WaveDesigner.MAX_WAVE_COUNT) {
			
			yield return new WaitForSeconds(1f);
			
			this.ShowFinalWavePopUpAnimation(true);
			
			yield return new WaitForSeconds(2f);
			
			this.ShowFinalWavePopUpAnimation(false);
		}
	}
	
	/// <summary>
	/// Commits pending life and cash. Life is set before StrengthAdjustment so that newLifeCount is
	/// the value after this wave's losses, and tempLife is passed before it is zeroed. The
	/// non-redeemable earnings use the factor that StrengthAdjustment has just changed, truncated
	/// to int. For example, 25 pending at factor 1.2 adds 30.
	/// </summary>
	public void UpdateGoodies() {
		
		ScoreBoard.SetLife(ScoreBoard.GetLife() - ScoreBoard.tempLife);
		
		this.StrengthAdjustment(ScoreBoard.tempLife,ScoreBoard.GetLife(), ScoreBoard.GetWaveCount());
		
		ScoreBoard.tempLife = 0;

		ScoreBoard.SetBankBalance(ScoreBoard.GetBankBalance()+ScoreBoard.tempBankBalance);
		
		ScoreBoard.SetBankBalanceNonRedeemable((int)(ScoreBoard.GetBankBalanceNonRedeemable() + (ScoreBoard.tempBankBalanceNonRedeemable*EnemyDepot.difficulty_factor)));		
		
		ScoreBoard.tempBankBalanceNonRedeemable = 0;

		ScoreBoard.tempBankBalance = 0;
		
	}
		
	/// <summary>
	/// Adjusts EnemyDepot.difficulty_factor after each wave, then applies it with
	/// AdjustEnemyStrength. escapesUsedPercent is the percentage of the escape allowance already
	/// used, e.g. newLifeCount 15 of MAX_ALLOWED_ENEMIES_TO_ESCAPE 20 gives 25.
	/// waveProgressPercent is the percentage of waves reached, e.g. waveCount 4 of 10 gives 50.
	/// </summary>
	private void StrengthAdjustment(int livesLostInThisWave, int newLifeCount, int waveCount ) {
				
		double escapesUsedPercent = 100 - (((float)newLifeCount / (float)ScoreBoard.MAX_ALLOWED_ENEMIES_TO_ESCAPE) * 100);
		
		float waveProgressPercent = (((float)waveCount+1)/(float)WaveDesigner.MAX_WAVE_COUNT) * 100 ;
		
		// At or below 80: if escapesUsedPercent is higher than wave progress, the factor drops by
		// 0.1, 0.2 or 0.3 for one, two or more lives lost, floored at MIN_STRENGTH. Otherwise it
		// rises by 0.1, capped at MAX_STRENGTH. No lives lost with escapesUsedPercent above
		// progress leaves the factor unchanged.
		if(escapesUsedPercent <=80 ) {
			
			if(escapesUsedPercent > waveProgressPercent) {

				if(livesLostInThisWave > 0) {				
					
					if(livesLostInThisWave == 1) {
						EnemyDepot.difficulty_factor -= 0.1f;
					} else if(livesLostInThisWave == 2) {
						EnemyDepot.difficulty_factor -= 0.2f;
					} else if(livesLostInThisWave > 2) {
						EnemyDepot.difficulty_factor -= 0.3f;
					}
					
					if(EnemyDepot.difficulty_factor <= EnemyDepot.MIN_STRENGTH){
						
						EnemyDepot.difficulty_factor = EnemyDepot.MIN_STRENGTH;
					}
				}	
							
			} else {
				
				EnemyDepot.difficulty_factor += 0.1f;
				
				if(EnemyDepot.difficulty_factor >= EnemyDepot.MAX_STRENGTH){
					
					EnemyDepot.difficulty_factor = EnemyDepot.MAX_STRENGTH;
				}				
			}
				
		} else {
			
			// When escapesUsedPercent is above 80, any life lost this wave steps the factor down.
			// A factor of 0.7 or more becomes 0.5, one from 0.4 up to below 0.7 becomes 0.3, and
			// anything lower becomes MIN_STRENGTH. For example, 0.9 with one life lost becomes
			// 0.5. No lives lost leaves the factor unchanged.
			if(livesLostInThisWave > 0) {

				if(EnemyDepot.difficulty_factor >= 0.7f) {
					EnemyDepot.difficulty_factor = 0.5f;
				
				} else if(EnemyDepot.difficulty_factor >= 0.4f) {
					EnemyDepot.difficulty_factor = 0.3f;
				
				} else {
					EnemyDepot.difficulty_factor = EnemyDepot.MIN_STRENGTH;
				}
			}
		}
		
		// The current factor is applied after every wave, even when it did not change.
		EnemyDepot.AdjustEnemyStrength();		
	}
	
	public Radar GetRadar() {
		return this.radar;
	}
	
	public EventNotifier GetEventNotifier() {
		return this.notifier;
	}
	
	public bool IsClearForNextWave() {
		return this.isClearForNextWave;
	}
	
	public void SetIsClearForNextWave(bool clearForNextWave) {
		this.isClearForNextWave = clearForNextWave;
	}
	
	public bool IsCurrentWaveInProgress() {
		return this.isCurrentWaveInProgress;
	}
	
	public void SetIsCurrentWaveInProgress(bool currentWaveInProgress) {
		this.isCurrentWaveInProgress = currentWaveInProgress;
	}
	
	public BulletPool GetBulletPool() {
		return this.bulletPool;
	}
	
	public EnemyPool GetEnemyPool() {
		return this.enemyPool;
	}
	
	/// <summary>
	/// Looked up on first use and cached. Unlike the bullet and enemy pools, it does not depend on
	/// InitiateMemoryPools having run.
	/// </summary>
	public ExplosionPool GetExplosionPool() {
		
		if(this.explosionPool==null) {
			this.explosionPool = this.gameObject.GetComponent<ExplosionPool>();
		}
		
		return this.explosionPool;
	}
	
}
