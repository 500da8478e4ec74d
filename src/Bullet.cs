/*
 * Drives one pooled projectile. BulletPool pulls it and calls SetDirection, SetPosition,
 * PrepareToDispatch and SetEnemy. From then on, Update moves it each unpaused frame along
 * firing_direction until its type's lifetime runs out, and PushBackToPool then hides it and hands
 * it back. Homing types re-aim at the enemy every frame. The two bomber types fall along negative
 * z for a short drop, then speed toward the last sampled enemy direction. The static fast-forward
 * factors are shared by every bullet and scale the speed of the homing and bomber types only.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public int type;
	public int strength = 1;
	public float speed = 1f;
	
	public Vector3 firing_direction;
	
	private bool initialized;
	public BulletPool parentBulletPool;

	private float aliveTime = 0.0f;
	private bool isAlive;

	private GameObject enemy;
	/// <summary>
	/// Where PushBackToPool parks a returned bullet while it waits in its free list.
	/// </summary>
	private Vector3 bulletPoolHiddenPosition = new Vector3(99f, 99f, 99f);
    /// <summary>
    /// Shared by all bullets and set together by EnableFastForward2x and EnableFastForward3x; both
    /// start at 1, which is normal speed.
    /// </summary>
    private static float fastForwardFactor3x = 1f;
    private static float fastForwardFactor2x = 1f;
	
	private float dropTimer = 0f;
	private Vector3 bomberTargetDirection;

	void Update () {
		if (PauseButton.IsPaused == false && isAlive == true) 
		{
			// PrepareToDispatch resets aliveTime, so it counts seconds since this dispatch, not
			// since creation, and it is not scaled by fast-forward.
			aliveTime += Time.deltaTime;
			// Lifetimes per type group are 0.1 s, 0.24 s, 4 s, 3 s and 0.5 s; types outside these
			// groups never expire here.
			if (type == Tower.TYPE11 || type == Tower.TYPE12 || type == Tower.TYPE13 || type == Tower.TYPE14 || type == Tower.TYPE15)
			{
				if (aliveTime > 0.1f)
				{
					PushBackToPool(false);
				}
			} 
			else if (type == Tower.TYPE16 || type == Tower.TYPE17 || type == Tower.TYPE18) 
			{
				if (aliveTime > 0.24f)
				{
					PushBackToPool(false);
				}
			} 
			else if (type == Tower.TYPE21 || type == Tower.TYPE22 || type == Tower.TYPE23 || type == Tower.TYPE24 || type == Tower.TYPE25) 
			{
				if (aliveTime > 4f)
				{
					PushBackToPool(false);
				}
			} 
			else if (type == Tower.TYPE19 || type == Tower.TYPE20) 
			{
				if (aliveTime > 3f)
				{
					PushBackToPool(false);
				}
			} 
			else if (type == Tower.TYPE26 || type == Tower.TYPE27 || type == Tower.TYPE28) 
			{
				if (aliveTime > 0.5f)
				{
					PushBackToPool(false);
				}
			}

			// Only SetDirection sets initialized, and PushBackToPool clears it, so a bullet
			// without a direction stays still.
			if (initialized) 
			{
				if (type == Tower.TYPE21 || type == Tower.TYPE22 || type == Tower.TYPE23 || type == Tower.TYPE24 || type == Tower.TYPE25)
				{
					if(enemy != null) firing_direction = (enemy.transform.position - transform.position).normalized;
				} else if (type == Tower.TYPE19 || type == Tower.TYPE20) {
					dropTimer = dropTimer + Time.deltaTime;
					// Drop phase lasts 0.6 s divided by the factor, for example 0.2 s at 3x.
					// During it the bomb moves along -z and keeps sampling the enemy direction;
					// afterwards it flies that stored direction and its speed grows by 10% every
					// frame.
					if (dropTimer < 0.6f / FastForwardFactor()) {
						firing_direction = new Vector3(0, 0, -1.1f);
						if (enemy != null)bomberTargetDirection = (enemy.transform.position - transform.position).normalized;
					} else {
						speed = speed * 1.1f;
						firing_direction = bomberTargetDirection;
					}
				}
				// Turns the x axis toward travel, then moves by factor × speed × deltaTime; at
				// speed 8 and factor 3 that is 24 units per second.
				transform.right = firing_direction;
				transform.Translate((FastForwardFactor() * speed) * Time.deltaTime * firing_direction);
			}
		} 
	}

    /// <summary>
    /// The 3x factor becomes 3 but the 2x factor only 2, so TYPE24 and TYPE25 run at 2 while
    /// TYPE19–23 run at 3.
    /// </summary>
    public static void EnableFastForward3x(bool isEnable)
    {
        if (isEnable == true)
        {
            fastForwardFactor2x = 2f;
            fastForwardFactor3x = 3f;
        }
        else
        {
            fastForwardFactor2x = 1f;
            fastForwardFactor3x = 1f;
        }
    }

    /// <summary>
    /// Enabling sets both factors to 2, and disabling either mode resets both to 1, so the last
    /// call decides.
    /// </summary>
    public static void EnableFastForward2x(bool isEnable)
    {
        if (isEnable == true)
        {
            fastForwardFactor2x = 2f;
            fastForwardFactor3x = 2f;
        }
        else
        {
            fastForwardFactor2x = 1f;
            fastForwardFactor3x = 1f;
        }
    }

    /// <summary>
    /// Types without a case here, such as TYPE11–18 and TYPE26–28, ignore fast-forward and get 1.
    /// </summary>
    private float FastForwardFactor()
    {
		
        if (type == Tower.TYPE21 || type == Tower.TYPE22 || type == Tower.TYPE23)
        {
            return fastForwardFactor3x;
        }
        else if (type == Tower.TYPE24 || type == Tower.TYPE25)
        {
            return fastForwardFactor2x;
        }
		else if (type == Tower.TYPE19 || type == Tower.TYPE20)
        {
            return fastForwardFactor3x;
        }
        return 1f;
    }

	public void SetPosition(Vector3 position)
	{	
		transform.position = position;
	}

	public void SetTowerType(int type)
	{
		this.type = type;
	}

	/// <summary>
	/// Turns off rendering and collision before parking, and clears initialized, so a pooled bullet
	/// neither shows, hits nor moves. isEnsureBulletPresence tells the pool not to add it again if
	/// it is already listed.
	/// </summary>
	public void PushBackToPool(bool isEnsureBulletPresence)
	{
		isAlive = false;
		gameObject.renderer.enabled = false;
		gameObject.collider.enabled = false;
		gameObject.transform.position = bulletPoolHiddenPosition;

		parentBulletPool.Push(type, gameObject, isEnsureBulletPresence);
		initialized = false;
	}

	/// <summary>
	/// Resets per-dispatch state. Bomber speed is restored here because the post-drop phase
	/// multiplies it every frame.
	/// </summary>
	public void PrepareToDispatch()
	{
		aliveTime = 0f;
		isAlive = true;

		// The four named clones keep their renderer off; every other bullet becomes visible again.
		if (gameObject.name != "Bullet_mg_prefab(Clone)" && gameObject.name != "Bullet_canon_prefab(Clone)" && gameObject.name != "Bullet_ft_prefab(Clone)" && gameObject.name != "Bullet_emp_Prefab(Clone)")
		{
			gameObject.renderer.enabled = true;
		}
		gameObject.collider.enabled = true;

		if (audio != null) {
			audio.Play ();
		}

		if (type == Tower.TYPE19 || type == Tower.TYPE20) {
			dropTimer = 0f;
			if (type == Tower.TYPE19)
				speed = TowerDepot.SPEED_BULLET_BOMBER_MEDIUM;
			if (type == Tower.TYPE20)
				speed = TowerDepot.SPEED_BULLET_BOMBER_HEAVY;
		}
	}
	
	/// <summary>
	/// Also marks the bullet ready, so Update starts moving it.
	/// </summary>
	public void SetDirection(Vector3 direction)
	{
		firing_direction = direction;
		initialized = true;
	}
	
	public void SetSpeed(float bulletSpeed) {
		speed = bulletSpeed;
	}
	
	public void SetStrength(int bulletStrength) {
		strength = bulletStrength;
	}

	internal void SetBulletPool(BulletPool bulletPool) {
		parentBulletPool = bulletPool;
	}
	
	public void SetEnemy(GameObject enemyObject) {
		enemy = enemyObject;
	}
}
