using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the root of every tower prefab. The type decides the bullet, the medium it can hit and
/// the reload time; TowerRange picks the target and starts Fire.
/// </summary>
public class Tower : MonoBehaviour {
	public static int TYPE1 = 1;
	public static int TYPE2 = 2;
	public static int TYPE3 = 3;
	public static int TYPE4 = 4;
	public static int TYPE5 = 5;
	public static int TYPE6 = 6;
	
	public static int TYPE11 = 11;//gun basic
	public static int TYPE12 = 12;//gun medium
	public static int TYPE13 = 13;//gun heavy
	public static int TYPE14 = 14;//flame thrower medium
	public static int TYPE15 = 15;//flame thrower heavy
	public static int TYPE16 = 16;//canon basic
	public static int TYPE17 = 17;//canon medium
	public static int TYPE18 = 18;//canon heavy
	public static int TYPE19 = 19;//bomber medium
	public static int TYPE20 = 20;//bomber heavy
	public static int TYPE21 = 21;//missile launcher basic
	public static int TYPE22 = 22;//missile launcher medium
	public static int TYPE23 = 23;//missile launcher heavy
	public static int TYPE24 = 24;//surface to air medium
	public static int TYPE25 = 25;//surface to air heavy
	public static int TYPE26 = 26;//emp basic
	public static int TYPE27 = 27;//emp medium
	public static int TYPE28 = 28;//emp heavy
	
	/// <summary>
	/// Multiplies every tower's reload time; FastForwardButton sets it to 0.5 and back to 1.
	/// </summary>
	public static float fire_interval_factor = 1f;
	
	public int type;
	public int medium = Common.MEDIUM_LAND;
	
	/// <summary>
	/// False while the tower is only being dragged from the inventory; set once it is placed.
	/// </summary>
	public bool isInBattleField = false;
	
	/// <summary>
	/// Prefabs of the next tier (type + 1) and of the alternate branch (type + 3).
	/// </summary>
	public GameObject upgradeTower;
	public GameObject upgradeTowerAlternate;
	
	/// <summary>
	/// Seconds between two shots, read each time TowerRange asks, so a fast forward change takes
	/// effect at once. E.g. the basic gun's 0.3 s becomes 0.15 s at 2x.
	/// </summary>
	public float firing_interval {
		get {
			return TowerDepot.GetReload(type) * fire_interval_factor;
		}
	}
	
	/// <summary>
	/// Sets the type and the medium it can hit: surface-to-air only air units, missile launchers
	/// land and air units, every other type only land units.
	/// </summary>
	public void SetType(int towerType) {
		this.type = towerType;
		
		if (type == TYPE24 || type == TYPE25) {
			medium = Common.MEDIUM_AIR;
		} else if (type == TYPE21 || type == TYPE22 || type == TYPE23) {
			medium = Common.MEDIUM_LAND_AND_AIR;
		} else {
			medium = Common.MEDIUM_LAND;
		}
	}
	
	public new int GetType() {
		return this.type;
	}
	
	/// <summary>
	/// Turns the tower about z so its right axis points at the target.
	/// </summary>
	public void RotateTowardsDirection(Vector3 target) {
		Vector3 direction = target - transform.position;
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.Euler(0, 0, angle);
	}
	
	/// <summary>
	/// Started by TowerRange for one shot. The bullet leaves from BASE/TOP/nozzle (the tower's own
	/// position if it has none) along the normalized direction to the target, with the enemy, which
	/// the missiles and bombers steer at.
	/// </summary>
	public IEnumerator Fire(GameObject enemy, Vector3 target) {
		Vector3 position = transform.position;
		
		Transform nozzle = transform.Find("BASE/TOP/nozzle");
		if (nozzle != null) {
			position = nozzle.position;
		}
		
		Vector3 direction = (target - position).normalized;
		
		Scene.GetScene().GetBulletPool().Pull(type, position, direction, enemy);
		yield break;
	}
	
	/// <summary>
	/// The GameState name a tower type is saved under; string.Empty for a type that is not saved.
	/// </summary>
	public static string GetName(int towerType) {
		string name = string.Empty;
		if (towerType == TYPE11) {
			name = Common.GUN_BASIC;
		} else if (towerType == TYPE12) {
			name = Common.GUN_MEDIUM;
		} else if (towerType == TYPE13) {
			name = Common.GUN_HEAVY;
		} else if (towerType == TYPE14) {
			name = Common.FLAME_THROWER_MEDIUM;
		} else if (towerType == TYPE15) {
			name = Common.FLAME_THROWER_HEAVY;
		} else if (towerType == TYPE16) {
			name = Common.CANON_BASIC;
		} else if (towerType == TYPE17) {
			name = Common.CANON_MEDIUM;
		} else if (towerType == TYPE18) {
			name = Common.CANON_HEAVY;
		} else if (towerType == TYPE19) {
			name = Common.BOMBER_MEDIUM;
		} else if (towerType == TYPE20) {
			name = Common.BOMBER_HEAVY;
		} else if (towerType == TYPE21) {
			name = Common.ML_BASIC;
		} else if (towerType == TYPE22) {
			name = Common.ML_MEDIUM;
		} else if (towerType == TYPE23) {
			name = Common.ML_HEAVY;
		} else if (towerType == TYPE24) {
			name = Common.S2A_MEDIUM;
		} else if (towerType == TYPE25) {
			name = Common.S2A_HEAVY;
		} else if (towerType == TYPE26) {
			name = Common.EMP_BASIC;
		} else if (towerType == TYPE27) {
			name = Common.EMP_MEDIUM;
		} else if (towerType == TYPE28) {
			name = Common.EMP_HEAVY;
		}
		return name;
	}
}
