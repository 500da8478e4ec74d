/*
 * Base class for clickable objects: Start and Update run the shared setup and mouse handling, then
 * hand over to the subclass through StartCall and UpdateCall. A press is tested against this
 * object one frame later, which plays the click sound, swaps in the selection material and shrinks
 * the object. On release, MouseClicked fires only if the object remembered at press is still under
 * the pointer, and then material and scale are restored.
 */
using UnityEngine;

	/// <summary>
	/// Mouse enabled monobehaviour.
	/// This Script is added to all GameObjects which recieve a Mouse input.
	/// Base class specifies all behaviour for Clickable GameObject as well as  
	/// specific action when that object is clicked (which shold be overridden to defiend the action).
	/// </summary>
	///  
public abstract class MouseEnabledMonoBehaviour : MonoBehaviour
{

		/// <summary>
		/// Set on the frame the left button goes down; the hit test runs on the next frame that
		/// finds it set.
		/// </summary>
		bool mouseDown;
		RaycastHit[] hits;
		Ray ray;

		//Skins and stuff.
		public Material selectionSkin;
		public AudioClip clickSound;
		/// <summary>
		/// The object hit at press. It stays null unless the press landed on this object, so a
		/// release cannot call MouseClicked without a matching press.
		/// </summary>
		GameObject currentGO;
		Material defaultSkin;
		Vector3 defaultScale;

		#region USE ME
		public abstract void StartCall ();

		public abstract void UpdateCall ();

		public abstract void MouseClicked (GameObject hitGO);
		#endregion
		/// <summary>
		/// ScaleDown divides by this, so a scale of 1 becomes about 0.909 while the button is held.
		/// </summary>
		private float scaleConstant = 1.1f;

		void Start ()
		{
				if (this.audio != null) {
						audio.playOnAwake = false;
						audio.volume = 0.2f;
						if (clickSound != null)
								audio.clip = clickSound;
				}

				if (renderer != null)
						this.defaultSkin = renderer.material;

				this.defaultScale = this.transform.localScale;

				StartCall ();
		}

		void Update ()
		{
				this.MouseClickAction ();
				UpdateCall ();
		}

		public void ChangeDefaultSkin (Material material)
		{
				defaultSkin = material;
		}

		void MouseClickAction ()
		{
				if (Input.GetMouseButtonDown (0)) {
						if (!mouseDown) {
								mouseDown = true;
						}
				} else if (mouseDown) {
						mouseDown = false;
						Camera thisCam = FindCamera ();
						ray = thisCam.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
						hits = Physics.RaycastAll (ray, Mathf.Infinity);				
						for (int i = 0; i < hits.Length; i++) {	
								if (hits [i].collider.gameObject == this.gameObject) {
										if (audio != null && clickSound != null && !audio.isPlaying)
												audio.PlayOneShot (clickSound);
										//Change Skin.
										if (selectionSkin != null)
												renderer.material = selectionSkin;
										this.ScaleDown ();
										currentGO = hits [i].collider.gameObject;
										break;
								}
						}
				}

				if (Input.GetMouseButtonUp (0)) {
						Camera thisCam = FindCamera ();
						ray = thisCam.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
						hits = Physics.RaycastAll (ray, Mathf.Infinity);

						for (int i = 0; i < hits.Length; i++) {
								if (hits [i].collider.gameObject == this.currentGO) {
										this.MouseClicked (hits [i].collider.gameObject);	
										break;
								}
						}
			
						// This runs on every release, even when the press landed elsewhere, and
						// puts back the material stored in Start or set by ChangeDefaultSkin.
						if (this.renderer != null && renderer.material != this.defaultSkin) {
								renderer.material = this.defaultSkin;
						}
			
						this.ResetScale ();
						currentGO = null;
				} 
		}

		public void ScaleDown ()
		{
				this.gameObject.transform.localScale /= scaleConstant;
		}

		public void ResetScale ()
		{
				// Only the x component is compared before the scale stored in Start is put back.
				if (this.gameObject.transform.localScale.x != this.defaultScale.x) {
						this.gameObject.transform.localScale = this.defaultScale;
				}
		}

		Camera FindCamera ()
		{
				if (Scene.GetScene () != null)
						return Scene.GetScene ().GetUICamera ();
				else
						return Camera.main;
		}
}
