/*
 * Drives the level-select next and prev buttons. A click changes currentPageNo on
 * LevelSelectionContentDisplayer, shifts its pageEndLoc by one pageIncr in the chosen direction
 * and starts a slide. UpdateCall then lerps PageParent toward that target for half a second and
 * snaps it there. Each frame, a button on the first or last of the three pages hides itself and
 * disables its collider.
 */
using UnityEngine;

public class PageNavigation : MouseEnabledMonoBehaviour {
	
	
	LevelSelectionContentDisplayer contentDisplayer;
	
	public string buttonType = "next";
	
	bool canMovePage = false;
	
	int pageNo = 0;
	
	float pageStartLoc = 0;
	
	float moveFactor = 0;
	
	/// <summary>
	/// Next is -1 because showing a later page moves every page left along x.
	/// </summary>
	int RIGHT = -1;
	int LEFT = 1;
	
	
	public  override void StartCall()
	{
		contentDisplayer = GameObject.Find("LevelSelectionContentDisplayer").GetComponent<LevelSelectionContentDisplayer>();
	}
 
 
 void EnableOrDisableNavButtons()
 {
 	int pageNum = contentDisplayer.currentPageNo;
 	 
 	 if(buttonType.Equals("prev") && (pageNum <= 1))
 	 {
 	 	
 	 	gameObject.renderer.enabled = false;
 	 	
 	 	gameObject.collider.enabled = false;
 	 }	
 	 else if(buttonType.Equals("next") && pageNum >= 3)
 	 {
 	 	gameObject.renderer.enabled = false;
 	 	
 	 	gameObject.collider.enabled = false;
 	 }
 	 else if(!canMovePage)
 	 {
 	 	gameObject.renderer.enabled = true;
 	 	
 	 	gameObject.collider.enabled = true;
 	 	
 	 }
 	 else if(canMovePage)
 	 {
 	 }
 	 
 }
	
	// Update is called once per frame
	
	public  override void UpdateCall()
	{
		EnableOrDisableNavButtons();
		
		if(canMovePage)
		{
			MovePage();
		}
	}
	
	public override void MouseClicked(GameObject hitGO)
	{
	 	
	 	if(buttonType.Equals("next")) 
	 	{
	 		contentDisplayer.currentPageNo ++;
	 		InitiateMovePage(RIGHT);	//For Next
	 	}
	 	else if(buttonType.Equals("prev")) 
	 	{
	 		contentDisplayer.currentPageNo --;
	 		InitiateMovePage(LEFT);	//For prev
	 	}
	 	
	 	Debug.Log("Page No:" + contentDisplayer.currentPageNo);
	 	
	 	EnableOrDisableNavButtons();
	
	}
	
	void InitiateMovePage(int direction)
	{
		canMovePage = true;
		GameObject fullPage = contentDisplayer.fullPage;
		// The target builds on the previous pageEndLoc rather than on the current position, so a
		// click mid-slide still lands on a whole-page offset.
		contentDisplayer.pageEndLoc = new Vector3(contentDisplayer.pageEndLoc.x+(contentDisplayer.pageIncr*direction),fullPage.transform.position.y,fullPage.transform.position.z)  ;
		
	}
	
	void MovePage()
	{	
		moveFactor += Time.deltaTime;
		
		GameObject fullPage = contentDisplayer.fullPage;
		if(moveFactor <= .5f)
		{
		// The factor grows each frame, so this moves the page a growing share of the remaining gap
		// toward the target.
		fullPage.transform.position = Vector3.Lerp(fullPage.transform.position,contentDisplayer.pageEndLoc,moveFactor);
		}
		else{
			// After 0.5 seconds the page snaps to its target, and the timer resets for the next
			// click.
			fullPage.transform.position = contentDisplayer.pageEndLoc;
			canMovePage = false;
			moveFactor = 0;
		}
	}
	
	
}
