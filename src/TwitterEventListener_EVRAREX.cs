/*
 * At start, finds the NoButtonDialog object and keeps its dialog component.
 */
using UnityEngine;

public class TwitterEventListener_EVRAREX : MonoBehaviour {
	
	NoButtonDialog dialog;
	
	// Use this for initialization
	void Start () {
		dialog = GameObject.Find("NoButtonDialog").GetComponent<NoButtonDialog>();
	}

}
