/*
 * Logs the clicked object's name once the listener reports a completed click.
 */
using UnityEngine;

public class ActionExecuter_WithMouseClick : MouseListener {

	public override void MouseButtonUpAfterDownCall()
	{
			Debug.Log("Clicked on " + gameObject.name);
	}
	
}
