/*
 * Acts as a tower's trigger volume. Enemies whose medium the tower can hit are queued as they
 * enter, one is locked at a time, and it is shot through the tower's Fire coroutine no more often
 * than firing_interval. Types 26 to 28 also shoot every queued enemy along with each shot, and
 * types 14 and 15 switch flame particle renderers on and off with the lock. Pausing holds the shot
 * clock and turns the flames off.
 */
using UnityEngine;
using System.Collections;

public class TowerRange : MonoBehaviour {
	
	/// <summary>
	/// Enemies waiting in range, not counting the locked one; the oldest entry is locked next.
	/// </summary>
	private System.Collections.ArrayList enemiesInRange = new System.Collections.ArrayList();
	
	private Tower parentTower;
	
	public GameObject parentCube;
	
	/// <summary>
	/// Time of the last shot; 0 means no shot yet, so the first enemy to be locked is shot at once.
	/// </summary>
	private float fire_start_time;

	/// <summary>
	/// The fire_start_time whose shot the queue has already followed, so the EMP volley goes off at
	/// most once per shot.
	/// </summary>
	private float emp_fire_time;
	
	private GameObject lockedEnemyGameObject;

	private ParticleRenderer innerCoreRenderer;
	private ParticleRenderer outerCoreRenderer;

	private void Start () {
		
		Color oldColor = this.renderer.material.color;
		// Only alpha changes, making the range 25% opaque while its colour is kept.
		oldColor.a = 0.25f;
		renderer.material.color = oldColor;
		
		parentTower = parentCube.GetComponent<Tower>();	
	}
		
	private void Update () {

		if(PauseButton.IsPaused) {

			ToggleFlamesIfRequired(false);

		} else {
			
			if(lockedEnemyGameObject == null) {
				
				ToggleFlamesIfRequired(false);
			}
		}
	}

	private void FireIfEMP() {
		
		if(parentTower.type == Tower.TYPE26 || parentTower.type == Tower.TYPE27 || parentTower.type == Tower.TYPE28) {
			
			// Marks this shot as already followed, so RepeatFireIfEMP does not fire the queue
			// again for it.
			emp_fire_time = fire_start_time;

			for(int z = 0; z < enemiesInRange.Count; ++z) {
				
				GameObject enemyInRange = (GameObject) enemiesInRange[z];

				FireTower(enemyInRange, enemyInRange.transform.position);
			}
		}
	}

	private void RepeatFireIfEMP() {

		// The queue is fired along with the locked enemy's shot, once on the frame it goes off, so
		// the EMP types keep the firing interval too.
		if((parentTower.type == Tower.TYPE26 || parentTower.type == Tower.TYPE27 || parentTower.type == Tower.TYPE28)
			&& fire_start_time == Time.time && emp_fire_time != fire_start_time){

			emp_fire_time = fire_start_time;

			for(int z = 0; z < enemiesInRange.Count; ++z) {
				
				GameObject enemyInRange = (GameObject) enemiesInRange[z];

				if(enemyInRange != null) {

					RepeatFireEMP(enemyInRange);

					lockedEnemyGameObject = enemyInRange;
				}
			}
		}
	}

	private void RepeatFireEMP(GameObject enemyGameObject) {

		if(enemyGameObject != null) {

			lockedEnemyGameObject = enemyGameObject;
			
			FireTower(enemyGameObject, enemyGameObject.transform.position);
			
		}

	}

	private void OnTriggerEnter(Collider collider) {
		
		if(collider.gameObject.CompareTag("Enemy") && IsMediumMatch(parentTower, collider.gameObject.GetComponent<Enemy>())) { 
			
			enemiesInRange.Add(collider.gameObject);
			
		}
		
		if(lockedEnemyGameObject == null && enemiesInRange.Count > 0) {

			ToggleFlamesIfRequired();

			lockedEnemyGameObject = (GameObject) enemiesInRange[0];
			
			enemiesInRange.RemoveAt(0);
			
			// The very first lock is shot at once and starts the clock; later locks go through
			// RepeatFire and wait out the interval.
			if(fire_start_time == 0) {
				
				FireTower(lockedEnemyGameObject, lockedEnemyGameObject.transform.position);
			
				fire_start_time = Time.time;

				FireIfEMP();
				
			} else {
				
				RepeatFire(lockedEnemyGameObject);

				RepeatFireIfEMP();
			}
		}
	}

	private void OnTriggerStay(Collider collider) {
			
			if(!PauseButton.IsPaused) {
				
				if(lockedEnemyGameObject == null && enemiesInRange.Count > 0) {

					ToggleFlamesIfRequired();

					lockedEnemyGameObject = (GameObject) enemiesInRange[0];
					
					enemiesInRange.RemoveAt(0);					
				}
				
				if(lockedEnemyGameObject != null) {

					// Types 19 and 20 fire without turning toward the target.
					if(parentTower.type != Tower.TYPE19 && parentTower.type != Tower.TYPE20) {

						parentTower.RotateTowardsDirection(lockedEnemyGameObject.transform.position);						
					}
					
					RepeatFire(lockedEnemyGameObject);

					RepeatFireIfEMP();
				}				

			} else {

				// The clock is held at the current time while paused, so after unpausing a full
				// firing_interval passes before the next shot.
				fire_start_time = Time.time;

				ToggleFlamesIfRequired(false);
			}
	}
	
	private void OnTriggerExit(Collider collider) {
		
		if(lockedEnemyGameObject == collider.gameObject) {
			
			lockedEnemyGameObject = null;
		}
		
		// ArrayList.Remove ignores an object that is not in the list.
		if(enemiesInRange.Count > 0) { 
			
			enemiesInRange.Remove(collider.gameObject);
		}

		// The flames stay on while the locked enemy is still being fired at.
		if(lockedEnemyGameObject == null) {

			ToggleFlamesIfRequired(false);
		}
	}
	
	private void RepeatFire(GameObject enemyGameObject) {
		
		// Example: with firing_interval 2 and the last shot at 5.0, a call at 6.5 gives 1.5 and
		// does nothing, while a call at 7.1 fires and moves the clock to 7.1.
		float currentTimeDifference = Time.time - fire_start_time;
		
		if(enemyGameObject != null && parentTower.firing_interval <= currentTimeDifference) {
			
			FireTower(enemyGameObject, enemyGameObject.transform.position);
			
			fire_start_time = Time.time;
		}
	}
	
	private void FireTower(GameObject enemy, Vector3 target) {
		
		StartCoroutine(parentTower.Fire(enemy, target));
	}
	
	private bool IsMediumMatch(Tower tower, Enemy enemy) {
		
		// Land enemies need a land tower and air enemies an air tower; a land-and-air tower takes
		// both, and any other medium gives false.
		if(tower.medium == Common.MEDIUM_LAND || tower.medium == Common.MEDIUM_LAND_AND_AIR) {
			
			if(enemy.medium == Common.MEDIUM_LAND) {
				return true;
			}			
		}
		
		if(tower.medium == Common.MEDIUM_AIR || tower.medium == Common.MEDIUM_LAND_AND_AIR) {

			if(enemy.medium == Common.MEDIUM_AIR) {
				return true;
			}
		}
		
		return false;
	}

	private void ToggleFlamesIfRequired() {

		// This is called before RemoveAt(0), so the enemy about to be locked still counts toward
		// the queue.
		if(parentTower.type == Tower.TYPE14 || parentTower.type == Tower.TYPE15) {

			if(enemiesInRange.Count > 0) {

				EnableFlameRenderer(true);

			} else if(enemiesInRange.Count <= 0) {

				EnableFlameRenderer(false);
			}
		}
	}

	private void ToggleFlamesIfRequired(bool isEnable) {

		if(parentTower.type == Tower.TYPE14 || parentTower.type == Tower.TYPE15) {

			EnableFlameRenderer(isEnable);	
		}
	}

	private void EnableFlameRenderer(bool isEnable) {

		if(innerCoreRenderer == null) {

			innerCoreRenderer = parentTower.gameObject.transform.Find("BASE/TOP/nozzle/FLAME FOR FLAME THROWER/FT InnerCore").GetComponent<ParticleRenderer>();
		}

		innerCoreRenderer.enabled = isEnable;

		if(outerCoreRenderer == null) {

			outerCoreRenderer = parentTower.gameObject.transform.Find("BASE/TOP/nozzle/FLAME FOR FLAME THROWER/FT OuterCore").GetComponent<ParticleRenderer>();
		}

		outerCoreRenderer.enabled = isEnable;
	}
}
