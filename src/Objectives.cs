using UnityEngine;

public class Objectives : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				// Needs a GUIText on the same object. The text is fixed whatever level is
				// selected.
				GUIText text = this.gameObject.GetComponent<GUIText> ();

				text.text = "The Green Ridge is a strategic entry point to the city.\n\n\n" +
						"- Prevent enemy combat vehicles from crossing the ridge.\n\n- Drag towers from lower right corner to defend the enemies.";
		}
	
		// Update is called once per frame
		void Update ()
		{

		}
}
