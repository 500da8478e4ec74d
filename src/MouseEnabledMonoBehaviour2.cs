/*
 * Variant of the click base class that raycasts through the uiCamera field and reports a click on
 * the frame after the press, not on release. It responds only while this object's renderer is
 * enabled and passes the full RaycastHit to MouseClicked. It does not shrink the object or restore
 * its material afterwards.
 */
using UnityEngine;

public abstract class MouseEnabledMonoBehaviour2 : MonoBehaviour
{
		bool mouseDown = false;
		RaycastHit[] hits;
		Ray ray;
		public Material selectionSkin;
		public AudioClip clickSound;

		/// <summary>
		/// Must be assigned, since FindCamera returns it directly for ScreenPointToRay.
		/// </summary>
		public Camera uiCamera;
	
		#region USE ME
		public abstract void StartCall ();

		public abstract void UpdateCall ();

		public abstract void MouseClicked (RaycastHit hit);
		#endregion

		// Use this for initialization
		void Start ()
		{
				this.StartCall ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				this.MouseClickAction ();
				this.UpdateCall ();
		}
	
		void MouseClickAction ()
		{	
				if (Input.GetMouseButtonDown (0)) {
						if (!this.mouseDown) {
								mouseDown = true;
						}
				} else if (mouseDown) {
						mouseDown = false;
						Camera thisCam = FindCamera ();
						ray = thisCam.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
						hits = Physics.RaycastAll (ray, Mathf.Infinity);

						for (int i = 0; i < hits.Length; i++) {
								if (hits [i].collider.gameObject == this.gameObject && this.gameObject.renderer.enabled) {
										if (audio != null && clickSound != null) {
												audio.playOnAwake = false;
												audio.volume = 0.2f;
												audio.clip = clickSound;
												audio.PlayOneShot (clickSound);
										}

										//Change Skin.
										if (selectionSkin != null) {
												renderer.material = selectionSkin;
										}

										this.MouseClicked (hits [i]);			
										break;
								}
						}
				}
		}

		Camera FindCamera ()
		{
				return uiCamera;
		}
}
