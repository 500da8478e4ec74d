using UnityEngine;

/// <summary>
/// Runs no code of its own; Start and Update are empty.
/// </summary>
public class BestScorePopUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
