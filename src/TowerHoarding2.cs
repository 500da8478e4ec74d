/*
 * Toggles a tower's range and its sell and upgrade plates when the pointer taps the tower. While
 * the game is not paused, a press of the left button and the next release are each raycast from
 * the camera. A release over this tower flips the range and plates, and a release elsewhere after
 * an armed press hides them and resets the toggle. The plates are found lazily under the Range
 * child, and the upgrade plates can be given enabled or disabled materials according to whether
 * the Accountant balance covers the next tower type.
 */
using UnityEngine;

public class TowerHoarding2 : MonoBehaviour {

	private RaycastHit[] hits;
	private Ray ray;

	private Tower tower;

	private static int counter = 0;

	private bool hasClicked = false;

	private GameObject sellText;
	private GameObject upgradeText1;
	private GameObject upgradeText2;

	private GameObject towerRange;

	/// <summary>
	/// True when the next tap on this tower shows the range; it flips on each tap on the tower and
	/// returns to true when a release lands elsewhere.
	/// </summary>
	private bool showRangeOnNextTap = true;

	public Material upgradeTextMaterial1_Enabled;
	public Material upgradeTextMateral1_Disabled;

	public Material upgradeTextMaterial2_Enabled;
	public Material upgradeTextMateral2_Disabled;

	void Start () {
		 
	}
	
	void Update () {
		
		if(!PauseButton.IsPaused) {
			
			ProcessTowerHoarding();
		}
	}
	
	/// <summary>
	/// Showing the range needs both the press and the release over this tower; while the range is
	/// shown, a press elsewhere arms the release so that it hides it.
	/// </summary>
	private void ProcessTowerHoarding() {
		 
		if(Input.GetMouseButtonDown(0)) {

			// A press elsewhere arms the release only while the range is shown, so that it hides it.
			hasClicked = !showRangeOnNextTap;
						
			Camera cam = FindCamera();
			
			// ScreenPointToRay uses only x and y, so the 10 does not change the ray.
			ray = cam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10.0f));
			
			// RaycastAll returns every collider on the ray, not just the nearest, so a tap counts
			// even when another collider lies in front of the tower.
			hits = Physics.RaycastAll(ray);
			
			for(int z = 0; z < hits.Length; ++z) {
				
				if(hits[z].collider.gameObject == gameObject) {

					hasClicked = true;

					break;
				}
			}
		
		} else if(Input.GetMouseButtonUp(0)) {

				if(hasClicked) {

				 	Camera cam = FindCamera();

					ray = cam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10.0f));
				
					hits = Physics.RaycastAll(ray);
				
					int z = 0;
	
					for(; z < hits.Length; ++z) {
					
						if(hits[z].collider.gameObject == gameObject) {
						
							tower = gameObject.GetComponent<Tower>();
						
							EnableRange(showRangeOnNextTap);
						
							DisplayHoardings(showRangeOnNextTap);
						
							showRangeOnNextTap = !showRangeOnNextTap;

							// The -1 survives the break and tells the check below that this tower
							// was hit; a loop that finds no hit ends with z equal to hits.Length.
							z = -1;
						
							break;
							
						}
					}

					if(z != -1) {

						// The tower is needed here because DisplayHoardings reads its type.
						tower = gameObject.GetComponent<Tower>();

						EnableRange(false);
						
						DisplayHoardings(false);

						showRangeOnNextTap = true;
					}
			}
		}	
	}
	
	public static void DisableRange() {
	}
	
	private void EnableRange(bool isEnable) {
		
		if(towerRange == null) {
			
			Transform child = gameObject.transform.Find("Range");
			
			towerRange = child.gameObject;
		}
		
		if(isEnable) {
			
			// Only showing resets the colour; hiding leaves the material as it is.
			towerRange.renderer.material.color = Common.GetGreenColorForRange();
		}
		
		towerRange.renderer.enabled = isEnable;
		
	}
	
	private void DisplayHoardings(bool isDisplay) {
		
		if(sellText == null) {
			
			Transform sellPlate = gameObject.transform.Find("Range/SellPlate");
			
			sellText = sellPlate.gameObject;			
		}
		
		if(upgradeText1 == null) {
			
			Transform upgradePlate1 = gameObject.transform.Find("Range/UpgradePlate1");
			
			upgradeText1 = upgradePlate1.gameObject;
		}

		if(upgradeText2 == null) {
			
			// This plate may be absent; Find then returns null and upgradeText2 stays null, which
			// the display code below checks.
			Transform upgradePlate2 = gameObject.transform.Find("Range/UpgradePlate2");

			if(upgradePlate2 != null) {
				
				upgradeText2 = upgradePlate2.gameObject;
			}	
		}

		sellText.renderer.enabled = isDisplay;

		// For the listed types only the sell plate changes, and the upgrade plates keep their
		// previous state.
		if(tower.GetType() != Tower.TYPE2
			&& tower.GetType() != Tower.TYPE4
			&& tower.GetType() != Tower.TYPE6
			&& tower.GetType() != Tower.TYPE13
			&& tower.GetType() != Tower.TYPE15
			&& tower.GetType() != Tower.TYPE18
			&& tower.GetType() != Tower.TYPE20
			&& tower.GetType() != Tower.TYPE23
			&& tower.GetType() != Tower.TYPE25
			&& tower.GetType() != Tower.TYPE28) {
				
				upgradeText1.renderer.enabled = isDisplay;

				if(upgradeText2 != null) {

					upgradeText2.renderer.enabled = isDisplay;
				}
		}
	} 

	/// <summary>
	/// Each call pairs a tower type with the type it upgrades to, and only pairs whose first type
	/// matches this tower act: a TYPE11 tower, for example, gets plate 1 from TYPE12's price and
	/// plate 2 from TYPE14's.
	/// </summary>
	private void EnableOrDisableUpgrade() {

		RefreshUpgradeTower(Tower.TYPE11, Tower.TYPE12, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		
		RefreshUpgradeTower(Tower.TYPE12, Tower.TYPE13, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		
		RefreshUpgradeTower(Tower.TYPE11, Tower.TYPE14, upgradeText2, upgradeTextMaterial2_Enabled, upgradeTextMateral2_Disabled);
		RefreshUpgradeTower(Tower.TYPE14, Tower.TYPE15, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		
		RefreshUpgradeTower(Tower.TYPE16, Tower.TYPE17, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		RefreshUpgradeTower(Tower.TYPE17, Tower.TYPE18, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		
		RefreshUpgradeTower(Tower.TYPE16, Tower.TYPE19, upgradeText2, upgradeTextMaterial2_Enabled, upgradeTextMateral2_Disabled);
		RefreshUpgradeTower(Tower.TYPE19, Tower.TYPE20, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		
		RefreshUpgradeTower(Tower.TYPE21, Tower.TYPE22, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		RefreshUpgradeTower(Tower.TYPE22, Tower.TYPE23, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		
		RefreshUpgradeTower(Tower.TYPE21, Tower.TYPE24, upgradeText2, upgradeTextMaterial2_Enabled, upgradeTextMateral2_Disabled);
		RefreshUpgradeTower(Tower.TYPE24, Tower.TYPE25, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		
		RefreshUpgradeTower(Tower.TYPE26, Tower.TYPE27, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
		RefreshUpgradeTower(Tower.TYPE27, Tower.TYPE28, upgradeText1, upgradeTextMaterial1_Enabled, upgradeTextMateral1_Disabled);
	}
	
	private void RefreshUpgradeTower(int towerType, int upgradeTowerType, GameObject upgradeText, Material upgradeTextEnableMaterial, Material upgradeTextDisableMaterial) {
		
		// Does nothing unless this tower has towerType.
		if(tower.GetType() == towerType) {
			
			if(Accountant.HasBalanceToPurchaseTower(upgradeTowerType)) {
				
				upgradeText.renderer.material = upgradeTextEnableMaterial;
				
			} else {
				
				upgradeText.renderer.material = upgradeTextDisableMaterial;
			}
		}
	}
	
	
	private Camera FindCamera() {
		
		if(camera != null) {
			
			return camera;
			
		} else {
			
			return Camera.main;
		}
	}
}
