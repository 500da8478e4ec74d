/*
 * Drives one level-select button. It reports its level number to the Game object, then shows the
 * lock and fog overlays and disables its collider when that level is above Game.unlockedLevel.
 */
using UnityEngine;

public class LevelDisplay : MonoBehaviour {

	[SerializeField]
	Renderer lockRend;
	[SerializeField]
	Renderer fogRend;

	public int thisLevel = -1;
	public bool isThisLevelUnlocked;
	Game gameScript;

	void Awake () {
		lockRend = transform.FindChild("Lock").renderer;
		fogRend = transform.FindChild("Fog").renderer;
	}

	// Use this for initialization
	void Start () {
		if(thisLevel == -1) {
			Debug.LogError("thisLevel is not set for this level button.");
		}
		gameScript = GameObject.Find("Game").GetComponent<Game>();
		gameScript.UpdateTotalNumberOfLevels(thisLevel);
		
		RefreshLevelButton();
	}

	// Update is called once per frame
	void Update () {

	}

	public void RefreshLevelButton() {
		// With unlockedLevel 3, levels up to 3 open and level 4 stays locked.
		if (thisLevel <= gameScript.unlockedLevel){
			isThisLevelUnlocked = true;
			lockRend.enabled = false;
			fogRend.enabled = false;
		}
		else {
			isThisLevelUnlocked = false;
			gameObject.collider.enabled = false;
			lockRend.enabled = true;
			fogRend.enabled = true;
		}
	}
}	
