using UnityEngine;

public class FastForwardButton : MonoBehaviour{

	/// <summary>
	/// Static, so the state outlives scene loads; Reset returns it and the shared speed factors to
	/// normal.
	/// </summary>
	public static bool isFastForwardInProgress = false;
	bool mouseDown = false;
	RaycastHit[] hits;
	Ray ray;
	float timeSpend =0;
	public Camera uiCamera;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		BlinkButton();
		MouseClickAction();
		if(!isFastForwardInProgress)	///to restore its visibility when game is auto-reset
		{
			gameObject.renderer.enabled = true;
		}
	}
	
	private void BlinkButton()
	{
		timeSpend += Time.deltaTime;
		// Flips visibility every 0.3 s, one full blink per 0.6 s. timeSpend keeps growing while
		// idle, so the first flip can come at once.
		if(isFastForwardInProgress && timeSpend >= 0.3f )
		{
			gameObject.renderer.enabled = !gameObject.renderer.enabled;
			timeSpend =0;
		}
	}
	
	
	/**MouseClickAction is being called instead of using 
	   MouseEnabledMonoBehavior scheme as we need to 
	   restrict this using PlayerStatus ie. these 
	   clicks must only be applicable when game is not 
	   paused*/
	
	void MouseClickAction()
	{
		// The click acts on the frame after the press, not on release.
		if(Input.GetMouseButtonDown(0)) 
		{
			if(!mouseDown) 
			{
				mouseDown = true;
			}
		} 
		else 
		{
			if(mouseDown) 
			{
				mouseDown = false;
				Camera canvasCam =  FindCamera();
				ray = canvasCam.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10.0f));
				hits = Physics.RaycastAll(ray,Mathf.Infinity);
				for(int i=0;i<hits.Length;++i) 
				{
					// Clicks are ignored while paused. The break stops a second toggle if the ray
					// hits this object twice.
					if(hits[i].collider.gameObject == gameObject && !PauseButton.IsPaused ) 
					{	
						FastForward();
					
						break;						
					}
				}
			}
		}	
	}
	
	
	/// <summary>
	/// Only clears the flag and factors, the bullets' too; Update shows the button again on its next
	/// frame.
	/// </summary>
	public static void Reset()
	{
		isFastForwardInProgress = false;
		Enemy.fastForwardFactor = 1f;
		Tower.fire_interval_factor =1f;
		WaveController.fastForwardFactor =1f;
		Bullet.EnableFastForward2x(false);
	}
	
	
	void FastForward()
	{
		if(!isFastForwardInProgress)
		{
			// At 2x, enemies move twice as fast, towers fire at half the interval, and the wave
			// timing factor is halved.
			Enemy.fastForwardFactor = 2.0f;
			Tower.fire_interval_factor = 0.5f ;
			WaveController.fastForwardFactor = 0.5f;
			Bullet.EnableFastForward2x(true);
			
		}
		else
		{
			Enemy.fastForwardFactor = 1f;
			Tower.fire_interval_factor =1f;
			WaveController.fastForwardFactor =1f;
			Bullet.EnableFastForward2x(false);
			
		}
		// Flipped last, because the branch above depends on the old value.
		isFastForwardInProgress = !isFastForwardInProgress;
	}
	
	Camera FindCamera() 
	{
		return Scene.GetScene().GetUICamera();
	}
}
