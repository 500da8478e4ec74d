/*
 * Base class for clickable objects. On Start it caches its scale and registers with
 * MouseHandler.instance, which then calls MouseButtonDown and MouseButtonUp when a press or
 * release lands on this object. Both calls are gated by a global popup flag. A release counts as a
 * click only if the press of the same gesture also landed here and the handler still holds this
 * object. Subclasses extend it through the virtual hooks, and the default click opens sceneToOpen.
 */
using UnityEngine;
using System;

public abstract class MouseListener : MonoBehaviour, IMouseListener
{
	public bool isValid;

	//special effect for buttons
	public bool isScaleOnMouseDown;

	public Material mouseUpMaterial;
	public Material mouseDownMaterial;
	
	
	//sounds
	public AudioClip clickSound;

	//scene to open
	public string sceneToOpen;


	private Vector3 scale;
	private bool hasClicked;

	// Use this for initialization
	void Start ()
	{

		// The scale is cached before any ScaleDown, so AdjustScaleBack restores the exact original
		// instead of multiplying back by 1.1.
		scale = transform.localScale;
		// Requires MouseHandler.instance to be set already, since registration goes through it.
		MouseHandler.instance.RegisterListener (this);
		StartCall ();
	}

	public virtual void StartCall ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		UpdateCall ();
	}

	public virtual void UpdateCall ()
	{
	}

	public bool IsValid ()
	{
		return isValid;
	}

	public void SetValid (bool isValid)
	{
		this.isValid = isValid;
	}
	
	private bool CanExecuteMouseActions(){
		// When the global flag is off, only objects whose name starts with "Popup" react to
		// presses and releases.
		if (GUIEnabler.isNonPopupMouseClicksAllowed == true) {
						return true;
				} else if (this.gameObject.name.StartsWith ("Popup")) {
						Debug.Log ("IsPopup");
						return true;
				}
		return false;

	}

	public void MouseButtonDown ()
	{
		if(this.CanExecuteMouseActions() == true){
			// hasClicked is set only when the press was allowed, so a blocked press can never
			// complete a click.
			hasClicked = true;
			MouseButtonDownCall ();  
		}
	
	
	}

	public void MouseButtonUp ()
	{
		if(this.CanExecuteMouseActions() == true){
			MouseButtonUpCall ();
		}
		
	}

	public void LoadLevel (string scene)
	{
		// The handler's listener lists are emptied before the scene load, so listeners of the
		// outgoing scene no longer get events.
		MouseHandler.instance.DeRegisterAllListeners ();
		Resources.UnloadUnusedAssets ();
		Application.LoadLevel (scene);
	}

	public void ScaleDown ()
	{
		if (transform != null) {
			// Example: a local scale of 1 becomes about 0.909. Only AdjustScaleBack undoes this.
			transform.localScale /= 1.1f;
		}
	}

	public void ScaleUp ()
	{
		if (transform != null) {
			transform.localScale *= 1.1f;
		}
	}
	
	public void AdjustScaleBack(){
		if (transform != null) {
			transform.localScale = scale;
		}
	}

	public void SetMouseDownMaterial ()
	{
		if (this.renderer != null && mouseDownMaterial != null) {
			this.renderer.material = mouseDownMaterial;
		}
	}

	public void SetMouseUpMaterial ()
	{
		if (this.renderer != null && mouseUpMaterial != null) {
			this.renderer.material = mouseUpMaterial;
		}
	}

	public void PlayClickSound ()
	{
		if (this.audio == null) {
			// An AudioSource is added on first use and set up once, with the clip, no play on
			// awake and linear rolloff.
			this.gameObject.AddComponent<AudioSource> ();
			this.audio.playOnAwake = false;
			this.audio.clip = clickSound;
			this.audio.rolloffMode = AudioRolloffMode.Linear;
		}
		if (clickSound != null) {
			this.audio.PlayOneShot (clickSound);
		}
		
	}
	
	public virtual void MouseButtonDownCall()
	{
	}

	/// <summary>
	/// A release fires the click action only when the press of the same gesture also landed here;
	/// the flag is always cleared afterwards.
	/// </summary>
	public virtual void MouseButtonUpCall ()
	{
		if (hasClicked && MouseHandler.instance.IsHolding (gameObject)) {
			MouseButtonUpAfterDownCall ();
		}
		hasClicked = false;
	}

	public virtual void MouseButtonUpAfterDownCall ()
	{
		// A blank or whitespace-only sceneToOpen means a click loads nothing.
		if (sceneToOpen.Trim ().Length > 0) {
			LoadLevel (sceneToOpen);
		}
	}

}
