using UnityEngine;

public class VictoryMessage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The \n breaks wrap the text by hand, so edit them along with it.
		guiText.text = "Our city is forever indebted to you. The bravery and strategic \nbrilliance you have shown is the stuff of legend. You will inspire \nballads and be remembered through the ages. We are proud \nand honoured to have you on our side!";
	}
	  
	// Update is called once per frame
	void Update () {
	
	}
}
