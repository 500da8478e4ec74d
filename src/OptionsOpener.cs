using UnityEngine;

/// <summary>
/// Options opener, when the Options button is clicked,
/// this opens the Options screen. It also pauses the game.
/// </summary>
public class OptionsOpener : MonoBehaviour {
	public GameObject optionsLayout;
	
	public static GameObject optionsScreenInstance;
		
	bool mouseDown = false;
	RaycastHit[] hits;
	Ray ray;
	public Camera uiCamera;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		this.MouseClickAction();	
	}
	
	/// <summary>
	/// Fires on the frame after the press, without waiting for the release.
	/// </summary>
	void MouseClickAction()
    {	
		if (Input.GetMouseButtonDown (0)) {
			if (!this.mouseDown) {
				mouseDown = true;
			}
		} else if (this.mouseDown) {
			mouseDown = false;
			Camera thisCam = FindCamera ();
			ray = thisCam.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
			hits = Physics.RaycastAll (ray, Mathf.Infinity);
	
			for (int i = 0; i < hits.Length; i++) {
				if (hits [i].collider.gameObject == this.gameObject) {
					OpenOptionsLayout ();
					break;
				}
			}
		}
    }
	
	void OpenOptionsLayout()
    {
		// The game is paused on every click, even when the screen is already open.
		PauseButton.IsPaused = true;
		
		// Only one options screen exists at a time. ResumeGame, NewGame and MainMenuOpener clear
		// this reference.
		if(optionsScreenInstance == null){
			optionsScreenInstance = (GameObject) Instantiate (optionsLayout, new Vector3(0, -6 , -5), Quaternion.Euler(50, 0, 180));
			Music.Play();
		}
		
    }
	
	Camera FindCamera()
    {
		// Unlike MouseEnabledMonoBehaviour, there is no fallback to Camera.main.
		return Scene.GetScene().GetUICamera();
    }
}
