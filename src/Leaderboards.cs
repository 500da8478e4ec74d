using UnityEngine;

public class Leaderboards : MouseEnabledMonoBehaviour {

	// Use this for initialization
	public override void StartCall() {
	}
	
	// Update is called once per frame
	public override void UpdateCall () {
	}
	
	
	/// <summary>
	/// Any click loads the leaderboard scene; hitGO is unused.
	/// </summary>
	public override void MouseClicked(GameObject hitGO) {
		Application.LoadLevel(Common.LEADERBOARD_SCENE);
	}
	
}
