/*
 * Builds the level-select screen at startup. It makes three page objects under one PageParent,
 * each holding 15 buttons in three rows of five. Buttons above the player's unlocked level get the
 * locked material and their number hidden. It then shifts PageParent so the page holding the
 * highest unlocked level is in view. PageNavigation later reads and writes currentPageNo,
 * fullPage, pageIncr and pageEndLoc here to slide between pages.
 */
using UnityEngine;
using System.Collections;

/*Keeps track and maintains the level buttons GameObjects. Level buttons are created at beginning of this scene.
Locked and Unlocked buttons have different collider associated with them and corresponding labels are displayed.
Since there are more than 15 level, the scene is divided into pages (3 pages used here) with navigation buttons 
enabling navigation to each page.        
*/

public class LevelSelectionContentDisplayer : MonoBehaviour {
	
	public GameObject levelButtonPrefab;
	
	public Material unlockedMaterial;
	public Material lockedMaterial;
	
	
	public int unlockedLevelNo = 1;
	
	public int currentPageNo =0;
	
	public System.Collections.ArrayList levelButtonList = new System.Collections.ArrayList();
	
	float xStart = -7f;
	float yStart = 4f;
	
	float xIncr = 3.5f;
	float yIncr = -4f;
	
	const int LEVEL_COUNT_PER_PAGE = 15;
	
	public GameObject nextButton;
	public GameObject prevButton;
	
	
	public GameObject page;
	
	float z;
	
	public float pageIncr;
	
	public Vector3 pageEndLoc = new Vector3(0,0,0);
	
	public GameObject fullPage;
	
	
	
	
	void Start () 
	{
		Game game = GameObject.Find("Game").GetComponent<Game>();
		
		unlockedLevelNo = game.unlockedLevel;
		
		// Integer division maps levels to pages. Unlocked level 15 gives 14/15 = 0, so page 1;
		// level 16 gives 1 + 1 = 2; level 45 gives 2 + 1 = 3. The checks below clamp the page to 1
		// to 3.
		currentPageNo = ((unlockedLevelNo - 1) / LEVEL_COUNT_PER_PAGE)+1;
		
		if(currentPageNo > 3){
			currentPageNo = 3;
		}
		
		if(currentPageNo< 1){
			currentPageNo = 1;
		}
		
		// 3.5 × 6 gives 21, the spacing between page origins, which matches the literal -21 in
		// MoveToPage.
		pageIncr = xIncr*6;
		
		float buttonX = xStart;
		float buttonY = yStart;
		
		float firstPageX = 0;
		
		fullPage = new GameObject(); //Children levelpage objects
		fullPage.name = "PageParent";	//Parent fullgame object
	
		for(int j=0;j<3;++j){
		
			buttonX = xStart;
			buttonY = yStart;
			
			GameObject levelPage = new GameObject();
			
			levelPage.transform.position = 	new Vector3(firstPageX + j*pageIncr,0,0);
			levelPage.name = "LevelPage"+(j+1);
			
			levelPage.transform.parent = fullPage.transform;
			for(int i=0;i<LEVEL_COUNT_PER_PAGE;++i){
				GameObject newLevelButton = (GameObject)Instantiate(levelButtonPrefab);
				levelButtonList.Add(newLevelButton);
				
				int level = i+1+(j*LEVEL_COUNT_PER_PAGE);
				newLevelButton.name = "Level"+level;
				// The button is placed in world space first. Parenting it afterwards keeps that
				// world position, so its x already includes the page offset carried in xStart.
				newLevelButton.transform.position = new Vector3(buttonX,buttonY,z);
					
					
				newLevelButton.GetComponent<LevelDisplay>().thisLevel = level;
				
				GameObject levelText = newLevelButton.transform.FindChild("levelNo").gameObject;
				levelText.GetComponent<TextMesh>().text = level+"";
			
				if(level> unlockedLevelNo)
				{	
					newLevelButton.renderer.material = lockedMaterial;	
					levelText.SetActive(false);
				}
			
				buttonX += xIncr;
				// After every fifth level, x returns to the page's start and y drops by 4, giving
				// rows at y 4, 0 and -4.
				if(level%5 == 0)
				{
					buttonX = xStart;
					buttonY += yIncr;
				}
				
				newLevelButton.transform.parent =levelPage.transform;
			}
			// Advancing xStart by pageIncr moves the next page's buttons 21 units right, in line
			// with their levelPage origin.
			xStart = xStart +pageIncr;
		}
		
		MoveToPage(currentPageNo);
		
	}
	
	public void  EnableNavigationButtons(bool state)
	{
		prevButton.collider.enabled = state;
		nextButton.collider.enabled = state;
	}
	
	void SetActive_NavButtons(int pageNo)
	{
		if(pageNo == 1)
		{
			prevButton.SetActive(false); 
		}
		else if (pageNo == 3)
		{
			nextButton.SetActive(false); 
		}
	}
	
	void MoveToPage(int pageNo)
	{
    	// Page 3 gives (3 - 1) × -21 = -42, moving PageParent left so page 3, which sits at x 42,
    	// ends up at x 0. pageEndLoc records this spot as the base for later slides.
    	float increment = (pageNo-1)*-21f;
    	fullPage.transform.position = new Vector3(fullPage.transform.position.x+increment,fullPage.transform.position.y,fullPage.transform.position.z);
    	pageEndLoc = fullPage.transform.position;	
    	
		
	}
	
	void Update () {
	}
}
