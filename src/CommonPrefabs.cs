using UnityEngine;

/// <summary>
/// Holds the prefab of every tower type, so Scene can reinstall the saved towers of a resumed
/// battle. The instance is set in Awake.
/// </summary>
public class CommonPrefabs : MonoBehaviour {
	private static CommonPrefabs instance;
	
	public GameObject gunBasic;
	public GameObject gunMedium;
	public GameObject gunHeavy;
	
	public GameObject flameThrowerMedium;
	public GameObject flameThrowerHeavy;
	
	public GameObject canonBasic;
	public GameObject canonMedium;
	public GameObject canonHeavy;
	
	public GameObject bomberMedium;
	public GameObject bomberHeavy;
	
	public GameObject mlBasic;
	public GameObject mlMedium;
	public GameObject mlHeavy;
	
	public GameObject s2aMedium;
	public GameObject s2aHeavy;
	
	public GameObject empBasic;
	public GameObject empMedium;
	public GameObject empHeavy;
	
	void Awake() {
		instance = this;
	}
	
	public static CommonPrefabs GetInstance() {
		return instance;
	}
}
