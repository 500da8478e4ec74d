/*
 * Moves a GameObject in a straight line toward a target at a constant speed, chosen so the trip
 * takes a given time, stepping once per frame from Update. An InitiateMoveCall overload sets up
 * the trip state, MoveCall then advances or finishes it, and HasReachedDestination and IsMoving
 * report the result. Near the end the motion switches to an eased step, and with loop set the
 * object jumps back to its start on arrival.
 */
using UnityEngine;

public class MoveAnObject : MonoBehaviour {

	public Vector3 targetPosition;
	public float time;
	public bool loop;
	private bool canMove;
	private bool hasReachedDestination;
	[HideInInspector]
	public Vector3 initialPositionForLoop;
	private float totalDistance;
	private float speed = 1f;
	private float deltaDis = 0.5f;
	private float easeOutDistance;
	public bool isAffectedByPause = true;
	
	public bool moveOnStart = true;
	public bool useEase = true;
	// Use this for initialization
	void Start () {
		if(moveOnStart)
		{
			InitiateMoveCall(
				this.gameObject,
				targetPosition,
				time);
		}
	}
	
	// Update is called once per frame
	void Update () {
		MoveCall(this.gameObject);
	}
	
	public void InitiateMoveCall(Vector3 targetPos,float targetTime)
	{
		InitiateMoveCall(this.gameObject,targetPos,targetTime,deltaDis);
	}
	
	public void InitiateMoveCall(GameObject objectToMove,
							Vector3 initialPos, 
								Vector3 targetPos,
								float targetTime)
	{
		objectToMove.transform.position = initialPos;
		InitiateMoveCall(objectToMove,targetPos,targetTime,deltaDis);
	}
	
	public void InitiateMoveCall(GameObject objectToMove,
								Vector3 targetPos,
								float targetTime)
	{
		InitiateMoveCall(objectToMove,targetPos,targetTime,deltaDis);
	}
	
	/// <summary>
	/// Speed is distance over time, e.g. 16 units in 4 seconds gives 4 units per second; a zero
	/// targetTime makes it infinite. The target keeps the object's current z, so motion stays in
	/// its plane. easeOutDistance is seven eighths of the trip, 14 in that example.
	/// </summary>
	public void InitiateMoveCall(GameObject objectToMove,
								Vector3 targetPos,
								float targetTime,
								float deltaDifference)
	{
		initialPositionForLoop = objectToMove.transform.position;
		time = targetTime;
		totalDistance = (targetPos-objectToMove.transform.position).magnitude;
		speed = totalDistance /targetTime;
		targetPosition = new Vector3(targetPos.x,targetPos.y,objectToMove.transform.position.z);
		deltaDis = deltaDifference;
		canMove = true;
		hasReachedDestination = false;
		easeOutDistance = totalDistance - (totalDistance/8f);
	}
	
	public void MoveCall(GameObject objectToMove)
	{
		// With isAffectedByPause true, its default, the object holds still while the game is paused.
		if(canMove && !(isAffectedByPause && PauseButton.IsPaused))
		{
			// Progress so far, measured as total distance minus what remains; it is compared with
			// easeOutDistance below.
			float distCovered = totalDistance - (targetPosition - objectToMove.transform.position).magnitude;
			// Arrival is a box test that needs each axis within deltaDis (0.5 by default) of the
			// target, not an exact match.
			if(objectToMove.transform.position.x >= targetPosition.x - deltaDis
				&& objectToMove.transform.position.x <= targetPosition.x + deltaDis
				&& objectToMove.transform.position.y >= targetPosition.y - deltaDis
				&& objectToMove.transform.position.y <= targetPosition.y + deltaDis
				&& objectToMove.transform.position.z >= targetPosition.z - deltaDis
				&& objectToMove.transform.position.z <= targetPosition.z + deltaDis)
			{
				
				if(loop)
				{
					// Looping restarts from the position saved at initiation and leaves canMove
					// set, so the trip repeats indefinitely.
					objectToMove.transform.position = initialPositionForLoop;
				}
				else
				{
					canMove = false;
					hasReachedDestination = true;
				}
			}
			else
			{
				// In the last eighth the object takes Mathfx.Sinerp steps with a fixed factor of
				// 2; before that it uses MoveTowards at the constant speed.
				if(useEase && distCovered >= easeOutDistance)
				{
					MoveObject_EaseIn(objectToMove,targetPosition,2f);
				}else
				{
					MoveObject(objectToMove);
				}
			}
		}
	}
	
	/// <summary>
	/// Uses a fixed 0.5 tolerance and neither checks pause nor loops; Update does not call it.
	/// </summary>
	public void MoveCall_EaseInOut(GameObject objectToMove, float moveSpeed)
	{
		if(canMove)
		{
			if(objectToMove.transform.position.x >= targetPosition.x - 0.5f
				&& objectToMove.transform.position.x <= targetPosition.x + 0.5f
				&& objectToMove.transform.position.y >= targetPosition.y - 0.5f
				&& objectToMove.transform.position.y <= targetPosition.y + 0.5f
				&& objectToMove.transform.position.z >= targetPosition.z - 0.5f
				&& objectToMove.transform.position.z <= targetPosition.z + 0.5f)
			{
				canMove = false;
				hasReachedDestination = true;
			}
			else
			{
				MoveObject_EaseIn(objectToMove,targetPosition,moveSpeed);
			}
		}
	}
	
	private void MoveObject(GameObject objectToMove)
	{
		// MoveTowards never passes the target, so a large frame step stops exactly on it.
		objectToMove.transform.position = Vector3.MoveTowards(
			objectToMove.transform.position,
			targetPosition,
			speed * Time.deltaTime);
	}
	
	private void MoveObject_EaseInOut(GameObject objectToMove,Vector3 toPos, float speed)
	{
		objectToMove.transform.position = new Vector3(
			Mathfx.Hermite(objectToMove.transform.position.x,toPos.x,speed * Time.deltaTime),
			Mathfx.Hermite(objectToMove.transform.position.y,toPos.y,speed * Time.deltaTime),
			objectToMove.transform.position.z
			);
	}
	
	private void MoveObject_EaseIn(GameObject objectToMove,Vector3 toPos, float speed)
	{
		objectToMove.transform.position = new Vector3(
			Mathfx.Sinerp(objectToMove.transform.position.x,toPos.x,speed * Time.deltaTime),
			Mathfx.Sinerp(objectToMove.transform.position.y,toPos.y,speed * Time.deltaTime),
			objectToMove.transform.position.z
			);
	}
	
	private void MoveObject_EaseOut(GameObject objectToMove,Vector3 toPos, float speed)
	{
		objectToMove.transform.position = new Vector3(
			Mathfx.Coserp(objectToMove.transform.position.x,toPos.x,speed * Time.deltaTime),
			Mathfx.Coserp(objectToMove.transform.position.y,toPos.y,speed * Time.deltaTime),
			objectToMove.transform.position.z
			);
	}
	
	public bool HasReachedDestination()
	{
		return hasReachedDestination;
	}
	
	public bool IsMoving()
	{
		return canMove;
	}
}
