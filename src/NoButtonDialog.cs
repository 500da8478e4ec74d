using UnityEngine;

/// <summary>
/// The dialog without buttons that TwitterEventListener_EVRAREX finds by the name "NoButtonDialog".
/// </summary>
public class NoButtonDialog : MonoBehaviour {
	
}
