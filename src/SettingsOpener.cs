/*
 * Watches for clicks on this object by raycasting from the cursor. On a hit it unpauses the game,
 * destroys any open options screen and stops the music.
 */
using UnityEngine;

public class SettingsOpener : MonoBehaviour {
	private bool mouseDown = false;
	RaycastHit[] hits;
	Ray ray;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		MouseClickAction();
	}
	
	
	private void MouseClickAction() {
		
		// GetMouseButtonDown is true only on the press frame, so the ray is cast on the next
		// frame.
		if(Input.GetMouseButtonDown(0)) {
			if(!mouseDown) {
				mouseDown = true;
			}
		} else {
			if(mouseDown) {
				mouseDown = false;
				Camera rayCamera = FindCamera();
				ray = rayCamera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
				hits = Physics.RaycastAll(ray, Mathf.Infinity);
				for(int i = 0; i < hits.Length; i++) {
					if(hits[i].collider.gameObject == this.gameObject) {
						// hit!
						OpenSettings();
						break;
					}
				}
			}
		}
	}
	
	private void OpenSettings() {
		PauseButton.IsPaused = false;
		if(OptionsOpener.optionsScreenInstance != null) {
			Destroy(OptionsOpener.optionsScreenInstance);
			// Nulling the static field marks that no options screen is open.
			OptionsOpener.optionsScreenInstance = null;
		}
		Music.Stop();
	}
	
	private Camera FindCamera() {
		if (camera) {
			return camera;
		}
		return Camera.main;
	}
}
