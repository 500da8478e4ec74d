/*
 * Sells the tower above this object when the object is clicked while visible. Update raycasts on
 * each left press. SellTower credits the sale through Accountant, announces the removal and a path
 * change, then destroys the tower, which is this object's grandparent.
 */
using UnityEngine;

public class Sell : MonoBehaviour {
    RaycastHit[] hits;
    Ray ray;

    EventNotifier towerChangeNotifier;
	
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
        if(Input.GetMouseButtonDown(0)) {
               Camera rayCamera = FindCamera();

               ray = rayCamera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
               // RaycastAll returns every collider on the ray, so clicks register here even with
               // objects in front.
               hits = Physics.RaycastAll(ray, Mathf.Infinity);
               for(int i = 0; i < hits.Length; i++) {
                   if(hits[i].collider.gameObject == gameObject) {
                        // A hidden button ignores the click, but the loop still stops at its hit.
                        if (renderer.enabled) {
                            SellTower();
                        }
                       break;
                   }
               }
           }
	}
    
    private void SellTower() {
        // Needs two parent levels above this object, or this line throws.
        GameObject towerGameObject = gameObject.transform.parent.gameObject.transform.parent.gameObject;
        Tower tower = towerGameObject.GetComponent<Tower>();
        Accountant.SellTower(tower.GetType());
        // Notifies before Destroy so position and type are still readable; Unity destroys at frame
        // end.
        NotifyDependents(towerGameObject);
        Destroy(towerGameObject);
		
    }

    private void NotifyDependents(GameObject towerGameObject) {
        NotifyEvent(Event_EVRAREX.TOWER_REMOVED, towerGameObject);
        Scene.GetScene().GetRadar().FindBestPath(false);
        NotifyEvent(Event_EVRAREX.PATH_MODIFIED);
    }

    private void NotifyEvent(int eventType, GameObject towerGameObject) {
        Event_EVRAREX eventOccurred = new Event_EVRAREX();
        eventOccurred.type = eventType;
        eventOccurred.position = towerGameObject.transform.position;
        Tower tower = towerGameObject.GetComponent<Tower>();
        eventOccurred.towerType = tower.GetType();
        NotifyEvent(eventOccurred);
    }

    private void NotifyEvent(int eventType) {
        Event_EVRAREX eventOccurred = new Event_EVRAREX();
        eventOccurred.type = eventType;
        NotifyEvent(eventOccurred);
    }

    private void NotifyEvent(Event_EVRAREX eventOccurred) {
        // Finds SceneController once and caches its notifier.
        if (towerChangeNotifier == null) {
            GameObject sceneController = GameObject.Find("SceneController");
            towerChangeNotifier = sceneController.GetComponent<Scene>().GetEventNotifier(); 
        }
        towerChangeNotifier.notify(eventOccurred);
    }
    
    private Camera FindCamera() {
        // Prefers this object's camera, else the main one.
        if (camera != null) {
            return camera;
        }
        else {
            return Camera.main;
        }
    }
}
