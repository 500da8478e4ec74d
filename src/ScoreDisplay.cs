/*
 * Runs the end-of-level results screen. Start computes every figure up front and saves any better
 * medal rating and best score; then each frame a coroutine counts the four results up in turn (win
 * points, life bonus, cash bonus, total), passing control through the is*Processing flags and
 * sharing the valueToDisplay and countStep counters. After the total it lets the counter sound
 * stop looping and releases the medals one after another. On success, once they have landed and a
 * new best score was recorded, it plays the best-score label and sound.
 */
using UnityEngine;
using System.Collections;

public class ScoreDisplay : MonoBehaviour {
	
	public GameObject medal1;
	public GameObject medal2;
	public GameObject medal3;
	public GameObject bestScoreLabel;
	public AudioClip cashCounterSound;
	public AudioClip bestScoreSound;
	
	private Game game;
	private TextMesh missionStatusGT;
	private TextMesh winPointsGT;
	private TextMesh cashBonusGT;
	private TextMesh lifeBonusGT;
	private TextMesh totalPointsGT;
	private GameObject winPointsLabel;
	private GameObject cashBonusLabel;
	private GameObject lifeBonusLabel;
	private GameObject totalPointsLabel;	
	
	public int totalPoints = 0;
	/// <summary>
	/// Value shown by the running counter; each stage ends by setting it to -1, from which the next
	/// stage counts up.
	/// </summary>
	private int valueToDisplay = -1;
	private int rating = 1;
	/// <summary>
	/// Step per frame of the running counter; 0 makes the next Display call compute it.
	/// </summary>
	private int countStep = 0;
	/// <summary>
	/// About 50 steps per counter.
	/// </summary>
	private int divisionFactor = 50;
	private int winPoints= 0;
	private int cashBonus = 0;
	private int lifeBonus = 0;
	
	public bool isWinPointsProcessing = false;
	public bool isCashBonusProcessing = false;
	public bool isLifeBonusProcessing = false;
	public bool isTotalPointsProcessing=false;
	public bool isMedalsProcessing = false;
	
	private bool HasAudioStarted = false;
	private bool IsTimeToStopCounterAudio = false;
	private bool isTimeToDisplayMedals = false;
	private bool hasAllMedalsAnimated = false;
	private bool hasBestScoreUpdated = false;
	
	// Use this for initialization
	void Start () {
		SetMedalPositions ();
		Initialize(); 
		// Order matters: the life bonus is derived from winPoints and the total needs all three
		// parts. Only the win-points stage starts active; each later stage is switched on by the
		// one before it.
		InitializeWinPointsProcessing();
		InitializeLifeBonusProcessing();
		InitializeCashBonusProcessing();
		InitalizeTotalPointsProcessing();
	}
	
	void Initialize(){
		game = GameObject.Find("Game").GetComponent<Game>();
		Debug.Log("Loading Level :"+ game.selectedLevel + ", Status:"+game.levelStatus);
		missionStatusGT = GameObject.Find("MissionStatus").GetComponent<TextMesh>();
		rating = PointSystem.GetStarRating(ScoreBoard.GetLife()
			,ScoreBoard.MAX_ALLOWED_ENEMIES_TO_ESCAPE , game.levelStatus);
		UpdateMedalRating(rating,game.selectedLevel);
		winPointsLabel = GameObject.Find("Text_WinPoints/keyText");
		cashBonusLabel = GameObject.Find ("Text_CashBonus/keyText");
		lifeBonusLabel = GameObject.Find ("Text_LifeBonus/keyText");
		totalPointsLabel = GameObject.Find ("Text_TotalPoints/keyText");
		winPointsGT = ((TextMesh)GameObject.Find("Text_WinPoints/valueText").GetComponent(typeof(TextMesh)));
		cashBonusGT = ((TextMesh)GameObject.Find ("Text_CashBonus/valueText").GetComponent(typeof(TextMesh)));
		lifeBonusGT =  ((TextMesh)GameObject.Find ("Text_LifeBonus/valueText").GetComponent(typeof(TextMesh)));
		totalPointsGT = ((TextMesh)GameObject.Find ("Text_TotalPoints/valueText").GetComponent(typeof(TextMesh)));
	}
	
	void InitializeWinPointsProcessing(){
		isWinPointsProcessing = true;
		// Each Initialize call enables its label and value renderers, so all four rows are visible
		// while only the active stage counts.
		winPointsLabel.renderer.enabled = true;
		winPointsGT.gameObject.renderer.enabled = true;
		winPoints = PointSystem.GetVictoryPoints(game.selectedLevel, game.difficultyLevel, game.levelStatus);
		valueToDisplay = 0;
	}
	
	void InitializeLifeBonusProcessing(){
		lifeBonusLabel.renderer.enabled = true;
		lifeBonusGT.gameObject.renderer.enabled = true;
		lifeBonus = PointSystem.GetLifeBonus(ScoreBoard.GetLife(),game.difficultyLevel, game.levelStatus, winPoints);
		valueToDisplay = 0;
	}
	
	void InitializeCashBonusProcessing(){
		cashBonusLabel.renderer.enabled = true;
		cashBonusGT.gameObject.renderer.enabled = true;
		cashBonus = PointSystem.GetCashBonus(ScoreBoard.GetBankBalance(),game.difficultyLevel, game.levelStatus);
		valueToDisplay = 0;
	}
	
	void InitalizeTotalPointsProcessing(){
		totalPointsLabel.renderer.enabled = true;
		totalPointsGT.gameObject.renderer.enabled = true;
		totalPoints = PointSystem.GetTotalPoints(winPoints,cashBonus,lifeBonus, game.levelStatus);
		UpdateBestScore(totalPoints, game.selectedLevel);
		valueToDisplay = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// A new coroutine starts every frame; each waits at least 0.001 s, which resumes it in a
		// later frame, then makes one pass, so counters keep stepping about once per frame.
		StartCoroutine(UpdateScore());
	}
	
	IEnumerator UpdateScore(){
		missionStatusGT.text = GetMissionStatus(game.levelStatus);
		yield return new WaitForSeconds(0.001f);
		// Initialize Audio only once
		if(!HasAudioStarted){
			audio.clip = cashCounterSound;
			audio.Play();
			HasAudioStarted = true;
		}
		// Win Points Display Processing
		if(isWinPointsProcessing){
			DisplayWinPoints();
		}
		// Life Bonus Display Processing
		if(isLifeBonusProcessing){
			DisplayLifeBonus();
		}
		// Cash Points display Processing
		if(isCashBonusProcessing){
			DisplayCashBonus();
		}
		// Total Points display processing
		if(isTotalPointsProcessing){
			DisplayTotalPoints();
		}
		if(IsTimeToStopCounterAudio){
			// With loop off, the counter clip finishes its current play instead of repeating.
			audio.loop = false;
		}
		if(isTimeToDisplayMedals){
			// Passing 3 releases all three medals in turn; each MedalAnimation compares its own
			// medal number with the star rating and completes without dropping when it is above,
			// so the chain still ends.
			AnimateMedals(3);
		}
		
		// hasBestScoreUpdated is cleared at once so the label and sound play a single time
		// although a pass runs every frame.
		if(game.levelStatus.Equals(Common.STATUS_SUCCESS) && hasAllMedalsAnimated && hasBestScoreUpdated){
			// Display Best Score Label
			hasBestScoreUpdated = false;
			bestScoreLabel.renderer.enabled = true;
			bestScoreLabel.animation.Play();
			audio.PlayOneShot(bestScoreSound);
		}
	}
	
	void DisplayWinPoints(){
		// With winPoints 0, e.g. a failed level with a non-redeemable balance under 20, every
		// stage skips counting and shows its final value at once. Mathf.Max keeps the step at
		// least 1: 10250 gives 205 and reaches 10250 in 50 steps, while 30 gives 1.
		if(winPoints > 0 && (valueToDisplay < winPoints)){
				if(countStep==0){
					countStep = Mathf.Max(1, winPoints/divisionFactor);
				}
				valueToDisplay = valueToDisplay + countStep;  
				winPointsGT.text = valueToDisplay.ToString();
		}else{
			// The last step may pass the target; this branch snaps the text to the exact value and
			// hands over to the next stage.
			valueToDisplay = winPoints;
			winPointsGT.text = valueToDisplay.ToString();
			isWinPointsProcessing = false;
			isLifeBonusProcessing = true;
			// -1 resets the counter for the next stage, and countStep 0 makes the next stage
			// compute its own step.
			valueToDisplay = -1;
			countStep = 0;
		}
	}
	
	void DisplayLifeBonus(){
		if(winPoints > 0 && (valueToDisplay < lifeBonus)){
				if(countStep==0){
					countStep = Mathf.Max(1, lifeBonus/divisionFactor);
				}
				valueToDisplay = valueToDisplay + countStep; 
				lifeBonusGT.text = valueToDisplay.ToString();
		}else{
			valueToDisplay = lifeBonus;
			lifeBonusGT.text = valueToDisplay.ToString();
			isLifeBonusProcessing = false;
			isCashBonusProcessing = true;
			valueToDisplay = -1;
			countStep = 0;
		}
	}
	
	void DisplayCashBonus(){
		if(winPoints > 0 && (valueToDisplay < cashBonus)){
				if(countStep==0){
					countStep = Mathf.Max(1, cashBonus/divisionFactor);
				}
				valueToDisplay = valueToDisplay + countStep; 
				cashBonusGT.text = valueToDisplay.ToString();
		}else{
			valueToDisplay = cashBonus;
			cashBonusGT.text = valueToDisplay.ToString();
			isCashBonusProcessing = false;
			isTotalPointsProcessing = true;
			valueToDisplay = -1;
			countStep = 0;
		}
	}
	
	void DisplayTotalPoints(){
		if(winPoints > 0 && (valueToDisplay < totalPoints)){
				if(countStep==0){
					countStep = Mathf.Max(1, totalPoints/divisionFactor);
				}
				valueToDisplay = valueToDisplay + countStep; 
				totalPointsGT.text = valueToDisplay.ToString();
		}else{
			valueToDisplay = totalPoints;
			totalPointsGT.text = valueToDisplay.ToString();
			isTotalPointsProcessing = false;
			isMedalsProcessing = true;
			IsTimeToStopCounterAudio = true;
			isTimeToDisplayMedals = true;
			valueToDisplay = -1;
			countStep = 0;
		}
	}
	
	string GetMissionStatus(string levelStatus){
		string missionStatus = string.Empty;
		// Any status other than success or failure gives empty text.
		if(game.levelStatus == Common.STATUS_SUCCESS){
			missionStatus = Common.MISSION_SUCCESS;
		}else if(game.levelStatus == Common.STATUS_FAILURE){
			missionStatus = Common.MISSION_FAILURE;
		}
		return missionStatus;
	}
	
	
	
	void AnimateMedals(int rating){
		// Medal n is released only after medal n-1 completes; hasAllMedalsAnimated is set when the
		// last medal allowed by rating completes.
		if(!hasAllMedalsAnimated){
			MedalAnimation  medal1Animation = medal1.GetComponent<MedalAnimation>();
			medal1Animation.isAnimate = true;
			if(rating >= 2 && medal1Animation.isAnimationCompleted){
				MedalAnimation  medal2Animation = medal2.GetComponent<MedalAnimation>();
				medal2Animation.isAnimate = true;
				if(rating >= 3 && medal2Animation.isAnimationCompleted){
					MedalAnimation  medal3Animation = medal3.GetComponent<MedalAnimation>();
					medal3Animation.isAnimate = true;
					if(medal3Animation.isAnimationCompleted){
						hasAllMedalsAnimated = true;
					}
				}else if(medal2Animation.isAnimationCompleted){
					hasAllMedalsAnimated = true;
				}
			}else if(medal1Animation.isAnimationCompleted){
				hasAllMedalsAnimated = true;
			}
		}
	}
	
	private void SetMedalPositions(){
    }
	
	/// <summary>
	/// Only a strictly higher total counts: a stored best of 20000 and a total of 20000 trigger
	/// nothing.
	/// </summary>
	void UpdateBestScore(int totalPoints, int level){
		int bestScore = game.bestScoreHolder.GetBestScore(level);
		if(bestScore < totalPoints){
			game.bestScoreHolder.UpdateBestScore(totalPoints, level);
			NotifyEvent(Event_EVRAREX.BEST_SCORE_UPDATED,totalPoints,level);
			hasBestScoreUpdated = true;
		}
	}
	
	void UpdateMedalRating(int currentMedalRating, int level){
		// A rating of 0 is never saved, and a negative stored count is treated as 0; stored 2 and
		// current 3 saves 3 and sends MEDALS_EARNED with data 3.
		if(currentMedalRating > 0){
			int totalMedals = game.medalsHolder.GetMedalRating(level);
			if(totalMedals < 0){
				totalMedals = 0;
			}
			if(totalMedals < currentMedalRating){
				// In this scenario medals will be  updated correctly
				game.medalsHolder.UpdateMedalRating(currentMedalRating,level);
				NotifyEvent(Event_EVRAREX.MEDALS_EARNED,currentMedalRating,level);
			}
		}
	}
	
	void NotifyEvent(int eventType, int data, int level){
		Event_EVRAREX eventEVRAREX = new Event_EVRAREX();
		eventEVRAREX.type = eventType;
		// Both known event types carry level and data; any other type is sent with only its type
		// set.
		if(eventType == Event_EVRAREX.BEST_SCORE_UPDATED){
			eventEVRAREX.level = level;
			eventEVRAREX.data = data;
		}else if(eventType == Event_EVRAREX.MEDALS_EARNED){
			eventEVRAREX.level = level;
			eventEVRAREX.data = data;
		}
		game.GetEventNotifier().notify(eventEVRAREX);
	}
}
