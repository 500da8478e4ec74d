/*
 * Shows one tower's range and its sell and upgrade plates while hiding the ones shown last. The
 * static fields are shared by every instance, so each call first hides what the previous call
 * showed, then records its own objects.
 */
using UnityEngine;

public class TowerHoarding : MonoBehaviour {

	private RaycastHit hit;
	private Ray ray;

	private GameObject sellText;
	private GameObject upgradeText;

	/// <summary>
	/// Shared across instances: these hold the objects that the latest EnableRange or
	/// DisplayHoardings call worked on.
	/// </summary>
	private static GameObject currentTowerRange;
	private static GameObject currentSellText;
	private static GameObject currentUpgradeText;

	private void Start () {
	
	}
	
	private void Update () {
	
	}

	private void EnableRange(bool isEnable) {

		if(currentTowerRange != null) {

			currentTowerRange.renderer.enabled = false;

		}

		gameObject.renderer.enabled = isEnable;

		currentTowerRange = gameObject;

	}

	private void DisplayHoardings(bool isDisplay) {

		if(sellText == null) {

			// The plate is looked up once under the parent tower's Range child and cached in the
			// instance field.
			Transform sellPlate = GetParentTower().transform.Find("Range/SellPlate");

			sellText = sellPlate.gameObject;

		}

		if(upgradeText == null) {

			Transform upgradePlate = GetParentTower().transform.Find("Range/UpgradePlate");

			upgradeText = upgradePlate.gameObject;

		}

		if(currentSellText != null) {

			currentSellText.renderer.enabled = false;

		}

		if(currentUpgradeText != null) {

			currentUpgradeText.renderer.enabled = false;

		}
	

		sellText.renderer.enabled = isDisplay;
		upgradeText.renderer.enabled = isDisplay;

		currentSellText = sellText;
		currentUpgradeText = upgradeText;
	}

	private GameObject GetParentTower() {
		
		return gameObject.transform.parent.gameObject;
	}

	private Camera FindCamera() {
		
		if(camera != null) {
			
			return camera;
			
		} else {
			
			return Camera.main;
		}		
	}
	
}
