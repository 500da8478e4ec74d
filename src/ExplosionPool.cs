using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on SceneController. Sets off the explosions of bullet hits and kills, each removed after a
/// moment, and keeps the sparks of an enemy whose shield an EMP has dropped.
/// </summary>
public class ExplosionPool : MonoBehaviour {
	/// <summary>
	/// LineRenderer prefab Enemy instantiates for the bolt between an EMP tower and the enemy.
	/// </summary>
	public GameObject empEnemyConnector;
	public GameObject smallExplosion;
	public GameObject bigExplosion;
	public GameObject empSpark;
	
	/// <summary>
	/// Seconds an explosion stays before it is destroyed.
	/// </summary>
	public static float SMALL_EXPLOSION_TIME = 0.5f;
	public static float BIG_EXPLOSION_TIME = 1.5f;
	
	/// <summary>
	/// One spark object per enemy, keyed by the enemy's GameObject.
	/// </summary>
	private Hashtable empSparks = new Hashtable();
	
	public void IgniteSmallExplosion(Vector3 position) {
		GameObject explosion = (GameObject) Instantiate(smallExplosion, position, Quaternion.identity);
		StartCoroutine(DestroyAfterDelay(explosion, SMALL_EXPLOSION_TIME));
	}
	
	public void IgniteBigExplosion(Vector3 position) {
		GameObject explosion = (GameObject) Instantiate(bigExplosion, position, Quaternion.identity);
		StartCoroutine(DestroyAfterDelay(explosion, BIG_EXPLOSION_TIME));
	}
	
	private IEnumerator DestroyAfterDelay(GameObject explosion, float delayInSeconds) {
		yield return new WaitForSeconds(delayInSeconds);
		Destroy(explosion);
	}
	
	/// <summary>
	/// Puts sparks on the enemy, unless it already has them. They are parented to the enemy, so
	/// they move with it and go with it if it dies before StopEMP_Spark.
	/// </summary>
	public void IgniteEMP_Sparks(GameObject enemy) {
		if (!empSparks.ContainsKey(enemy)) {
			GameObject spark = (GameObject) Instantiate(empSpark, enemy.transform.position, Quaternion.identity);
			spark.transform.parent = enemy.transform;
			empSparks.Add(enemy, spark);
		}
	}
	
	public void StopEMP_Spark(GameObject enemy) {
		if (empSparks.ContainsKey(enemy)) {
			GameObject spark = (GameObject) empSparks[enemy];
			Destroy(spark);
			empSparks.Remove(enemy);
		}
	}
}
