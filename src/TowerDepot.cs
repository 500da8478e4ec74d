using UnityEngine;

/// <summary>
/// Bullet strength, reload time and display name of each tower type. FIXED_ values are the base
/// amounts; STRENGTH_ values are what BulletPool gives new bullets and are rebuilt for each level.
/// Damage per second for each dollar spent rises along every upgrade line, as enemy strength per
/// dollar of reward rises with the enemy's class (Accountant, EnemyDepot).
/// </summary>
public class TowerDepot {
	public static int FIXED_STRENGTH_MACHINE_GUN_BASIC = 5;
	public static int FIXED_STRENGTH_MACHINE_GUN_MEDIUM = 25;
	public static int FIXED_STRENGTH_MACHINE_GUN_HEAVY = 100;
	public static int FIXED_STRENGTH_FLAME_THROWER_MEDIUM = 300;
	public static int FIXED_STRENGTH_FLAME_THROWER_HEAVY = 900;
	public static int FIXED_STRENGTH_CANON_BASIC = 50;
	public static int FIXED_STRENGTH_CANON_MEDIUM = 500;
	public static int FIXED_STRENGTH_CANON_HEAVY = 3000;
	public static int FIXED_STRENGTH_BOMBER_MEDIUM = 15000;
	public static int FIXED_STRENGTH_BOMBER_HEAVY = 40000;
	public static int FIXED_STRENGTH_ML_BASIC = 100;
	public static int FIXED_STRENGTH_ML_MEDIUM = 800;
	public static int FIXED_STRENGTH_ML_HEAVY = 5000;
	public static int FIXED_STRENGTH_S2A_MEDIUM = 1000;
	public static int FIXED_STRENGTH_S2A_HEAVY = 4000;
	/// <summary>
	/// An EMP bullet does no damage: its strength times Common.EMP_BASE_TIME is how long the
	/// enemy's shield stays down, e.g. 3 gives 6 seconds.
	/// </summary>
	public static int FIXED_STRENGTH_EMP_BASIC = 1;
	public static int FIXED_STRENGTH_EMP_MEDIUM = 2;
	public static int FIXED_STRENGTH_EMP_HEAVY = 3;
	
	public static int STRENGTH_MACHINE_GUN_BASIC = 5;
	public static int STRENGTH_MACHINE_GUN_MEDIUM = 25;
	public static int STRENGTH_MACHINE_GUN_HEAVY = 100;
	public static int STRENGTH_FLAME_THROWER_MEDIUM = 300;
	public static int STRENGTH_FLAME_THROWER_HEAVY = 900;
	public static int STRENGTH_CANON_BASIC = 50;
	public static int STRENGTH_CANON_MEDIUM = 500;
	public static int STRENGTH_CANON_HEAVY = 3000;
	public static int STRENGTH_BOMBER_MEDIUM = 15000;
	public static int STRENGTH_BOMBER_HEAVY = 40000;
	public static int STRENGTH_ML_BASIC = 100;
	public static int STRENGTH_ML_MEDIUM = 800;
	public static int STRENGTH_ML_HEAVY = 5000;
	public static int STRENGTH_S2A_MEDIUM = 1000;
	public static int STRENGTH_S2A_HEAVY = 4000;
	public static int STRENGTH_EMP_BASIC = 1;
	public static int STRENGTH_EMP_MEDIUM = 2;
	public static int STRENGTH_EMP_HEAVY = 3;
	
	/// <summary>
	/// Starting speed of a bomb; Bullet multiplies it by 1.1 each frame once the bomb has dropped,
	/// so a small start keeps the steps short enough to hit within the tower's reach.
	/// </summary>
	public static float SPEED_BULLET_BOMBER_MEDIUM = 1f;
	public static float SPEED_BULLET_BOMBER_HEAVY = 1.2f;
	
	/// <summary>
	/// Seconds between two shots, before Tower.fire_interval_factor.
	/// </summary>
	public static float RELOAD_MACHINE_GUN_BASIC = 0.3f;
	public static float RELOAD_MACHINE_GUN_MEDIUM = 0.25f;
	public static float RELOAD_MACHINE_GUN_HEAVY = 0.2f;
	public static float RELOAD_FLAME_THROWER_MEDIUM = 0.1f;
	public static float RELOAD_FLAME_THROWER_HEAVY = 0.1f;
	public static float RELOAD_CANON_BASIC = 1f;
	public static float RELOAD_CANON_MEDIUM = 0.8f;
	public static float RELOAD_CANON_HEAVY = 0.8f;
	public static float RELOAD_BOMBER_MEDIUM = 2f;
	public static float RELOAD_BOMBER_HEAVY = 2f;
	public static float RELOAD_ML_BASIC = 1.2f;
	public static float RELOAD_ML_MEDIUM = 1f;
	public static float RELOAD_ML_HEAVY = 1f;
	public static float RELOAD_S2A_MEDIUM = 0.8f;
	public static float RELOAD_S2A_HEAVY = 0.6f;
	public static float RELOAD_EMP_BASIC = 3f;
	public static float RELOAD_EMP_MEDIUM = 2.5f;
	public static float RELOAD_EMP_HEAVY = 2f;
	
	public static string NAME_MACHINE_GUN_BASIC = "GUN";
	public static string NAME_MACHINE_GUN_MEDIUM = "MEDIUM GUN";
	public static string NAME_MACHINE_GUN_HEAVY = "HEAVY GUN";
	public static string NAME_FLAME_THROWER_MEDIUM = "FLAME THROWER";
	public static string NAME_FLAME_THROWER_HEAVY = "HEAVY FLAME THROWER";
	public static string NAME_CANON_BASIC = "CANNON";
	public static string NAME_CANON_MEDIUM = "MEDIUM CANNON";
	public static string NAME_CANON_HEAVY = "HEAVY CANNON";
	public static string NAME_BOMBER_MEDIUM = "BOMBER";
	public static string NAME_BOMBER_HEAVY = "HEAVY BOMBER";
	public static string NAME_ML_BASIC = "MISSILE LAUNCHER";
	public static string NAME_ML_MEDIUM = "MEDIUM MISSILE LAUNCHER";
	public static string NAME_ML_HEAVY = "HEAVY MISSILE LAUNCHER";
	public static string NAME_S2A_MEDIUM = "SURFACE TO AIR";
	public static string NAME_S2A_HEAVY = "HEAVY SURFACE TO AIR";
	public static string NAME_EMP_BASIC = "EMP";
	public static string NAME_EMP_MEDIUM = "MEDIUM EMP";
	public static string NAME_EMP_HEAVY = "HEAVY EMP";
	
	/// <summary>
	/// Called for each level by GameDepot.InitializeLevel. Every level starts from the base table;
	/// the level does not change it.
	/// </summary>
	internal static void Initialize(int level) {
		AdjustTowerStrength();
	}
	
	/// <summary>
	/// Rebuilds the STRENGTH_ values from the FIXED_ values, so calling it again does not compound.
	/// </summary>
	public static void AdjustTowerStrength() {
		STRENGTH_MACHINE_GUN_BASIC = FIXED_STRENGTH_MACHINE_GUN_BASIC;
		STRENGTH_MACHINE_GUN_MEDIUM = FIXED_STRENGTH_MACHINE_GUN_MEDIUM;
		STRENGTH_MACHINE_GUN_HEAVY = FIXED_STRENGTH_MACHINE_GUN_HEAVY;
		
		STRENGTH_FLAME_THROWER_MEDIUM = FIXED_STRENGTH_FLAME_THROWER_MEDIUM;
		STRENGTH_FLAME_THROWER_HEAVY = FIXED_STRENGTH_FLAME_THROWER_HEAVY;
		
		STRENGTH_CANON_BASIC = FIXED_STRENGTH_CANON_BASIC;
		STRENGTH_CANON_MEDIUM = FIXED_STRENGTH_CANON_MEDIUM;
		STRENGTH_CANON_HEAVY = FIXED_STRENGTH_CANON_HEAVY;
		
		STRENGTH_BOMBER_MEDIUM = FIXED_STRENGTH_BOMBER_MEDIUM;
		STRENGTH_BOMBER_HEAVY = FIXED_STRENGTH_BOMBER_HEAVY;
		
		STRENGTH_ML_BASIC = FIXED_STRENGTH_ML_BASIC;
		STRENGTH_ML_MEDIUM = FIXED_STRENGTH_ML_MEDIUM;
		STRENGTH_ML_HEAVY = FIXED_STRENGTH_ML_HEAVY;
		
		STRENGTH_S2A_MEDIUM = FIXED_STRENGTH_S2A_MEDIUM;
		STRENGTH_S2A_HEAVY = FIXED_STRENGTH_S2A_HEAVY;
		
		STRENGTH_EMP_BASIC = FIXED_STRENGTH_EMP_BASIC;
		STRENGTH_EMP_MEDIUM = FIXED_STRENGTH_EMP_MEDIUM;
		STRENGTH_EMP_HEAVY = FIXED_STRENGTH_EMP_HEAVY;
	}
	
	/// <summary>
	/// Bullet strength of a tower type; 0 for a type not listed.
	/// </summary>
	public static int GetStrength(int type) {
		int strength = 0;
		if (type == Tower.TYPE11) {
			strength = STRENGTH_MACHINE_GUN_BASIC;
		} else if (type == Tower.TYPE12) {
			strength = STRENGTH_MACHINE_GUN_MEDIUM;
		} else if (type == Tower.TYPE13) {
			strength = STRENGTH_MACHINE_GUN_HEAVY;
		} else if (type == Tower.TYPE14) {
			strength = STRENGTH_FLAME_THROWER_MEDIUM;
		} else if (type == Tower.TYPE15) {
			strength = STRENGTH_FLAME_THROWER_HEAVY;
		} else if (type == Tower.TYPE16) {
			strength = STRENGTH_CANON_BASIC;
		} else if (type == Tower.TYPE17) {
			strength = STRENGTH_CANON_MEDIUM;
		} else if (type == Tower.TYPE18) {
			strength = STRENGTH_CANON_HEAVY;
		} else if (type == Tower.TYPE19) {
			strength = STRENGTH_BOMBER_MEDIUM;
		} else if (type == Tower.TYPE20) {
			strength = STRENGTH_BOMBER_HEAVY;
		} else if (type == Tower.TYPE21) {
			strength = STRENGTH_ML_BASIC;
		} else if (type == Tower.TYPE22) {
			strength = STRENGTH_ML_MEDIUM;
		} else if (type == Tower.TYPE23) {
			strength = STRENGTH_ML_HEAVY;
		} else if (type == Tower.TYPE24) {
			strength = STRENGTH_S2A_MEDIUM;
		} else if (type == Tower.TYPE25) {
			strength = STRENGTH_S2A_HEAVY;
		} else if (type == Tower.TYPE26) {
			strength = STRENGTH_EMP_BASIC;
		} else if (type == Tower.TYPE27) {
			strength = STRENGTH_EMP_MEDIUM;
		} else if (type == Tower.TYPE28) {
			strength = STRENGTH_EMP_HEAVY;
		}
		return strength;
	}
	
	/// <summary>
	/// Reload seconds of a tower type; 0 for a type not listed.
	/// </summary>
	public static float GetReload(int type) {
		float reload = 0f;
		if (type == Tower.TYPE11) {
			reload = RELOAD_MACHINE_GUN_BASIC;
		} else if (type == Tower.TYPE12) {
			reload = RELOAD_MACHINE_GUN_MEDIUM;
		} else if (type == Tower.TYPE13) {
			reload = RELOAD_MACHINE_GUN_HEAVY;
		} else if (type == Tower.TYPE14) {
			reload = RELOAD_FLAME_THROWER_MEDIUM;
		} else if (type == Tower.TYPE15) {
			reload = RELOAD_FLAME_THROWER_HEAVY;
		} else if (type == Tower.TYPE16) {
			reload = RELOAD_CANON_BASIC;
		} else if (type == Tower.TYPE17) {
			reload = RELOAD_CANON_MEDIUM;
		} else if (type == Tower.TYPE18) {
			reload = RELOAD_CANON_HEAVY;
		} else if (type == Tower.TYPE19) {
			reload = RELOAD_BOMBER_MEDIUM;
		} else if (type == Tower.TYPE20) {
			reload = RELOAD_BOMBER_HEAVY;
		} else if (type == Tower.TYPE21) {
			reload = RELOAD_ML_BASIC;
		} else if (type == Tower.TYPE22) {
			reload = RELOAD_ML_MEDIUM;
		} else if (type == Tower.TYPE23) {
			reload = RELOAD_ML_HEAVY;
		} else if (type == Tower.TYPE24) {
			reload = RELOAD_S2A_MEDIUM;
		} else if (type == Tower.TYPE25) {
			reload = RELOAD_S2A_HEAVY;
		} else if (type == Tower.TYPE26) {
			reload = RELOAD_EMP_BASIC;
		} else if (type == Tower.TYPE27) {
			reload = RELOAD_EMP_MEDIUM;
		} else if (type == Tower.TYPE28) {
			reload = RELOAD_EMP_HEAVY;
		}
		return reload;
	}
	
	/// <summary>
	/// Name shown on the upgrade panel; string.Empty for a type not listed.
	/// </summary>
	public static string GetDisplayName(int type) {
		string name = string.Empty;
		if (type == Tower.TYPE11) {
			name = NAME_MACHINE_GUN_BASIC;
		} else if (type == Tower.TYPE12) {
			name = NAME_MACHINE_GUN_MEDIUM;
		} else if (type == Tower.TYPE13) {
			name = NAME_MACHINE_GUN_HEAVY;
		} else if (type == Tower.TYPE14) {
			name = NAME_FLAME_THROWER_MEDIUM;
		} else if (type == Tower.TYPE15) {
			name = NAME_FLAME_THROWER_HEAVY;
		} else if (type == Tower.TYPE16) {
			name = NAME_CANON_BASIC;
		} else if (type == Tower.TYPE17) {
			name = NAME_CANON_MEDIUM;
		} else if (type == Tower.TYPE18) {
			name = NAME_CANON_HEAVY;
		} else if (type == Tower.TYPE19) {
			name = NAME_BOMBER_MEDIUM;
		} else if (type == Tower.TYPE20) {
			name = NAME_BOMBER_HEAVY;
		} else if (type == Tower.TYPE21) {
			name = NAME_ML_BASIC;
		} else if (type == Tower.TYPE22) {
			name = NAME_ML_MEDIUM;
		} else if (type == Tower.TYPE23) {
			name = NAME_ML_HEAVY;
		} else if (type == Tower.TYPE24) {
			name = NAME_S2A_MEDIUM;
		} else if (type == Tower.TYPE25) {
			name = NAME_S2A_HEAVY;
		} else if (type == Tower.TYPE26) {
			name = NAME_EMP_BASIC;
		} else if (type == Tower.TYPE27) {
			name = NAME_EMP_MEDIUM;
		} else if (type == Tower.TYPE28) {
			name = NAME_EMP_HEAVY;
		}
		return name;
	}
}
