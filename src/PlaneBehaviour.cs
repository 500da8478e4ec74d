/*
 * Mouse-enabled behaviour whose start, update and click hooks all do nothing.
 */
using UnityEngine;

public class PlaneBehaviour : MouseEnabledMonoBehaviour
{

	public override void StartCall ()
	{
	
	}
	
	public override void UpdateCall ()
	{
	
	}
	
	public override void MouseClicked (GameObject hitGO)
	{
		
	}
	
}
