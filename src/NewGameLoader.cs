/*
 * The frame after a left press, casts a ray through the cursor and loads scene index 1 if it hits
 * an object named Level1Selector. FindCamera uses this object's camera if it has one, else
 * Camera.main.
 */
using UnityEngine;


public class NewGameLoader : MonoBehaviour {

	bool mouseDown = false;
	RaycastHit[] hits;
	Ray ray;
		
		// Use this for initialization
	void Start () {
		
	
		
		}
		
		// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			if(!mouseDown) {
				mouseDown = true;
			}
		} else {
			if(mouseDown) {
				mouseDown=false;
				Camera mainCam = FindCamera();
				ray = mainCam.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10.0f));
				hits = Physics.RaycastAll(ray,Mathf.Infinity);
				for(int i=0;i<hits.Length;++i) {
					// Every hit is checked, so a selector behind other colliders still triggers
					// the load.
					if(hits[i].collider.gameObject.name == "Level1Selector") {
						Application.LoadLevel(1);
					} 
				}
			}
		}	
	}
	
	Camera FindCamera() {
		if(camera) {
			return camera;
		} else {
			return Camera.main;
		}
	}
}
