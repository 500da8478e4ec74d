/*
 * Turns left-button input into press, drag, drop and release events for registered listeners. Each
 * LateUpdate checks the button state. On the press frame it raycasts through the cursor, sorts the
 * hits by z and picks the lowest-z hit, unless that hit is tagged "Scroll". That object becomes
 * the held object: its MouseListener gets the press look and sound, and every valid mouse listener
 * on it is told. While the button stays down, drag listeners on the held object receive Drag. On
 * release, Drop runs first, then MouseUp goes to whatever hit is in front now, and the held object
 * is cleared. Listeners are matched by GameObject, and deregistering only flags them invalid.
 */
using UnityEngine;
using System.Collections;
using System;

public class MouseHandler : MonoBehaviour
{
	/// <summary>
	/// The first MouseHandler to run Awake keeps this slot; any later one destroys its own
	/// GameObject.
	/// </summary>
	public static MouseHandler instance;

	public LayerMask layerMask;
	/// <summary>
	/// Deregistered listeners stay in this list with their valid flag off, so every dispatch loop
	/// skips entries whose IsValid is false.
	/// </summary>
	ArrayList mouseListeners = new ArrayList();
	ArrayList dragListeners = new ArrayList();
	/// <summary>
	/// Set on press and cleared on release; IsHolding compares against it, which is how
	/// MouseListener tells a full click from a release that started elsewhere.
	/// </summary>
	public GameObject currentClickedGameObject;
	/// <summary>
	/// Set only while a matching drag listener is actually dragging, and cleared on the next press,
	/// so Drop reaches only objects that received Drag.
	/// </summary>
	public GameObject dragGameObject;
	RaycastHit[] hits;
	Ray ray;


	void Awake ()
	{
		MakeMeSingleton ();
	}


	void MakeMeSingleton ()
	{
		// Destroy this object if a Singleton already exists.

		if (instance == null) {
			instance = this;
		} else {
			Destroy (this.gameObject);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void LateUpdate ()
	{
		// Only one branch runs per frame, so Drag never fires on the press frame or on the release
		// frame.
		if (Input.GetMouseButtonDown (0)) {
			MouseDown ();
		} else if (Input.GetMouseButtonUp (0)) {
			// Drop runs before MouseUp so that, during Drop, IsHolding still reports the pressed
			// object; MouseUp clears it.
			Drop ();
			MouseUp ();
		} else if (Input.GetMouseButton (0)) {
			Drag ();
		}
	}


	public void RegisterListener (IMouseListener listener)
	{
		listener.SetValid (true);
		mouseListeners.Add (listener);
	}

	public void DeRegisterListener (IMouseListener listener)
	{
		listener.SetValid (false);
	}

	public void DeRegisterAllListeners ()
	{
		mouseListeners = new ArrayList ();
		// The drag list is cleared through the static instance rather than through this object.
		instance.DeRegisterAllDragListeners ();
	}

	//dragging functions


	public void RegisterDragListener (IMouseDragListener listener)
	{
		listener.SetValid (true);
		dragListeners.Add (listener);
	}

	public void DeRegisterDragListener (IMouseDragListener listener)
	{
		listener.SetValid (false);
	}

	void DeRegisterAllDragListeners ()
	{
		dragListeners = new ArrayList ();
	}


	// mouse events
	void MouseDown ()
	{
		// Clearing the drag object here stops a drag from the previous gesture from carrying into
		// this one.
		dragGameObject = null;

		ray = Camera.main.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -50));
		hits = Physics.RaycastAll (ray, Mathf.Infinity);


		hits = SortHits (hits);



		// If the lowest-z hit is tagged "Scroll", nothing is pressed, even when other objects lie
		// behind it on the ray.
		if (hits.Length >= 1 && !hits [0].collider.tag.Equals ("Scroll")) {

			SetCurrentClickedGameObject (hits [0].collider.gameObject);
			MouseDownUpdateListener (currentClickedGameObject);

		}

	}

	void MouseUp ()
	{
		ray = Camera.main.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -50));
		hits = Physics.RaycastAll (ray, Mathf.Infinity);

		hits = SortHits (hits);
		// Up is sent to whatever is frontmost now, which may differ from the pressed object;
		// MouseListener checks that the pressed object is still held to tell a full click from a
		// release elsewhere.
		if (hits.Length > 0 && !hits [0].collider.tag.Equals ("Scroll")) {
			MouseUpUpdateListener (hits [0].collider.gameObject);

		}
		// Runs even when nothing was hit, so the held object always loses its press scale and
		// material on release.
		ResetCurrentClickedGameObject ();
	}

	void SetCurrentClickedGameObject (GameObject clickedGO)
	{
		currentClickedGameObject = clickedGO;
		// The press look and sound apply only when the object has a MouseListener; plain listeners
		// still get MouseButtonDown.
		MouseListener mouseListener = currentClickedGameObject.GetComponent<MouseListener> ();
		if (mouseListener != null) {
			if (mouseListener.isScaleOnMouseDown) {
				mouseListener.ScaleDown ();
			}
			mouseListener.SetMouseDownMaterial ();
			mouseListener.PlayClickSound ();
		}
	}

	void ResetCurrentClickedGameObject ()
	{
		if (currentClickedGameObject != null) {
			MouseListener mouseListener = currentClickedGameObject.GetComponent<MouseListener> ();
			if (mouseListener != null) {
				if (mouseListener.isScaleOnMouseDown) {
					mouseListener.AdjustScaleBack ();
				}
				mouseListener.SetMouseUpMaterial ();
			}
			
			currentClickedGameObject = null;
		}
	}

	void MouseDownUpdateListener (GameObject listenerGO)
	{

		foreach (IMouseListener listener in mouseListeners) {

			if (listener.IsValid ()) {
				// A listener matches only if it is a MonoBehaviour on exactly this GameObject;
				// listeners on parent or child objects are not called.
				if (listener is MonoBehaviour && ((MonoBehaviour)listener).gameObject == listenerGO) {
					listener.MouseButtonDown ();
				}

			}
		}
	}

	void MouseUpUpdateListener (GameObject listenerGO)
	{
		foreach (IMouseListener listener in mouseListeners) {
			if (listener.IsValid ()) {
				if (listener is MonoBehaviour && ((MonoBehaviour)listener).gameObject == listenerGO) {
					listener.MouseButtonUp ();
				}
			}

		}
	}

	

	void Drag ()
	{
		if (currentClickedGameObject != null) {
			UpdateDragListener_DragAction (currentClickedGameObject,
	                              Camera.main.ScreenToWorldPoint (Input.mousePosition));
		}
	}

	void Drop ()
	{
		if (dragGameObject != null) {
			UpdateDragListener_DropAction (dragGameObject);
		}
	}

	void UpdateDragListener_DragAction (GameObject listenerGO, Vector3 dragPoint)
	{
		foreach (IMouseDragListener listener in dragListeners) {
			if (listener.IsValid ()) {
				if (listener is MonoBehaviour && ((MonoBehaviour)listener).gameObject == listenerGO) {
					// The drag object is recorded only when a valid drag listener sits on the held
					// object.
					dragGameObject = listenerGO;
					listener.Drag ();
				}
			}
		}
	}

	void UpdateDragListener_DropAction (GameObject listenerGO)
	{
		foreach (IMouseDragListener listener in dragListeners) {
			if (listener.IsValid ()) {
				if (listener is MonoBehaviour && ((MonoBehaviour)listener).gameObject == listenerGO) {
					listener.Drop ();
				}
				// Every valid drag listener whose object scales on press gets its scale restored
				// here, not only the dropped one.
				MouseListener mouseListner = ((MonoBehaviour)listener).GetComponent<MouseListener> ();
				if (mouseListner != null && mouseListner.isScaleOnMouseDown) {
					listener.AdjustScaleBack ();
				}
			}
		}
	}




	// sorts the hits ascending by the z position of their transforms
	public RaycastHit[] SortHits (RaycastHit[] hitArray)
	{
		RaycastHit temp;
		int i;
		// Shell sort with gaps halved each round. For example, z values [3,1,2] give gap 1, so a
		// plain insertion pass yields [1,2,3]. An empty or one-element array skips the loop and is
		// returned as is.
		for (int gap = hitArray.Length / 2; gap > 0; gap /= 2) {
			for (int j = gap; j < hitArray.Length; j++) {
				temp = hitArray [j];
				i = j;
				while (i - gap >= 0) {
					RaycastHit hit = hitArray [i - gap];
					if (hit.transform.position.z > temp.transform.position.z) {
						hitArray [i] = hitArray [(i - gap)];
						
					} else {
						break;
					}
					i -= gap;
				}
				hitArray [i] = temp;
			}
		}
		return hitArray;
	}

	public bool IsHolding (GameObject passedGameObject)
	{
		if (currentClickedGameObject == passedGameObject) {
			return true;
		} else {
			return false;
		}
	}

	public bool IsDragging (GameObject passedGameObject)
	{
		if (dragGameObject == passedGameObject) {
			return true;
		} else {
			return false;
		}
	}

	public GameObject GetCurrentlyDraggingGO ()
	{
		return dragGameObject;
	}

	public GameObject GetCurrentlyClickedGO ()
	{
		return currentClickedGameObject;
	}

	/// <summary>
	/// Clears both references without restoring materials or scale and without calling any
	/// listener.
	/// </summary>
	public void ResetDragGameObject ()
	{
		currentClickedGameObject = null;
		dragGameObject = null;
	}





}
