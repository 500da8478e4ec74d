using UnityEngine;

public class CashCounter : MonoBehaviour {

	public GameObject text3d;
	public int currentValue;
	public int targetValue;

	private int divisionFactor = 20;

	public AudioClip audioClip;

	private TextMesh textMesh;

	private bool isStartCounter;

	private int additionFactor;
	
	private bool isValueIncrementing;

	void Start () {
	
	}


	/// <summary>
	/// The counter moves one step per frame toward targetValue. It stops once it reaches or passes
	/// targetValue.
	/// </summary>
	void Update () {

		if (isStartCounter) {
				// incrementing the cash value.
				if (isValueIncrementing && currentValue < targetValue) {
					textMesh.text = GetNextValue ();						
				} // decrement the cash value
				else if (!isValueIncrementing && currentValue > targetValue) {
						textMesh.text = GetNextValue ();
				} 
				// stop the counter if actual-value and expected value are same.
				else {
						StopCounter ();
				}
		}
	}


	// do the addition till the value is exceeded/reached.
	private string GetNextValue ()
	{
		// The step can overshoot targetValue. StopCounter then shows exactly targetValue.
		currentValue += additionFactor;
		return currentValue.ToString ();
	}

	// Start the counter .
	public void StartCounter (GameObject text3d)
	{
		this.text3d = text3d;			
		textMesh = text3d.GetComponent<TextMesh> ();

		// When the two values are equal the counter counts down, and the first Update stops it
		// straight away.
		if (currentValue < targetValue) {
				isValueIncrementing = true;
		}

		textMesh.text = currentValue.ToString ();
		// Integer division gives about 20 frames of counting. For example, 100 to 500 gives a step
		// of 20. A gap smaller than 20 gives 0, so the step is forced to 1 or -1 to keep it
		// moving.
		additionFactor = (targetValue - currentValue) / divisionFactor;
		if (additionFactor == 0) {
				additionFactor = isValueIncrementing ? 1 : -1;
		}
		// play the audio
		audio.clip = audioClip;
		audio.loop = true;
				// If the clip is already playing it is not restarted.
				if (!audio.isPlaying)
					audio.Play ();
	
		isStartCounter = true;
	}

	// stop the counter and destroy the object.
	public void StopCounter ()
	{
 		audio.loop = false;
		isStartCounter = false;
		textMesh.text = targetValue.ToString ();
		// Destroying the object also ends its looping audio, so the counter runs only once.
		Destroy (gameObject);
	}

}
