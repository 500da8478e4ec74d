/*
 * Holds two global flags for GUI text boxes and non-popup clicks, both true by default.
 */
using UnityEngine;


public class GUIEnabler {
	
	public static bool isGUITextBoxAllowed = true;
	
	public static bool isNonPopupMouseClicksAllowed = true;
	
}
