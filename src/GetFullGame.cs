using UnityEngine;

public class GetFullGame : MouseEnabledMonoBehaviour {
	
	
	// Use this for initialization
	public override void StartCall() 
	{
		// Hides the parent and with it the whole group. A button with no parent stays visible.
		if(EVRAREXVariables.isPaidVersion || EVRAREXVariables.isWeb)		//Free tower offer and link removed for WEB versions.
		{ 
			if(transform.parent != null)
			{
				transform.parent.gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	public override void UpdateCall () 
	{
	}
	
	
	/// <summary>
	/// The hit object is ignored; any click opens the link.
	/// </summary>
	public override void MouseClicked(GameObject hitGO)
	{
		Debug.Log("Opening URL :" + EVRAREXVariables.evrarexPaid_url);
		Application.OpenURL(EVRAREXVariables.evrarexPaid_url);
	}
}
