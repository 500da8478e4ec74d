/*
 * A coin worth an enemy type's price that the player collects by tapping it. Each unpaused frame,
 * TapMe checks for a click on it. A hit shows the price text, credits the money through
 * Accountant.EnemyDied, plays its sound and starts MoveAndDestroyMe, which slides the coin to the
 * scene's coin target and destroys it. An uncollected coin blinks for its last 3 seconds and is
 * destroyed after timeOutValue seconds. SetEnemyType sets the type that drives both the text and
 * the credit.
 */
using UnityEngine;

public class CashBundle : MonoBehaviour {
	
	public string cashText;
	public GameObject priceDisplayText;
	public int enemyType;

	private bool mouseDown;
	private RaycastHit[] hits;
	private Ray ray;
	
	private GameObject finalPositionForGameBundle;
	
	private bool isMoveCashBundle = false;
	private GameObject coinGO;
	private Vector3 startPos;
	private float movementTimer = 0.0f;
	private float timeOutTimer = 0.0f;
	/// <summary>
	/// Blinking starts at timeOutValue minus 3, which is 4 s with the default 7. The timer stops
	/// once the coin starts moving.
	/// </summary>
	private float timeOutValue = 7f;
	
	private float t;
	private float errorGap = 0.2f;
	
	void Start () {
		startPos = transform.position;
		finalPositionForGameBundle = Scene.GetScene().coinFinalPosition;
		coinGO = transform.FindChild("Coin").gameObject;
	}
	
	void Update () {
		if (PauseButton.IsPaused == false) 
		{
			TapMe();
			if (isMoveCashBundle == true) {
				MoveAndDestroyMe();
			} else {
				KillMeOnTimeOut();
			}
		}
	}

	private void MoveAndDestroyMe() {
		movementTimer += Time.deltaTime;
		// Lerp fraction is movementTimer × cashBundleMoveSpeed, so the trip takes 1/speed seconds.
		// At speed 2 it ends after 0.5 s, and the coin is destroyed on the first frame past that.
		if (movementTimer < 1f / (Scene.GetScene().cashBundleMoveSpeed)) {
			transform.position = Vector3.Lerp(startPos, finalPositionForGameBundle.transform.position, movementTimer * Scene.GetScene().cashBundleMoveSpeed);
		} else {
			Destroy (this.gameObject);
		} 
	}
	
	/// <summary>
	/// True when x and y each lie within errorGap of finalPos; z is not checked.
	/// </summary>
	private bool IsNear(Vector3 finalPos) {
		if (transform.position.x >= finalPos.x - errorGap) {
			if (transform.position.x <= finalPos.x + errorGap) {
				if (transform.position.y >= finalPos.y - errorGap) {
					if (transform.position.y <= finalPos.y + errorGap) {
						return true;
					}
				}
			}
		}
		return false;
	}
	
	private void KillMeOnTimeOut() {
		timeOutTimer += Time.deltaTime;
		if (timeOutTimer > timeOutValue) {
			Destroy(this.gameObject);
		} else if (timeOutTimer > timeOutValue - 3f) {
			BlinkMe();
		}
	}

	/// <summary>
	/// GetMouseButtonDown is true only on the press frame, so the press frame sets mouseDown and
	/// the raycast runs on the next frame.
	/// </summary>
	private void TapMe() {
		if (Input.GetMouseButtonDown(0)) 
		{
			if (mouseDown != true) 
			{
				mouseDown = true;
			}
		} 
		else if (mouseDown != false) 
		{
			mouseDown = false;
			
			Camera cameraObj = FindCamera();
			ray = cameraObj.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
			
			// RaycastAll returns every collider along the ray, so the coin is found even behind
			// other colliders.
			hits = Physics.RaycastAll(ray, Mathf.Infinity);
			
			for(int i = 0; i < hits.Length; i++)
			{
				// Credits once: a tap on a coin that is already moving does nothing.
				if(hits[i].collider.gameObject == gameObject && !isMoveCashBundle)
				{
					CreateTextDisplay();
					Accountant.EnemyDied(enemyType);
					audio.Play();
					isMoveCashBundle = true;
					i = -1;
					break;
				} 
			}
		}
	}
	
	private void CreateTextDisplay() {
		GameObject textDisplayGO = (GameObject) Instantiate (priceDisplayText, transform.position, priceDisplayText.transform.localRotation);
		TextMesh tMesh = textDisplayGO.GetComponent<TextMesh>();
		tMesh.text = cashText;
	}
	private void BlinkMe() {
		t += Time.deltaTime;
		if (t > 0.1) {
			t = 0;
			// Toggles only the child Coin's renderer every 0.1 s, giving about five on-off flashes
			// per second.
			coinGO.renderer.enabled = !coinGO.renderer.enabled;
		}
	}
	
	public void SetEnemyType(int type) {
		enemyType = type;
		SetCashText (enemyType);
	}
	
	/// <summary>
	/// Builds text as "$" plus the type's price from Accountant; unknown types leave cashText
	/// unchanged.
	/// </summary>
	private void SetCashText(int type) {
		if (type == Enemy.TYPE1) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE1;
		} else if (type == Enemy.TYPE2) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE2;
		} else if (type == Enemy.TYPE3) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE3;
		} else if (type == Enemy.TYPE4) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE4;
		} else if (type == Enemy.TYPE5) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE5;
		} else if (type == Enemy.TYPE6) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE6;
		} else if (type == Enemy.TYPE7) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE7;
		} else if (type == Enemy.TYPE8) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE8;
		} else if (type == Enemy.TYPE9) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE9;
		} else if (type == Enemy.TYPE10) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE10;
		} else if (type == Enemy.TYPE11) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE11;
		} else if (type == Enemy.TYPE12) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE12;
		} else if (type == Enemy.TYPE13) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE13;
		} else if (type == Enemy.TYPE14) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE14;
		} else if (type == Enemy.TYPE15) {
			cashText = "$" + Accountant.PRICE_ENEMY_TYPE15;
		}
	}

	/// <summary>
	/// Uses a Camera on this object if it has one, else the main camera.
	/// </summary>
	private Camera FindCamera() {
		if (camera != null) {
			return camera;
		}
		return Camera.main;
	}
}
