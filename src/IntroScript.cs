using UnityEngine;
using System.Collections;

/// <summary>
/// Handles a simple intro screen.
/// This screen plays Once when the game launches.
/// After the display, it Loads the Menu screen.
/// The Spalsh is a cube, 
/// it plays the telnoro logo & the game logo.
/// </summary>
public class IntroScript : MonoBehaviour
{
		[SerializeField]
		Material
				companyNameM;
		[SerializeField]
		Material
				titleCaptionM;
		[SerializeField]
		Material
				gameNameM;
		[SerializeField]
		float
				showTitleAfterDelay = 3.85f;
		[SerializeField]
		float
				showGameNameAfterDelay = 3.85f;
		[SerializeField]
		float
				loadNextSceneAfterDelay = 3.0f;

		// Use this for initialization
		void Start ()
		{	
				Initiate ();
		}
	
		void Initiate ()
		{	
				// Display Screens, 
				StartCoroutine (InitiateScene ());
		}

		/// <summary>
		/// With the default delays the menu loads after 3.85 + 3.85 + 3.0 = 10.7 seconds.
		/// </summary>
		IEnumerator InitiateScene ()
		{	
				// A delay of zero or less skips that material and leaves the renderer's current
				// one in place.
				if (showTitleAfterDelay > 0) {
						gameObject.renderer.material = companyNameM;
				}
	
				yield return new WaitForSeconds (showTitleAfterDelay);
		
				if (showGameNameAfterDelay > 0) {
						gameObject.renderer.material = titleCaptionM;
				}
	
				yield return new WaitForSeconds (showGameNameAfterDelay);
		
				gameObject.renderer.material = gameNameM;
	
				yield return new WaitForSeconds (loadNextSceneAfterDelay);
	
				Application.LoadLevel (Common.MENU_SCENE);
		}
}
