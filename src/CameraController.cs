/*
 * Pans this object by the horizontal and vertical input axes each frame, and zooms Camera.main's
 * orthographic size with the scroll wheel within 2 to 10.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	
	public float moveSpeed = 0.2f;
	public float zoomSpeed = 2f;

	void Start () {
	
	}
	
	void Update () {
		float hAxis = Input.GetAxis("Horizontal");
		float vAxis = Input.GetAxis("Vertical");
		float scrollFactor = Input.GetAxis("Mouse ScrollWheel"); 
		
		transform.Translate(moveSpeed * hAxis, vAxis * moveSpeed, 0f);
		
		// A step that would leave 2–10 is dropped. For example, size 9.5 with scroll -0.5 and
		// zoomSpeed 2 gives 10.5, so the size stays 9.5.
		if (Camera.main.orthographicSize >= 2f && Camera.main.orthographicSize <= 10f) {
			float temp = Camera.main.orthographicSize;
			temp -= scrollFactor * zoomSpeed;
			if (temp >= 2f && temp <= 10f) {
				Camera.main.orthographicSize = temp;
			}
		} 
	}
}
