/*
 * Lets the player drag a tower from the inventory board onto the battlefield grid, and toggles the
 * board open or closed. Each frame, Update runs the drag handler unless the game is paused, then
 * advances the menu slide. A press is recorded in one frame; in the next frame a ray from the UI
 * camera picks the inventory item or menu button under the pointer. While the button stays held, a
 * tower clone is created once and snapped to the grid cell under a main-camera ray, and its range
 * is tinted by deployability. On release, Drop either buys and places the tower, recomputing the
 * enemy path and notifying listeners, or destroys the clone.
 */
using UnityEngine;

public class DragAndDropper : MonoBehaviour {
	/// <summary>
	/// mouseDown marks the press frame. mouseDownAndNotUp then stays true from the next frame until
	/// release, and gates both dragging and dropping.
	/// </summary>
	private bool mouseDown = false;
	private bool mouseDownAndNotUp = false;
	public GameObject gunBasic;
	public GameObject canonBasic;
	public GameObject gunBasic2;
	public GameObject canonBasic2;
	public GameObject missileLauncherBasic;
	public GameObject slowTowerBasic;
	public GameObject menuOpenButton;
	public Material menuCloseButtonSkin;
	public Material menuOpenButtonSkin;
	private bool isMenuAvailable = true;
	
	/// <summary>
	/// Holds the tower type code picked at press time, the menu button code, or -1 when nothing
	/// relevant was hit.
	/// </summary>
	int inventoryType;
	/// <summary>
	/// The item under the pointer at press time. Dragging and dropping act only when it is this
	/// component's own GameObject.
	/// </summary>
	private GameObject inventoryGameObject;
	private GameObject gunPrefabClone;
	
	RaycastHit[] hits;
	Ray ray;
	Scene scene;
	GameObject fieldGrid;
	
	public AudioClip tickSound;
	public AudioClip towerInstallSound;
	private Vector3 prevPos = new Vector3(9999, 9999, 9999);
	/// <summary>
	/// Static, so every instance shares one flag and other classes can read it.
	/// </summary>
	public static bool isDragInProgress = false;
	float menuSlideTime = 0.0f;
	
	private GameObject gunRange;
	private GameObject sellText;
	private GameObject upgradeText1;
	private GameObject upgradeText2;
	
	private bool canMoveOutMenu = false;
	private bool canMoveInMenu = false;
	
	GameObject inventoryBoard;
	Vector3 inventoryBoardDefaultPosition;
	Vector3 inventoryBoardHiddenPosition;
	
	/// <summary>
	/// Lerp parameter for the slide-out. Both the menu toggle and dragging advance it, and only
	/// MoveInInventoryBoard resets it.
	/// </summary>
	float t_inventoryMoveOut = 0.0f;
	
	private static int cnt = 0;
	EventNotifier towerChangeNotifier;
	
	private float halfWidthOfBlock = Radar.NATIVE_TO_GENERIC_RATIO_WIDTH / 2.0f;
	private float halfHeightOfBlock = Radar.NATIVE_TO_GENERIC_RATIO_HEIGHT / 2.0f;
	
	// Use this for initialization
	void Start () {	
		scene = GameObject.Find("SceneController").GetComponent<Scene>();
		fieldGrid = GameObject.Find(Common.FIELD_GRID);
		InitializeInventoryBoard();
	}
	
	private void InitializeInventoryBoard ()
	{
		if (inventoryBoard == null) {
			// Picks the board for the device type and caches its start position. The hidden
			// position is 10 units lower on tablet and 40 units lower on phone.
			string inventoryBoardName = EVRAREXVariables.isTablet ? "Inventory_tablet" : "Inventory_phone";
			inventoryBoard = GameObject.Find (inventoryBoardName);
			inventoryBoardDefaultPosition = inventoryBoard.transform.position;
			if (inventoryBoardName.Equals ("Inventory_tablet")) {
				inventoryBoardHiddenPosition = new Vector3 (inventoryBoardDefaultPosition.x, inventoryBoardDefaultPosition.y - 10, inventoryBoardDefaultPosition.z);
			} else {
				inventoryBoardHiddenPosition = new Vector3 (inventoryBoardDefaultPosition.x, inventoryBoardDefaultPosition.y - 40, inventoryBoardDefaultPosition.z);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		DragAndDrop();
		HandleInventoryMenuMovement ();
	}
	
	private void HandleInventoryMenuMovement ()
	{
		// The board reaches its hidden spot once t_inventoryMoveOut hits 1, after about half a
		// second. The state only ends after a full second, when the position is set exactly and
		// the button switches to the open skin.
		if (canMoveOutMenu) {
			menuSlideTime += Time.deltaTime;
			MoveOutInventoryBoard ();
			isMenuAvailable = false;
			if (menuSlideTime > 1.0f) {
				canMoveInMenu = false;
				canMoveOutMenu = false;
				menuSlideTime = 0.0f;
				ChangeMenuButtonMaterial (menuOpenButtonSkin);
				inventoryBoard.transform.position = inventoryBoardHiddenPosition;
			}
		} else if (canMoveInMenu) {
			menuSlideTime = 0;
			MoveInInventoryBoard ();
			canMoveInMenu = false;
			canMoveOutMenu = false;
			ChangeMenuButtonMaterial (menuCloseButtonSkin);
			isMenuAvailable = true;
		}
	}
	
	private void ChangeMenuButtonMaterial (Material newMat)
	{
		menuOpenButton.renderer.material = newMat;
	}
	
	private void DragAndDrop ()
	{
		if (!PauseButton.IsPaused) {
			InitiateDrag ();
		}
	}
	
	private void InitiateDrag ()
	{
		// GetMouseButtonDown is true only in the press frame, so the hit test below runs in the
		// following frame, when the button may be held or already released.
		if (Input.GetMouseButtonDown (0)) {
			if (!mouseDown) {
				mouseDown = true;
			}
		} else {
			if (mouseDown) {
				mouseDown = false;
				mouseDownAndNotUp = true;
				Camera uiCam = FindUICamera ();
				ray = uiCam.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
				// The UI camera ray reaches the inventory items. RaycastAll returns hits in no
				// guaranteed order, and the first matching name wins.
				hits = Physics.RaycastAll (ray, Mathf.Infinity);
				inventoryType = -1;
				for (int i = 0; i < hits.Length; i++) {
					if (hits [i].collider.gameObject.name == Common.INVENTORY_GUN_BASIC_NAME) {
						inventoryType = Tower.TYPE3;
						inventoryGameObject = hits [i].collider.gameObject;
						break;
					} else if (hits [i].collider.gameObject.name == Common.INVENTORY_CANON_BASIC_NAME) {
						inventoryType = Tower.TYPE5;
						inventoryGameObject = hits [i].collider.gameObject;
						break;
					} else if (hits [i].collider.gameObject.name == Common.INVENTORY_GUN_BASIC2_NAME) {
						inventoryType = Tower.TYPE11;
						inventoryGameObject = hits [i].collider.gameObject;
						break;
					} else if (hits [i].collider.gameObject.name == Common.INVENTORY_CANON_BASIC2_NAME) {
						inventoryType = Tower.TYPE16;
						inventoryGameObject = hits [i].collider.gameObject;
						break;
					} else if (hits [i].collider.gameObject.name == Common.INVENTORY_MISSILE_LAUNCHER_BASIC_NAME) {
						inventoryType = Tower.TYPE21;
						inventoryGameObject = hits [i].collider.gameObject;
						break;
					} else if (hits [i].collider.gameObject.name == Common.INVENTORY_SLOW_TOWER_BASIC_NAME) {
						inventoryType = Tower.TYPE26;
						inventoryGameObject = hits [i].collider.gameObject;
						break;
					}else if (hits [i].collider.gameObject.name == Common.INVENTORY_MENU_OPEN_BUTTON_NAME_PHONE) {
						inventoryType = Common.INVENTORY_MENU_OPEN_BUTTON_TYPE;
						inventoryGameObject = null;
						break;
					}else if (hits [i].collider.gameObject.name == Common.INVENTORY_MENU_OPEN_BUTTON_NAME_TABLET) {
						inventoryType = Common.INVENTORY_MENU_OPEN_BUTTON_TYPE;
						inventoryGameObject = null;
						break;
					}
				}
			}
		}
		
		// While the button is held, a tower is dragged only if its type was picked and the player
		// can afford it. Otherwise nothing is dragged, but release still reaches Drop.
		if (mouseDownAndNotUp && !Input.GetMouseButtonUp (0)) {
			if (inventoryType == Tower.TYPE3 && Accountant.HasBalanceToPurchaseTower (Tower.TYPE3)) {
				Drag (gunBasic, inventoryType);
			} else if (inventoryType == Tower.TYPE5 && Accountant.HasBalanceToPurchaseTower (Tower.TYPE5)) {
				Drag (canonBasic, inventoryType);
			} else if (inventoryType == Tower.TYPE11 && Accountant.HasBalanceToPurchaseTower (Tower.TYPE11)) {
				Drag (gunBasic2, inventoryType);
			} else if (inventoryType == Tower.TYPE16 && Accountant.HasBalanceToPurchaseTower (Tower.TYPE16)) {
				Drag (canonBasic2, inventoryType);
			} else if (inventoryType == Tower.TYPE21 && Accountant.HasBalanceToPurchaseTower (Tower.TYPE21)) {
				Drag (missileLauncherBasic, inventoryType);
			} else if (inventoryType == Tower.TYPE26 && Accountant.HasBalanceToPurchaseTower (Tower.TYPE26)) {
				Drag (slowTowerBasic, inventoryType);
			}
		} else if (mouseDownAndNotUp && Input.GetMouseButtonUp (0)) {
			// On release, the menu direction flips according to whether it is currently open. Drop
			// then runs in every case, even after a menu click or a miss.
			mouseDownAndNotUp = false;
			if (menuOpenButton != null && inventoryType == Common.INVENTORY_MENU_OPEN_BUTTON_TYPE) {
				if (isMenuAvailable) {
					canMoveOutMenu = true;
					canMoveInMenu = false;
				} else {
					canMoveOutMenu = false;
					canMoveInMenu = true;
				}
			}
			Drop (inventoryType);
		}
	}
	
	private void MoveOutInventoryBoard ()
	{
		// Doubling the step makes the slide take about half a second. Vector2.Lerp clamps t at 1
		// and drops z, so z is restored from the default position.
		t_inventoryMoveOut += Time.deltaTime * 2;
		Vector2 pos = Vector2.Lerp (inventoryBoardDefaultPosition, inventoryBoardHiddenPosition, t_inventoryMoveOut);
		inventoryBoard.transform.position = new Vector3 (pos.x, pos.y, inventoryBoardDefaultPosition.z);
	}
	
	private void MoveInInventoryBoard ()
	{
		t_inventoryMoveOut = 0;
		inventoryBoard.transform.position = inventoryBoardDefaultPosition;
	}
	
	private void EnableGrid (bool isEnable)
	{
		fieldGrid.renderer.enabled = isEnable;
	}
	
	private void Drag (GameObject gameObjectToDrag, int gunType)
	{
		isDragInProgress = true;
		EnableGrid (true);
		// Grid display and the drag flag are set for every instance, but only the instance whose
		// own GameObject was clicked creates and moves a clone.
		if (inventoryGameObject == gameObject) {
			MoveOutInventoryBoard ();
			// (50,50,50) means the hidden battlefield collider was not hit. If any coordinate
			// still equals 50, the clone is not snapped this frame.
			Vector3 currentPos = new Vector3 (50.0f, 50.0f, 50.0f);
			Camera cam = Camera.main;
			Ray ray = cam.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.7f));
			
			RaycastHit[] fieldHits = Physics.RaycastAll (ray, Mathf.Infinity);
			int i = 0;
			for (; i < fieldHits.Length; i++) {
				if (fieldHits [i].collider.gameObject.name == "Hidden_BattleField_prefab") {
					currentPos = fieldHits [i].point;
					break;
				}
			}
			// Instantiated once per drag, at the hit point or at the no-hit position, then flipped
			// 180 degrees about z every frame.
			if (gunPrefabClone == null) {
				gunPrefabClone = (GameObject)Instantiate (gameObjectToDrag, currentPos, Quaternion.Euler (0, 0, 0));
			}
			gunPrefabClone.transform.rotation = Quaternion.Euler (0.0f, 0.0f, 180.0f);
			EnableRange ();
			if (currentPos.x != 50.0f && currentPos.y != 50.0f && currentPos.z != 50.0f) {
				PositionInsideGrid (currentPos);
			}
			
			if (prevPos.x != 9999 && prevPos.y != 9999 && prevPos.z != 9999) {
				prevPos = gunPrefabClone.transform.position;
				CheckIfDeployable (gunType);
			}
			
			// Covers the first drag frame, while prevPos still holds its sentinel. After that the
			// block above rechecks the range colour on every frame.
			if (prevPos != gunPrefabClone.transform.position) {
				prevPos = gunPrefabClone.transform.position;
				CheckIfDeployable (gunType);
			}
		}
	}
	
	private void CheckIfDeployable (int gunType)
	{
		if (isDeployable (gunType)) {
			gunRange.renderer.material.color = Common.GetGreenColorForRange ();
		} else {
			gunRange.renderer.material.color = Common.GetRedColorForRange ();
		}
	}
	
	private void EnableRange ()
	{
		// Range and plate children are looked up once per clone and cached. UpgradePlate2 is
		// optional, while Range, SellPlate and UpgradePlate1 must exist.
		if (gunRange == null) {
			gunRange = gunPrefabClone.transform.Find ("Range").gameObject;
			gunRange.renderer.enabled = true;
			
			sellText = gunPrefabClone.transform.Find ("Range/SellPlate").gameObject;
			sellText.renderer.enabled = false;
			
			Transform upgradePlate = gunPrefabClone.transform.Find ("Range/UpgradePlate1");
			upgradeText1 = upgradePlate.gameObject;
			upgradeText1.renderer.enabled = false;
			
			upgradePlate = gunPrefabClone.transform.Find ("Range/UpgradePlate2");
			if (upgradePlate != null) {
				upgradeText2 = upgradePlate.gameObject;
				upgradeText2.renderer.enabled = false;
			}
		}
	}
	
	private void DisableRange ()
	{
		gunRange.renderer.enabled = false;
		sellText.renderer.enabled = false;
		upgradeText1.renderer.enabled = false;
		if (upgradeText2 != null) {
			upgradeText2.renderer.enabled = false;
		}
		
		gunRange = null;
		sellText = null;
		upgradeText1 = null;
		upgradeText2 = null;
		
	}
	
	private void PositionInsideGrid (Vector3 currentPos)
	{
		// Converts the pointer to a grid cell, then back to that cell's centre. For example, with
		// a half-width of 20, a cell width of 2 and cell.x of 3, x = -20 + 6 + 1 = -13. On phones,
		// y is shifted two rows.
		Vector2 cell = scene.GetRadar ().ConvertFromNativeToGeneric (new Vector2 (currentPos.x, currentPos.y));
		
		currentPos.x = -Radar.NATIVE_FIELD_WIDTH_HALF + Radar.NATIVE_TO_GENERIC_RATIO_WIDTH * cell.x + halfWidthOfBlock;
		if (EVRAREXVariables.isTablet) {
			currentPos.y = -Radar.NATIVE_FIELD_HEIGHT_HALF + Radar.NATIVE_TO_GENERIC_RATIO_HEIGHT * cell.y + halfHeightOfBlock;
		} else {
			currentPos.y = -Radar.NATIVE_FIELD_HEIGHT_HALF + Radar.NATIVE_TO_GENERIC_RATIO_HEIGHT * (cell.y + 2) + halfHeightOfBlock;
		}
		
		currentPos.z = Radar.TOWER_Z_LOC;
		if (gunPrefabClone.name == Common.CANON_BASIC_IN_GAME_NAME) {
			currentPos.z = 2.34f;
		}
		
		// Moving and ticking only when x or y changes makes the tick sound once per new cell
		// rather than every frame.
		if (gunPrefabClone.transform.position.x != currentPos.x || gunPrefabClone.transform.position.y != currentPos.y) {
			gunPrefabClone.transform.position = currentPos;
			audio.clip = tickSound;
			audio.Play ();
		}
	}
	
	/// <summary>
	/// Snaps to an even integer grid: each coordinate is rounded up, then lowered by one if odd. So
	/// 4.5 becomes 5 then 4, and -1.5 becomes -1 then -2. z is forced to 0.
	/// </summary>
	private void PositionInsideGrid2 (Vector3 currentPos)
	{
		currentPos.x = Mathf.CeilToInt (currentPos.x);
		if (currentPos.x % 2 != 0) {
			currentPos.x--;
		}
		
		currentPos.y = Mathf.CeilToInt (currentPos.y);
		if (currentPos.y % 2 != 0) {
			currentPos.y--;
		}
		
		currentPos.z = 0;
		gunPrefabClone.transform.position = currentPos;
	}
	
	private void PlayTowerInstallSound ()
	{
		audio.PlayOneShot(towerInstallSound);
	}
	
	private void Drop (int gunType)
	{
		
		// Nothing is placed unless this instance created the clone. The grid is hidden and the
		// drag flag cleared in every case.
		if (gunPrefabClone != null) {
			if (inventoryGameObject == gameObject) {
				// If the tower can be deployed, place it and deduct the money.
				// Otherwise destroy the current instance.
				if (isDeployableForTowerDrop (gunType)) {
					gunPrefabClone.transform.rotation = Quaternion.Euler (0.0f, 0.0f, 180.0f);
					Tower gunClone = gunPrefabClone.GetComponent<Tower> ();
					gunClone.SetType (gunType);
					gunClone.isInBattleField = true;
					Accountant.PurchaseTower (gunType);
					// Clears the cached child references, so the next clone looks up its own
					// children.
					DisableRange ();
					
					PlayTowerInstallSound ();
					NotifyEvent (Event_EVRAREX.TOWER_ADDED);
					// Both events read gunPrefabClone, so it must stay set until after
					// PATH_MODIFIED. The path is recomputed between the two events.
					scene.GetRadar ().FindBestPath (false);
					NotifyEvent (Event_EVRAREX.PATH_MODIFIED);
				} else {
					Destroy (gunPrefabClone);
				}
				MoveInInventoryBoard ();
				gunPrefabClone = null;
			}
		}
		EnableGrid (false);
		isDragInProgress = false;
	}
	
	/// <summary>
	/// Checked every drag frame for the range colour. The player must afford the tower, and the
	/// clone must lie strictly inside the field bounds, on a walkable cell and off the current best
	/// path.
	/// </summary>
	private bool isDeployable (int gunType)
	{
		return Accountant.HasBalanceToPurchaseTower (gunType) &&
				IsInsideBattleField (gunPrefabClone.transform.position) && !IsNonWalkable (gunPrefabClone.transform.position) && !IsPartOfBestPath (gunPrefabClone.transform.position);
	}
	
	private bool isDeployableForTowerDrop (int gunType)
	{
		// The enemy reroute test runs only at drop time, so a cell tinted green can still reject
		// the tower on release.
		return isDeployable (gunType) && Enemy.IsReRoutePossible (gunPrefabClone.transform.position);
	}
	
	private bool IsPartOfBestPath (Vector3 pos)
	{
		return (scene.GetRadar ().IsPartOfBestPath (pos));
	}
	
	private bool IsNonWalkable (Vector3 pos)
	{
		return scene.GetRadar ().IsNonWalkable (new Vector2 (pos.x, pos.y));
	}
	
	private void NotifyEvent (int eventType)
	{
		Event_EVRAREX eve = new Event_EVRAREX ();
		eve.type = eventType;
		eve.position = gunPrefabClone.transform.position;
		Tower gunClone = gunPrefabClone.GetComponent<Tower> ();
		eve.towerType = gunClone.GetType ();
		
		if (towerChangeNotifier == null) {
			GameObject sceneController = GameObject.Find ("SceneController");
			towerChangeNotifier = sceneController.GetComponent<Scene> ().GetEventNotifier ();
		}
		towerChangeNotifier.notify (eve);
	}
	
	private Camera FindUICamera ()
	{
		return Scene.GetScene().GetUICamera();
	}
	
	private bool IsInsideBattleField (Vector3 pos)
	{
		if (pos.x < Radar.NATIVE_FIELD_WIDTH_HALF && pos.x > -Radar.NATIVE_FIELD_WIDTH_HALF && 
			pos.y < Radar.NATIVE_FIELD_HEIGHT_HALF && pos.y > -Radar.NATIVE_FIELD_HEIGHT_HALF) {
			return true;
		}
		
		return false;
	}
}
