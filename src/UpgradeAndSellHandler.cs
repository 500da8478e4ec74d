/*
 * Runs an upgrade-or-sell panel for one tower. A caller passes an action and the towers through
 * InputData, which loads their TowerInfo, shows the panel's fields and hides the second column
 * unless two upgrades are offered. From then on each frame rewrites the text and the affordability
 * crossbars. A tap on Button1 sells or upgrades to the first target, a tap on Button2 upgrades to
 * the second, and a tap elsewhere closes the panel by destroying this object. Upgrades and sales
 * go through Accountant and are announced through the scene's event notifier, and a sale also
 * makes the radar search for a path again.
 */
using UnityEngine;

/**
 * Displays the available upgrades, sell function, and cancel functions.
 **/
public class UpgradeAndSellHandler : MonoBehaviour {

	public static string ACTION_ONEUPGRADE = "ACTION_ONEUPGRADE";
	public static string ACTION_TWOUPGRADES = "ACTION_TWOUPGRADES";
	public static string ACTION_SELL = "ACTION_SELL";

	public static int DEFAULT_TYPE = -1;

	private GameObject title1;
	private GameObject title2;
	private GameObject amount1;
	private GameObject amount2;
	private GameObject power1;
	private GameObject power2;
	private GameObject reload1;
	private GameObject reload2;
	private GameObject bgButton1;
	private GameObject bgButton2;
	private GameObject crossBar1;
	private GameObject crossBar2;

	/// <summary>
	/// Holds one of the three ACTION_ strings; == on strings compares their contents.
	/// </summary>
	private string action;

	public GameObject tower;
	public GameObject upgradeTower1;
	public GameObject upgradeTower2;
	public GameObject sellTower;

	public TowerInfo towerInfo;
	public TowerInfo upgradeTowerInfo1;
	public TowerInfo upgradeTowerInfo2;

	private bool isUpgradeTower1_Enabled;
	private bool isUpgradeTower2_Enabled;

	private bool isInputSet = false;

	private bool mouseDown;

	private RaycastHit[] hits;
	private Ray ray;

	/// <summary>
	/// Rewritten by ProcessDisplay each frame from the current balance and read when a button is
	/// tapped.
	/// </summary>
	private bool isUpgrade_1_Enabled;
	private bool isUpgrade_2_Enabled;

	private EventNotifier towerChangeNotifier;

	private void Start() {
		// InputData can run before Start, so SetActive_Contents also initializes when title1 is
		// still null.
		if(title1 == null) {

			InitiateMemory();
			
		}
	}
	
	private void Update () {
	
		ProcessUpgradeSellHandler();
	}
		
	private void ProcessUpgradeSellHandler() {

		if(isInputSet) {		
			ProcessDisplay();
		}

		// GetMouseButtonDown is true only on the press frame, so the tap is handled on the first
		// frame after it, whether or not the button has been released.
		if(Input.GetMouseButtonDown(0)) {

				if(!mouseDown) {
					mouseDown = true;
				}				

		} else {
			
			if(mouseDown) {
					
					mouseDown = false;
				
					Camera cam = FindCamera();
					
					ray = cam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10.0f));
					
					hits = Physics.RaycastAll(ray, Mathf.Infinity);
					
					int z = 0;
					
					for(; z < hits.Length; ++z) {
						
						// A button counts only while its renderer is on; Button2 is hidden unless
						// two upgrades are offered, so a hit on it then falls through to closing
						// the panel.
						if(hits[z].collider.gameObject == bgButton1 && bgButton1.renderer.enabled) {
						
							// In sell mode Button1 is the sell button; an unaffordable upgrade tap
							// leaves the tower alone and keeps the panel open.
							if(action == UpgradeAndSellHandler.ACTION_SELL) {
								
								SellTower(tower);
								
								Destroy(gameObject);
								
							} else if(isUpgrade_1_Enabled) {
								
								UpgradeTower(upgradeTowerInfo1);
								
								Destroy(gameObject);
								
							}
							
							// The -1 survives the break and tells the check below that a button
							// was hit.
							z = -1;
							
							break;
						} else if(hits[z].collider.gameObject == bgButton2 && bgButton2.renderer.enabled) {
							
							if(isUpgrade_2_Enabled) {
								
								UpgradeTower(upgradeTowerInfo2);
								
								Destroy(gameObject);
								
							}
							
							z = -1;
							
							break;
						}
					}
					
					if(z != -1) {
						Destroy(gameObject);
					}				
			}
		}
	}
	
	private void InitiateMemory() {
		
		// GameObject.Find returns only an active object with this exact name, and null if there is
		// none.
		GameObject upgradePanel = GameObject.Find("UpgradePanel(Clone)");
		
		title1 = upgradePanel.transform.Find("Title1").gameObject;
		title2 = upgradePanel.transform.Find("Title2").gameObject;
		amount1 = upgradePanel.transform.Find("Amount1").gameObject;
		amount2 = upgradePanel.transform.Find("Amount2").gameObject;
		power1 = upgradePanel.transform.Find("Power1").gameObject;
		power2 = upgradePanel.transform.Find("Power2").gameObject;
		reload1 = upgradePanel.transform.Find("Reload1").gameObject;
		reload2 = upgradePanel.transform.Find("Reload2").gameObject;

		bgButton1 = upgradePanel.transform.Find("Button1").gameObject;
		bgButton2 = upgradePanel.transform.Find("Button2").gameObject;

		crossBar1 = upgradePanel.transform.Find("CrossBar1").gameObject;
		crossBar2 = upgradePanel.transform.Find("CrossBar2").gameObject;
	}
	
	public void InputData(string action, GameObject currentTower, GameObject toUpgradeTower1, GameObject toUpgradeTower2) {

		// For ACTION_SELL the upgrade tower arguments are stored but not read.
		this.action = action;
		tower = currentTower;
		upgradeTower1 = toUpgradeTower1;
		upgradeTower2 = toUpgradeTower2;
		
		ProcessInput();
		
		SetActive_Contents(true);
		
		// This must follow SetActive_Contents, which has just turned Button2 back on.
		ProcessRenderers();
		
		// From here on, Update redraws the panel every frame.
		isInputSet = true;
	}
	
	private void SetActive_Contents(bool state) {
		
		if(title1 == null) {
			
			InitiateMemory();
			
		}
		
		title1.renderer.enabled = state;
		title2.renderer.enabled = state;
		amount1.renderer.enabled = state;
		amount2.renderer.enabled = state;
		power1.renderer.enabled = state;
		power2.renderer.enabled = state;
		reload1.renderer.enabled = state;
		// The crossbars are left to ProcessDisplay.
		reload2.renderer.enabled = state;
	
		bgButton1.renderer.enabled = state;
		bgButton2.renderer.enabled = state;
	}

	private void ProcessInput() {

		towerInfo = TowerInfo.GetTowerInfo(tower);

		if(action == ACTION_ONEUPGRADE) {

			upgradeTowerInfo1 = TowerInfo.GetTowerInfo(upgradeTower1);

		} else if(action == ACTION_TWOUPGRADES) {

			upgradeTowerInfo1 = TowerInfo.GetTowerInfo(upgradeTower1);
			upgradeTowerInfo2 = TowerInfo.GetTowerInfo(upgradeTower2);
		}
	}

	private void ProcessRenderers() { 

		if(action != ACTION_TWOUPGRADES) {

			// The second column's texts are emptied rather than hidden, and their renderers stay
			// on.
			bgButton2.renderer.enabled = false;

			title2.GetComponent<TextMesh>().text = string.Empty;
			amount2.GetComponent<TextMesh>().text = string.Empty;
			power2.GetComponent<TextMesh>().text = string.Empty;
			reload2.GetComponent<TextMesh>().text = string.Empty;
		}
	}

	/// <summary>
	/// Repeated every frame, so the crossbars and the isUpgrade flags follow the balance as it
	/// changes: a crossbar shows exactly when its upgrade cannot be afforded.
	/// </summary>
	private void ProcessDisplay() {

		if(action == ACTION_SELL) {

			title1.GetComponent<TextMesh>().text = "SELL";

			// A sell price of 75, for example, shows as $75.
			amount1.GetComponent<TextMesh>().text = "$"+towerInfo.sellPrice;

			power1.GetComponent<TextMesh>().text = string.Empty;
			reload1.GetComponent<TextMesh>().text = string.Empty;
			
		} else if(action == ACTION_ONEUPGRADE || action == ACTION_TWOUPGRADES) {

			title1.GetComponent<TextMesh>().text = upgradeTowerInfo1.displayName;

			amount1.GetComponent<TextMesh>().text = "$"+upgradeTowerInfo1.price;

			power1.GetComponent<TextMesh>().text = GetPowerString(upgradeTowerInfo1.power);

			reload1.GetComponent<TextMesh>().text = GetReloadString(upgradeTowerInfo1.reload);

			if(Accountant.HasBalanceToPurchaseTower(upgradeTowerInfo1.type)) {
				
				isUpgrade_1_Enabled = true;				
				crossBar1.renderer.enabled = !isUpgrade_1_Enabled;
				
			} else {
				
				isUpgrade_1_Enabled = false;
				
				crossBar1.renderer.enabled = !isUpgrade_1_Enabled;
			}

			if(action == ACTION_TWOUPGRADES) {

				title2.GetComponent<TextMesh>().text = upgradeTowerInfo2.displayName;

				amount2.GetComponent<TextMesh>().text = "$"+upgradeTowerInfo2.price;

				power2.GetComponent<TextMesh>().text = GetPowerString(upgradeTowerInfo2.power);

				reload2.GetComponent<TextMesh>().text = GetReloadString(upgradeTowerInfo2.reload);

				if(Accountant.HasBalanceToPurchaseTower(upgradeTowerInfo2.type)) {

						isUpgrade_2_Enabled = true;
						
						crossBar2.renderer.enabled = !isUpgrade_2_Enabled;

						} else {

						isUpgrade_2_Enabled = false;
													
						crossBar2.renderer.enabled = !isUpgrade_2_Enabled;
				}

			}

		}

	}
	
	private string GetPowerString(int power) {
		// A power of 12 gives "POWER  12", with two spaces after the word.
		return "POWER  "+power;
	}

	private string GetReloadString(float reload) {
		// A reload of 1.5 gives "RELOAD 1.5 SEC".
		return "RELOAD "+reload+" SEC";
	}

	private Camera FindCamera() {
		
		return Scene.GetScene().GetUICamera();
	}	

	private void UpgradeTower(TowerInfo newTowerInfo) {
		
		// Nothing happens if the balance does not cover the new type.
		if(Accountant.HasBalanceToPurchaseTower(newTowerInfo.type)) {
			
			Vector3 position = tower.transform.position;
			
			// The new tower takes the old one's position, and its rotation is set to 180 degrees
			// about z after the setup below.
			GameObject newTower = (GameObject) Instantiate(newTowerInfo.tower, position, Quaternion.Euler(0, 0, 0));
			
			Tower towerScript = newTower.GetComponent<Tower>();
			
			towerScript.isInBattleField = true;
			
			towerScript.SetType(newTowerInfo.type);
			
			Accountant.PurchaseTower(newTowerInfo.type);
			
			DisableRange(newTower);

			// The event carries the old tower's type from towerInfo and the new one's from the
			// script just set.
			NotifyEvent(Event_EVRAREX.TOWER_UPGRADED, newTower.transform.position, towerInfo.type, towerScript.GetType());

			newTower.transform.rotation = Quaternion.Euler(0, 0, 180);
			
			// The old tower goes last, after its position and type have been read.
			Destroy(tower);
		}
	}
	
	private void DisableRange(GameObject towerGameObject) {
		
		// Expects Range, Range/SellPlate and Range/UpgradePlate1 under the tower; each is hidden
		// so the new tower starts with no range shown.
		Transform towerRange = towerGameObject.transform.Find("Range");
		
		GameObject towerRangeGameObject = towerRange.gameObject;
		
		towerRangeGameObject.renderer.enabled = false;
		
		Transform towerSellPlate = towerGameObject.transform.Find("Range/SellPlate");
		
		GameObject towerSellPlateGameObject = towerSellPlate.gameObject;
		
		towerSellPlateGameObject.renderer.enabled = false;
		
		Transform towerUpgradePlate1 = towerGameObject.transform.Find("Range/UpgradePlate1");
		
		GameObject towerUpgradePlate1GameObject = towerUpgradePlate1.gameObject;
		
		towerUpgradePlate1GameObject.renderer.enabled = false;		
	}
		
	private void NotifyEvent(int eventType, Vector3 position, int towerType, int upgradedTowerType) {
		
		Event_EVRAREX eventOccurred = new Event_EVRAREX();
		
		eventOccurred.type = eventType;
		eventOccurred.position = position;
		eventOccurred.towerType = towerType;
		eventOccurred.towerUpgradeType = upgradedTowerType;
		
		// The notifier is looked up once from the object named SceneController and cached for both
		// NotifyEvent overloads that send.
		if(towerChangeNotifier == null) {
			GameObject sceneGameObject = GameObject.Find("SceneController");
			towerChangeNotifier = sceneGameObject.GetComponent<Scene>().GetEventNotifier();
		}
		
		towerChangeNotifier.notify(eventOccurred);
	}

	private void SellTower(GameObject towerToSell) {

		Tower towerScript = towerToSell.GetComponent<Tower>();

		// Accountant is given the tower's type, and the events below read its position and type
		// before Destroy is requested.
		Accountant.SellTower(towerScript.GetType());
		
		NotifyDependents(towerToSell);
		
		Destroy(towerToSell);
	}
	
	private void NotifyDependents(GameObject towerGameObject) {
		
		NotifyEvent(Event_EVRAREX.TOWER_REMOVED, towerGameObject);
		
		// The path is searched for again once the tower has been reported removed, and
		// PATH_MODIFIED follows.
		Scene.GetScene().GetRadar().FindBestPath(false);
		
		NotifyEvent(Event_EVRAREX.PATH_MODIFIED);
	}
		
	private void NotifyEvent(int eventType, GameObject towerGameObject) {
		
		Event_EVRAREX eventOccurred = new Event_EVRAREX();
		
		eventOccurred.type = eventType;		
		eventOccurred.position = towerGameObject.transform.position;		
		Tower towerScript = towerGameObject.GetComponent<Tower>();		
		// towerUpgradeType is left at its default for this event.
		eventOccurred.towerType = towerScript.GetType();
		
		NotifyEvent(eventOccurred);
	}
	
	private void NotifyEvent(int eventType) {
		
		Event_EVRAREX eventOccurred = new Event_EVRAREX();
		
		eventOccurred.type = eventType;
		
		NotifyEvent(eventOccurred);
	}
	
	private void NotifyEvent(Event_EVRAREX eventOccurred) {
		
		if(towerChangeNotifier == null) {
			GameObject sceneGameObject = GameObject.Find("SceneController");
			towerChangeNotifier = sceneGameObject.GetComponent<Scene>().GetEventNotifier();
		}
		
		towerChangeNotifier.notify(eventOccurred);
	}	
}
