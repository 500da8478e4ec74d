/*
 * Sets a TextMesh message once in Start, based on the loaded scene's name (failure, success or
 * menu), and leaves it unchanged for any other scene. Every frame it then moves the object up by
 * one world unit per second. A TextMesh must be on the same object.
 */
using UnityEngine;

public class MoveText : MonoBehaviour {

    // Use this for initialization
    void Start() {
        TextMesh text = gameObject.GetComponent<TextMesh>();

        if (Application.loadedLevelName == "failure") {
            text.text = " Your Base is Demolished.\n\n Improve on your strategic\n   skills and better luck\n           next time.";
        }

        else if (Application.loadedLevelName == "success") {
            text.text = "     Congratulations.\n\nYou have completed \n       the Mission.";
        }

        else if (Application.loadedLevelName == "menu") {
            text.text = "- \n- Drag towers to desired location. \n- Click a Tower to upgrade.\n- Prevent the escape of enemies from the field.\n- If less than 10 enemies escape, \n   you will accompolish the mission.\n- Use Mouse Scroll to Zoom In and Out. \n- Use arrow keys to pan the screen.";
        }
    }
	
	// Update is called once per frame
	void Update () {
        transform.Translate(0f, 1f * Time.deltaTime, 0f, Space.World);
	}
}
