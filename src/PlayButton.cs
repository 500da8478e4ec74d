using UnityEngine;

/// <summary>
/// Acts only while its renderer is enabled and then hides itself, so each wave can be started once;
/// Start hands it the scene from SceneController.
/// </summary>
public class PlayButton : MonoBehaviour 
{
	private bool mouseDown;

	RaycastHit[] hits;
	Ray ray;

	Scene scene;

	// Use this for initialization
	void Start () 
	{
		SetScene(GameObject.Find("SceneController").GetComponent<Scene>());
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			if(!mouseDown)
			{//First Frame Click
				mouseDown = true;
			}
		}
		else if (mouseDown) 
		{
			mouseDown = false;


			Camera cameraMain = FindCamera();
			ray = cameraMain.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			hits = Physics.RaycastAll(ray, Mathf.Infinity);

			for (int i = 0; i < hits.Length; i++) 
			{
				if(hits[i].collider.gameObject == this.gameObject && this.gameObject.renderer.enabled)
				{
					// The permanent path (isTemp false) is stored before the wave is flagged
					// ready, so enemies read an up-to-date best path.
					scene.GetRadar().FindBestPath(false);
					scene.SetIsClearForNextWave(true);
					this.gameObject.renderer.enabled = false;
					break;
				}
			}
		}
	}


	public void SetScene(Scene scene)
	{
		this.scene = scene;
	}

	private Camera FindCamera()
	{
		if(camera) 
		{
			return camera;
		}
		else 
		{
			return Camera.main;
		}
	}

}
