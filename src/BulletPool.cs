/*
 * Keeps one free list of reusable bullet GameObjects per tower type, TYPE11 to TYPE28, and hands
 * them out to firing code. Pull takes the oldest free bullet of a type, or, when that list is
 * empty, instantiates the matching prefab and sets its speed and strength. It then aims, places
 * and dispatches the bullet. Bullets come back through Push, which Bullet.PushBackToPool calls
 * when a lifetime ends. Pull and Push hold a lock on the BulletPool type while they touch the
 * lists.
 */
using UnityEngine;
using System.Collections;

public class BulletPool : MonoBehaviour {
	/// <summary>
	/// Prefabs set in the Unity Inspector, one per bullet type; CreateBullet clones the one
	/// GetPrefab picks.
	/// </summary>
	public GameObject bullet_type11;
	public GameObject bullet_type12;
	public GameObject bullet_type13;
	public GameObject bullet_type14;
	public GameObject bullet_type15;
	public GameObject bullet_type16;
	public GameObject bullet_type17;
	public GameObject bullet_type18;

	public GameObject bullet_type19;
	public GameObject bullet_type20;

	public GameObject bullet_type21;
	public GameObject bullet_type22;
	public GameObject bullet_type23;
	public GameObject bullet_type24;
	public GameObject bullet_type25;

	public GameObject bullet_type26;
	public GameObject bullet_type27;
	public GameObject bullet_type28;

	/// <summary>
	/// Free lists in arrival order: Pull removes index 0 and Push appends, so bullets are reused
	/// first in, first out.
	/// </summary>
	private ArrayList type11BulletPool = new ArrayList();
	private ArrayList type12BulletPool = new ArrayList();
	private ArrayList type13BulletPool = new ArrayList();
	private ArrayList type14BulletPool = new ArrayList();
	private ArrayList type15BulletPool = new ArrayList();
	private ArrayList type16BulletPool = new ArrayList();
	private ArrayList type17BulletPool = new ArrayList();
	private ArrayList type18BulletPool = new ArrayList();

	private ArrayList type19BulletPool = new ArrayList();
	private ArrayList type20BulletPool = new ArrayList();

	private ArrayList type21BulletPool = new ArrayList();
	private ArrayList type22BulletPool = new ArrayList();
	private ArrayList type23BulletPool = new ArrayList();
	private ArrayList type24BulletPool = new ArrayList();
	private ArrayList type25BulletPool = new ArrayList();

	private ArrayList type26BulletPool = new ArrayList();
	private ArrayList type27BulletPool = new ArrayList();
	private ArrayList type28BulletPool = new ArrayList();
	private static int count;
	private static int count1;
	private static int count2;
	private static int count3;

	void Update () {
	}
	
	/// <summary>
	/// The call order matters. SetDirection sets initialized so Update will move the bullet, and
	/// SetPosition moves it off the parking spot. PrepareToDispatch resets its lifetime and turns
	/// the collider back on. A new bullet gets its pool and type once, at creation; a reused one
	/// keeps them from then on.
	/// </summary>
	public GameObject Pull(int type, Vector3 position, Vector3 direction, GameObject enemyObject) {
		GameObject pooledBullet = null;
		// The lock object is the type itself, so one lock is shared by every BulletPool instance.
		lock (typeof(BulletPool)) {
            Bullet bulletScript = null;
            // Null here means this type's free list is empty.
            pooledBullet = Pull(GetBulletPool(type));

            if (pooledBullet == null) {
                pooledBullet = CreateBullet(type, GetPrefab(type), position);
                bulletScript = pooledBullet.GetComponent<Bullet>();
                bulletScript.SetBulletPool(this);
                bulletScript.SetTowerType(type);
            }

            // Reached for reused bullets, whose script was not fetched in the creation branch.
            if (bulletScript == null) {
                bulletScript = pooledBullet.GetComponent<Bullet>();
            }

			bulletScript.SetDirection(direction);
			bulletScript.SetPosition(position);
			bulletScript.PrepareToDispatch();
			bulletScript.SetEnemy(enemyObject);
		}
		
		return pooledBullet;
	}
	
	/// <summary>
	/// Maps a tower type to its prefab field; any other type gives null.
	/// </summary>
	private GameObject GetPrefab(int type){
		GameObject prefab = null;
		if(type == Tower.TYPE11) {
			prefab = bullet_type11;
		} else if(type == Tower.TYPE12) {
			prefab = bullet_type12;
		} else if(type == Tower.TYPE13) {
			prefab = bullet_type13;
		} else if(type == Tower.TYPE14) {
			prefab = bullet_type14;
		} else if(type == Tower.TYPE15) {
			prefab = bullet_type15;
		} else if(type == Tower.TYPE16) {
			prefab = bullet_type16;
		} else if(type == Tower.TYPE17) {
			prefab = bullet_type17;
		} else if(type == Tower.TYPE18) {
			prefab = bullet_type18;
		} else if (type == Tower.TYPE19) {
			prefab = bullet_type19;
		} else if (type == Tower.TYPE20) {
			prefab = bullet_type20;
		} else if (type == Tower.TYPE21) {
			prefab = bullet_type21;
		} else if (type == Tower.TYPE22) {
			prefab = bullet_type22;
		} else if (type == Tower.TYPE23) {
			prefab = bullet_type23;
		} else if (type == Tower.TYPE24) {
			prefab = bullet_type24;
		} else if (type == Tower.TYPE25) {
			prefab = bullet_type25;
		} else if (type == Tower.TYPE26) {
			prefab = bullet_type26;
		} else if (type == Tower.TYPE27) {
			prefab = bullet_type27;
		} else if (type == Tower.TYPE28) {
			prefab = bullet_type28;
		}
		return prefab;
	}
	
	/// <summary>
	/// Takes the oldest entry, and RemoveAt(0) shifts the rest down one place. An empty list gives
	/// null.
	/// </summary>
	private GameObject Pull(ArrayList bulletPool) {
		GameObject pooledBullet = null;
		if (bulletPool.Count > 0) {
            pooledBullet = (GameObject)bulletPool[0];
            bulletPool.RemoveAt(0);
        }
		
		return pooledBullet;
	}
	
	/// <summary>
	/// The clone spawns rotated 90° about z. Speed and strength are set only here, so a reused
	/// bullet keeps them; for example, TYPE21 gets 8 and TYPE24 gets 15. The bomber types also
	/// reset speed in PrepareToDispatch because their flight raises it. Types with no case keep the
	/// prefab's own values.
	/// </summary>
	private GameObject CreateBullet(int type, GameObject bulletToClone, Vector3 position) {
		GameObject bulletGameObject = (GameObject) Instantiate (bulletToClone, position, Quaternion.Euler(0, 0, 90));
		Bullet bullet = bulletGameObject.GetComponent<Bullet>();
		
		if (type == Tower.TYPE3)
		{
			bullet.SetSpeed(50f);
			bullet.SetStrength(TowerDepot.STRENGTH_MACHINE_GUN_BASIC);
		} 
		else if (type == Tower.TYPE4) 
		{
			bullet.SetSpeed(50f);
			bullet.SetStrength(TowerDepot.STRENGTH_MACHINE_GUN_MEDIUM);
		} 
		else if (type == Tower.TYPE5) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_CANON_BASIC);
		} 
		else if (type == Tower.TYPE6) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_CANON_MEDIUM);
		} 
		else if (type == Tower.TYPE11) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_MACHINE_GUN_BASIC);
		} 
		else if (type == Tower.TYPE12) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_MACHINE_GUN_MEDIUM);
		} 
		else if (type == Tower.TYPE13) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_MACHINE_GUN_HEAVY);
		} 
		else if (type == Tower.TYPE14) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_FLAME_THROWER_MEDIUM);
		}
		else if (type == Tower.TYPE15) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_FLAME_THROWER_HEAVY);
		}
		else if (type == Tower.TYPE16) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_CANON_BASIC);
		}
		else if (type == Tower.TYPE17) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_CANON_MEDIUM);
		} 
		else if (type == Tower.TYPE18) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_CANON_HEAVY);
		}
		 else if (type == Tower.TYPE19) 
		{
			bullet.SetSpeed(TowerDepot.SPEED_BULLET_BOMBER_MEDIUM);
			bullet.SetStrength(TowerDepot.STRENGTH_BOMBER_MEDIUM);
		}
		else if (type == Tower.TYPE20) 
		{
			bullet.SetSpeed(TowerDepot.SPEED_BULLET_BOMBER_HEAVY);
			bullet.SetStrength(TowerDepot.STRENGTH_BOMBER_HEAVY);
		}
		else if (type == Tower.TYPE21) 
		{
			bullet.SetSpeed(8f);
			bullet.SetStrength(TowerDepot.STRENGTH_ML_BASIC);
		}
		else if (type == Tower.TYPE22) 
		{
			bullet.SetSpeed(8f);
			bullet.SetStrength(TowerDepot.STRENGTH_ML_MEDIUM);
		}
		else if (type == Tower.TYPE23) 
		{
			bullet.SetSpeed(8f);
			bullet.SetStrength(TowerDepot.STRENGTH_ML_HEAVY);
		}
		else if (type == Tower.TYPE24) 
		{
			bullet.SetSpeed(15f);
			bullet.SetStrength(TowerDepot.STRENGTH_S2A_MEDIUM);
		}
		else if (type == Tower.TYPE25) 
		{
			bullet.SetSpeed(15f);
			bullet.SetStrength(TowerDepot.STRENGTH_S2A_HEAVY);
		}
		else if (type == Tower.TYPE26) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_EMP_BASIC);
		}
		else if (type == Tower.TYPE27) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_EMP_MEDIUM);
		}
		else if (type == Tower.TYPE28) 
		{
			bullet.SetSpeed(25f);
			bullet.SetStrength(TowerDepot.STRENGTH_EMP_HEAVY);
		}
		
		return bulletGameObject;
	}
	
	public void Destroy() {
	}

	/// <summary>
	/// With isEnsurePresence true, Contains scans the list first so a bullet already there is not
	/// added twice. Otherwise the bullet is appended as is, even if it is already listed.
	/// </summary>
	public void Push(int type, GameObject bulletGameObject, bool isEnsurePresence) {
		lock (typeof(BulletPool)) {
			if (isEnsurePresence == true) {
				if (!(GetBulletPool(type).Contains(bulletGameObject))) {
					(GetBulletPool(type)).Add(bulletGameObject);
				}
			} else {
				(GetBulletPool(type)).Add(bulletGameObject);
			}
		}
	}
	
	/// <summary>
	/// Same type mapping as GetPrefab, but returning the free list; unknown types give null.
	/// </summary>
	private ArrayList GetBulletPool(int type)
	{
		if (type == Tower.TYPE11) {
			return type11BulletPool;
		} else if(type == Tower.TYPE12) {
			return type12BulletPool;
		} else if(type == Tower.TYPE13) {
			return type13BulletPool;
		} else if(type == Tower.TYPE14) {
			return type14BulletPool;
		} else if(type == Tower.TYPE15) {
			return type15BulletPool;
		} else if(type == Tower.TYPE16) {
			return type16BulletPool;
		} else if(type == Tower.TYPE17) {
			return type17BulletPool;
		} else if(type == Tower.TYPE18) {
			return type18BulletPool;
		} else if (type == Tower.TYPE19) {
			return type19BulletPool;
		} else if (type == Tower.TYPE20) {
			return type20BulletPool;
		} else if (type == Tower.TYPE21) {
			return type21BulletPool;
		} else if (type == Tower.TYPE22) {
			return type22BulletPool;
		} else if (type == Tower.TYPE23) {
			return type23BulletPool;
		} else if (type == Tower.TYPE24) {
			return type24BulletPool;
		} else if (type == Tower.TYPE25) {
			return type25BulletPool;
		} else if (type == Tower.TYPE26) {
			return type26BulletPool;
		} else if (type == Tower.TYPE27) {
			return type27BulletPool;
		} else if (type == Tower.TYPE28) {
			return type28BulletPool;
		}
		return null;
	}
}
