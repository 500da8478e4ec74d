/*
 * Collects the game's shared constants and a few static helpers: numeric literals, scene names,
 * status strings, inventory item names, tower-variant keys and small integer codes for difficulty,
 * upgrade kind and medium. The two inventory lookups convert between an inventory item's name and
 * its tower type code and must be kept in step with each other. The remaining helpers build
 * translucent range colours and search a transform's direct children by name.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	
	// Numbers.
	public const int ZERO = 0;
	public const int ONE = 1;
	public const int TWO = 2;
	public const int THREE = 3;
	public const int FOUR = 4;
	public const int FIVE = 5;
	public const int SIX = 6;
	public const int SEVEN = 7;
	public const int EIGHT = 8;
	public const int NINE = 9;
	public const int FORTY = 40;
	public const int FIFTY = 50;
	public const int EIGHTY = 80;
	public const int HUNDRED = 100;
	public const float HALF = 0.5f;
	
	// Game specific variables.
	public static string HUMMER_IN_GAME_NAME = "Hummer_prefab(Clone)";
	/// <summary>
	/// Unity names an instantiated copy after its prefab with "(Clone)" appended, so these strings
	/// match spawned objects, not the prefabs themselves.
	/// </summary>
	public static string CANON_BASIC_IN_GAME_NAME = "CanonBasic_prefab(Clone)";
	public static Vector3 ENEMY_START_LOC = new Vector3(-100, 0, 0);
	/// <summary>
	/// Evaluated during static initialisation from Radar constants: the y value is exactly one grid
	/// row high and z is taken from Radar.ENEMY_AIR_Z_LOC.
	/// </summary>
	public static Vector3 ENEMY_AIRUNIT_START_LOC = new Vector3(-13.2f, 1f * Radar.NATIVE_TO_GENERIC_RATIO_HEIGHT, Radar.ENEMY_AIR_Z_LOC);

	// Scenes.
	public static string FIELD_GRID = "BattleField_Grid";
	public static string ALERT_SCENE = "AlertScene";
	public static string MAIN_SCENE_NAME = "scene1";
	public static string LEVEL_MISSION_NAME = "MissionScene";
	public static string LEVEL_SELECTION_SCREEN = "LevelSelectionScene";
	public static string MENU_SCENE = "MenuScene";
	public static string LEVEL_END_SCENE = "LevelEndScene";
    public static string ACHIEVEMENT_SCENE = "Achievements";
	public static string HELP_SCENE = "HelpScene";
	public static string LEVEL_LOADING = "LoadingLevelScene";
	public static string LEADERBOARD_SCENE = "LeaderBoardsDisplay";
	public static string LEVEL_CREDITS = "CreditScene";
	public static string HELP_LEVEL1 = "Help_Level1";
	public static string VICTORY_SCENE = "VictoryScene";
	public static string GET_FULL_VERSION_SCENE = "GetFullVersion";
	public static string USER_DETAILS_SCENE = "UserDetails";
	
	// Statuses.
	public static string STATUS_SUCCESS = "STATUS_SUCCESS";
	public static string STATUS_FAILURE = "STATUS_FAILURE";
	public static string STATUS_NEWGAME = "STATUS_NEWGAME";
	public static string STATUS_INPROGRESS = "STATUS_INPROGRESS";
	public static string MISSION_SUCCESS = "Mission Accomplished";
	public static string MISSION_FAILURE = "Mission Failed";
	
	// Inventory
	public static string INVENTORY_GUN_BASIC_NAME = "InventoryGunBasic"; 
	/// <summary>
	/// Each inventory name must equal the GameObject name of its item, because a clicked item is
	/// identified by comparing collider object names with these strings.
	/// </summary>
	public static string INVENTORY_GUN_BASIC2_NAME = "InventoryGunBasic2"; 
	public static string INVENTORY_CANON_BASIC_NAME = "InventoryCanonBasic";
	public static string INVENTORY_CANON_BASIC2_NAME = "InventoryCanonBasic2";
	public static string INVENTORY_SLOW_TOWER_BASIC_NAME = "InventorySlowTower";
	public static string INVENTORY_MISSILE_LAUNCHER_BASIC_NAME = "InventoryMissileLauncher";
	public static string INVENTORY_MENU_OPEN_BUTTON_NAME_PHONE = "InventoryMenuOpenButton_phone";
	public static string INVENTORY_MENU_OPEN_BUTTON_NAME_TABLET = "InventoryMenuOpenButton_tablet";
	/// <summary>
	/// Held in the same int as the tower type codes while a click is handled, so it must not equal
	/// any Tower.TYPE value.
	/// </summary>
	public static int INVENTORY_MENU_OPEN_BUTTON_TYPE = 97;
	
	/// <summary>
	/// Matches the name by exact, case-sensitive comparison. For example,
	/// INVENTORY_CANON_BASIC_NAME gives Tower.TYPE5. Any other name, including null, falls through
	/// every branch and returns -1.
	/// </summary>
	public static int GetInventoryTowerType(string inventoryName) {
		int towerType = -1;
		if (inventoryName == INVENTORY_GUN_BASIC_NAME) {
			towerType = Tower.TYPE3;
		} else if (inventoryName == INVENTORY_CANON_BASIC_NAME) {
			towerType = Tower.TYPE5;
		} else if (inventoryName == INVENTORY_GUN_BASIC2_NAME) {
			towerType = Tower.TYPE11;
		} else if (inventoryName == INVENTORY_CANON_BASIC2_NAME) {
			towerType = Tower.TYPE16;
		} else if (inventoryName == INVENTORY_MISSILE_LAUNCHER_BASIC_NAME) {
			towerType = Tower.TYPE21;
		} else if (inventoryName == INVENTORY_SLOW_TOWER_BASIC_NAME) {
			towerType = Tower.TYPE26;
		}
		return towerType;
	}
	
	/// <summary>
	/// Inverse of GetInventoryTowerType over the same six pairs. An unlisted type returns an empty
	/// string rather than null.
	/// </summary>
	public static string GetInventoryTowerName(int towerType) {
		string inventoryName = string.Empty;
		if (towerType == Tower.TYPE3)
		{
			inventoryName = INVENTORY_GUN_BASIC_NAME;
		} else if (towerType == Tower.TYPE5)
		{
			inventoryName = INVENTORY_CANON_BASIC_NAME;
		} else if (towerType == Tower.TYPE11)
		{
			inventoryName = INVENTORY_GUN_BASIC2_NAME;
		} else if (towerType == Tower.TYPE16)
		{
			inventoryName = INVENTORY_CANON_BASIC2_NAME;
		} else if (towerType == Tower.TYPE21)
		{
			inventoryName = INVENTORY_MISSILE_LAUNCHER_BASIC_NAME;
		} else if (towerType == Tower.TYPE26)
		{
			inventoryName = INVENTORY_SLOW_TOWER_BASIC_NAME;
		}
		
		return inventoryName;
	}
	
	public static string GUN_BASIC = "gunBasic";
	public static string GUN_MEDIUM = "gunMedium";
	public static string GUN_HEAVY = "gunHeavy";
	
	public static string FLAME_THROWER_MEDIUM = "flameThrowerMedium";
	public static string FLAME_THROWER_HEAVY = "flameThrowerHeavy";
	
	public static string CANON_BASIC = "canonBasic";
	public static string CANON_MEDIUM = "canonMeidum";
	public static string CANON_HEAVY = "canonHeavy";
	
	public static string BOMBER_MEDIUM = "bomberMedium";
	public static string BOMBER_HEAVY = "bomberHeavy";
	
	public static string ML_BASIC = "mlBasic";
	public static string ML_MEDIUM = "mlMedium";
	public static string ML_HEAVY = "mlHeavy";
	
	public static string S2A_MEDIUM = "s2aMedium";
	public static string S2A_HEAVY = "s2aHeavy";
	
	public static string EMP_BASIC = "empBasic";
	public static string EMP_MEDIUM = "empMedium";
	public static string EMP_HEAVY = "empHeavy";
	
	
	public static int DIFFICULTY_EASY = 1;
	public static int DIFFICULTY_MEDIUM = 2;
	public static int DIFFICULTY_HARD = 3;
	
	public static int DIRECT_UPGRADE = 1;
	public static int ALTERNATE_UPGRADE = 2;
	
	public static int MEDIUM_LAND = 0;
	public static int MEDIUM_AIR = 1;
	public static int MEDIUM_LAND_AND_AIR = 2;
	
	public static float EMP_BASE_TIME = 2.0f;
	
	/// <summary>
	/// Color is a struct, so setting alpha on the local copy leaves Color.green unchanged. The 0.3
	/// alpha makes the range indicator translucent.
	/// </summary>
	public static Color GetGreenColorForRange() {
		Color gr = Color.green;
		gr.a = 0.3f;
		return gr;
	}
	
	public static Color GetRedColorForRange() {
		Color ret = Color.red;
		ret.a = 0.3f;
		return ret;
	}
	
	/// <summary>
	/// Searches only the direct children of the named root and returns the first exact name match,
	/// or null. GameObject.Find returns null for a missing or inactive root, and GetComponent then
	/// throws.
	/// </summary>
	public static GameObject FindChild(string pRoot, string childGameObjectName) {
		Transform root = GameObject.Find(pRoot).GetComponent<Transform>();
		foreach (Transform trs in root) {
			if (trs.gameObject.name == childGameObjectName) {
				return trs.gameObject;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Runs the same direct-child search from a GameObject already in hand, logging the parent and
	/// each visited child name.
	/// </summary>
	public static GameObject FindChild(GameObject gameObject, string childGameObjectName) {
		Debug.Log("p: " + gameObject.name);
		Transform root = gameObject.GetComponent<Transform>();
		foreach (Transform trs in root) {
			Debug.Log("trs: " + trs.gameObject.name);
			if (trs.gameObject.name == childGameObjectName) {
				return trs.gameObject;
			}
		}
		return null;
	}
}
