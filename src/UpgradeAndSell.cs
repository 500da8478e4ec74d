/*
 * Opens an upgrade-or-sell panel when the player clicks this visible object, which sits two levels
 * below a tower in the hierarchy. A click counts only if both the button press and the release
 * raycast onto this object while no panel is open. The panel is then instantiated and handed the
 * tower plus its upgrade targets according to upgradeType.
 */
using UnityEngine;
using AssemblyCSharp;

public class UpgradeAndSell : MonoBehaviour {
   RaycastHit[] hits;
   Ray ray;	
   public GameObject upgradePanel_prefab;
   GameObject newTowerGameObject;   
   bool hasclicked = false;
   /// <summary>
   /// Shared by every instance, so only one panel can be open at once. Once the panel object is
   /// destroyed, Unity's object equality makes it compare equal to null again.
   /// </summary>
   static GameObject upgradePanelClone;
   public int upgradeType = -1;
   public static int ONE_UPGRADE = 1;
   public static int TWO_UPGRADE = 2;
   public static int SELL = 3;
	
   // Use this for initialization
   void Start () {
   }
   // Update is called once per frame
   void Update () {
      if (Input.GetMouseButtonDown (0)) {
         Camera objectCamera = FindCamera();
         ray = objectCamera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
         hits = Physics.RaycastAll(ray, Mathf.Infinity);
         for (var i = 0; i < hits.Length; i++) {
            if (hits[i].collider.gameObject == gameObject) {
               if (gameObject.renderer.enabled && upgradePanelClone == null) {
                  hasclicked = true;
               }		
               break;
            }
         }	
      } else if (Input.GetMouseButtonUp (0)) {	
         // The release must also land on this object. hasclicked is cleared either way, so
         // releasing off the object cancels the open.
         if (hasclicked) {
            Camera objectCamera = FindCamera();
            ray = objectCamera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            hits = Physics.RaycastAll(ray, Mathf.Infinity);
            for (var i = 0; i < hits.Length; i++) {
               if (hits[i].collider.gameObject == gameObject) {
                  OpenUpgradePanel();
                  break;
               }
            }
            hasclicked = false;
         }
      }
   }
   
   private void OpenUpgradePanel() {
      upgradePanelClone = (GameObject)Instantiate(upgradePanel_prefab); 
      UpgradeAndSellHandler handler = upgradePanelClone.GetComponent<UpgradeAndSellHandler>();
      GameObject current_tower = gameObject.transform.parent.gameObject.transform.parent.gameObject;
      Tower towerComp = current_tower.GetComponent<Tower>();
      string action = "default";
      // Any upgradeType other than the three constants, including the default -1, still creates
      // the panel but never calls InputData.
      if (upgradeType == ONE_UPGRADE) {
         action = UpgradeAndSellHandler.ACTION_ONEUPGRADE;
         towerComp.upgradeTower.GetComponent<Tower>().SetType(towerComp.GetType() + Common.ONE);
         handler.InputData(action, current_tower, towerComp.upgradeTower, null);
      } else if (upgradeType == TWO_UPGRADE) {
         action = UpgradeAndSellHandler.ACTION_TWOUPGRADES;
         // Both upgrade targets get types derived from the current tower's type, offset by
         // Common.ONE and Common.THREE respectively, before the handler receives them.
         towerComp.upgradeTower.GetComponent<Tower>().SetType(towerComp.GetType() + Common.ONE);
         towerComp.upgradeTowerAlternate.GetComponent<Tower>().SetType(towerComp.GetType() + Common.THREE);
         handler.InputData(action, current_tower, towerComp.upgradeTower, towerComp.upgradeTowerAlternate);
      } else if (upgradeType == SELL) {
         action = UpgradeAndSellHandler.ACTION_SELL;
         handler.InputData(action, current_tower, null, null);
      }

   }
   
   /// <summary>
   /// Prefers the camera attached to this object and falls back to the scene's main camera.
   /// </summary>
   private Camera FindCamera() {
      if(camera != null) {
        return camera;
      } else { 
        return Camera.main; 
      }   
   }
}
