/*
 * Shows either the phone or the tablet inventory and menu button at start, using the isTablet flag
 * set on the menu. It also offers a static lookup of six SpriteManager objects by name, caching
 * each one after its first GameObject.Find.
 */
using UnityEngine;

public class UIGoodies : MonoBehaviour { 
	  
	public GameObject pauseButton;
	
	public GameObject inventory_Phone;
	public GameObject inventory_Tablet;
	public GameObject menuOpenButton_Phone;
	public GameObject menuOpenButton_Tablet;
	
	public GameObject explosion;

	
	// Use this for initialization
	void Start () {
		AdjustDesignTablet();
	}

	/// <summary>
	/// All four layout fields must be assigned, or SetActive throws.
	/// </summary>
	private void AdjustDesignTablet() {
		if(EVRAREXVariables.isTablet) {
			Debug.Log("Enabling Tablet Inventory..");
			inventory_Phone.SetActive(false);
			menuOpenButton_Phone.SetActive(false);
			inventory_Tablet.SetActive(true);
			menuOpenButton_Tablet.SetActive(true);
		} else {
			Debug.Log("Enabling Phone Inventory..");
			inventory_Phone.SetActive(true);
			menuOpenButton_Phone.SetActive(true);
			inventory_Tablet.SetActive(false);
			menuOpenButton_Tablet.SetActive(false);
		}
	}

	/// <summary>
	/// Static caches outlive scene loads. Once their object is destroyed, Unity's overloaded ==
	/// reports null, so the next call finds the object again in the new scene.
	/// </summary>
	static SpriteManager sm_enemySet1;
	static SpriteManager sm_enemySet2;
	static SpriteManager sm_enemySet3;
	static SpriteManager sm_enemySet4;
	static SpriteManager sm_UI;
	static SpriteManager sm_Explosion;
	
	public static SpriteManager FindSpriteManager(string name) {
		if(name == "SM_EnemySet1") {
	        if(sm_enemySet1 == null) {
	          	// If no object of that name exists, Find returns null and GetComponent throws.
	          	sm_enemySet1 = GameObject.Find("SM_EnemySet1").GetComponent<SpriteManager>();
	        }
	        return sm_enemySet1;
		} else if(name == "SM_EnemySet2") {
	        if(sm_enemySet2 == null) {
	          	sm_enemySet2 = GameObject.Find("SM_EnemySet2").GetComponent<SpriteManager>();
	        }
	        return sm_enemySet2;	
		} else if(name == "SM_EnemySet3") {
	        if(sm_enemySet3 == null) {
	          	sm_enemySet3 = GameObject.Find("SM_EnemySet3").GetComponent<SpriteManager>();
	        }
	        return sm_enemySet3;	
		} else if(name == "SM_EnemySet4") {
	        if(sm_enemySet4 == null) {
	          	sm_enemySet4 = GameObject.Find("SM_EnemySet4").GetComponent<SpriteManager>();
	        }
	        return sm_enemySet4;	
		} else if(name == "SM_UI") {
	        if(sm_UI == null) {
	          	sm_UI = GameObject.Find("SM_UI").GetComponent<SpriteManager>();
	        }
	        return sm_UI;	
		} else if(name == "SM_Explosion") {
	        if(sm_Explosion == null) {
	          	sm_Explosion = GameObject.Find("SM_Explosion").GetComponent<SpriteManager>();
	        }
	        return sm_Explosion;		
		}
		// Any name other than the six listed returns null.
		return null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
