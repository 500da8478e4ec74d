/*
 * Drops this medal by dropDownDistance once ScoreDisplay sets isAnimate and the star rating
 * reaches its medal number, playing its audio once near the end. ScoreDisplay polls
 * isAnimationCompleted before releasing the next medal.
 */
using UnityEngine;

public class MedalAnimation : MonoBehaviour {
	
	public int medal;
	public bool isAnimate;
	public bool isAnimationCompleted;
	public float dropDownDistance = 2.5f;
	
	private Vector3 startPosition;
	private Vector3 endPosition;
	private float t = 0.01f;
	private float incFactor = 0.1f;
	private bool isOnce = false;
	private Game game ;
	
	void Awake(){
		startPosition= this.transform.position;
		endPosition = new Vector3(this.transform.position.x
			,this.transform.position.y - dropDownDistance
			,this.transform.position.z);
	}
	
	// Use this for initialization
	void Start () {
		game = GameObject.Find("Game").GetComponent<Game>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!isAnimationCompleted){
			int starRating = PointSystem.GetStarRating(ScoreBoard.GetLife()
				,ScoreBoard.MAX_ALLOWED_ENEMIES_TO_ESCAPE , game.levelStatus);
			if(medal <= starRating){
				Animate();
			}else{
				// A medal above the rating is marked done without moving, so a chain waiting on it
				// still finishes.
				isAnimationCompleted = true;
			}
		}
	}
	
	void Animate(){
		if(isAnimate){
			Vector3 updatedPosition = Vector3.Lerp(startPosition,endPosition, t);
			this.gameObject.transform.position = updatedPosition;
			// t grows per frame, not per second: steps of 0.1 reach 0.91 after nine frames, then
			// steps of 0.01 take ten more to pass 1 and snap to the end.
			t = t+ incFactor;
			if(t > 0.9f){
				incFactor = 0.01f;
				PlayAudioOnce();
			}
			if(t>1){
				isAnimate = false;
				this.gameObject.transform.position = endPosition;
				isAnimationCompleted = true;
			}
		}
	}
	
	void PlayAudioOnce(){
		if(!isOnce){
			this.audio.Play();
			isOnce = true;
		}
	}
}
