/*
 * Restart button that reads the mouse itself, one frame after a press. It raycasts at the cursor
 * and, if any hit is this object, loads the scene at build index 1 and resets ScoreBoard.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour {
	
	private bool mouseDown;

	RaycastHit[] hits;
	Ray ray;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		MouseClickAction ();
	}

	void MouseClickAction(){
		
		if (Input.GetMouseButtonDown (0)) {
			if(!mouseDown){//First Frame Click
				mouseDown = true;
			}
		} else if (mouseDown) {
			// This branch runs on the frame after the press, whether or not the button is still
			// held.
			mouseDown = false;

			Camera cameraMain = FindCamera();
			ray = cameraMain.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			hits = Physics.RaycastAll(ray, Mathf.Infinity);
				
			for (int i=0; i < hits.Length; i++) {
				if(hits[i].collider.gameObject == this.gameObject){
					RestartScene();
					break;
				}
			}
		}
	}
	
	void RestartScene()
	{
        Application.LoadLevel(1);
        ScoreBoard.Reset();
	}
	
	private Camera FindCamera()
	{
		// The button's own Camera component is used if it has one; otherwise the main camera is
		// used.
		if(camera) {
			return camera;
		}
		else {
			return Camera.main;
		}
	}
}
