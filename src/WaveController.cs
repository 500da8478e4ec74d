/*
 * Runs the enemy waves of a level. CreateWaves builds two alternative wave tables, and StartWave
 * launches a coroutine that picks one table at random and spawns every enemy of the chosen wave
 * with per-group delays, configuring each with strength, speed, type and radar. Spawned enemies
 * report through EnemyDestroyed, and when the count reaches the wave total the scene is told the
 * wave is done. Waves containing aircraft also trigger a flashing popup with sound, driven frame
 * by frame from Update. SetScene and CreateWaves must run before StartWave, since spawning reads
 * both the scene and the tables.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using System;

public class WaveController : MonoBehaviour {

    public GameObject airAttackPopUpGO;
    public int noOfEnemies;
    public int type;
    public const int TYPE_FIXED_TIME = Common.ZERO;
    public const int TYPE_RANDOM_TIME = Common.ONE;
    public const int TYPE_WAVE_INTERVAL = Common.THREE; 
    private Vector3 enemyStartLocation = Common.ENEMY_START_LOC;
    private float WAIT_TIME_BETWEEN_WAVES = Common.FOUR;

    public GameObject enemyType1;
    public GameObject enemyType2;
    public GameObject enemyType3;
    public GameObject enemyType4;
    public GameObject enemyType5;
    public GameObject enemyType6;
    public GameObject enemyType7;
    public GameObject enemyType8;
    public GameObject enemyType9;
    public GameObject enemyType10;
    public GameObject enemyType11;
    public GameObject enemyType12;
    public GameObject enemyType13;
    public GameObject enemyType14;
    public GameObject enemyType15;
    
    /// <summary>
    /// Counted up by EnemyDestroyed and compared for exact equality with noOfEnemies. It is reset
    /// to zero when the wave completes.
    /// </summary>
    public float noOfEnemiesDestroyed;
    
    public Scene scene;
    
    public WaveDesigner waveDesigner = new WaveDesigner();

   Wave[] waves1;
   Wave[] waves2;
   /// <summary>
   /// Lets the first wave start without the between-wave pause.
   /// </summary>
   bool isFirstWave = true;
   
   /// <summary>
   /// Static multiplier shared by all controllers. Spawn waits are multiplied by it, so larger
   /// values lengthen them. The pause polling interval is not scaled.
   /// </summary>
   public static float fastForwardFactor = Common.ONE;
   
   public bool canShowAirAttackAlert = false;
   public float alertDisplayLength = Common.THREE;
   public float alertOnOffDelay = Common.HALF;
   private float alertTimer;
   private float animateTimer;
   /// <summary>
   /// The wave whose first aircraft group already got the extra lead-in delay; see IsFirstAircraft.
   /// </summary>
   private Wave waveFirstVehicleUse;

   // Use this for initialization
   void Start () {   
   }
    
   // Update is called once per frame
   void Update () {
      if (canShowAirAttackAlert) {
		  ShowAirAttackWarning();
    }	   
   }

   public void SetScene(Scene sceneObject) {
      scene = sceneObject;
   }
   
   public void SetLastEnemyDestroyed() {
      scene.SetCurrentWaveCompleted();
      noOfEnemiesDestroyed = Common.ZERO;
   }
   
   /// <summary>
   /// For a wave with groups of 3 and 4 enemies, noOfEnemies is 7, and the seventh call reports the
   /// wave complete and resets the count.
   /// </summary>
   public void EnemyDestroyed() {
   	noOfEnemiesDestroyed++;
   	if (HasLastEnemyDestroyed()) {
   		SetLastEnemyDestroyed();
   	}  
   }
   
   public bool HasLastEnemyDestroyed() {
      return noOfEnemiesDestroyed == GetNoOfEnemies();
   }
   
   public int GetNoOfEnemies() {
   	return noOfEnemies;
   }
   
   public void SetType(int waveType) {
   	type = waveType;   
   }
   
   public void StartWave(int waveNumber) {
      // Forces a full garbage collection before the spawn coroutine starts.
      GC.Collect();
      StartCoroutine(SpawnEnemies(waveNumber));   
   }
   
   /// <summary>
   /// Maps an enemy type to its prefab field. An unknown type yields null.
   /// </summary>
   GameObject GetEnemyInstance(int type) {
      if (type == Enemy.TYPE1) {
      	return enemyType1;
      } else if (type == Enemy.TYPE2) {
      	return enemyType2;
      } else if (type == Enemy.TYPE3) {
      	return enemyType3;
      } else if (type == Enemy.TYPE4) {
      	return enemyType4;
      } else if (type == Enemy.TYPE5) {
      	return enemyType5;
      } else if (type == Enemy.TYPE6) {
      	return enemyType6;
      } else if (type == Enemy.TYPE7) {
      	return enemyType7;
      } else if (type == Enemy.TYPE8) {
      	return enemyType8;
      } else if (type == Enemy.TYPE9) {
      	return enemyType9;
      } else if (type == Enemy.TYPE10) {
      	return enemyType10;
      } else if (type == Enemy.TYPE11) {
      	return enemyType11;
      } else if (type == Enemy.TYPE12) {
      	return enemyType12;
      } else if (type == Enemy.TYPE13) {
      	return enemyType13;
      } else if (type == Enemy.TYPE14) {
      	return enemyType14;
      } else if (type == Enemy.TYPE15) {
      	return enemyType15;
      } 
    
      return null;
   }
   
   /// <summary>
   /// Unknown types fall through to -Common.ONE, as in GetEnemySpeed.
   /// </summary>
   int GetEnemyStrength(int type) {
      if (type == Enemy.TYPE1) {
      	return EnemyDepot.STRENGTH_HUMMER_CREAM;
      } else if (type == Enemy.TYPE2) {
      	return EnemyDepot.STRENGTH_TRUCK1;
      } else if (type == Enemy.TYPE3) {
      	return EnemyDepot.STRENGTH_TRUCK2;
      } else if (type == Enemy.TYPE4) {
      	return EnemyDepot.STRENGTH_STRYKER_LIGHT;
      } else if (type == Enemy.TYPE5) {      
      	return EnemyDepot.STRENGTH_TANK_GREEN;
      } else if (type == Enemy.TYPE6) {      
      	return EnemyDepot.STRENGTH_JEEP;
      } else if (type == Enemy.TYPE7) {
      	return EnemyDepot.STRENGTH_TRUCK_OPEN;
      } else if (type == Enemy.TYPE8) {
      	return EnemyDepot.STRENGTH_TANK_BROWN;
      } else if (type == Enemy.TYPE9) {
      	return EnemyDepot.STRENGTH_AIRCRAFT_BROWN;
      } else if (type == Enemy.TYPE10) {
      	return EnemyDepot.STRENGTH_AIRCRAFT_BLUE;
      } else if (type == Enemy.TYPE11) {
      	return EnemyDepot.STRENGTH_AIRCRAFT_STEALTH;
      } else if (type == Enemy.TYPE12) {
      	return EnemyDepot.STRENGTH_HUMMER_BLUE;
      } else if (type == Enemy.TYPE13) {
      	return EnemyDepot.STRENGTH_STRYKER_HEAVY;
      } else if (type == Enemy.TYPE14) {
      	return EnemyDepot.STRENGTH_TRUCK1_BLUE;
      } else if (type == Enemy.TYPE15) {
      	return EnemyDepot.STRENGTH_TANK_RED;
      }       
      return -Common.ONE;
   }  
   
   float GetEnemySpeed(int type) {
      if (type == Enemy.TYPE1) {
      	return EnemyDepot.SPEED_HUMMER_CREAM;
      } else if (type == Enemy.TYPE2) {
      	return EnemyDepot.SPEED_TRUCK1;
      } else if (type == Enemy.TYPE3) {
      	return EnemyDepot.SPEED_TRUCK2;
      } else if (type == Enemy.TYPE4) {
      	return EnemyDepot.SPEED_STRYKER_LIGHT;
      } else if (type == Enemy.TYPE5) {
      	return EnemyDepot.SPEED_TANK_GREEN;
      } else if (type == Enemy.TYPE6) {
      	return EnemyDepot.SPEED_JEEP;
      } else if (type == Enemy.TYPE7) {
      	return EnemyDepot.SPEED_TRUCK_OPEN;
      } else if (type == Enemy.TYPE8) {
      	return EnemyDepot.SPEED_TANK_BROWN;
      } else if (type == Enemy.TYPE9) {
      	return EnemyDepot.SPEED_AIRCRAFT_BROWN;
      } else if (type == Enemy.TYPE10) {
      	return EnemyDepot.SPEED_AIRCRAFT_BLUE;
      } else if (type == Enemy.TYPE11) {
      	return EnemyDepot.SPEED_AIRCRAFT_STEALTH;
      } else if (type == Enemy.TYPE12) {
      	return EnemyDepot.SPEED_HUMMER_BLUE;
      } else if (type == Enemy.TYPE13) {
      	return EnemyDepot.SPEED_STRYKER_HEAVY;
      } else if (type == Enemy.TYPE14) {
      	return EnemyDepot.SPEED_TRUCK1_BLUE;
      } else if (type == Enemy.TYPE15) {
      	return EnemyDepot.SPEED_TANK_RED;
      }
      return -Common.ONE;
   }  

   /// <summary>
   /// Sums the sizes of all groups. Every slot of enemyGroupArray must be filled, because a null
   /// group throws here.
   /// </summary>
   int FindNoOfEnemies(Wave wave) {
   	int totalNoOfEnemies = Common.ZERO;            
   	for(int i = 0; i < wave.enemyGroupArray.Length; i++) {
   		EnemyGroup enemyGroup = wave.enemyGroupArray[i];
   		totalNoOfEnemies += enemyGroup.no;
   	}
   	return totalNoOfEnemies;      
   }
   
   /// <summary>
   /// Pauses between waves, scaled by fastForwardFactor, except on the very first call. noOfEnemies
   /// is replaced only after that pause, once the wave has been chosen.
   /// </summary>
   System.Collections.IEnumerator SpawnEnemies(int waveNumber) {
      //wait a bit before starting the wave new wave because it will look better
      if (!isFirstWave) {
	      yield return new WaitForSeconds(WAIT_TIME_BETWEEN_WAVES * fastForwardFactor);
      } else {
      	isFirstWave = false;
      }
      
      Wave wave = GetNextWave(waveNumber);
      noOfEnemies = FindNoOfEnemies(wave);
      CheckForAirAttack(wave);   
      for(int i = 0; i < wave.enemyGroupArray.Length; i++) {
      	EnemyGroup enemyGroup = wave.enemyGroupArray[i];
      	// Only the first aircraft group in a wave gets an extra lead-in delay. Below Common.FORTY
      	// it is Common.SEVEN seconds. Strictly between FORTY and FIFTY it adds Common.FOUR, and
      	// above FIFTY it adds Common.EIGHT. Wave numbers equal to FORTY or FIFTY keep the initial
      	// Common.SEVEN.
      	if (IsFirstAircraft(wave, enemyGroup)) {
      		float aircraftWaitSecs = Common.SEVEN;
      		if (waveNumber < Common.FORTY) {
      			aircraftWaitSecs = Common.SEVEN;
      		} else if (waveNumber > Common.FORTY && waveNumber < Common.FIFTY) {
      			aircraftWaitSecs = Common.SEVEN + (Common.FOUR);
      		} else if (waveNumber > Common.FIFTY) {
      			aircraftWaitSecs = Common.SEVEN + (Common.EIGHT);
      		}
      		yield return new WaitForSeconds(aircraftWaitSecs * fastForwardFactor);
      	}
      	for(int j = 0; j < enemyGroup.no; j++) {
      		// While paused, the coroutine rechecks every Common.ONE seconds, so the next enemy
      		// appears only after unpausing.
      		while (PauseButton.IsPaused) {
      			yield return new WaitForSeconds(Common.ONE);
      		}
      		// Air types start at the air spawn point and all others at the ground one. Each enemy
      		// is handed this controller and registered with the scene's event notifier before the
      		// group interval wait.
      		enemyStartLocation = FindEnemyStartLoc(enemyGroup.type);        
             GameObject enemy = (GameObject) Instantiate(GetEnemyInstance(enemyGroup.type), enemyStartLocation, Quaternion.Euler(Common.ZERO, Common.ZERO, Common.ZERO));
             Enemy enemyBehaviour = enemy.GetComponent<Enemy>();
             enemyBehaviour.SetWaveController(this);
             enemyBehaviour.SetStrength(GetEnemyStrength(enemyGroup.type));
             enemyBehaviour.SetSpeed(GetEnemySpeed(enemyGroup.type));
             enemyBehaviour.SetType(enemyGroup.type);
             enemyBehaviour.SetRadar(scene.GetRadar());
             scene.GetEventNotifier().RegisterListener(enemyBehaviour);
             yield return new WaitForSeconds(enemyGroup.interval * fastForwardFactor);
                     
         }
      }
   }
   
   /// <summary>
   /// Each call rolls independently. UnityEngine.Random.Range with ints excludes the upper bound,
   /// and the roll's remainder by Common.TWO picks waves1 on zero and waves2 on one. waveNumber
   /// indexes the table directly, so it must lie within the table built by WaveDesigner.
   /// </summary>
   Wave GetNextWave(int waveNumber) {
   	int roll = UnityEngine.Random.Range(Common.ONE, 11);
   	Wave[] waves = new Wave[Common.ONE];
   	roll = roll % Common.TWO;
   	if (roll == Common.ZERO) {
   		waves = waves1;
   	} else if (roll == Common.ONE) {
   		waves = waves2;
   	}
   	return waves[waveNumber];	   	      
   }
   
   /// <summary>
   /// When the wave contains any aircraft type (TYPE9, TYPE10 or TYPE11), this resets both timers,
   /// shows the popup and sets the flag that makes Update run ShowAirAttackWarning each frame.
   /// </summary>
   void CheckForAirAttack(Wave wave) {
   	if (IsAirAttackApproaching(wave) == true) {
   		ResetTimers();
   		InitiateAirAttackAlert();		
   	}
   }
   
   void InitiateAirAttackAlert() {
   	ShowAirAttackAlert(true);
   	canShowAirAttackAlert = true;
   }
   
   private void ResetTimers() {
      alertTimer = Common.ZERO;
      animateTimer = Common.ZERO;
   }
   
   /// <summary>
   /// alertTimer measures the whole alert and animateTimer the current on/off phase. With
   /// alertDisplayLength 3 and alertOnOffDelay 0.5, the popup flips roughly every half second for
   /// three seconds. At the end it is hidden, the sound is stopped and the flag is cleared, so
   /// Update stops calling this.
   /// </summary>
   void ShowAirAttackWarning() {
    	if (!audio.isPlaying) {
    		audio.Play();
    	}
    	alertTimer += Time.deltaTime;
    	  if (alertTimer < alertDisplayLength) {
        	animateTimer += Time.deltaTime;
        	if (animateTimer > alertOnOffDelay) {
          		AnimateAirAttackAlert(); 
          		animateTimer = Common.ZERO;
        	}
      	} else {
        	alertTimer = Common.ZERO;
        	ShowAirAttackAlert(false);   
        	audio.Stop();
        	canShowAirAttackAlert = false;
      }	    	                    
   }
   
   private void AnimateAirAttackAlert() {
      bool isShown = airAttackPopUpGO.activeSelf;
      ShowAirAttackAlert(!isShown);
   }
   
   private void ShowAirAttackAlert(bool isAllowedToShow) {
      airAttackPopUpGO.SetActive(isAllowedToShow);
   }
        
   bool IsAirAttackApproaching(Wave wave) {
   	for(int i=Common.ZERO; i < wave.enemyGroupArray.Length; i++) {
   		EnemyGroup enemyGroup = wave.enemyGroupArray[i];
   		if (enemyGroup.type == Enemy.TYPE9 
   		|| enemyGroup.type == Enemy.TYPE10 
   		|| enemyGroup.type == Enemy.TYPE11) {
   			return true;
   		}
   	}   
   	return false;   
   } 
   
   /// <summary>
   /// Returns true once per wave, for the first aircraft group met, and records that wave so later
   /// groups of the same wave return false. The comparison is by object reference.
   /// </summary>
   bool IsFirstAircraft(Wave wave, EnemyGroup grp) {
   	if (waveFirstVehicleUse != null && wave == waveFirstVehicleUse) {
      		return false;
      }
      if (grp.type == Enemy.TYPE9 
   		|| grp.type == Enemy.TYPE10 
   		|| grp.type == Enemy.TYPE11) {
   			waveFirstVehicleUse = wave;
   			return true;
   	}
   	return false;
   }
   
   Vector3 FindEnemyStartLoc(int enemyType) { 
   	Vector3 pos;
   	if (Common.MEDIUM_AIR == Enemy.GetMedium(enemyType)) {
   		pos = Common.ENEMY_AIRUNIT_START_LOC;
   	} else {
   		pos = Common.ENEMY_START_LOC;
   	}
   	return pos;
   }
   
   /// <summary>
   /// The coroutine only waits the given seconds and changes no state.
   /// </summary>
   public void StartEmptyWave(float seconds) {
      StartCoroutine(RunEmptyWave(seconds));
    }
    
   public System.Collections.IEnumerator RunEmptyWave(float seconds) {
      yield return new WaitForSeconds(seconds);
   } 
   
   /// <summary>
   /// Each designer call allocates a new array, so waves1 and waves2 are separate tables even
   /// though the designer keeps only the latest in its field.
   /// </summary>
   public void CreateWaves(int level) {
      waves1 = waveDesigner.CreateWaves(level, Common.ONE);
      waves2 = waveDesigner.CreateWaves(level, Common.TWO);
   }
   
   /// <summary>
   /// True only when both tables exist and ScoreBoard's wave count is still below
   /// WaveDesigner.MAX_WAVE_COUNT.
   /// </summary>
   public bool HasMoreWaves() {
      if (waves1 != null 
         && waves2 != null 
         && ScoreBoard.GetWaveCount () < WaveDesigner.MAX_WAVE_COUNT) {
         return true;
      } else {
         return false;
      }
   }
   
   public WaveDesigner GetWaveDesigner() {
   	return waveDesigner;
   }
}
